using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a hero's skill effects (ConfigsData.TxtEff) towards its targets. movetype 1 flies to the
/// target's centre, 2 to its feet, any other shows on the centre; nextid chains a further effect
/// on the target. When a target's chain ends, the skill's hit lands on it.
/// </summary>
public class EffMessages : MonoBehaviour
{
    public bool Isfanhua;                                                   //动画事件放的特效
    private HolyHero Holy;
    private HolyAtSkill skill;
    private List<Eff> m_eff = new List<Eff>();

    public class Eff
    {
        public GameObject obj;
        public ConfigsData.TxtEff teff;
        public Vector3 from;
        public Vector3 to;
        public float time;
        public float playtime;
        public int target;
    }

    void Update()
    {
        if (HolyManager._instance && HolyManager._instance.IsPlay)
        {
            for (int i = m_eff.Count - 1; i >= 0; i--)
            {
                Eff e = m_eff[i];
                if (Step(e, GameTime.deltaTime))
                {
                    m_eff.Remove(e);
                    if (e.teff.nextid > 1)
                    {
                        m_eff.Add(Creat(ConfigsData.Getcfg_TxtEff(e.teff.nextid), e.to, e.to, e.to, e.target, Holy.TeamID));
                    }
                    else
                    {
                        skill.OnAttack(e.target);
                    }
                }
            }
        }
    }
    public void InitEffObject(uint ID_pugong, uint IDSkill, HolyHero hero)
    {
        Holy = hero;
    }
    /// <summary>
    /// One effect from the weapon (isWeapon 1) or the body centre to each target of the skill.
    /// </summary>
    public void OnInitSkilleff(HolyAtSkill useSkill)
    {
        skill = useSkill;
        ConfigsData.TxtEff teff = ConfigsData.Getcfg_TxtEff(useSkill.eff_id);
        Vector3 from = teff.isWeapon == 1 ? Holy.m_pos_weapon.position : Holy.m_pos_center.position;
        for (int i = 0; i < useSkill.listhurt.Count; i++)
        {
            HolyHero target = useSkill.listhurt[i];
            m_eff.Add(Creat(teff, from, target.m_pos_center.position, target.transform.position, i, Holy.TeamID));
        }
    }
    public void OnNewSkill(HolyAtSkill useSkill)
    {
        skill = useSkill;
    }
    public void Init3VN(Vector3 oneself, Vector3 targetcenter, Vector3 targetpianyi, int h_num, ConfigsData.TxtEff p_teff)
    {
        m_eff.Add(Creat(p_teff, oneself, targetcenter, targetpianyi, h_num, Holy.TeamID));
    }
    /// <summary>
    /// True once every effect has landed.
    /// </summary>
    public bool OnIshasEff()
    {
        return m_eff.Count == 0;
    }
    /// <summary>
    /// The effect object is taken from the hero effects LocalData holds; with none the effect is
    /// only timed. Right-side effects are mirrored.
    /// </summary>
    public static Eff Creat(ConfigsData.TxtEff teff, Vector3 from, Vector3 center, Vector3 ground, int target, int team)
    {
        Eff e = new Eff();
        e.teff = teff;
        e.target = target;
        e.to = teff.movetype == 2 ? ground : center;
        e.from = teff.movetype == 1 || teff.movetype == 2 ? from : e.to;
        e.playtime = teff.playtime;
        Object obj = LocalData.instance.FindFinGetObjEff(teff.name);
        if (obj != null)
        {
            e.obj = Instantiate(obj, e.from, Quaternion.identity) as GameObject;
            CEffectbase ceff = e.obj.GetComponent<CEffectbase>();
            e.playtime = ceff.OnInit(true, teff.playtime);
            if (team == 2)
            {
                ceff.SetLRParticle();
            }
        }
        return e;
    }
    /// <summary>
    /// Moves the effect on by dt; at its end the object is removed and true returned.
    /// </summary>
    public static bool Step(Eff e, float dt)
    {
        e.time += dt;
        float t = e.playtime > 0 ? e.time / e.playtime : 1;
        if (e.obj != null)
        {
            e.obj.transform.position = Vector3.Lerp(e.from, e.to, t);
            if (t >= 1)
            {
                Destroy(e.obj);
            }
        }
        return t >= 1;
    }
}
