/*
 * Base component for effects that act on heroes; subclasses override the virtual hooks, most of
 * which do nothing here. Targets collect in EnemyHerolist, one at a time or by swapping in a whole
 * list. SetHeroEff spawns a copy of EffObjc on a hero and records it in heroOnjc, so that
 * OnCleatHero can later destroy each spawned copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class CEffectbase : MonoBehaviour {
    public int heronum;
    public GameObject EffObjc;
    public List<GameObject> heroOnjc;

    public List<HolyHero> EnemyHerolist = new List<HolyHero>();

    /// <summary>
    /// Returns the given time unchanged and ignores the flag.
    /// </summary>
    public virtual float OnInit( bool n, float time)
    {
        float m_time = time;

        return m_time;
    }

    public virtual void Onattack(HolyHero hero)
    {
        EnemyHerolist.Add(hero);
    }

    public virtual void Onattack(List<HolyHero> EnemyHero)
    {
        // Keeps a reference to the caller's list, not a copy. heronum is counted only here, so
        // later single-hero Onattack calls add to the caller's list without updating it.
        EnemyHerolist = EnemyHero;
        heronum = EnemyHerolist.Count;
    }

    public virtual void OnInitBuff(int time = 0)
    {

    }

    public virtual void SetRotation()
    {

    }

    public virtual void SetbufengRotation()
    {

    }

    public virtual void SetLRParticle()
    {
    }

    public virtual void SetHeroEff(HolyHero hero)
    {
        if (EffObjc != null)
        {

            GameObject obj = Instantiate(EffObjc, hero.transform.position, Quaternion.identity) as GameObject;
            // Parenting makes the effect follow the hero and be destroyed along with the hero
            // object.
            obj.transform.parent = hero.transform;
            obj.SetActive(true);
            heroOnjc.Add(obj);
        }
    }

    public virtual void OnCleatHero()
    {
        // Skips entries already destroyed elsewhere, which Unity reports as null, then empties the
        // list in one step.
        for (int i = heroOnjc.Count - 1; i >= 0; i--)
        {
            if (heroOnjc[i] != null)
            {
                Destroy(heroOnjc[i]);
            }
        }

        heroOnjc.Clear();
    }
}
