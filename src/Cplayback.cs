/*
 * Holds one battle-replay step and rebuilds an attack animation from it. A step carries a PlayType
 * tag and one payload object per kind inside StateType. OnplayAttack reads only the attack
 * payload, and only when the tag is Attack. GetlistH turns a '&'-separated text of colon-delimited
 * hurt records into listhurt entries, the same record type DataAttack.listhurtH holds.
 * OnplayAttack looks up the attacker and each target by team and Cell_pos in HolyManager, loads
 * the chosen skill with HurtHero entries, and then hands control to the hero's own OnplayAttack.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Mes;

public class Cplayback
{
    public int ID;
    /// <summary>
    /// Allocated at construction so data is never null on a new step; callers set data.playtype and
    /// fill the matching payload.
    /// </summary>
    public StateType data = new StateType();
    #region S-Type
    /// <summary>
    /// Tag choosing which StateType payload is meaningful; OnplayAttack ignores every value except
    /// Attack.
    /// </summary>
    public enum PlayType
    {
        none,
        Dialouge,
        Attack,
        Fewen,
        Buff,
        Zhidao,
        newFuwen,
        End,             
    };
    /// <summary>
    /// Every payload is allocated up front, so unused kinds stay as empty objects rather than null;
    /// playtype says which one to read.
    /// </summary>
    public class StateType
    {
        public PlayType playtype;

        public DataDialouge dialouge = new DataDialouge();
        public DataAttack attack = new DataAttack();
        public Datafewenjineng fewen = new Datafewenjineng();
        public Databuff buff = new Databuff();
        public DataZhiDao zhidao = new DataZhiDao();
        public NEWfuwen newfuwen = new NEWfuwen();
        public EndGame endgame = new EndGame();
    }

    public class NEWfuwen
    {
        public int ID;
    }
    /// <summary>
    /// 伤害结算
    /// </summary>
    /// <param name="fileText"></param>
    /// <returns></returns>
    public static List<listhurt> GetlistH(string fileText)
    {
        // Records are separated by '&' and each record is split on ':' and '\r'; for example
        // "0:1:4:1&1:2:30:0:5" yields two entries, the second with fanshang 5.
        List<listhurt> list = new List<listhurt>();
        List<string[]> AllList = new List<string[]>();
        string[] debuff1 = fileText.Split('&');
        if (fileText != null)
        {
            foreach (string dbuff in debuff1)
            {
                // Fragments of length 0 or 1, such as the empty piece after a trailing '&', are
                // skipped.
                if (dbuff.Length > 1)
                {
                    AllList.Add(dbuff.Split(':', '\r'));
                }          
            }
            for (int i = 0; i < AllList.Count; i++)
            {
                string[] arrBuff = AllList[i];
                listhurt hurtdb = new listhurt();//0:1:4:1
                // Fields map by position: Team, Cell_pos, hurt, hurtstate. A record with fewer
                // than four fields throws on indexing, and non-numeric text throws from int.Parse.
                hurtdb.Team = int.Parse(arrBuff[0]);
                hurtdb.Cell_pos = int.Parse(arrBuff[1]);
                hurtdb.hurt = int.Parse(arrBuff[2]);
                hurtdb.hurtstate = int.Parse(arrBuff[3]);
                // The fifth field is optional; when it is absent fanshang stays 0.
                if (arrBuff.Length > 4)
                {
                    hurtdb.fanshang = int.Parse(arrBuff[4]);
                }   
                list.Add(hurtdb);     
            }
        }
        return list;
    }
    /// <summary>
    /// Works from the p_Cplayback argument, not from this instance. Team 1 selects HolyTeamLeft and
    /// any other value selects HolyTeamRight, with Cell_pos cast to uint as the heroteam key.
    /// </summary>
    public void OnplayAttack(Cplayback p_Cplayback)
    {
        if (p_Cplayback.data.playtype == PlayType.Attack)
        {
            HolyHero cHero = null;
            if (p_Cplayback.data.attack.Team == 1)
            {
                cHero = HolyManager._instance.HolyTeamLeft.heroteam[(uint)p_Cplayback.data.attack.Cell_pos];
            }
            else
            {
                cHero = HolyManager._instance.HolyTeamRight.heroteam[(uint)p_Cplayback.data.attack.Cell_pos];
            }
            if (cHero != null)
            {
                // attacktype 1 uses the normal attack and sets its Fury to 25. Type 2 uses the
                // skill and clears m_rungat. Any other value leaves whatever useSkill the hero
                // already had.
                if (p_Cplayback.data.attack.attacktype == 1)
                {
                    cHero.useSkill = cHero.holyatpugong;
                    cHero.IsSkillAt = false;
                    cHero.useSkill.Fury = 25;
                }
                else if (p_Cplayback.data.attack.attacktype == 2)
                {
                    cHero.useSkill = cHero.holyatskill;
                    cHero.IsSkillAt = true;
                    cHero.m_rungat = false;
                }
                // Both lists are emptied first so targets from an earlier step do not carry over;
                // they are then filled in step, so index i of listhurt is the hero behind index i
                // of listhurtH.
                cHero.useSkill.listhurt.Clear();
                cHero.useSkill.listhurtH.Clear();
                for (int i = 0, l = p_Cplayback.data.attack.listhurtH.Count; i < l; ++i)
                {
                    HolyHero _cHero = null;
                    HolyAtSkill.HurtHero _HurtHero = new HolyAtSkill.HurtHero();
                    // Targets are resolved by the same rule as the attacker: team 1 is left,
                    // anything else is right.
                    if (p_Cplayback.data.attack.listhurtH[i].Team == 1)
                    {
                        _cHero = HolyManager._instance.HolyTeamLeft.heroteam[(uint)p_Cplayback.data.attack.listhurtH[i].Cell_pos];
                    }
                    else
                    {
                        _cHero = HolyManager._instance.HolyTeamRight.heroteam[(uint)p_Cplayback.data.attack.listhurtH[i].Cell_pos];
                    }
                    _HurtHero.Hero = _cHero;
                    _HurtHero.hurt = p_Cplayback.data.attack.listhurtH[i].hurt;
                    _HurtHero.hurtrebound = p_Cplayback.data.attack.listhurtH[i].fanshang;
                    _HurtHero.hurttype = p_Cplayback.data.attack.listhurtH[i].hurtstate;
                    // Every target gets Fury 25, whatever the record says.
                    _HurtHero.Fury = 25;
                    cHero.useSkill.listhurtH.Add(_HurtHero);
                    cHero.useSkill.listhurt.Add(_cHero);
                }
                // Called only after useSkill and both target lists are fully set.
                cHero.OnplayAttack();
            }
        }
    }
    //---战报数据库---
    public class Database
    {    
        public uint PlayGametime;
    }

    //---播放对白---
    public class DataDialouge
    {
        public uint ID; //战斗对话表 ID
        public uint Car_ID;//公共头像ID
        public string Car_name;//立绘头像
        public string Hero_name;//头像
        public uint Aspect;//方位 1 = 左 2=右  0=中 3=无头像=浮动效果 
        public uint PlayTime;
        public uint Wavenumber;//回合数
        public string Dialoguebase;//语音
    }

    //---站位上阵---
    public class DataAttack
    {   
        public int Team;//1左边2右边
        public int Cell_pos;   
        public int attacktype;//攻击类型1普攻2技能
        public List<listhurt> listhurtH = new List<listhurt>();//攻击产生的效果列表
    }

  
    /// <summary>
    /// One parsed hurt record. OnplayAttack copies fanshang into HurtHero.hurtrebound and hurtstate
    /// into hurttype.
    /// </summary>
    public class listhurt
    { 
        public int Team;//1左边2右边
        public int Cell_pos; 
        public int hurt;
        public int hurtstate;
        public int fanshang;
    }

    //---符文技能---
    public class Datafewenjineng
    {
        public int ID;
        public List<listhurt> listhurtH = new List<listhurt>();//攻击产生的效果列表
    }

    //---buff管理---
    public class Databuff
    {
        public int bufftype;
        public int buffstate;
        public int Team;//1左边2右边
        public int Cell_pos;
        public int target_term;//对方前排敌方1 = 对方全体 2= 己方前排 3= 己方全体
        public int target_num;//目标人数
        public int buffdata;//buff级别
    }
    //---记录数据临时存储---
    public class playbackdatabase
    {
        public int Cur_lift = 100;//cur_lift
        public HeroProperty m_HeroP;//记录当前回合人物信息
    }

    //--指导--
    public class DataZhiDao
    {
        public int ID;
        public int Team;
        public int Cell_pos;
        public int YindaoID;
    }

    /// <summary>
    /// class : 战斗结束判断胜负
    /// </summary>
    public class EndGame
    {
        public int Gameover;
    }

    #endregion
}
