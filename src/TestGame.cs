using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Editor test bench of a functionaltest battle (HolyManager.Onlong off): the teams and runes it
/// plays with. Its set-up buttons only show in the editor and do nothing at run time.
/// </summary>
public class TestGame : MonoBehaviour
{
    public static TestGame _instance;
    public List<HeroProperty> listHerL = new List<HeroProperty>();
    public List<HeroProperty> listHerR = new List<HeroProperty>();
    public List<Msg.Rune> Rune = new List<Msg.Rune>();

    void Awake()
    {
        _instance = this;
    }
    public void SetHero()
    {
    }
    public void SetRunt()
    {
    }
    public void SetSystem()
    {
    }
    public void SetEFF()
    {
    }
}
