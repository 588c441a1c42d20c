/*
 * Plain data types for the battle system: rune combinations, map info, per-hit war records, rune
 * and buff records, per-round algorithm records, end-of-battle summaries and hero stat blocks.
 * Team follows the 1 = left, 2 = right convention noted on several of them. WarData, ClreRune,
 * WarALG and WarEndData nest lists of smaller records, and each list is allocated at construction,
 * so it is never null on a new instance. WarALG is the only one with behaviour: Oncleat resets it
 * for reuse.
 */
using System;
using System.Collections.Generic;

 
namespace Mes
{
    /// <summary>
    /// 组合符文结构体
    /// </summary>
   public class CFuwenliangsou{
        public WarFuwenBase pos;
        public int LV;
        public bool Bm_fuwenliansuo;//组合符文优先
    }
  /// <summary>
  /// 战斗信息地图场景
  /// </summary>
    public class WarMap
    {
        public int MapID;
        public uint Score;
        public uint SectionId;
        public uint CityId;
        public uint CityMonID;
    }


    //---短连接记录数据---
    [Serializable]
    public class WarData
    {      
        public int Pos_cell;
        /// <summary>
        /// Defaults to 1, the left side.
        /// </summary>
        public int Team = 1;//1左边2右边
        //伤害
        public int hurttype;
        public int hurt;
        public int Drains;
        //反伤
        public int hurtrebound;
        public int Fury;

        /// <summary>
        /// Buffs caused by this hit; the list starts empty.
        /// </summary>
        public List<BuffData> buffData = new List<BuffData>();
    }
    
    /// <summary>
    /// 符文 
    /// </summary>
    [Serializable]
    public class ClreRune
    {
        public int ID;//符文ID
        public int account;//次数
        public int Team;
        public int pos_cell;
        public int ID_war;
        public List<RuneCell> skill = new List<RuneCell>();//符文记录数据 
        /// <summary>
        /// Buffs recorded alongside this rune; the list starts empty.
        /// </summary>
        public List<BuffData> buffData = new List<BuffData>();
    }

    public class RuneCell
    { 
        public int pos_cell;
        public int hurt;
        public int Team;
    }
    public class BuffData
    {
        public int pos_cell;
        public int Team;//1左边2右边   
        public int Buff_num;//符文ID   
        public int ID;//buff ID
        public int buffdata;//buff级别
        public string stru_data;//ref_Neibuff
    } //独立的BuffData
    //---WarALG---
    [Serializable]
    public class WarALG
    {

        public int ID_war;
        public int IDflow;
        public int Rounds;
        public int War_mode;
        /// <summary>
        /// War_type, Team and Pos_cell all start at 1.
        /// </summary>
        public int War_type = 1;//类型
        public int Team = 1;//1左边2右边
        public int Pos_cell = 1;
        public float G_time;
        public int Fury;

        /// <summary>
        /// Per-hit results for this step; the list starts empty and is emptied by Oncleat.
        /// </summary>
        public List<WarData> warData = new List<WarData>();
        /// <summary>
        /// Empties warData but keeps the same list instance, and sets IDflow, G_time and Fury to 0.
        /// War_type, Team and Pos_cell become 0 rather than their declared default of 1. ID_war,
        /// Rounds and War_mode are left unchanged.
        /// </summary>
        public void Oncleat() 
        {
            IDflow = 0;
            War_type = 0;
            Team = 0;
            Pos_cell = 0;
            G_time = 0;
            Fury = 0;
            warData.Clear();
        }
    }
    public class WarEndData 
    {
        /// <summary>
        /// Starts empty, ready for one WarHeroData per position.
        /// </summary>
        public List<WarHeroData> Hero = new List<WarHeroData>();//卡牌站位
        public int Team;//1左边2右边
        public int Finish;
        public int ID_war;
    }

    public class WarHeroData
    {
        public int Team;
        public int Poscell;
        public int Hp;
        public int FuFury;
    }

    //---算法发送服务器数据---
    public class FRunedata
    {
        public int Team;//1左边2右边
        public int Pos_cell;
        public int Id;
        public int PlayLR;
    }
    public class GiftRune
    {
        public int Type;
        public int data;
        public int is_baifen;
    }

    //---
    public class herodata
    {

        /// <summary>
        /// Defaults give a usable stat block without configuration: life 100, most stats 10,
        /// Carxishu 150, stype 1 and ID_pugong 3001.
        /// </summary>
        public float life = 100;
        public float attack = 10;
        public float phydef = 10;
        public float magdef = 10;
        public float hit = 10;
        public float rat = 10;
        public float cri = 10;
        public float Carxishu = 150;
        public float criadd = 10;
        public float res = 10;
        public float blo = 10;
        public float pen = 10;

        public uint camp;

        public string hero_name;    
        public uint sex;         
        public uint ID_skill;
        public uint ID_pugong = 3001;
        public string Dead_sound;  
        public uint stype = 1;
        public string shouji_soundname = string.Empty;

        public int immunity;
        public uint color;
        public float lv;
        public uint GiftID;

        /// <summary>
        /// Defaults to phyattack when not set.
        /// </summary>
        public HolyAt_property holyAt_property = HolyAt_property.phyattack;
        public HolypropertyType holyproperty;
    
    }

    //---原始资料信息---
    public class CHeroProperty
    {  
        //--参战等级--
        public uint leader;
        //--格子序号--
        public uint slot;
        //--1---2--3--
        //--4---5--6--
        /// <summary>
        /// -0 = 普工 -1=技能 -2 = 连击普攻 3 = 符文召唤技能
        /// </summary>
        public uint formatSlot;//站位格子
        //--站位数据---
        public float str;
        public float dex;
        public float inte;
        public float con;
        //---战斗数据--
        public float attack;
        public float phydef;
        public float magdef;
        public float hit;
        public float rat;
        public float cri;
        public float criadd;
        public float res;
        public float blo;
        public float pen;
        //---基础资源定位卡片资源名称--
        public string cardName;
        public string iconName;
        public string desc;
        public string name;
        public uint stype;   
        public uint id_Skill;
        public uint id_Pugong;
        public uint AttackType;
        public uint color;
        public uint needLeader;
        public string skillDesc;
        public string shouji_soundname;
        public string sound_Dead;
        public string about;
        public uint immunity;
        //==2013-10-14--
        public bool is_boss = false;
        public uint sex;    
        public uint camp;
        public uint GiftID;
    }

    //---管理数据，动态数据结构体---
    public class hero_data_manage
    {
        public float lift;//战术上限
        public float max_lift;
        public float cur_lift; //战术当前值
        public int m_fury;//当前怒气

        /// <summary>
        /// Starts empty on each new instance.
        /// </summary>
        public List<CBuffBase> p_buff = new List<CBuffBase>();

        /// <summary>
        /// Allocated at construction, so a new hero_data_manage always has a property block to
        /// fill.
        /// </summary>
        public CHeroProperty properrty = new CHeroProperty();//基础数据
        public UnityEngine.GameObject Mode;
    }


    //--
    public class P_list_Team
    {
        /// <summary>
        /// Holds the UIGlobal.FightData for one team entry.
        /// </summary>
        public UIGlobal.FightData hero_manage;
    }
}
