/*
 * Resolves one hero's combat turn and rune skill casts into message records. ALGoperation chooses
 * an ultimate or a normal attack from fury and buff state, finds targets, and calls Attack for
 * each one. Attack picks an immunity, damage or heal formula by the skill's output type, then
 * passes the figure through SetAttack or Setreplyhp before appending it to warAlg. RunFewen
 * separately builds runeData from rune skill config: a damage cell per target plus buff records
 * from SetBuff, which a gift rune can scale or extend. GetRune stamps that record with a war ID
 * based on heroone from the last ALGoperation.
 */
using UnityEngine;
using System.Collections.Generic;


public class CALGSKILL
{
    public Mes.WarALG warAlg = new Mes.WarALG();
    /// <summary>
    /// Extra rounds added to every rune buff's duration and trigger count; reset to 0 by each
    /// RunFewen and set only by a type-3 gift with is_baifen 2.
    /// </summary>
    private int bout;
    /// <summary>
    /// Attacker of the latest ALGoperation; Attack, the damage formulas and GetRune all read it.
    /// </summary>
    private HolyHero heroone;
    public List<HolyHero> listhurt = new List<HolyHero>();
    public uint OutputType;
    private Mes.ClreRune runeData = new Mes.ClreRune();
    /// <summary>
    /// Caster of the latest RunFewen; heroOnAllpower and SetBuff's target search read it.
    /// </summary>
    private HolyHero F_hero;
    public List<HolyHero> F_listhurt = new List<HolyHero>();
    /// <summary>
    /// Team totals loaded by heroOnAllpower just before the rune damage formula uses them.
    /// </summary>
    private int Fuallhand;
    private int defense;
    private float leve;

    public List<HolyHero> Buffhurt1 = new List<HolyHero>();
    public List<HolyHero> Buffhurt2 = new List<HolyHero>();
    public List<HolyHero> Buffhurt3 = new List<HolyHero>();

