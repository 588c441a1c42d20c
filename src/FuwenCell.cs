using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One cell of the battle grid (WarScene.CellLeft/CellRight). It holds the hero standing on it,
/// shows its rune frame (sprite) while a rune for its side is dragged, takes a dropped rune and
/// plays the runes cast on its hero.
/// </summary>
public class FuwenCell : MonoBehaviour
{
    public int ID;                                                          //格子编号
    public int TeamID;                                                      //1左 2右
    [HideInInspector]
    public HolyHero hero;
    public UISprite sprite;                                                 //符文框,不显示时不能放符文
    private string m_kuang;

    void Start()
    {
        m_kuang = sprite.spriteName;
        sprite.alpha = 0;
    }
    void SendHero(HolyHero p_hero)
    {
        hero = p_hero;
        hero.m_fuwenCell = this;
    }
    void OnSetHero(HolyHero p_hero)
    {
        SendHero(p_hero);
    }
    void SendHero2(HolyHero p_hero)
    {
        SendHero(p_hero);
    }
    public void OnCleat()
    {
        hero = null;
    }
    /// <summary>
    /// The hero has died: the frame goes.
    /// </summary>
    public void Oncleat()
    {
        OnSetInitFuwenEnd();
    }
    /// <summary>
    /// A rune can go on a cell with a living hero.
    /// </summary>
    public bool GetCell()
    {
        return hero != null && hero.Cur_lift > 0;
    }
    void OnSetInitFuwenColor()
    {
        if (GetCell())
        {
            sprite.alpha = 1;
        }
    }
    void OnSetInitFuwenEnd()
    {
        sprite.alpha = 0;
        sprite.spriteName = m_kuang;
    }
    public void OnShowicon(string icon_name)
    {
        if (GetCell())
        {
            sprite.spriteName = icon_name;
        }
    }
    public void OnShowhitfuwen()
    {
        sprite.spriteName = m_kuang;
    }
    /// <summary>
    /// A rune dropped here: the runes of the bar it was made of are used up and it is cast on the
    /// hero; the guide's rune casts the guide step's scripted effect instead.
    /// </summary>
    public void OnCreatfuwen(uint m_fuwenID, string icon_name, List<WarFuwenBase> fuwenlist)
    {
        for (int i = 0; i < fuwenlist.Count; i++)
        {
            Destroy(fuwenlist[i].gameObject);
        }
        OnShowhitfuwen();
        if (HolyManager._instance.m_GuidCell == gameObject)
        {
            GameTime.cell_pos = 0;                                          //the guide's rune is placed
            HolyManager._instance.m_GuidCell = null;
            FuwenSkill guide = GameTime.GetYindao();                        //played out before the replay goes on
            guide.fuwencell = this;
            guide.SetInit(hero, guide.runeId);
            triggerRune(guide);
            return;
        }
        HolyManager._instance.SetMianFuwen((int)m_fuwenID, hero);
    }
    /// <summary>
    /// A rune cast on this cell's hero waits in HolyManager's list until its turn (ID_war).
    /// </summary>
    public void GetFuwen(FuwenSkill fuwendata, int account)
    {
        fuwendata.fuwencell = this;
        fuwendata.SetInit(hero, fuwendata.runeId);
        HolyManager._instance.m_fuwenlist.Add(fuwendata);
    }
    public void triggerRune(FuwenSkill fuwen)
    {
        fuwen.CreatEff();
    }
}
