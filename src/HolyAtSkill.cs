/*
 * Holds one hero skill's settings, copied from the skill configuration by Init, and plays the
 * skill out in a battle. Damage already worked out per target is put in listhurtH; Setfenliu
 * splits each entry into Sum_Skill separate hits in newHurt, and each OnAttack call shows the next
 * queued hit. The skill's up to three buffs are loaded by initBuff. For each buff,
 * FindAtBuffHeros1–3 roll its chance and pick targets, and OnFreeBuff then applies it and empties
 * the target lists. N_Cur is the current stage and indexes both open and L_skillEFF.
 */
using UnityEngine;
using System.Collections.Generic;

using Mes;
[System.Serializable]
public class HolyAtSkill
{

    public int Fury;
    public Vector3 f_pianyi;
    /// <summary>
    /// Number of hits each target's damage is split into by Setfenliu; it is a divisor there, so it
    /// must be at least 1.
    /// </summary>
    public int Sum_Skill = 1;
    /// <summary>
    /// Current stage index, read by GetOpentime, GetBool and, in herodata mode, by GetEFF.
    /// </summary>
    public int N_Cur;
    /// <summary>
    /// Timing value for each stage, read by GetOpentime; the count of entries sets how many stages
    /// GetBool allows.
    /// </summary>
    public List<float> open = new List<float>() { 0.6f };
    /// <summary>
    /// One queue of hits per target, in the order of listhurtH; the OnAttack overloads take hits
    /// from the front.
    /// </summary>
    public List<List<HurtHero>> newHurt = new List<List<HurtHero>>();

  
    [System.Serializable]
    public class HurtHero
    {
        public HolyHero Hero;
        public int hurt;
        public int hurttype;
        public int Drains;
        public int hurtrebound;
        public int Fury;
        public List<Mes.BuffData> buffData = new List<Mes.BuffData>();
        public HurtHero()
        {
        }
        /// <summary>
        /// Clears the hero link and the damage numbers; Fury and buffData keep their values.
        /// </summary>
        public void Delete()
        {
            Hero = null;
            hurt = 0;
            hurttype = 0;
            Drains = 0;
            hurtrebound = 0;
        }
    }




    public ConfigsData.HeroSkill skill;
    [SerializeField]
    public uint id;
    public int m_ID;
    public string name;

    public uint type1;

    public uint type2;

    public uint target;

    public uint pos;

    public uint target_num;

    public uint target_term;

    public uint harmratio;

    public uint harm_num;

    public uint AttackType;

    public uint doublehit;

    public uint consume_num;

    public uint consume_type;

    public uint eff_id;
    /// <summary>
    /// 技能音效
    /// </summary>
    public string skill_Sound;
    public string skill_end;

    public uint buff01;

    public uint buff02;

    public uint buff03;

    public float Creat_Efftime = 0.5f;

    public uint isshake;


    private HolyHero heroone;
    private Mes.HolyAttackType holyAttack = Mes.HolyAttackType.shortrange;

    /// <summary>
    /// Counts effect chain steps followed in Init; it is never reset, so the limit of 20 covers
    /// every chain that Init follows on this instance.
    /// </summary>
    int num_dea = 0;
    public string clip;
    public bool Is_jineng = false;