    /// <summary>
    /// Resets the per-turn state, then adds target records only if the buff manager allows an
    /// attack this turn.
    /// </summary>
    public void ALGoperation(HolyHero hero)
    {
        listhurt.Clear();
        heroone = hero;
        // The war counter rises on every call, even when no attack follows, and GetRune stamps
        // rune records relative to it.
        warAlg.ID_war++;
        warAlg.Oncleat();
        warAlg.IDflow = HolyManager._instance.GameData.PlayerLR;
        warAlg.War_mode = 1;           //战斗方式为直接战斗
        warAlg.Team = hero.TeamID;			//战斗发起者阵营
        warAlg.Pos_cell = hero.m_pos_ID;   	//战斗发起者位置
        warAlg.War_type = 0;		//战斗类型
        bool Useskill = false;
        hero.c_buffmanager.OnUsedelete();
        hero.c_buffmanager.OnSetTopAttack();
        if (hero.c_buffmanager.OnIsAttack())
        {
            // An ultimate needs at least 100 fury and permission from the buff manager; otherwise
            // a normal attack is used.
            if (hero.m_fury >= 100 && hero.c_buffmanager.GetUseSkill())
            {
                //大招
                hero.useSkill = hero.holyatskill;
                hero.IsSkillAt = true;
                Useskill = true;
                warAlg.War_type = 2;		//战斗类型		0：普通 1：主角技 2：大招
                // Fury is spent on the hero only when AIData is set; the record reports a fury
                // change of 0 either way.
                if (HolyManager._instance.AIData)
                {
                    hero.m_fury = 0;
                }
                warAlg.Fury = 0;
            }
            else
            {//普攻
                hero.useSkill = hero.holyatpugong;
                warAlg.War_type = 1;		//战斗类型		0：普通 1：主角技 2：大招
                Useskill = false;
                hero.IsSkillAt = false;
                // A normal attack records a fury gain of 25 unless the hero has Is_nofury.
                if (!hero.Is_nofury)
                {
                    warAlg.Fury = 25; //怒气增长值
                }
                else
                {
                    warAlg.Fury = 0;
                }

            }
            listhurt.Clear();
            hero.GetUsbDri();
            // The last argument tells the target search whether this is a normal attack.
            listhurt.AddRange(WarFindTarget.instance.Init(hero, hero.useSkill.pos, hero.useSkill.target_term, hero.useSkill.target_num, !Useskill));
            // The skill's type2 picks the branch in Attack: 1 physical, 2 magic, 3 heal, and 4 or
            // any other value uses the physical formula without immunity checks.
            OutputType = hero.useSkill.type2;
            for (int i = 0; i < listhurt.Count; i++)
                Attack(i);
            hero.SetAddAttack();
        }

    }
    /// <summary>
    /// Builds one WarData for target n and appends it to warAlg.warData. ALGoperation calls it once
    /// per index, so n stays within listhurt.
    /// </summary>
    public void Attack(int n)
    {
        int hurts = 0;
        Mes.WarData wardata = new Mes.WarData();

        wardata.Team = listhurt[n].TeamID;		//受攻击者阵营
        wardata.Pos_cell = listhurt[n].m_pos_ID;	//受攻击者位置

        switch (OutputType)
        {
            case 1://物理
                // Invincibility (wudi above 0) is checked first and gives hurttype 1; physical
                // immunity then needs wulimianyi above 1 or immunity equal to 1.
                if (listhurt[n].c_buffmanager.wudi > 0)
                {
                    wardata.hurttype = 1;//普通免疫伤害
                    wardata.hurt = 0;
                }
                else
                    if (listhurt[n].c_buffmanager.wulimianyi > 1 || listhurt[n].immunity == 1)
                    {
                        wardata.hurttype = 2;//普通物理免疫伤害
                        wardata.hurt = 0;
                    }
                    else
                    {
                        // Base damage times harmratio percent plus flat harm_num, e.g. base 200,
                        // ratio 150 and harm_num 20 give 320. Skill type1 1 or 2 then adds the
                        // matching buff bonus.
                        hurts = (int)(Oncommonphyattack(n) * ((float)heroone.useSkill.harmratio * 0.01f)) + (int)heroone.useSkill.harm_num;
                        if (heroone.useSkill.skill.type1 == 1)
                        {
                            hurts += heroone.c_buffmanager.LjnAddshanghai.Getdata();//增加法术伤害
                        }
                        else
                            if (heroone.useSkill.skill.type1 == 2)
                            {
                                hurts += heroone.c_buffmanager.LpgAddshanghai.Getdata();
                            }
                        wardata = SetAttack(hurts, heroone, listhurt[n], wardata);
                    }
                break;
            case 2://魔法
                // Same order as the physical branch, with fashumianyi above 1 or immunity 2 giving
                // hurttype 3.
                if (listhurt[n].c_buffmanager.wudi > 0)
                {
                    wardata.hurttype = 1;//普通免疫伤害
                    wardata.hurt = 0;
                }
                else
                    if (listhurt[n].c_buffmanager.fashumianyi > 1 || listhurt[n].immunity == 2)
                    {
                        wardata.hurttype = 3;//普通法术免疫
                        wardata.hurt = 0;
                    }
                    else
                    {
                        hurts = (int)(Oncommonmagattcak(n) * ((float)heroone.useSkill.harmratio * 0.01f)) + (int)heroone.useSkill.harm_num;
                        if (heroone.useSkill.skill.type1 == 1)
                        {
                            hurts += heroone.c_buffmanager.LjnAddshanghai.Getdata();//增加法术伤害
                        }
                        else
                            if (heroone.useSkill.skill.type1 == 2)
                            {
                                hurts += heroone.c_buffmanager.LpgAddshanghai.Getdata();
                            }
                        wardata = SetAttack(hurts, heroone, listhurt[n], wardata);
                    }
                break;
            case 3://恢复
                // Heals skip invincibility and immunity and never pass through SetAttack, so
                // dodge, block and crit do not apply to them.
                wardata.hurttype = 7;
                hurts = (int)(Onreplylift(n) * ((float)heroone.useSkill.harmratio * 0.01f)) + (int)heroone.useSkill.harm_num;
                wardata = Setreplyhp(hurts, heroone, listhurt[n], wardata);
                break;
            case 4://混合
                // Mixed output uses the physical formula but skips both immunity checks.
                hurts = (int)(Oncommonphyattack(n) * ((float)heroone.useSkill.harmratio * 0.01f)) + (int)heroone.useSkill.harm_num;
                if (heroone.useSkill.skill.type1 == 1)
                {
                    hurts += heroone.c_buffmanager.LjnAddshanghai.Getdata();//增加法术伤害
                }
                else
                    if (heroone.useSkill.skill.type1 == 2)
                    {
                        hurts += heroone.c_buffmanager.LpgAddshanghai.Getdata();
                    }
                wardata = SetAttack(hurts, heroone, listhurt[n], wardata);
                break;
            default:
                hurts = (int)(Oncommonphyattack(n) * ((float)heroone.useSkill.harmratio * 0.01f)) + (int)heroone.useSkill.harm_num;
                if (heroone.useSkill.skill.type1 == 1)
                {
                    hurts += heroone.c_buffmanager.LjnAddshanghai.Getdata();//增加法术伤害
                }
                else if (heroone.useSkill.skill.type1 == 2)
                {
                    hurts += heroone.c_buffmanager.LpgAddshanghai.Getdata();
                }
                wardata = SetAttack(hurts, heroone, listhurt[n], wardata);
                break;

        }
        warAlg.warData.Add(wardata);
    }

