using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a cast rune's effect from its caster to each target (or on the caster when it has
/// none). A target takes the rune's damage when its effect ends; the rune's buffs go out once
/// all have ended. HolyManager steps it while no hero attacks.
/// </summary>
public class Eff_Fuwen : MonoBehaviour
{
    private FuwenSkill fuwen;
    private List<EffMessages.Eff> m_eff = new List<EffMessages.Eff>();

    public void InitTxt(uint procedureEff, HolyHero heroone, List<FuwenSkill.Hurtlist> listhurt, FuwenSkill fuwenskill)
    {
        fuwen = fuwenskill;
        ConfigsData.TxtEff teff = ConfigsData.Getcfg_TxtEff(procedureEff);
        Vector3 from = heroone.m_pos_center.position;
        if (listhurt.Count == 0)
        {
            m_eff.Add(EffMessages.Creat(teff, from, from, heroone.transform.position, -1, heroone.TeamID));
        }
        for (int i = 0; i < listhurt.Count; i++)
        {
            HolyHero target = listhurt[i].hero;
            m_eff.Add(EffMessages.Creat(teff, from, target.m_pos_center.position, target.transform.position, i, heroone.TeamID));
        }
    }
    /// <summary>
    /// True once the rune has played out.
    /// </summary>
    public bool OnUpdate(float u_time)
    {
        for (int i = m_eff.Count - 1; i >= 0; i--)
        {
            if (EffMessages.Step(m_eff[i], u_time))
            {
                if (m_eff[i].target >= 0)
                {
                    fuwen.OnAttack(m_eff[i].target);
                }
                m_eff.RemoveAt(i);
                if (m_eff.Count == 0)
                {
                    fuwen.FindHeroS();
                }
            }
        }
        return m_eff.Count == 0;
    }
}