    /// <summary>
    /// Damage entries per target, consumed by Setfenliu.
    /// </summary>
    public List<HurtHero> listhurtH = new List<HurtHero>();
    /// <summary>
    /// Target heroes; OnAttack(n) uses the same index n here as in newHurt.
    /// </summary>
    public List<HolyHero> listhurt = new List<HolyHero>();
    /// <summary>
    /// 攻击一个敌人的次数
    /// </summary>
    public int N_cuthurts = 1;
    public HolyAtSkill()
    {

    }
    /// <summary>
    /// Returns the timing of the current stage, or 2 once N_Cur has run past the last entry of
    /// open.
    /// </summary>
    public float GetOpentime()
    {
        if (N_Cur < open.Count)
        {
            return open[N_Cur];
        }
        return 2;
    }
    /// <summary>
    /// True while N_Cur still points at an entry of open.
    /// </summary>
    public bool GetBool()
    {
        if (N_Cur >= open.Count)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Rebuilds newHurt from listhurtH, one list of hits per target.
    /// </summary>
    public void Setfenliu()
    {

       
        int hurt;
        int index;
        int drains;
        int hurtrebound;
        newHurt.Clear();
        for (int i = 0; i < listhurtH.Count; i++)
        {
            HurtHero temhero = listhurtH[i];
            // A single-hit skill reuses the original entry as it is, so Fury stays on it.
            if (Sum_Skill == 1)
            {
                List<HurtHero> herotem = new List<HurtHero>();
                herotem.Add(temhero);
                newHurt.Add(herotem);
            }
            else
            {
                List<HurtHero> herotem = new List<HurtHero>();
                int current = temhero.hurt;
                // Example: hurt 100 with Sum_Skill 3 gives param 33, min 26 and max 36, and the
                // first two hits each take a random value bounded by these.
                int param = current / Sum_Skill;
                int min = (int)(param * 0.8f);
                int max = (int)(param * 1.1f);
                for (int k = 0; k < Sum_Skill; k++)
                {
                    HurtHero newhero = new HurtHero();
                    // The last hit takes whatever damage the earlier random hits left, so the hits
                    // always add up to the original hurt.
                    if (k == Sum_Skill - 1)
                    {
                        newhero.Hero = temhero.Hero;
                        hurt = current;
                        newhero.Fury = temhero.Fury;
                        temhero.Fury = 0;
                    }
                    else
                    {
                        newhero.Hero = temhero.Hero;
                        hurt = Random.Range(max, min);
                        current = current - hurt;
                        newhero.Fury = 0;
                        // The first hit takes the entry's Fury and zeroes it on the source, so
                        // every later hit, including the last, carries 0.
                        newhero.Fury = temhero.Fury;
                        temhero.Fury = 0;
                    }
                    // Drains and rebound are split evenly with integer division, so a remainder is
                    // dropped: Drains 10 over 3 hits gives 3 per hit.
                    drains = temhero.Drains / Sum_Skill;
                    index = temhero.hurttype;
                    hurtrebound = temhero.hurtrebound / Sum_Skill;

                    newhero.hurt = hurt;
                    newhero.Drains = drains;
                    newhero.hurttype = index;
                    newhero.hurtrebound = hurtrebound;
                    herotem.Add(newhero);
                }
                newHurt.Add(herotem);
            }
        }
    }



    /// <summary>
    /// 攻击类型1近战2远程3止步于攻击4远程改为止步于5仰角攻击
    /// </summary>
    public Mes.HolyAttackType HolyAttack
    {
        get
        {
            // Values outside 1–5 fall back to shortrange, the same as 1.
            if (AttackType == 1)
            {
                holyAttack = Mes.HolyAttackType.shortrange;
            }
            else if (AttackType == 2)
            {
                holyAttack = Mes.HolyAttackType.remote;
            }
            else if (AttackType == 3)
            {
                holyAttack = Mes.HolyAttackType.disseat;
            }
            else if (AttackType == 4)
            {
                holyAttack = Mes.HolyAttackType.remotetodisseat;
            }
            else if (AttackType == 5)
            {
                holyAttack = Mes.HolyAttackType.middle;
            }
            else
            {
                holyAttack = Mes.HolyAttackType.shortrange;
            }

            return holyAttack;
        }
    }

    /// <summary>
    /// Loads the skill configuration for ID, copies its values into this instance and keeps hero as
    /// the caster for target searches and buffs.
    /// </summary>
    public void Init(uint ID, HolyHero hero)
    {
        skill = ConfigsData.Getcfg_heroskill(ID);
        clip = skill.skill_Sound;
        // Registers the skill's sound clip so OnPlaySkillSound can play it later.
        SoundBase.AddHero_Clip(clip);
        id = skill.id;
        m_ID = (int)skill.id;
        name = skill.name;
        type1 = skill.type1;
        type2 = skill.type2;
        target = skill.target;
        pos = skill.pos;
        target_num = skill.target_num;
        target_term = skill.target_term;
        harmratio = skill.harmratio;
        harm_num = skill.harm_num;
        AttackType = skill.AttackType;
        doublehit = skill.doublehit;
        consume_num = skill.consume_num;
        consume_type = skill.consume_type;
        eff_id = skill.eff_id;
        // Keeps the configured effect ID so GetEFF can restore it in listdata mode after eff_id
        // has been changed.
        m_listeffID = eff_id;
        skill_Sound = skill.skill_Sound;
        skill_end = skill.skill_end;
        buff01 = skill.buff01;
        buff02 = skill.buff02;
        buff03 = skill.buff03;
        isshake = skill.isshake;
        Creat_Efftime = skill.initEff;
        heroone = hero;
        ConfigsData.TxtEff eff = ConfigsData.Getcfg_TxtEff(eff_id);
        // Registers the effect's name with LocalData, then follows each nextid link and registers
        // that effect too, until a link is 0 or the shared limit of 20 steps is reached.
        LocalData.instance.AddHeroEff(eff.name, 1);
        while (eff.nextid > 0 && num_dea < 20)
        {
            num_dea++;
            eff = ConfigsData.Getcfg_TxtEff(eff.nextid);
            Debuger.Log(eff.name);
            LocalData.instance.AddHeroEff(eff.name, 1);
        }
        // Registers the effect chains of the list entries in the same way, skipping entries whose
        // eff_id is 0 or less.
        for (int i = 0; i < L_skillEFF.Count; i++)
        {
            if (L_skillEFF[i].eff_id > 0)
            {
                eff = ConfigsData.Getcfg_TxtEff((uint)L_skillEFF[i].eff_id);
                LocalData.instance.AddHeroEff(eff.name, 1);
                while (eff.nextid > 0 && num_dea < 20)
                {
                    num_dea++;
                    eff = ConfigsData.Getcfg_TxtEff(eff.nextid);
                    LocalData.instance.AddHeroEff(eff.name, 1);
                }
            }
        }
        initBuff();
    }
    /// <summary>
    /// Only replaces eff_id; GetEFF uses it to switch the active effect.
    /// </summary>
    public void Init(uint ID)
    {
        eff_id = ID;
    }
    /// <summary>
    /// Asks WarFindTarget for the caster's targets using the skill's pos, target_term and
    /// target_num, returned in a new list.
    /// </summary>
    public List<HolyHero> FindAtHerosTest()
    {
        List<HolyHero> list = new List<HolyHero>();

        list.AddRange(WarFindTarget.instance.Init(heroone, pos, target_term, target_num, false));
        return list;
    }
    /// <summary>
    /// Wraps the n-th target in a new one-item list; n must be a valid index into listhurt.
    /// </summary>
    public List<HolyHero> OnGetAtHero(int n)
    {
        List<HolyHero> tem = new List<HolyHero>();
        tem.Add(listhurt[n]);
        return tem;
    }
    /// <summary>
    /// Returns the listhurt instance itself, not a copy, so changes a caller makes to it also
    /// change listhurt.
    /// </summary>
    public List<HolyHero> OnGetAtHero()
    {
        List<HolyHero> tem = new List<HolyHero>();
        tem = listhurt;
        return tem;
    }
    public void OnAttack(int n)
    {
        // In a Guide battle outside the War state, the target also gets a one-bout buff with ID
        // 10012 before its hit is shown.
        if (HolyManager._instance.wartype == WarType.Guide)
        {
            if (HolyManager._instance.warstate != WarState.War)
            {


                CBuffBase clone = new CBuffBase();
                clone.ID = 10012;
                clone.Buff_name = "眩晕";
                clone.buffdata = (int)0;
                clone.type = (uint)2;
                clone.bout = 1;
                clone.result = (uint)1;
                clone.eff_name = "yun";
                clone.card = "yun";
                clone.addres = 1;
                listhurt[n].c_buffmanager.AddBuff(clone);
            }
        }
        // Shows and removes the next queued hit for target n, shaking first if isshake is 1; once
        // that queue is empty the call does nothing beyond the guide buff.
        if (n < newHurt.Count && newHurt[n].Count > 0)
        {
            if (isshake == 1)
            {
                HolyManager._instance.SetShake(1);

            }
            if (newHurt[n][0].Hero != null)
            {
                // OnShow receives the hit data, the caster and N_cuthurts.
                newHurt[n][0].Hero.OnShow(newHurt[n][0], heroone,N_cuthurts);
                newHurt[n].RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Shows the next hit on every target at once, so calling it Sum_Skill times after Setfenliu
    /// empties every queue.
    /// </summary>
    public void OnAttack()
    {
        // The shake starts whenever isshake is 1, even if no hits are left.
        if (isshake == 1)
        {
            HolyManager._instance.SetShake(1);

        }
        for (int i = 0; i < newHurt.Count; i++)
        {
            if (newHurt[i].Count > 0 && newHurt[i][0].Hero != null)
            {
                
                newHurt[i][0].Hero.OnShow(newHurt[i][0], heroone, N_cuthurts);
                newHurt[i].RemoveAt(0);
            }
        }
    }
    #region 新的BUFF
    /// <summary>
    /// Loads the configured buffs from buff01–buff03; an ID of 0 clears both the config and the
    /// HolyBuff for that slot.
    /// </summary>
    void initBuff()
    {
        if (buff01 > 0)
        {
            Debuger.Log("buff01" + buff01);
            buff1 = ConfigsData.Getcfg_herobuff((int)buff01);

            if (buff1 != null)
            {
                holybuff01 = new HolyBuff(buff1);
            }
        }
        else
        {
            buff1 = null;
            holybuff01 = null;
        }
        if (buff02 > 0)
        {
            buff2 = ConfigsData.Getcfg_herobuff((int)buff02);
            holybuff02 = new HolyBuff(buff2);
        }
        else
        {
            buff2 = null;
            holybuff02 = null;
        }

        if (buff03 > 0)
        {
            buff3 = ConfigsData.Getcfg_herobuff((int)buff03);
            holybuff03 = new HolyBuff(buff3);
        }
        else
        {
            buff3 = null;
            holybuff03 = null;
        }
    }
    public ConfigsData.HeroBuff buff1;
    public HolyBuff holybuff01;
    public ConfigsData.HeroBuff buff2;
    public HolyBuff holybuff02;
    public ConfigsData.HeroBuff buff3;
    public HolyBuff holybuff03;
    public List<HolyHero> Buffhurt1 = new List<HolyHero>();
    public List<HolyHero> Buffhurt2 = new List<HolyHero>();
    public List<HolyHero> Buffhurt3 = new List<HolyHero>();
    /// <summary>
    /// 技能buff对象1
    /// </summary>
    public void FindAtBuffHeros1()
    {
        if (holybuff01 != null)
        {
            Buffhurt1.Clear();
            int n123 = Random.Range(0, 100);
            if (n123 < holybuff01.probability)
            {
                Buffhurt1.AddRange(WarFindTarget.instance.Init(heroone, (uint)buff1.pos, (uint)buff1.target_term, (uint)buff1.target_num, false));
            }
        }
    }
    /// <summary>
    /// 技能buff对象2
    /// </summary>
    public void FindAtBuffHeros2()
    {
        if (holybuff02 != null)
        {
            Buffhurt2.Clear();
            int n123 = Random.Range(0, 100);
            if (n123 < holybuff02.probability)
            {
                Buffhurt2.AddRange(WarFindTarget.instance.Init(heroone, (uint)buff2.pos, (uint)buff2.target_term, (uint)buff2.target_num, false));
            }
        }
    }
    /// <summary>
    /// 技能buff对象3
    /// </summary>
    public void FindAtBuffHeros3()
    {
        if (holybuff03 != null)
        {
            Buffhurt3.Clear();
            int n123 = Random.Range(0, 100);
            if (n123 < holybuff03.probability)
            {
                Buffhurt3.AddRange(WarFindTarget.instance.Init(heroone, (uint)buff3.pos, (uint)buff3.target_term, (uint)buff3.target_num, false));
            }


        }
    }
    /// <summary>
    /// Applies each loaded buff to the targets found by FindAtBuffHeros1–3, so those must run
    /// before this.
    /// </summary>
    public void OnFreeBuff()
    {
        LogDebuger.instance.OnDebuger("释放BFUU======================");
        int num = 0;
        if (holybuff01 != null)
        {
            num = Buffhurt1.Count;
            LogDebuger.instance.OnDebuger("1释放BFUU=" + holybuff01.bout);
            for (int i = num - 1; i >= 0; i--)
            {
                // Each target gets its own clone, bound to that target's buff manager, and the
                // same clone is also recorded on the caster through AddOneSelfBuff.
                CBuffBase e = holybuff01.ShenClone();
                e.cbuffmanager = Buffhurt1[i].c_buffmanager;
                Buffhurt1[i].c_buffmanager.AddBuff(e);
                heroone.c_buffmanager.AddOneSelfBuff(e);

            }
        }
        if (holybuff02 != null)
        {
            num = Buffhurt2.Count;
            LogDebuger.instance.OnDebuger("2释放BFUU=" + num);
            for (int i = num - 1; i >= 0; i--)
            {
                CBuffBase e = holybuff02.ShenClone();
                e.cbuffmanager = Buffhurt2[i].c_buffmanager;
                Buffhurt2[i].c_buffmanager.AddBuff(e);
                heroone.c_buffmanager.AddOneSelfBuff(e);

            }
        }
        if (holybuff03 != null)
        {
            num = Buffhurt3.Count;
            LogDebuger.instance.OnDebuger("3释放BFUU=" + num);
            for (int i = num - 1; i >= 0; i--)
            {
                CBuffBase e = holybuff03.ShenClone();
                e.cbuffmanager = Buffhurt3[i].c_buffmanager;
                Buffhurt3[i].c_buffmanager.AddBuff(e);
                heroone.c_buffmanager.AddOneSelfBuff(e);

            }
        }
        // Empties all three target lists, so each release needs a new target search.
        Buffhurt1.Clear();
        Buffhurt2.Clear();
        Buffhurt3.Clear();
    }

    #endregion
    public void OnPlaySkillSound()
    {
        SoundBase.OnceHeroClip(clip);
    }
 


   
    /// <summary>
    /// 列表技能特效
    /// </summary>
    public enum EFFState
    {
        listdata,
        herodata,
    }
    /// <summary>
    /// Chooses where GetEFF gets the effect ID: listdata uses the configured ID, herodata uses the
    /// L_skillEFF entry for the current stage.
    /// </summary>
    public EFFState EFF_state = EFFState.listdata;
    /// <summary>
    /// Effects per stage; Init registers every chain listed here, and GetEFF indexes the list with
    /// N_Cur.
    /// </summary>
    public List<Effclaa> L_skillEFF = new List<Effclaa>();
    /// <summary>
    /// 技能特效数据
    /// </summary>
    [System.Serializable]
    public class Effclaa
    {
       
        public float  playtime;
        /// <summary>
        /// 技能特效
        /// </summary>
        public int eff_id;

        public Effclaa()
        {
        }
    }
    [HideInInspector]
    public uint m_listeffID;
    /// <summary>
    /// Sets eff_id for the current stage; in herodata mode N_Cur must be a valid index into
    /// L_skillEFF.
    /// </summary>
    public void GetEFF()
    {
        if (EFF_state == EFFState.listdata)
        {
            Init(m_listeffID);
        }
        else if (EFF_state == EFFState.herodata)
        {
            int id = L_skillEFF[N_Cur].eff_id;
            Init((uint)id);
        }

    }
    /// <summary>
    /// Empties and drops the hit and target lists, after which the methods that use them can no
    /// longer run on this instance.
    /// </summary>
    void OnDestroy()
    {
        listhurtH.Clear();
        listhurtH = null;
        listhurt.Clear();
        listhurt = null;
        Buffhurt1.Clear();
        Buffhurt1 = null;
        Buffhurt2.Clear();
        Buffhurt2 = null;
        Buffhurt3.Clear();
        Buffhurt3 = null;
    }
}