    private Mes.WarData SetAttack(int hurt, HolyHero m_oneself, HolyHero m_enemy, Mes.WarData wardata)
    {
        //伤害加减盟       //攻击-提升
        hurt = (int)(hurt * (m_oneself.c_buffmanager.Lshanghaigong.N_Data + 100) * 0.01f);
        // E.g. 100 raw with an attacker bonus of 20 gives 120, and a target reduction of 25 then
        // gives 90; a reduction of 100 or more drops it to 0 or below, which the next check lifts
        // to 1.
        hurt = (int)((100 - m_enemy.c_buffmanager.Lshanghaimian.N_Data) * hurt * 0.01f);
        if (hurt < 1)
        {
            hurt = 1;
        }
        // The flat 30 is added after the floor, so every hit is at least 31 before the rolls.
        hurt += 30;
        // Only the first roll that succeeds applies: a dodge skips block and crit, and a block
        // skips crit.
        if (OncommonRat(m_oneself, m_enemy))  //闪避
        {
            wardata.hurttype = 4;
            wardata.hurt = 0;
        }
        else
            if (OncommonBlo(m_oneself, m_enemy))  //格挡
            {
                wardata.hurttype = 5;
                // A block keeps half the damage, truncated, so 131 becomes 65.
                hurt = Oncommonblo(hurt, m_oneself); //返回伤害                               
                wardata.hurt = hurt;
            }
            else
                if (OncommonCri(m_oneself, m_enemy))  //暴击
                {
                    wardata.hurttype = 6;
                    // Passes the attacker as m_oneself, so the crit multiplier and bonus come from
                    // the attacker's stats.
                    hurt = Oncommoncri(hurt, m_oneself);
                    wardata.hurt = hurt;
                }
                else
                {
                    wardata.hurttype = 8;
                    wardata.hurt = hurt;
                }
        // This fury gain goes to the target: 25 unless it has Is_nofury.
        if (!m_enemy.Is_nofury)
        {
            wardata.Fury = 25; //怒气增长值
        }
        else
        {
            wardata.Fury = 0; //怒气增长值
        }
        // The gift hook sees the record before rebound, drain and the target's damage hook adjust
        // it.
        heroone.GiftMessages.OnHurtHoly(wardata);
        wardata.hurtrebound = m_enemy.OnKP_UPARROW(m_enemy.showAttack);
        // Drain is computed from the damage before the target's hook changes it.
        wardata.Drains += m_oneself.OnDrains(wardata.hurt);
        wardata.hurt = m_enemy.OnALGDrainhurt(wardata.hurt);
        // This floor applies after every branch, so a dodge, recorded above with hurt 0, leaves
        // here with at least 1.
        if (wardata.hurt < 1)
        {
            wardata.hurt = 1;
        }
        // Hit points, fury and the boss damage total change here only when AIData is set;
        // otherwise the caller only receives the record.
        if (HolyManager._instance.AIData)
        {
            m_enemy.Cur_lift -= wardata.hurt;
            m_enemy.m_fury += wardata.Fury;
            m_oneself.Cur_lift += wardata.Drains;
            m_oneself.Cur_lift -= wardata.hurtrebound;
            if (m_enemy.Boss)
            {
                HolyManager._instance.BossHolyHero.bossdamage += (uint)wardata.hurt;
            }
        }
        return wardata;
    }


    /// <summary>
    /// Heals the target by the hero's attack after the target's healing modifier. When the target is
    /// the boss, it also subtracts the heal from the boss damage total, stopping at 0.
    /// </summary>
    private Mes.WarData Setreplyhp(int hurt, HolyHero m_oneself, HolyHero m_enemy, Mes.WarData wardata)
    {
        wardata.hurt = hurt;
        wardata.hurt = m_enemy.GiftMessages.Onzhangshou(hurt);
        if (HolyManager._instance.AIData)
        {
            m_enemy.Cur_lift += wardata.hurt;
            m_enemy.m_fury += wardata.Fury;
            m_oneself.Cur_lift += wardata.Drains;
            m_oneself.Cur_lift -= wardata.hurtrebound;
            if (m_enemy.Boss && wardata.hurt > 0)
            {
                // Compares in uint before subtracting, so the total cannot wrap below zero.
                uint heal = (uint)wardata.hurt;
                uint total = HolyManager._instance.BossHolyHero.bossdamage;
                HolyManager._instance.BossHolyHero.bossdamage = heal > total ? 0 : total - heal;
            }
        }
        return wardata;
    }

    /*物理伤害   物理攻击  - 物理防御   */
    private int Oncommonphyattack(int n)
    {
        int back = 0;
        // An out-of-range n returns 0.
        if (n < listhurt.Count)
        {
            back = heroone.getAttacak - listhurt[n].getPhydef;
            // Integer Random.Range(90, 110) yields 90 to 109, a spread of -10% to +9%: attack 500
            // against defense 300 with a roll of 105 gives 210.
            back = (int)(back * Random.Range(90, 110) * 0.01f);
            // Only a negative result is raised to 1; exactly 0 stays 0.
            if (back < 0)
            {
                back = 1;
            }
        }
        return back;
    }
    /*魔法伤害   魔法攻击  - 魔法防御   */
    private int Oncommonmagattcak(int n)
    {
        // Unlike the physical formula, this has no range check, so n must be a valid index into
        // listhurt.
        int back = 0;
        back = heroone.getAttacak - listhurt[n].getMagdef;
        back = (int)(back * Random.Range(90, 110) * 0.01f);
        if (back < 0)
        {
            back = 1;
        }

        return back;
    }

    private int Onreplylift(int n)
    {
        int back = 0;

        // Heal size is the healer's attack alone; no target stat is involved.
        back = heroone.getAttacak;
        if (back < 0)
        {
            back = 1;
        }
        return back;
    }
    /*闪避公式*/
    private bool OncommonRat(HolyHero Oneself, HolyHero Enemy)
    {
        // The attacker's gift flag rules out a dodge before the target's forced-dodge buff is
        // checked, so the flag takes precedence.
        if (OnNoMusttRat())
        {
            return false;
        }
        if (OnMustRat(Enemy))
        {
            return true;
        }
        // A dodge happens when the roll is above the clamped value: hit 600 against dodge 200
        // gives 40, so rolls 41 to 99 dodge, 59 in 100.
        int Rat = (Oneself.getHit - Enemy.getRat) / 10;
        if (Rat < 0)
        {
            Rat = 0;
        }
        if (Rat > 100)
        {
            Rat = 100;
        }
        int Rand = Random.Range(0, 100);
        if (Rat < Rand)
        {
            return true;
        }
        return false;
    }

    private bool OnMustRat(HolyHero hero)
    {
        return hero.c_buffmanager.Rat.GetState;
    }

    private bool OnNoMusttRat()
    {
        return heroone.GiftMessages.GetRat;
    }

    private bool OncommonBlo(HolyHero Oneself, HolyHero Enemy)
    {
        // Same precedence as for dodge: the attacker's no-block gift beats the target's
        // forced-block buff.
        if (OnNoMustBol(Oneself))
        {
            return false;
        }
        if (OnMustBlo(Enemy))
        {
            return true;
        }
        // The clamped value is the block chance in percent: block 500 against penetration 200
        // gives 30, so rolls 0 to 29 block.
        int Blo = (Enemy.getBlo - Oneself.getPen) / 10;
        if (Blo < 0)
        {
            Blo = 0;
        }
        if (Blo > 100)
        {
            Blo = 100;
        }
        int Rand = Random.Range(0, 100);
        if (Blo > Rand)
        {
            return true;
        }
        return false;
    }

    private bool OnNoMustBol(HolyHero Hero)
    {
        return Hero.GiftMessages.GetBob;
    }

    private bool OnMustBlo(HolyHero Hero)
    {
        return Hero.c_buffmanager.Blo.GetState;
    }

    private int Oncommonblo(int hurt, HolyHero m_enemy)
    {
        int back = 0;
        back = (int)(hurt * 0.5f);
        return back;
    }
    /*暴击公式*/
    private bool OncommonCri(HolyHero Oneself, HolyHero Enemy)
    {
        // The attacker's forced-crit buff skips the roll; unlike dodge and block, there is no
        // check that cancels a crit.
        if (OnCri())
        {
            return true;
        }
        // Crit resistance subtracts like penetration does for block: crit 800 against resist 300
        // gives a 50% chance.
        int Cri = (Oneself.getCri - Enemy.getRes) / 10;
        if (Cri < 0)
        {
            Cri = 0;
        }
        if (Cri > 100)
        {
            Cri = 100;
        }
        int Rand = Random.Range(0, 100);
        if (Cri > Rand)
        {
            return true;
        }
        return false;
    }

    private bool OnCri()
    {
        // Reads heroone, which is the same hero SetAttack passes as the attacker.
        return heroone.c_buffmanager.Cri.GetState;
    }

    private int Oncommoncri(int hurt, HolyHero m_oneself)
    {
        int back = 0;
        // The multiplier terms are percents summed before scaling: 100 damage with 150 + 20 + 10
        // and getCriadd 15 gives 195.
        back = (int)(hurt * (m_oneself.Carxishu + m_oneself.GiftMessages.Carxishu + m_oneself.GiftMessages.ALLCarxishu) * 0.01f + m_oneself.getCriadd);
        return back;
    }

    /// <summary>
    /// Builds a fresh runeData for rune skill id cast by hero; GetRune reads the result afterwards.
    /// </summary>
    public void RunFewen(int id, HolyHero hero)
    {
        bout = 0;
        runeData = new Mes.ClreRune();
        runeData.ID = id;
        F_hero = hero;
        runeData.Team = hero.TeamID;
        runeData.pos_cell = hero.m_pos_ID;
        F_listhurt.Clear();
        ConfigsData.TxtRuneSkill Runedata = ConfigsData.Getcfg_runeSkill((uint)id);
        Mes.GiftRune gift_fuwen = hero.GiftMessages.GetFuwen(Runedata.runeId);
        // beishu is the buff multiplier or bonus used by SetBuff; it stays 100 unless the gift
        // rune is type 3.
        int beishu = 100;
        // Type 3 takes beishu from the gift's data in every is_baifen case; is_baifen 2 also
        // extends buff duration and trigger count by the same value.
        if (gift_fuwen.Type == 3)
        {
            if (gift_fuwen.is_baifen == 1)
            {
                beishu = gift_fuwen.data;
            }
            else if (gift_fuwen.is_baifen == 2)
            {
                beishu = gift_fuwen.data;
                bout = gift_fuwen.data;
            }
            else
            {
                beishu = gift_fuwen.data;
            }
        }
        else if (gift_fuwen.Type == 4)
        {
            // Type 4 swaps in the last rune skill listed for this rune type, but only when that
            // list has at least two entries.
            int aa = FuwenManager._inst.cfg_fudata[Runedata.type].Count - 1;
            if (aa > 0)
            {
                FuwenManager.FuData fudata = FuwenManager._inst.cfg_fudata[Runedata.type][aa];
                Runedata = ConfigsData.Getcfg_runeSkill(fudata.ID);
            }
        }
        F_listhurt.AddRange(WarFindTarget.instance.InitFuwen(hero, Runedata.skillPos, Runedata.targetNum, Runedata.target));
        for (int i = 0; i < F_listhurt.Count; i++)
        {
            Mes.RuneCell cell = new Mes.RuneCell();
            // The damage does not depend on the target, so every target gets the same figure;
            // targets with 0 damage get no cell.
            int hurt = HurtFuwenSkill(Runedata);
            if (hurt > 0)
            {
                cell.hurt = hurt;
                cell.pos_cell = F_listhurt[i].m_pos_ID;
                cell.Team = F_listhurt[i].TeamID;
                runeData.skill.Add(cell);
            }
        }
        // Each buff slot above 0 is resolved separately and adds its own records to
        // runeData.buffData.
        if (Runedata.buff1 > 0)
        {
            SetBuff(Runedata.buff1, hero, gift_fuwen, beishu);
        }
        if (Runedata.buff2 > 0)
        {
            SetBuff(Runedata.buff2, hero, gift_fuwen, beishu);
        }
        if (Runedata.buff3 > 0)
        {
            SetBuff(Runedata.buff3, hero, gift_fuwen, beishu);
        }
    }

    /// <summary>
    /// Targets are found anew from the caster F_hero for each buff, replacing Buffhurt1's previous
    /// contents.
    /// </summary>
    private void SetBuff(uint id, HolyHero hero, Mes.GiftRune Cb, int beishu)
    {
        Buffhurt1.Clear();
        ConfigsData.HeroBuff Buffdt = ConfigsData.Getcfg_herobuff((int)id);
        Buffhurt1.AddRange(WarFindTarget.instance.InitFuwenBuff(F_hero, (uint)Buffdt.pos, (uint)Buffdt.target_num, (uint)Buffdt.target));
        // Type 37 yields a single record placed on the caster that lists every target's position
        // in stru_data.
        if (Buffdt.type == 37)//类型为37时只需要一条  三个集合一样的值
        {
            Mes.BuffData data = new Mes.BuffData();
            // Duration and trigger count each get the bonus rounds and are floored at 1, then
            // packed as duration times 100 plus count: duration 2, count 3 and bonus 1 give 304.
            int bob = Buffdt.bout + bout;
            if (bob < 1)
            {
                bob = 1;
            }
            int cc = Buffdt.chufacishu + bout;
            if (cc < 1)
            {
                cc = 1;
            }
            data.Buff_num = bob * 100 + cc;
            data.pos_cell = hero.m_pos_ID;
            data.Team = hero.TeamID;
            data.ID = Buffdt.id;
            // is_baifen 1 treats beishu as a percent, e.g. 40 at 150 gives 60; is_baifen 2 adds
            // it; other values ignore it. Without a type-3 gift, beishu is 100, so is_baifen 1
            // keeps the value and is_baifen 2 adds 100.
            if (Cb.is_baifen == 1)
            {
                data.buffdata = Buffdata(Buffdt, hero) * beishu / 100;
            }
            else if (Cb.is_baifen == 2)
            {
                data.buffdata = Buffdata(Buffdt, hero) + beishu;
            }
            else
            {
                data.buffdata = Buffdata(Buffdt, hero);
            }

            for (int i = 0; i < Buffhurt1.Count; i++)
            {
                // Appends each target's position followed by F; e.g. targets at 3 and 5 add 3F5F.
                data.stru_data += Buffhurt1[i].m_pos_ID + "F";
            }

            runeData.buffData.Add(data);
        }
        else
            for (int i = 0; i < Buffhurt1.Count; i++)
            {
                // Other types get one record per target, placed on that target and valued from
                // that target's stats.
                Mes.BuffData data = new Mes.BuffData();
                int bob = Buffdt.bout + bout;
                if (bob < 1)
                {
                    bob = 1;
                }
                int cc = Buffdt.chufacishu + bout;
                if (cc < 1)
                {
                    cc = 1;
                }
                data.Buff_num = bob * 100 + cc;
                data.pos_cell = Buffhurt1[i].m_pos_ID;
                data.Team = Buffhurt1[i].TeamID;
                data.ID = Buffdt.id;
                if (Cb.is_baifen == 1)
                {
                    data.buffdata = Buffdata(Buffdt, Buffhurt1[i]) * beishu / 100;
                }
                else if (Cb.is_baifen == 2)
                {
                    data.buffdata = Buffdata(Buffdt, Buffhurt1[i]) + beishu;
                }
                else
                {
                    data.buffdata = Buffdata(Buffdt, Buffhurt1[i]);
                }
                runeData.buffData.Add(data);
            }
    }

    public Mes.ClreRune GetRune()
    {
        // If no attack has run, heroone is null and ID_war keeps whatever the fresh runeData
        // holds.
        if (heroone != null)
        {
            // When heroone is not currently attacking, the rune is stamped with the next war ID;
            // otherwise with the current one.
            if (!heroone.IsOnAttack())
            {
                runeData.ID_war = warAlg.ID_war + 1;
            }
            else
            {
                runeData.ID_war = warAlg.ID_war;
            }
        }
        return runeData;
    }

    private int HurtFuwenSkill(ConfigsData.TxtRuneSkill RuneSkill)
    {
        int hurt = 0;
        // specificHarms 1 scales the loaded attack total by PCTHarm percent and adds realHarm; 2
        // first subtracts defense, floored at 0, and multiplies realHarm by level; any other value
        // deals 0.
        switch (RuneSkill.specificHarms)
        {
            case 0:
                hurt = 0;
                break;
            case 1:
                heroOnAllpower();
                hurt = (int)(Fuallhand * 0.01f * RuneSkill.PCTHarm + RuneSkill.realHarm);
                if (hurt <= 0)
                    hurt = 1;
                break;
            case 2:
                heroOnAllpower();
                int peihu = Fuallhand - defense;
                if (peihu < 0)
                {
                    peihu = 0;
                }
                // E.g. total 1000, defense 400, PCTHarm 50, realHarm 20 and level 1.5 give 300 +
                // 30 = 330; results of 0 or less become 1.
                hurt = (int)(peihu * 0.01f * RuneSkill.PCTHarm + RuneSkill.realHarm * leve);
                if (hurt <= 0)
                    hurt = 1;
                break;
            default:
                hurt = 0;
                break;
        }
        return hurt;
    }

    /// <summary>
    /// Mirror of heroOnAllpower: a team 1 caster loads the left attack total and level with the
    /// right side's defense, and team 2 the reverse.
    /// </summary>
    private void OnAllpower()
    {
        if (F_hero.TeamID == 1)
        {
            Fuallhand = HolyManager._instance.AllgongjiliL;
            defense = HolyManager._instance.HolyTeamRight.Defense;
            leve = HolyManager._instance.HolyTeamLeft.Leve;
        }
        else if (F_hero.TeamID == 2)
        {
            Fuallhand = HolyManager._instance.AllgongjiliR;
            defense = HolyManager._instance.HolyTeamLeft.Defense;
            leve = HolyManager._instance.HolyTeamRight.Leve;
        }
        
    }
    /// <summary>
    /// A team 1 caster loads the right attack total and level with the left defense, and team 2 the
    /// reverse; any other TeamID keeps the previous values.
    /// </summary>
    private void heroOnAllpower()
    {
        if (F_hero.TeamID == 1)
        {
            Fuallhand = HolyManager._instance.AllgongjiliR;
            defense = HolyManager._instance.HolyTeamLeft.Defense;
            leve = HolyManager._instance.HolyTeamRight.Leve;
        }
        else if (F_hero.TeamID == 2)
        {
            Fuallhand = HolyManager._instance.AllgongjiliL;
            defense = HolyManager._instance.HolyTeamRight.Defense;
            leve = HolyManager._instance.HolyTeamLeft.Leve;
        }
    }

    private int Buffdata(ConfigsData.HeroBuff buff, HolyHero hero)
    {
        int xiaoguo = 0;
        // Picks the value formula by gongshi: 1 team attack, 2 the hero's attack, 3 missing hit
        // points, 4 flat harm_num, 5 flat harmratio, 6 team attack plus missing hit points.
        switch (buff.gongshi)
        {
            case 1:
                xiaoguo = OnbuffAllgongzili(buff, hero);
                break;
            case 2:
                xiaoguo = Onxiedaizhe(buff, hero);
                break;
            case 3:
                xiaoguo = Onkouxue(buff, hero);
                break;
            case 4:
                xiaoguo = buff.harm_num;
                break;
            case 5:
                xiaoguo = buff.harmratio;
                break;
            case 6:
                xiaoguo = gongshi6(buff, hero);
                break;
        }
        // A result of 0, including from any unknown gongshi, falls back to the buff's bout value.
        if (xiaoguo == 0)
        {
            return buff.bout;
        }
        return xiaoguo;
    }

    private int OnbuffAllgongzili(ConfigsData.HeroBuff buff, HolyHero hero)
    {
        int back = 0;
        // Heroes outside teams 1 and 2 get 0, which Buffdata then replaces with bout.
        if (hero.TeamID == 1)
        {
            back = (int)(HolyManager._instance.AllgongjiliL * buff.harmratio * 0.01f + buff.harm_num);
        }
        else if (hero.TeamID == 2)
        {
            back = (int)(HolyManager._instance.AllgongjiliR * buff.harmratio * 0.01f + buff.harm_num);
        }
        return back;
    }
    private int Onxiedaizhe(ConfigsData.HeroBuff buff, HolyHero hero)
    {
        int jineng = (int)hero.Attack;
        // E.g. attack 300, harmratio 50 and harm_num 10 give 160.
        int buff_data = (int)(jineng * buff.harmratio * 0.01f) + buff.harm_num;
        return buff_data;
    }

    private int Onkouxue(ConfigsData.HeroBuff buff, HolyHero hero)
    {
        int kouxue = hero.getMamlift - hero.Cur_lift;
        if (kouxue <= 0)
        {
            return 0;
        }
        // Both fields must be nonzero; shixue is the divisor.
        if (buff.shixue != 0 && buff.harm_num != 0)
        {
            // Integer division comes first: 250 missing with shixue 100 and harm_num 5 gives 2 * 5
            // = 10, so partial steps count for nothing.
            int buff_data = kouxue / buff.shixue * buff.harm_num;
            return buff_data;
        }
        return 0;
    }

    private int gongshi6(ConfigsData.HeroBuff buff, HolyHero hero)
    {
        //1-自身物攻 直接提升(以下不考虑宿敌仇敌)
        int teamGongJi = hero.TeamID == 2 ? HolyManager._instance.AllgongjiliR : HolyManager._instance.AllgongjiliL;
        // E.g. a team attack of 1000, harmratio 10 and harm_num 5 give 105.
        int AllGongJi = (int)(teamGongJi * buff.harmratio * 0.01f + buff.harm_num);
        int xuepercent = hero.getMamlift - hero.Cur_lift; //此时已损失生命值
        // Full or overfull health returns only the team-attack part.
        if (xuepercent <= 0)//如果没有血了
        {
            return AllGongJi;
        }
        if (buff.shixue > 0 && buff.harm_num > 0)
        {
            // harm_num serves as both the flat bonus and the per-step amount: 250 missing with
            // shixue 100 adds 10 to 105, giving 115.
            int buff_data = xuepercent / buff.shixue * buff.harm_num + AllGongJi;
            return buff_data;
        }
        return AllGongJi;
    }

}
