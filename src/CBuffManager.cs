/*
 * A per-hero Unity component that holds every status effect on its hero and applies it during
 * battle. AddBuff merges an incoming CBuffBase into the Carrier list by type and level. It then
 * copies the buff's numbers into one CL_Gamebuff, CGameState or counter per type and spawns a
 * visual effect parented to the hero. The phase entry points (OnSetTopAttack, OnSeWeiAttack,
 * OnSeTakeARap, OnSeTakeALast, OnDeatEnd) walk Carrier and pass each live buff, by its result
 * code, to an OnActivate handler that heals, damages, changes fury or sets the stun, sleep and
 * seal flags. Query methods such as OnIsAttack and GetUseSkill read those flags and slots. Buffs
 * this hero cast sit in Spellcaster, so Onsubtract can count them down and ask the target's
 * manager to remove them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// 状态巡逻  施法者  
/// </summary>

#region 外部管理 执行
public class CBuffManager : MonoBehaviour
{
    #region 数据结构
    //主动范围 状态管理
    #region 状态类型
    #region MyRegion
    //状态类
    [System.Serializable] //中毒 灼烧
    public class CL_Gamebuff
    {
        /// <summary>
        /// Remaining trigger count; GetState and Gettrigger lower it by one on every read, even
        /// when it is already zero or below, so it can go negative.
        /// </summary>
        public int N_trigger;
        /// <summary>
        /// Effect magnitude for the type (damage, heal, fury or stat change); Gettrigger and
        /// Getdata set it to 0 once the buff has expired, and only AddBuff sets it again.
        /// </summary>
        public int N_Data;
        /// <summary>
        /// Set by AddBuff to the same number as the buff type that filled this slot.
        /// </summary>
        public int N_type;//状态类型
        /// <summary>
        /// Remaining rounds; AddBuff and the stun and sleep cases of the activation handlers copy
        /// it from the carried buff, and this class never lowers it itself.
        /// </summary>
        public int N_bout;//回合数
        /// <summary>
        /// Result of the last GetState or GetBout check, kept between reads.
        /// </summary>
        private bool Is_State;//状态开关 多回合 比如 封印n回合

        /// <summary>
        /// Spawned effect for this slot; the accessors destroy it as soon as they find the buff
        /// expired, and OnCleat notifies it before destroying it.
        /// </summary>
        public GameObject effObject;//特效管理

        /// <summary>
        /// Extra heroes the effect reaches, filled only by CreatlistHero from an 'F'-separated id
        /// string.
        /// </summary>
        public List<HolyHero> listhero = new List<HolyHero>();

        /// <summary>
        /// Reading this spends one trigger. It reports true while both N_trigger and N_bout are
        /// positive, then decrements N_trigger. Example with N_trigger 2 and N_bout 3: true (1
        /// left), true (0 left), then false, the effect object is destroyed and N_trigger becomes
        /// -1. Because the read has side effects, every extra read in a condition consumes a use.
        /// </summary>
        public bool GetState //是否进行效果（触发次数，回合）
        {
            get
            {
                Is_State = true;
                if (N_trigger <= 0 || N_bout<=0)
                {
                    Is_State = false;

                    if (effObject != null)
                    {
                        GameObject.Destroy(effObject);//销毁对象
                    }
                }
                N_trigger--; return Is_State;
            }
        }
        /// <summary>
        /// Checks rounds only and changes no counter, so it can be read any number of times; it
        /// destroys the effect when N_bout is 0 or less.
        /// </summary>
        public bool GetBout //回合
        {
            get
            {
                Is_State = true;
                if (N_bout <= 0)
                {
                    Is_State = false;
                    if (effObject != null)
                    {
                        GameObject.Destroy(effObject);//销毁对象
                    }
                }
                return Is_State;
            }
        }
        /// <summary>
        /// Returns the magnitude while rounds remain; once N_bout is 0 or less it destroys the
        /// effect and zeroes N_Data until AddBuff refills it.
        /// </summary>
        public int Getdata()
        {
            if (N_bout <= 0)
            {
                Is_State = false;
                if (effObject != null)
                {
                    GameObject.Destroy(effObject);//销毁对象
                }
                N_Data = 0;
            }
            return N_Data;
        }
        /// <summary>
        /// Returns the magnitude to apply now and spends one trigger. When triggers or rounds are
        /// used up it zeroes N_Data first, so the caller gets 0. Example: N_Data 50, N_trigger 1,
        /// N_bout 2 returns 50 and leaves N_trigger at 0; the next read returns 0, destroys the
        /// effect and leaves N_trigger at -1.
        /// </summary>
        public int Gettrigger
        {
            get
            {
                if (N_trigger <= 0 ||N_bout<=0)
                {
                     
                    N_Data = 0;
                    if (effObject != null)
                    {
                        GameObject.Destroy(effObject);//销毁对象
                    }
                }
                N_trigger--; return N_Data;
            }
        }
        
        /// <summary>
        /// Resets the slot to empty. OnCleatHero goes out before Destroy so the effect can react
        /// while it still exists; DontRequireReceiver keeps effects without that handler from
        /// raising an error.
        /// </summary>
        public void OnCleat()
        {
            N_trigger = 0; N_bout = 0; N_Data = 0; Is_State = false;
            if (effObject != null)
            {
                effObject.SendMessage("OnCleatHero",SendMessageOptions.DontRequireReceiver);
            }
            if (effObject != null)
            {
                GameObject.Destroy(effObject);
            }
            listhero.Clear();
        }
        /// <summary>
        /// Resolves the ids in data against the hero's team dictionary and appends the matches to
        /// listhero. Example: hero at position 3 with data "3F5F9": 3 is skipped as the hero
        /// itself, and 5 and 9 are added if present. A string of one character or less is ignored.
        /// </summary>
        public void CreatlistHero(HolyHero hero,string data)
        {
            if(string.IsNullOrEmpty(data))
            {
                return;
            }
            if (data.Length > 1)
            {
                string[] dataname = data.Split( 'F');
                for (int i = 0; i < dataname.Length; i++)
                {
                    try
                    {
                       // uint.Parse throws on pieces that are not numbers, including empty pieces
                       // from a leading or trailing 'F'; the empty catch drops only that piece and
                       // the loop goes on.
                       uint ti = uint.Parse(dataname[i]);
                        if (ti != hero.m_pos_ID)
                        {
                            // TeamID 1 resolves ids in HolyTeamLeft; any other TeamID uses
                            // HolyTeamRight.
                            if (hero.TeamID == 1)
                            {
                                if (HolyManager._instance.HolyTeamLeft.heroteam.ContainsKey(ti))
                                {
                                    listhero.Add(HolyManager._instance.HolyTeamLeft.heroteam[ti]);
                                }
                            }
                            else
                            {
                                if (HolyManager._instance.HolyTeamRight.heroteam.ContainsKey(ti))
                                {
                                    listhero.Add(HolyManager._instance.HolyTeamRight.heroteam[ti]);
                                }
                            }
                            // Runs after each id other than the hero's own, whether or not the id
                            // was found, so heroes added earlier receive SetHeroEff again for
                            // every later id.
                            this.AddEffbuff();
                        }

                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Sends SetHeroEff for each hero in listhero to the slot's effect; does nothing when there
        /// is no effect object.
        /// </summary>
        private void AddEffbuff()
        {
            if (effObject != null)
            {
                for (int i = 0; i < listhero.Count; i++)
                {
                    // Only heroes with life above 0 get the effect message.
                    if (listhero[i].Cur_lift > 0)
                    {
                        effObject.SendMessage("SetHeroEff", listhero[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Passes hurt and n to OnBuffHP on every hero in listhero whose Cur_lift is above 0; dead
        /// heroes are skipped.
        /// </summary>
        public void Gethrat(int hurt,int n)
        {
            for (int i = 0; i < listhero.Count; i++)
            {
                if (listhero[i].Cur_lift > 0)
                {
                    listhero[i].OnBuffHP(hurt, n);
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Trigger-only state used for the Blo, Rat and Cri slots: chufa counts remaining uses and
    /// Is_State must be set to true from outside, as AddBuff cases 25 to 27 do.
    /// </summary>
    [Serializable]
    public class CGameState//游戏屏幕 行动状态 
    {
        public int chufa;
        public bool Is_State;

        public GameObject effObject;
        /// <summary>
        /// Unlike CL_Gamebuff.GetState this never sets Is_State back to true. It returns the stored
        /// flag, clears it and destroys the effect once chufa reaches 0, and spends one use per
        /// read. Example: chufa 1 and Is_State true gives true, then false with chufa at -1.
        /// </summary>
        public bool GetState
        {
            get
            {  
                if (chufa <= 0)
                {
                    Is_State = false;
                    if (effObject != null)
                    {
                        GameObject.Destroy(effObject);
                    }
                }
                chufa--;
                return Is_State;
            }

        }
        /// <summary>
        /// Empties the counter and flag and destroys the effect.
        /// </summary>
        public void OnCleat()
        {
            chufa = 0; Is_State = false;
            if (effObject != null)
            {
                GameObject.Destroy(effObject);
            }
        }
    }
    #endregion
    //hero 基本数据　通过状态管理器
    public class C_BUff
    {
        /// <summary>
        /// Per-type counters that AddBuff raises by one per application and OnsubtractBuff sets
        /// back to zero, so one removal clears every stack of that type.
        /// </summary>
        public int S_fashumianyi;//法术免疫
        public int S_wulimianyi;//物理免疫
        public int S_wudi;//无敌
        public int S_xisheng;
        public int S_jiabaoji;
        public int S_jiabaojishanghai;
        public int S_jiasanbi;
        public int S_jiagedan;
        public int S_jiashanghai;

        /// <summary>
        /// Zeroes every counter; called from the manager's OnCleat.
        /// </summary>
        public void OnCleat()
        {
            S_fashumianyi = 0;
            S_wulimianyi = 0;
            S_wudi = 0;
            S_xisheng = 0;
            S_jiabaoji = 0;
            S_jiabaojishanghai = 0;
            S_jiasanbi = 0;
            S_jiagedan = 0;
            S_jiashanghai = 0;
        }
    }
    /// <summary>
    /// Private counter set shared by AddBuff, both OnsubtractBuff overloads and OnCleat.
    /// </summary>
    C_BUff buff_state = new C_BUff();
    #endregion
    /// <summary>
    /// Buffs this hero cast on others; Onsubtract counts their rounds down and removes them through
    /// the target's manager.
    /// </summary>
    public List<CBuffBase> Spellcaster = new List<CBuffBase>(); //施法者of 自己状态
    /// <summary>
    /// Buffs currently on this hero. As long as entries arrive through AddBuff it holds at most one
    /// per type, and every phase method walks this list.
    /// </summary>
    public List<CBuffBase> Carrier = new List<CBuffBase>(); //状态载体
    /// <summary>
    /// Every effect spawned by InstantiateObject, so OnCleat can destroy them all.
    /// </summary>
    public List<GameObject> EffObject = new List<GameObject>();//英雄特效


    /// <summary>
    /// One slot per buff type, filled by AddBuff with the incoming buff's numbers and emptied by
    /// OnsubtractBuff or OnCleat.
    /// </summary>
    public CL_Gamebuff poison = new CL_Gamebuff();//中毒
    /// <summary>
    /// Stun slot; its rounds are refreshed from the carried buff in the attack-start and
    /// after-attack phases.
    /// </summary>
    public CL_Gamebuff faint = new CL_Gamebuff(); //眩晕
    /// <summary>
    /// Sleep slot; OnUnSleep empties it when a sleep buff runs in the after-attack phase.
    /// </summary>
    public CL_Gamebuff LSleep = new CL_Gamebuff(); //睡眠

    public CL_Gamebuff LThorns = new CL_Gamebuff();//反伤
    public CL_Gamebuff Lxishoush = new CL_Gamebuff();//吸收伤害

    /// <summary>
    /// Heal slot: N_Data is the heal per trigger and N_trigger how many heals remain.
    /// </summary>
    public CL_Gamebuff Lhpsheng = new CL_Gamebuff();//回血

    public CL_Gamebuff Laddattck = new CL_Gamebuff();//加攻击
    public CL_Gamebuff Ljianattack = new CL_Gamebuff();//减攻击
    
    /// <summary>
    /// Seal slot; GetUseSkill reads it through GetState, spending a trigger on each query.
    /// </summary>
    public CL_Gamebuff Lfengyin = new CL_Gamebuff();//封印

    public CL_Gamebuff Lxixue = new CL_Gamebuff();//吸血

    public CL_Gamebuff Ljihuo = new CL_Gamebuff(); //激活//麻痹

    public CL_Gamebuff Lnuqi = new CL_Gamebuff();//减怒气
    public CL_Gamebuff LCleatnuqi = new CL_Gamebuff();//清除怒气部分

    public CL_Gamebuff Lshanghaigong = new CL_Gamebuff();//伤害增强
    public CL_Gamebuff Lshanghaimian = new CL_Gamebuff();//伤害减免


    public CL_Gamebuff Ljinnu = new CL_Gamebuff();//禁怒

    public CL_Gamebuff LpgAddshanghai = new CL_Gamebuff();//平砍增强
    public CL_Gamebuff LjnAddshanghai = new CL_Gamebuff();//技能增强

    /// <summary>
    /// Petrify and freeze block attacks in OnIsAttack and shift physical and magic reduction in
    /// opposite directions.
    /// </summary>
    public CL_Gamebuff fossilize = new CL_Gamebuff();//石化
    public CL_Gamebuff frozen = new CL_Gamebuff();//冻结

    public CL_Gamebuff LAddhit = new CL_Gamebuff();//增加命中
    public CL_Gamebuff Ljianmagdef = new CL_Gamebuff();//减魔免
    public CL_Gamebuff Ljianphydef = new CL_Gamebuff();//减物免
    public CL_Gamebuff Ljianghit = new CL_Gamebuff();//减命中

    /// <summary>
    /// Chain slot whose listhero holds the extra heroes; Gethrat spreads an amount across them.
    /// </summary>
    public CL_Gamebuff Lchain = new CL_Gamebuff();//传导

    //全局 状态管理
    #region 状态对象

    //策划数据传达计算 值 随时发生改变
     
    public int life, rat, cri, criadd, cribeifenshu, res, blo, pen;//生命上限 闪避 暴击 暴伤 无视目标格挡几分比 附加格挡  加技能伤害 加魔抗 加魔免

    /// <summary>
    /// Trigger-only states for types 25, 26 and 27 respectively, armed in AddBuff.
    /// </summary>
    public CGameState Blo = new CGameState();
    public CGameState Rat = new CGameState();
    public CGameState Cri = new CGameState();

    //数据资源
    public int attack//攻击力
    {
        // Net attack change from the two attack slots; example: +30 and -10 give 20. An expired
        // slot adds 0 only after Gettrigger, Getdata or OnCleat has zeroed its N_Data.
        get { return Laddattck.N_Data - Ljianattack.N_Data; }
    }
    public int hit//命中
    {
        // Net hit change: added-hit magnitude minus reduced-hit magnitude.
        get { return LAddhit.N_Data - Ljianghit.N_Data; }
    }
    public int Getphydef //得到物理免伤
    {
        get
        {
            int atttack = 0;
            // Petrify raises physical reduction and freeze lowers it; example: petrify 20, freeze
            // 0 and reduce-physical 5 give 15.
            atttack = fossilize.N_Data - frozen.N_Data - Ljianphydef.N_Data;
            return atttack;
        }
    }
    public int Getmagdef //得到得到法术免伤
    {
        get
        {
            int atttack = 0;
            // Mirror of Getphydef: freeze raises magic reduction and petrify lowers it, minus the
            // reduce-magic slot.
            atttack = frozen.N_Data - fossilize.N_Data - Ljianmagdef.N_Data;
            return atttack;
        }
    }

    /// <summary>
    /// Per-turn flags: Setfuyuan zeroes them at the start of OnTopAttack, and the activation
    /// handlers set them to 1 while a matching buff is live.
    /// </summary>
    public int Is_Sleep;//睡眠
    public int Touyun;//眩晕
    /// <summary>
    /// Stack counters raised by AddBuff types 9, 10 and 11 and zeroed by any removal of that type.
    /// </summary>
    public int fashumianyi;//法术免疫
    public int wulimianyi;//物理免疫
    public int wudi;//无敌
    public int fengyin;//封印（免疫物法伤害部分）

    //状态特效
    public GameObject Object_yun;
    /// <summary>
    /// Effect objects per type. AddBuff spawns one only when the field is null, which for a Unity
    /// object also holds once it has been destroyed, so an expired effect is recreated on the next
    /// application.
    /// </summary>
    public GameObject Object_hunshui;
    public GameObject Object_fanshang;
    public GameObject Object_xishoushanghai;
    public GameObject Object_huixue;
    public GameObject Object_jiagong;
    public GameObject Object_jiangong;
    public GameObject Object_fashumianyi;
    public GameObject Object_wulimianyi;
    public GameObject Object_wudi;
    public GameObject Object_fengyin;
    public GameObject Object_xixue;
    public GameObject Object_jihou;
    public GameObject Object_xisheng;
    public GameObject Object_jianuqi;
    public GameObject Object_jiannuqi;
    public GameObject Object_jiabaoji;
    public GameObject Object_jiabaojishanghai;
    public GameObject Object_jiasanbi;
    public GameObject Object_jiagedan;
    public GameObject Object_jiashanghai;
    public GameObject Object_jianshanghai;
    public GameObject Object_zhishang;
    public GameObject Objuct_jinnu;
    public GameObject Object_Blo;
    public GameObject Object_Cri;
    public GameObject Object_Rat;
    public GameObject Object_hit;
    public GameObject Object_Attack;
    public GameObject Object_Skill;
    public GameObject Object_fossilize;
    public GameObject Object_frozen;
    public GameObject Object_jianhit;
    public GameObject Object_magdef;
    public GameObject Object_phydef;
    public GameObject Object_chain;

    private Vector3 myScale;
    #endregion

    #region  监测状态 State
    /// <summary>
    /// Each phase entry method clears this first; the attacked, skill and after-attack phases set
    /// it back to true when they finish, and the attack-start phase does not.
    /// </summary>
    public bool IsTopAttack = false;//是否可以自动攻击
    /// <summary>
    /// Falls back to the HolyHero on the same GameObject when none was assigned; InstantiateObject
    /// and AddBuff need hero.
    /// </summary>
    void Start()
    {
        if (hero == null)
        {
            hero = GetComponent<HolyHero>();
        }
    }
     
    void Update()
    {
       
    }
    public HolyHero hero;
    /// <summary>
    /// True if any carried buff has the given type; entries whose bout is already 0 still count
    /// until they are removed.
    /// </summary>
    public bool HasFindBuff(int bufftype)
    {
        int bcount = Carrier.Count;
        for (int i = bcount - 1; i >= 0; i--)
        {
            if (Carrier[i].type == bufftype)
            {
                return true;
            }
        }
        return false;
    }
    
    #endregion

    #region  增减BUFF

    #region  添加buff对象
    /// <summary>
    /// 制造buff对象
    /// </summary>
    /// <param name="Cardname"></param>
    /// <returns></returns>
    private GameObject InstantiateObject(string Cardname)
    {

        // Looks the effect up by name through LocalData; an unknown name yields null and no effect
        // is spawned.
        UnityEngine.Object eff = LocalData.instance.FindFinGetObjEff(Cardname);
        if (eff == null)
        {
            return null;
        }
        // Spawned at the hero's position and parented to its transform so it follows the hero.
        GameObject create = GameObject.Instantiate(eff, transform.position, Quaternion.identity) as GameObject;
        create.transform.parent = transform;
        
        Vector3 scale = create.transform.localScale;
        // Team 2 mirrors the effect horizontally by negating its x scale.
        if (hero.TeamID == 2)
        {
            scale.x = -scale.x;
        }
        create.transform.localScale = scale;
        EffObject.Add(create);   
        // Walks backward while pruning entries that compare equal to null, which includes effects
        // Unity has already destroyed, so the list does not keep them.
        int eodic = EffObject.Count-1;//对象清理
        for (int i = eodic; i >= 0; i--)
        {
            if (EffObject[i] == null)
            {
                EffObject.Remove(EffObject[i]);
            }
        }
        return create;
    }
    #endregion
    /// <summary>
    /// Stores buff in Carrier, then applies its numbers to the per-type state. A buff of equal or
    /// higher level replaces the stored one of its type. A lower-level buff is not stored, but if
    /// the stored one has run out of rounds it gets one more round and the new trigger count.
    /// Example: stored type 1 at LV 3 with bout 0 and incoming LV 2 with 4 triggers leave the
    /// stored bout at 1 with 4 triggers.
    /// </summary>
    public void AddBuff(CBuffBase buff)
    {     
        int bcount = Carrier.Count;
        bool IsAddbuff = true;
        // The loop does not stop on the lower-level branch, so every same-type entry is checked.
        for (int i = bcount - 1; i >= 0; i--)
        {
            if (Carrier[i].type == buff.type)//等级检测
            {
                if (buff.LV >= Carrier[i].LV)
                {
                    Carrier[i] = buff;
                    IsAddbuff = false;
                    break;
                }
                else
                {                   
                    // Extends an exhausted stronger buff by one round instead of replacing it.
                    if (Carrier[i].bout <= 0)//原来的数据结束 加附加数据
                    {
                        Carrier[i].bout++;
                        Carrier[i].i_chufacishu = buff.i_chufacishu;
                    }
                    IsAddbuff = false;//原来数据优先级高 主数据保留
                }
               
            }          
        }
        if (IsAddbuff)
        {
            Carrier.Add(buff);
        }

        // The switch uses the incoming buff's numbers whether or not it replaced the stored entry;
        // type numbers without a case are only stored in Carrier.
        switch (buff.type)
        {
            case 1://增加中毒
                #region
                // Poison keeps its effect directly in the slot rather than in a named field.
                if (poison.effObject == null && buff.card != null)
                {
                    poison.effObject = this.InstantiateObject(buff.card);
                }

                poison.N_trigger = buff.i_chufacishu;
                poison.N_bout = buff.bout;
                poison.N_type = 1;
                poison.N_Data = buff.buffdata;
                // With addres 1 the poison hits at once. GetState spends a trigger, and because of
                // the order of the check it is only read when addres is 1.
                if (buff.addres == 1 && poison.GetState)
                {
                    hero.OnHurtPoision(-poison.N_Data);
                }
                #endregion
                break;
            case 2://增加眩晕
                #region
                if (Object_yun == null && buff.card != null)
                {
                    Object_yun = this.InstantiateObject(buff.card);
                }
                // The slot shares the named effect field, so OnIsAttack can destroy the same
                // object when the stun flag is clear.
                faint.effObject = Object_yun;
                faint.N_trigger = buff.i_chufacishu;
                faint.N_bout = buff.bout;
                faint.N_type = 2;
                faint.N_Data = buff.buffdata;            
                #endregion
                break;
            case 3:// 增加混睡
                #region
                if (Object_hunshui == null && buff.card != null)
                {
                    Object_hunshui = this.InstantiateObject(buff.card);
                }
                LSleep.effObject = Object_hunshui;
                LSleep.N_trigger = buff.i_chufacishu;
                LSleep.N_bout = buff.bout;
                LSleep.N_type = 3;
                LSleep.N_Data = buff.buffdata;
                #endregion
                break;
            case 4:
                #region//增加反伤
                if (Object_fanshang == null && buff.card != null)
                {
                    Object_fanshang = this.InstantiateObject(buff.card);
                }
                LThorns.effObject = Object_fanshang;
                LThorns.N_trigger = buff.i_chufacishu;
                LThorns.N_bout = buff.bout;
                LThorns.N_type = 4;
                LThorns.N_Data = buff.buffdata;
                #endregion
                break;
            case 5:
                #region//增加吸收伤害
                if (Object_xishoushanghai == null && buff.card != null)
                {
                    Object_xishoushanghai = this.InstantiateObject(buff.card);
                }
                Lxishoush.effObject = Object_xishoushanghai;
                Lxishoush.N_trigger = buff.i_chufacishu;
                Lxishoush.N_bout = buff.bout;
                Lxishoush.N_type = 5;
                Lxishoush.N_Data = buff.buffdata;  
                #endregion
                break;
            case 6:
                #region//增加回血
                if (Object_huixue == null && buff.card != null)
                {
                    Object_huixue = this.InstantiateObject(buff.card);
                }
                Lhpsheng.effObject = Object_huixue;
                Lhpsheng.N_trigger = buff.i_chufacishu;
                Lhpsheng.N_bout = buff.bout;
                Lhpsheng.N_type = 6;
                Lhpsheng.N_Data = buff.buffdata;
               
                // With addres 1 the heal happens on application: the buff's own trigger count
                // drops by one, and Gettrigger spends one slot trigger and returns the amount.
                if (buff.addres == 1)
                {
                    buff.i_chufacishu--;
                    hero.Onreplyhp(Lhpsheng.Gettrigger);
                }
                if (Object_huixue != null)
                {
                    // Passes the round count to the effect; DontRequireReceiver allows effects
                    // without an OnInitBuff handler.
                    Object_huixue.SendMessage("OnInitBuff", buff.bout, SendMessageOptions.DontRequireReceiver);//回血异常处理
                }
                #endregion
                break;
            case 7:
                #region//增加攻击
                if (Object_jiagong == null && buff.card != null)
                {
                    Object_jiagong = this.InstantiateObject(buff.card);
                }
                Laddattck.effObject = Object_jiagong;
                Laddattck.N_trigger = buff.i_chufacishu;
                Laddattck.N_bout = buff.bout;
                Laddattck.N_type = 7;
                Laddattck.N_Data = buff.buffdata;
                #endregion
                break;
            case 8:
                #region//减攻击
                if (Object_jiangong == null && buff.card != null)
                {
                    Object_jiangong = this.InstantiateObject(buff.card);
                }
                Ljianattack.effObject= Object_jiangong;
                Ljianattack.N_trigger = buff.i_chufacishu;
                Ljianattack.N_bout = buff.bout;
                Ljianattack.N_type = 8;
                Ljianattack.N_Data = buff.buffdata;
                #endregion
                break;
            case 9://增加施法免疫                
                // Counts stacks: each application adds one, and a single removal zeroes the count.
                fashumianyi++; buff_state.S_fashumianyi++;
                if (Object_fashumianyi == null && buff.card != null)
                {
                    Object_fashumianyi = this.InstantiateObject(buff.card);//条数越多 特效调整--struct －ID行；
                }
             
                break;
            case 10://增加物理免疫
                wulimianyi++;
                if (Object_wulimianyi == null && buff.card != null)
                {
                    Object_wulimianyi = this.InstantiateObject(buff.card);
                }
                buff_state.S_wulimianyi ++;
                break;
            case 11://增加无敌
                wudi++;
                if (Object_wudi == null && buff.card != null)
                {
                    Object_wudi = this.InstantiateObject(buff.card);
                }
                buff_state.S_wudi ++;
                break;
            case 12:
                #region//增加封印
                if (Object_fengyin == null && buff.card != null)
                {
                    Object_fengyin = this.InstantiateObject(buff.card);
                }
                Lfengyin.effObject = Object_fengyin;
                Lfengyin.N_trigger = buff.i_chufacishu;
                Lfengyin.N_bout = buff.bout;
                Lfengyin.N_type = 12;
                Lfengyin.N_Data = buff.buffdata;
                #endregion
                break;
            case 13:
                #region//增加吸血
                if (Object_xixue == null && buff.card != null)
                {
                    Object_xixue = this.InstantiateObject(buff.card);
                }
                Lxixue.effObject = Object_xixue;
                Lxixue.N_trigger = buff.i_chufacishu;
                Lxixue.N_bout = buff.bout;
                Lxixue.N_type = 13;
                Lxixue.N_Data = buff.buffdata; 
                #endregion
                break;
            case 14:
                #region//增加激活
                if (Object_jihou == null && buff.card != null)
                {
                    Object_jihou = this.InstantiateObject(buff.card);
                }
                Ljihuo.effObject = Object_jihou;
                Ljihuo.N_trigger = buff.i_chufacishu;
                Ljihuo.N_bout = buff.bout;
                Ljihuo.N_type = 14;
                Ljihuo.N_Data = buff.buffdata;
                #endregion
                break;
            case 15:
                #region//增加玺圣
                if (Object_xisheng == null && buff.card != null)
                {
                    Object_xisheng = this.InstantiateObject(buff.card);
                }
                buff_state.S_xisheng ++;
                #endregion
                break;
            case 16:
                #region/// 增加减怒
                if (Object_jianuqi == null && buff.card != null)
                {
                    Object_jianuqi = this.InstantiateObject(buff.card);
                }
                Lnuqi.effObject = Object_jianuqi;
                Lnuqi.N_trigger = buff.i_chufacishu;
                Lnuqi.N_bout = buff.bout;
                Lnuqi.N_type = 16;
                Lnuqi.N_Data = buff.buffdata;
                // Immediate fury change; case 17 below applies the negated amount to take fury
                // away.
                if (buff.addres == 1)
                {
                    buff.i_chufacishu--;
                    hero.OnShowFury(Lnuqi.Gettrigger);
                }
                #endregion
                break;
            case 17://加清除怒气部分
                #region///加清除怒气部分
                if (Object_jiannuqi == null && buff.card != null)
                {
                    Object_jiannuqi = this.InstantiateObject(buff.card);
                }
                LCleatnuqi.effObject = Object_jiannuqi;
                LCleatnuqi.N_trigger = buff.i_chufacishu;
                LCleatnuqi.N_bout = buff.bout;
                LCleatnuqi.N_type = 17;
                LCleatnuqi.N_Data = buff.buffdata;
                if (buff.addres == 1)
                {
                    buff.i_chufacishu--;
                    hero.OnShowFury(-LCleatnuqi.Gettrigger);
                }
                #endregion
                break;
            case 18:
                #region/// 加暴击
                if (Object_jiabaoji == null && buff.card != null)
                {
                    Object_jiabaoji = this.InstantiateObject(buff.card);
                }
                // The critical bonus is overwritten, so the latest buff's value wins, while dodge
                // and block below are summed.
                cri = buff.buffdata;
                buff_state.S_jiabaoji ++;
                #endregion
                break;
            case 19:
                #region/// 加暴伤
                if (Object_jiabaojishanghai == null && buff.card != null)
                {
                    Object_jiabaojishanghai = this.InstantiateObject(buff.card);
                }
                // Critical damage takes buffdata and harmratio from the buff.
                criadd = buff.buffdata; cribeifenshu = buff.harmratio;
                buff_state.S_jiabaojishanghai ++;
                #endregion
                break;
            case 20:
                #region// 加闪避
                if (Object_jiasanbi == null && buff.card != null)
                {
                    Object_jiasanbi = this.InstantiateObject(buff.card);
                }
                // Summed: two dodge buffs of 10 give 20, and removal sets rat back to 0 rather
                // than subtracting.
                rat += buff.buffdata;
                buff_state.S_jiasanbi ++;
                #endregion
                break;
            case 21:
                #region//加格挡
                if (Object_jiagedan == null && buff.card != null)
                {
                    Object_jiagedan = this.InstantiateObject(buff.card);
                }
                blo += buff.buffdata;
                buff_state.S_jiagedan++;
                #endregion
                break;
            case 22:
                #region// 增加伤害
                if (Object_jiashanghai == null && buff.card != null)
                {
                    Object_jiashanghai = this.InstantiateObject(buff.card);
                }
                Lshanghaigong.effObject = Object_jiashanghai;
                Lshanghaigong.N_trigger = buff.i_chufacishu;
                Lshanghaigong.N_bout = buff.bout;
                Lshanghaigong.N_type = 22;
                Lshanghaigong.N_Data = buff.buffdata;
                #endregion
                break;
            case 23:
                #region// 减少伤害
                if (Object_jianshanghai == null && buff.card != null)
                {
                    Object_jianshanghai = this.InstantiateObject(buff.card);
                }
                Lshanghaimian.effObject = Object_jianshanghai;
                Lshanghaimian.N_trigger = buff.i_chufacishu;
                Lshanghaimian.N_bout = buff.bout;
                Lshanghaimian.N_type = 23;
                Lshanghaimian.N_Data = buff.buffdata;

                #endregion
                break;
            case 24:
                #region//自残            
                if (Object_zhishang == null && buff.card != null)
                {
                    Object_zhishang = this.InstantiateObject(buff.card);
                }
                // Self-damage of buffdata through OnHurtHp when addres is 1; repeated hits come
                // from OnActivate1.
                if (buff.addres == 1)
                {
                    buff.i_chufacishu--;
                    hero.OnHurtHp(-buff.buffdata,null,1);
                }
                #endregion
                break;
            case 25://影响闪避
                #region
                // The effect is linked to the state only when it is spawned here; an existing
                // Object_Blo keeps its earlier link.
                if (Object_Blo == null && buff.card != null)
                    {
                        Object_Blo = this.InstantiateObject(buff.card);
                        Blo.effObject = Object_Blo ;
                    }
                    // Arming sets chufa uses and Is_State true, which CGameState.GetState does not
                    // do by itself.
                    Blo.chufa = buff.i_chufacishu;
                    Blo.Is_State = true;
                #endregion
                break;
            case 26://影像格挡
                 #region
                    if (Object_Rat == null && buff.card != null)
                    {
                        Object_Rat = this.InstantiateObject(buff.card);
                        Rat.effObject = Object_Rat;
                    }
                    Rat.chufa = buff.i_chufacishu;
                    Rat.Is_State = true;
                 #endregion
                 break;
            case 27://影响暴击
                #region
                    if (Object_Cri == null && buff.card != null)
                    {
                        Object_Cri = this.InstantiateObject(buff.card);
                        Cri.effObject = Object_Cri;
                    }
                    Cri.chufa = buff.i_chufacishu;
                    Cri.Is_State = true;
                #endregion
                break;
            case 28://禁怒
                #region
                if (Objuct_jinnu == null && buff.card != null)
                {
                    Objuct_jinnu = this.InstantiateObject(buff.card);
                }
                Ljinnu.effObject = Objuct_jinnu;
                Ljinnu.N_trigger = buff.i_chufacishu;
                Ljinnu.N_bout = buff.bout;
                Ljinnu.N_type = 28;
                Ljinnu.N_Data = buff.buffdata;             
                #endregion
                break;
            case 29://平砍增强
                #region
                if (Object_Attack == null && buff.card != null)
                {
                    Object_Attack = this.InstantiateObject(buff.card);
                }
                LpgAddshanghai.effObject = Object_Attack;
                LpgAddshanghai.N_trigger = buff.i_chufacishu;
                LpgAddshanghai.N_bout = buff.bout;
                LpgAddshanghai.N_type = 29;
                LpgAddshanghai.N_Data = buff.buffdata;
                #endregion
                break;
            case 30://技能增强
                #region
                if (Object_Skill == null && buff.card != null)
                {
                    Object_Skill = this.InstantiateObject(buff.card);
                }
                LjnAddshanghai.effObject = Object_Skill;
                LjnAddshanghai.N_trigger = buff.i_chufacishu;
                LjnAddshanghai.N_bout = buff.bout;
                LjnAddshanghai.N_type = 30;
                LjnAddshanghai.N_Data = buff.buffdata;
                #endregion
                break;
            case 31://石化
                #region
                if (Object_fossilize == null && buff.card != null)
                {
                    Object_fossilize = this.InstantiateObject(buff.card);
                }
                fossilize.effObject = Object_fossilize;
                fossilize.N_trigger = buff.i_chufacishu;
                fossilize.N_bout = buff.bout;
                fossilize.N_type = 31;
                fossilize.N_Data = buff.buffdata;
                #endregion
                break;
            case 32://冰冻
                #region
                if (Object_frozen == null && buff.card != null)
                {
                    Object_frozen = this.InstantiateObject(buff.card);
                }
                frozen.effObject = Object_frozen;
                frozen.N_trigger = buff.i_chufacishu;
                frozen.N_bout = buff.bout;
                frozen.N_type = 32;
                frozen.N_Data = buff.buffdata;
                #endregion
                break;
            case 33://增加命中
                #region
                if (Object_hit == null && buff.card != null)
                {
                    Object_hit = this.InstantiateObject(buff.card);
                }
                LAddhit.effObject = Object_hit;
                LAddhit.N_trigger = buff.i_chufacishu;
                LAddhit.N_bout = buff.bout;
                LAddhit.N_type = 33;
                LAddhit.N_Data = buff.buffdata;             
                #endregion
                break;
            case 34://减魔免
                if (Object_magdef == null && buff.card != null)
                {
                    Object_magdef = this.InstantiateObject(buff.card);
                }
                Ljianmagdef.effObject = Object_magdef;
                Ljianmagdef.N_trigger = buff.i_chufacishu;
                Ljianmagdef.N_bout = buff.bout;
                Ljianmagdef.N_type = 34;
                Ljianmagdef.N_Data = buff.buffdata;  
                break;
            case 35://减物免
                #region
                if (Object_phydef == null && buff.card != null)
                {
                    Object_phydef = this.InstantiateObject(buff.card);
                }
                Ljianphydef.effObject = Object_phydef;
                Ljianphydef.N_trigger = buff.i_chufacishu;
                Ljianphydef.N_bout = buff.bout;
                Ljianphydef.N_type = 35;
                Ljianphydef.N_Data = buff.buffdata;
                #endregion
                break;
            case 36://减命中
                #region
                if (Object_jianhit == null && buff.card != null)
                {
                    Object_jianhit = this.InstantiateObject(buff.card);
                }
                Ljianghit.effObject = Object_jianhit;
                Ljianghit.N_trigger = buff.i_chufacishu;
                Ljianghit.N_bout = buff.bout;
                Ljianghit.N_type = 36;
                Ljianghit.N_Data = buff.buffdata;                           
                #endregion
                break;
            case 37: //连锁--传导--
                #region
                if (Object_chain == null && buff.card != null)
                {
                    Object_chain = this.InstantiateObject(buff.card);
                }
                Lchain.effObject = Object_chain;
                Lchain.N_trigger = buff.i_chufacishu;
                Lchain.N_bout = buff.bout;
                Lchain.N_type = 37;
                Lchain.N_Data = buff.buffdata;
                // The target list is rebuilt from scratch from stru_data each time the chain buff
                // is applied.
                Lchain.listhero.Clear();
                Lchain.CreatlistHero(hero, buff.stru_data);
                #endregion
                break;
        }
    }
     
     

    /// <summary>
    /// Records a buff this hero cast; Onsubtract does not count it until OnUsedelete marks it.
    /// </summary>
    public void AddOneSelfBuff(CBuffBase buff) //自己都状态管理
    {
        Spellcaster.Add(buff);
    }
    /// <summary>
    /// Counts down the rounds of cast buffs that OnUsedelete has marked. When a buff's rounds reach
    /// 0 it asks the target's manager, held in cbuffmanager, to remove it and drops it from
    /// Spellcaster. Example: bout 2 ends after two calls. Walking backward keeps indices valid
    /// while removing.
    /// </summary>
    public void Onsubtract()//自我状态管理
    {
        int bcount = Spellcaster.Count;
        for (int i = bcount - 1; i >= 0; i--)
        {
            if(Spellcaster[i].m_Delete)
            {
                 Spellcaster[i].bout--;
                if (Spellcaster[i].bout <= 0 && Spellcaster[i] != null)
                {

                    Spellcaster[i].cbuffmanager.OnsubtractBuff(Spellcaster[i]);
                    Spellcaster.Remove(Spellcaster[i]);
                }
            }           
        }
    }
    /// <summary>
    /// Marks every cast buff so later Onsubtract calls count it down; buffs added after this call
    /// stay unmarked until it runs again.
    /// </summary>
    public void OnUsedelete()
    {
        int bcount = Spellcaster.Count;
        for (int i = bcount - 1; i >= 0; i--)
        {
            Spellcaster[i].m_Delete=true;             
        }
    }

    #endregion

    #region 消除buff对象
    /// <summary>
    /// Undoes one carried buff. It acts only when that exact object is in Carrier, so a lower-level
    /// buff that AddBuff did not store, or one that has been replaced, is ignored. Type 3 has no
    /// case here, so only its Carrier entry is dropped.
    /// </summary>
    public void OnsubtractBuff(CBuffBase buff)
    {
       int bcount = Carrier.Count;
       bool Isfind = false;
       for (int i = 0; i < bcount; i++)
       {
           if (Carrier[i] == buff)
           {
               Isfind = true;
               break;
           }
       }
       if(!Isfind)
       {
           return;
       }
        switch (buff.type)
        {
            case 1://减少中毒 死寂
                #region
                poison.OnCleat();
                #endregion
                break;
            case 2://减少眩晕
                #region
                faint.OnCleat();
                #endregion
                break;
            case 4://减少反伤
                #region
                LThorns.OnCleat();
                #endregion
                break;
            case 5://减少吸收伤害
                #region
                Lxishoush.OnCleat();
                #endregion
                break;
            case 6://减少回血
                #region
                Lhpsheng.OnCleat();
                #endregion
                break;
            case 7://减少攻击
                #region
                Laddattck.OnCleat();
                #endregion
                break;
            case 8://减少减攻击
                #region
                Ljianattack.OnCleat();
                #endregion
                break;
            case 9://减少施法免疫
                // Stacked counters are zeroed outright, so one removal ends every stack of the
                // type.
                fashumianyi = 0; buff_state.S_fashumianyi = 0;
                if (Object_fashumianyi) GameObject.Destroy(Object_fashumianyi);

                buff_state.S_fashumianyi = 0;
                break;
            case 10://减少物理免疫
                wulimianyi  = 0;
                if (Object_wulimianyi) GameObject.Destroy(Object_wulimianyi);

                buff_state.S_wulimianyi = 0;
                break;
            case 11://减少无敌
                wudi  = 0;
                if (Object_wudi) GameObject.Destroy(Object_wudi);
                wudi = 0;
                buff_state.S_wudi = 0;
                break;
            case 12://减少封印
                #region
                Lfengyin.OnCleat();
                #endregion
                break;
            case 13://减少吸血
                #region
                Lxixue.OnCleat();
                #endregion
                break;
            case 14://减少激活
                #region
                Ljihuo.OnCleat();
                #endregion
                break;
            case 15://减少玺圣
                if (Object_xisheng) GameObject.Destroy(Object_xisheng);
                buff_state.S_xisheng = 0;
                break;
            case 16://减少减怒
                #region
                Lnuqi.OnCleat();
                #endregion
                break;
            case 17://减少清除怒气部分减少
                #region
                LCleatnuqi.OnCleat();
                #endregion
                break;
            case 18://减少加暴击
                cri = 0;
                if (Object_jiabaoji) GameObject.Destroy(Object_jiabaoji);
                buff_state.S_jiabaoji = 0;
                break;
            case 19://减少加暴伤
                criadd = 0; cribeifenshu = 0;
                if (Object_jiabaojishanghai) GameObject.Destroy(Object_jiabaojishanghai);
                buff_state.S_jiabaojishanghai = 0;
                break;
            case 20://减少加闪避
                rat = 0;
                if (Object_jiasanbi) GameObject.Destroy(Object_jiasanbi);
                buff_state.S_jiasanbi = 0;
                break;
            case 21://减少加格挡 
                blo = 0;
                buff_state.S_jiagedan--;
                if (Object_jiagedan) GameObject.Destroy(Object_jiagedan);
                buff_state.S_jiagedan = 0;
                break;
            case 22://减少增加伤害
                #region
                Lshanghaigong.OnCleat();
                #endregion
                break;
            case 23://减少减少伤害
                #region
                Lshanghaimian.OnCleat();
                #endregion
                break;
            case 24://自残
                #region
                if (Object_zhishang) GameObject.Destroy(Object_zhishang);
                #endregion
                break;
            case 25://影响闪避
                #region
                if (Object_Blo != null) GameObject.Destroy(Object_Blo);

                // Disarms the state: no uses left and Is_State false.
                Blo.chufa = 0;
                Blo.Is_State = false;
                #endregion
                break;
            case 26://影像格挡
                #region
                if (Object_Rat != null)
                    GameObject.Destroy(Object_Rat);
                    
                Rat.chufa = 0;
                Rat.Is_State = false;
                #endregion
                break;
            case 27://影响暴击
                #region
                    if (Object_Cri != null)
                        GameObject.Destroy(Object_Cri);
                    
                    Cri.chufa = 0;
                    Cri.Is_State = false;
                #endregion
                break;
            case 28://减少禁怒
                #region
                Ljinnu.OnCleat();
                #endregion
                break;
            case 29://平砍增强
                #region
                LpgAddshanghai.OnCleat();
                #endregion
                break;
            case 30://技能增强
                #region
                LjnAddshanghai.OnCleat();
                #endregion
                break;
            case 31://减少石化
                #region
                fossilize.OnCleat();
                #endregion
                break;
            case 32://减少冰冻
                #region
                if (Object_frozen) GameObject.Destroy(Object_frozen);
                frozen.OnCleat();
                #endregion
                break;
            case 33://减少命中
                #region
                LAddhit.OnCleat();
                #endregion
                break;
            case 34://减魔免
                #region
                Ljianmagdef.OnCleat();
                #endregion
                break;
            case 35://减物免
                #region
                Ljianphydef.OnCleat();
                #endregion
                break;
            case 36://减命中
                #region
                Ljianghit.OnCleat();
                #endregion
                break;
            case 37://减连锁
                #region
                Lchain.OnCleat();
                #endregion
                break;
        }
        // Removed last, after the per-type state has been cleared.
        Carrier.Remove(buff);
    }
    /// <summary>
    /// Clears the per-type state for a type number without touching Carrier. Only types 1, 2 and 4
    /// to 23 have cases; 3 and anything above 23 do nothing.
    /// </summary>
    public void OnsubtractBuff(int buff)
    {
        switch (buff)
        {
            case 1://减少中毒 死寂
                #region
                poison.OnCleat();
                #endregion
                break;
            case 2://减少眩晕
                #region
                faint.OnCleat();
                #endregion
                break;
            case 4://减少反伤
                #region
                LThorns.OnCleat();
                #endregion
                break;
            case 5://减少吸收伤害
                #region
                Lxishoush.OnCleat();
                #endregion
                break;
            case 6://减少回血
                #region
                Lhpsheng.OnCleat();
                #endregion
                break;
            case 7://减少攻击
                #region
                Laddattck.OnCleat();
                #endregion
                break;
            case 8://减少减攻击
                #region
                Ljianattack.OnCleat();
                #endregion
                break;
            case 9://减少施法免疫
                fashumianyi = 0; 
                buff_state.S_fashumianyi = 0;
                if (Object_fashumianyi) GameObject.Destroy(Object_fashumianyi);
                buff_state.S_fashumianyi = 0;
                break;
            case 10://减少物理免疫
                wulimianyi = 0;
                if (Object_wulimianyi) GameObject.Destroy(Object_wulimianyi);
                buff_state.S_wulimianyi = 0;
                break;
            case 11://减少无敌
                wudi = 0;
                if (Object_wudi) GameObject.Destroy(Object_wudi);
                wudi = 0;
                buff_state.S_wudi = 0;
                break;
            case 12://减少封印
                #region
                Lfengyin.OnCleat();
                #endregion
                break;
            case 13://减少吸血
                #region
                Lxixue.OnCleat();
                #endregion
                break;
            case 14://减少激活
                #region
                Ljihuo.OnCleat();
                #endregion
                break;
            case 15://减少玺圣
                if (Object_xisheng) GameObject.Destroy(Object_xisheng);
                buff_state.S_xisheng = 0;
                break;
            case 16://减少减怒
                #region
                Lnuqi.OnCleat();
                #endregion
                break;
            case 17://减少清除怒气部分
                #region
                LCleatnuqi.OnCleat();
                #endregion
                break;
            case 18://减少加暴击
                cri = 0;
                if (Object_jiabaoji) GameObject.Destroy(Object_jiabaoji);
                buff_state.S_jiabaoji = 0;
                break;
            case 19://减少加暴伤
                criadd = 0; cribeifenshu = 0;
                if (Object_jiabaojishanghai) GameObject.Destroy(Object_jiabaojishanghai);
                buff_state.S_jiabaojishanghai = 0;
                break;
            case 20://减少加闪避
                rat = 0;
                if (Object_jiasanbi) GameObject.Destroy(Object_jiasanbi);
                buff_state.S_jiasanbi = 0;
                break;
            case 21://减少加格挡
                blo = 0;
                buff_state.S_jiagedan--;
                if (Object_jiagedan) GameObject.Destroy(Object_jiagedan);
                buff_state.S_jiagedan = 0;
                break;
            case 22://减少增加伤害
                #region
                Lshanghaigong.OnCleat();
                #endregion
                break;
            case 23://减少减少伤害
                #region
                Lshanghaimian.OnCleat();
                #endregion
                break;
        }
    }
    #endregion

    #region  状态管理
    #region//普通攻击状态
    /// <summary>
    /// Start of the hero's attack: resets the per-turn flags and runs buffs whose result is 1, 5 or
    /// 6.
    /// </summary>
    public void OnSetTopAttack()//进入普通状态
    {
        IsTopAttack = false;
        OnTopAttack();
    }
    private void OnTopAttack()
    {
        // The flags are recomputed from scratch, so a stun, sleep or seal holds only if a live
        // buff sets it again in this phase.
        Setfuyuan();
        // The catch wraps the whole loop, so an exception in one handler skips the buffs not yet
        // visited.
        try
        {
            int bcount = Carrier.Count;
            for (int i = bcount - 1; i >= 0; i--)
            {
                if (Carrier[i].bout > 0)
                {
                    // Result codes pick the phase: 1 attack start only, 5 attack start and after
                    // attack, 6 attack start and when attacked.
                    if (Carrier[i].result == 1 || Carrier[i].result == 5 || Carrier[i].result == 6)
                    {
                        this.OnActivate1(Carrier[i]); 
                    }
                }
            }
        }
        catch
        { 

        }
    }
    #endregion
    #region //被攻击

    /// <summary>
    /// Phase when the hero is attacked: runs buffs with result 2 or 6 through OnActivate2.
    /// </summary>
    public void OnSeWeiAttack()
    {
        IsTopAttack = false;
        OnWeiAttack();
    }
    private void OnWeiAttack()
    {
        int bcount = Carrier.Count;
        try
        {
            for (int i = bcount - 1; i >= 0; i--)
            {
                if (Carrier[i].bout > 0)
                {
                    if (Carrier[i].result == 2 || Carrier[i].result == 6)
                    {
                        this.OnActivate2(Carrier[i]); 
                    }
                }
            }
        }
        catch
        { 

        }
        // Set again after the loop, including when the catch ran.
        IsTopAttack = true;
    }
    #endregion
    #region  自己 技能中
    //使用 技能 回复生命
    public void OnSeTakeARap()
    {
        // Skill phase: only result 3 buffs run, through OnActivate3.
        IsTopAttack = false;
        OnTakeARap();
    }
    private void OnTakeARap()
    {
        int bcount = Carrier.Count;
        try
        {
            for (int i = bcount - 1; i >= 0; i--)
            {
                if (Carrier[i].bout > 0)
                {
                    if (Carrier[i].result == 3)
                    {
                        this.OnActivate3(Carrier[i]);
                    }
                }
            }
        }
        catch
        {

        }
        IsTopAttack = true;
    }
    #endregion
    #region 自己攻击完毕
    /// <summary>
    /// After the hero's attack: result 4 or 5 buffs run through OnActivate4.
    /// </summary>
    public void OnSeTakeALast()
    {
        IsTopAttack = false;
        OnTakeALast();
    }
    private void OnTakeALast()
    {
        int bcount = Carrier.Count;
        try
        {
            for (int i = bcount - 1; i >= 0; i--)
            {
                if (Carrier[i].bout > 0)
                {
                    if (Carrier[i].result == 4 || Carrier[i].result == 5 )
                    {
                        this.OnActivate4(Carrier[i]);
                    }
                }
            }
        }
        catch
        {

        }
          IsTopAttack = true;
    }
    #endregion
    #endregion

    #region 状态本体活动
    /// <summary>
    /// Mirrors OnActivate1 for types 6, 12, 16 and 17, except that type 16 applies buffdata
    /// directly without spending Lnuqi's triggers and zeroes the buff's rounds when triggers are
    /// gone.
    /// </summary>
    public void OnActivate(CBuffBase buff)
    {
        switch (buff.type)
        {
            case 1://减少中毒 死寂
                #region
                #endregion
                break;
            case 2://减少眩晕
                #region
                #endregion
                break;
            case 3://减少睡眠                
                #region
                #endregion
                break;
            case 6://减少回血
                #region
                // Heals while the carried buff still has triggers; the amount comes from
                // Gettrigger, which spends a slot trigger and returns 0 once the slot has run out.
                // With no triggers left, the buff's rounds are zeroed so the phase loops skip it,
                // and the slot is cleared.
                if (buff.i_chufacishu > 0 )
                {
                    hero.Onreplyhp(Lhpsheng.Gettrigger);
                    if (Object_huixue == null && buff.card != null)
                    {
                        Object_huixue = this.InstantiateObject(buff.card);
                    }
                    // Refreshes the effect with the remaining rounds after each heal.
                    if (Object_huixue != null) Object_huixue.SendMessage("OnInitBuff", buff.bout);//回血异常处理
                }
                else
                {
                    buff.bout = 0;
                    Lhpsheng.OnCleat();
                }
                #endregion
                break;
            case 7://减少攻击
                #region
                #endregion
                break;
            case 8://减少减攻击
                #region
                #endregion
                break;
            case 12://减少封印
                #region
                this.fengyin = 1;
                #endregion
                break;
            case 16://减少减怒
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(buff.buffdata);
                    if (Object_jianuqi == null && buff.card != null)
                    {
                        Object_jianuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    Lnuqi.OnCleat();
                }
                #endregion
                break;
            case 17://减少加清除怒气部分
                #region
                if (buff.i_chufacishu > 0)
                {
                    // Negative fury change: the slot amount is subtracted, spending one trigger
                    // per call.
                    hero.OnShowFury(-LCleatnuqi.Gettrigger);
                    if (Object_jiannuqi == null && buff.card != null)
                    {
                        Object_jiannuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    LCleatnuqi.OnCleat();
                }
                #endregion
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Attack-start handler for result 1, 5 and 6 buffs.
    /// </summary>
    public void OnActivate1(CBuffBase buff)
    {
        switch (buff.type)
        {
            case 1://减少中毒 死寂
                #region
                // Each call spends one poison trigger and deals N_Data damage; once triggers or
                // rounds run out it deals nothing and the effect is removed.
                if (poison.GetState)
                {
                    hero.OnHurtPoision(-poison.N_Data);
                }
                #endregion
                break;
            case 2://减少眩晕
                #region
                // The slot's rounds follow the carried buff's bout, so the stun flag is set
                // exactly while that bout is positive.
                faint.N_bout = buff.bout;
                if (faint.GetBout)
                {
                    Touyun = 1;
                }
                #endregion
                break;
            case 3://减少睡眠                
                #region
                LSleep.N_bout = buff.bout;
                if (LSleep.GetBout)
                {
                    Is_Sleep = 1;
                }
                #endregion
                break;
            case 6://减少回血
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.Onreplyhp(Lhpsheng.Gettrigger);
                    if (Object_huixue == null && buff.card != null)
                    {
                        Object_huixue = this.InstantiateObject(buff.card);
                    }
                    if (Object_huixue != null) Object_huixue.SendMessage("OnInitBuff", buff.bout);
                }
                else
                {
                    buff.bout = 0;
                    Lhpsheng.OnCleat();
                }
                #endregion
                break;
            case 7://减少攻击
                #region
                #endregion
                break;
            case 8://减少减攻击
                #region
                #endregion
                break;
            case 12://减少封印
                #region
                // Seal for this turn; IsUsefengyinSkill reads it and Setfuyuan clears it.
                this.fengyin = 1;
                #endregion
                break;
            case 16://减少减怒
                #region
                if (buff.i_chufacishu > 0)
                {
                    // Positive fury change that spends one slot trigger per call; unlike type 17,
                    // the carried buff's rounds are left as they are when triggers run out.
                    hero.OnShowFury(Lnuqi.Gettrigger);
                    if (Object_jianuqi == null && buff.card != null)
                    {
                        Object_jianuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    Lnuqi.OnCleat();
                }
                #endregion
                break;
            case 17://减少加清除怒气部分
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(-LCleatnuqi.Gettrigger);
                    if (Object_jiannuqi == null && buff.card != null)
                    {
                        Object_jiannuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    LCleatnuqi.OnCleat();
                }
                #endregion
                break;
            case 24://自残
                #region             
                // Self-damage each time the phase runs while the buff has rounds, with no trigger
                // check.
                hero.OnHurtHp(-buff.buffdata, null,1);        
                #endregion
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// When-attacked handler for result 2 and 6 buffs; only heal, seal and the two fury types do
    /// anything.
    /// </summary>
    public void OnActivate2(CBuffBase buff)
    {
        switch (buff.type)
        {
            case 1://减少中毒 死寂
                #region
                #endregion
                break;
            case 2://减少眩晕
                #region
                #endregion
                break;
            case 3://减少睡眠                
                #region
                #endregion
                break;
            case 6://减少回血
                #region
                if (buff.i_chufacishu > 0)
                {
                    // Gettrigger yields the heal amount and spends one trigger.
                    hero.Onreplyhp(Lhpsheng.Gettrigger);
                    if (Object_huixue == null && buff.card != null)
                    {
                        Object_huixue = this.InstantiateObject(buff.card);
                    }
                    if (Object_huixue != null) Object_huixue.SendMessage("OnInitBuff", buff.bout);
                }
                else
                {
                    buff.bout = 0;
                    Lhpsheng.OnCleat();
                }
                #endregion
                break;
            case 7://减少攻击
                #region
                #endregion
                break;
            case 8://减少减攻击
                #region
                #endregion
                break;
            case 12://减少封印
                #region
                this.fengyin = 1;
                #endregion
                break;
            case 16://减少减怒
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(Lnuqi.Gettrigger);
                    if (Object_jianuqi == null && buff.card != null)
                    {
                        Object_jianuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    Lnuqi.OnCleat();
                }
                #endregion
                break;
            case 17://减少加清除怒气部分
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(-LCleatnuqi.Gettrigger);
                    if (Object_jiannuqi == null && buff.card != null)
                    {
                        Object_jiannuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    LCleatnuqi.OnCleat();
                }
                #endregion
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Skill-phase handler for result 3 buffs.
    /// </summary>
    public void OnActivate3(CBuffBase buff)
    {
        switch (buff.type)
        {
            case 1://减少中毒 死寂
                #region
                #endregion
                break;
            case 2://减少眩晕
                #region
                #endregion
                break;
            case 3://减少睡眠                
                #region
                #endregion
                break;
            case 6://减少回血
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.Onreplyhp(Lhpsheng.Gettrigger);
                    if (Object_huixue == null)
                    {
                        Object_huixue = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    Lhpsheng.OnCleat();
                }
                #endregion
                break;
            case 7://减少攻击
                #region
                #endregion
                break;
            case 8://减少减攻击
                #region
                #endregion
                break;
            case 12://减少封印
                #region
                this.fengyin = 1;
                #endregion
                break;
            case 16://减少减怒
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(Lnuqi.Gettrigger);
                    if (Object_jianuqi == null && buff.card != null)
                    {
                        Object_jianuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    Lnuqi.OnCleat();
                }
                #endregion
                break;
            case 17://减少加清除怒气部分
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(-LCleatnuqi.Gettrigger);
                    if (Object_jiannuqi == null && buff.card != null)
                    {
                        Object_jiannuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    LCleatnuqi.OnCleat();
                }
                #endregion
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// After-attack handler for result 4 and 5 buffs.
    /// </summary>
    public void OnActivate4(CBuffBase buff)
    {
        switch (buff.type)
        {
            case 1://减少中毒 死寂
                #region
                #endregion
                break;
            case 2://减少眩晕
                #region
                // Same stun refresh as at attack start, so the flag is reasserted after the hero's
                // attack too.
                faint.N_bout = buff.bout;
                if (faint.GetBout)
                {
                    Touyun = 1;
                }
                #endregion
                break;
            case 3://减少睡眠                
                #region
                // Ends every carried sleep buff and clears the sleep slot, then zeroes the flag
                // and this buff's rounds.
                this.OnUnSleep();
                Is_Sleep = 0;buff.bout = 0;
                #endregion
                break;
            case 5://减少吸收伤害
                #region
                #endregion
                break;
            case 6://减少回血
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.Onreplyhp(Lhpsheng.Gettrigger);
                    if (Object_huixue == null && buff.card != null)
                    {
                        Object_huixue = this.InstantiateObject(buff.card);
                    }
                    if (Object_huixue != null) Object_huixue.SendMessage("OnInitBuff", buff.bout);
                }
                else
                {
                    buff.bout = 0;
                    Lhpsheng.OnCleat();
                }
                #endregion
                break;
            case 7://减少攻击
                #region
                #endregion
                break;
            case 8://减少减攻击
                #region
                #endregion
                break;
            case 12://减少封印
                #region
                this.fengyin = 1;
                #endregion
                break;
            case 16://减少减怒
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(buff.buffdata);
                    if (Object_jianuqi == null && buff.card != null)
                    {
                        Object_jianuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    Lnuqi.OnCleat();
                }
                #endregion
                break;
            case 17://减少加清除怒气部分
                #region
                if (buff.i_chufacishu > 0)
                {
                    hero.OnShowFury(-LCleatnuqi.Gettrigger);
                    if (Object_jiannuqi == null && buff.card != null)
                    {
                        Object_jiannuqi = this.InstantiateObject(buff.card);
                    }
                }
                else
                {
                    buff.bout = 0;
                    LCleatnuqi.OnCleat();
                }
                #endregion
                break;
            default:
                break;
        }
    }
    #endregion
    #region　死亡触发

    /// <summary>
    /// Death phase: each live buff with result 7 is applied once through OnActivateDead.
    /// </summary>
    public void OnDeatEnd()
    {
        int bcount = Carrier.Count;
        for (int i = bcount - 1; i >= 0; i--)
        {
            if (Carrier[i].bout > 0 )
            {
                if (Carrier[i].result == 7)
                {
                    this.OnActivateDead(Carrier[i]);
                }
            }
        }
    }
    /// <summary>
    /// Type 15 on death hits every hero of the opposing team dictionary for buffdata, with no check
    /// on their life.
    /// </summary>
    private void OnActivateDead(CBuffBase buff)
    {
        switch (buff.type)
        {
            case 15://减少被动主动BUff
                #region
                if (hero.TeamID == 1)
                {
                    // TeamID 1 targets HolyTeamRight and any other TeamID HolyTeamLeft, the
                    // reverse of the chain lookup in CreatlistHero.
                    foreach (HolyHero h1p in HolyManager._instance.HolyTeamRight.heroteam.Values)
                    {
                        h1p.OnHurtHp(-buff.buffdata,null,1);
                    }
                    
                }
                else
                {
                    foreach (HolyHero h2p in HolyManager._instance.HolyTeamLeft.heroteam.Values)
                    {
                        h2p.OnHurtHp(-buff.buffdata,null,1);
                    }
                }
                #endregion
                break;
            default:
                break;
        }
    }
    #endregion


    #region 恢复行动
    /// <summary>
    /// Zeroes the rounds of every carried sleep buff so the phase loops skip them, and empties the
    /// sleep slot.
    /// </summary>
    void OnUnSleep()//睡眠恢复
    {
        int bcount = Carrier.Count;
        for (int i = bcount - 1; i >= 0; i--)
        {
            if (Carrier[i].type == 3)
            {
                Carrier[i].bout = 0;
            }
        }        
        LSleep.OnCleat();
    }
    void OnUnxishoushanghai()//吸收伤害 恢复
    {
        int bcount = Carrier.Count;
        for (int i = bcount - 1; i > 0; i--)
        {
            Carrier[i].type = 5;
            Carrier[i].bout = 0;
        }       
    }
    /// <summary>
    /// Clears the per-turn stun, sleep and seal flags.
    /// </summary>
    void Setfuyuan()
    {
        Touyun = 0; Is_Sleep = 0; fengyin = 0;
    }
    #endregion

    #region  查询状态
    /// <summary>
    /// 是否可以使用普通攻击
    /// </summary>
    /// <returns></returns>
    public bool OnIsAttack()
    {
        // Adds one per blocking condition, and the hero can attack only if the sum is 0. Example:
        // no stun, asleep, and petrified with rounds left gives 2, so the result is false.
        int iff=0;
        // Stun and sleep effects are destroyed whenever their flags are clear at query time.
        if (Touyun == 0)
            if (Object_yun)
                GameObject.Destroy(Object_yun);
        if (Is_Sleep == 0)
            if (Object_hunshui)
                GameObject.Destroy(Object_hunshui);

         // Petrify and freeze are checked through GetBout, which reads rounds without spending
         // anything; nothing in this class counts their N_bout down, so they block until removed
         // or cleared.
         if (fossilize.GetBout)
         { iff++; }
         else if(Object_fossilize)
               { GameObject.Destroy(Object_fossilize); }

         if (frozen.GetBout)
         { iff++; }
         else if (Object_frozen)
         { GameObject.Destroy(Object_frozen); }
       
        iff +=  Touyun + Is_Sleep;
        if (iff == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否可以使用必杀技能 true 为可以
    /// </summary>
    /// <returns></returns>
    public bool GetUseSkill()
    {
        // GetState spends one seal trigger per call, so each query uses up one blocked attempt.
        // Example: a seal with 2 triggers and rounds left returns false, false, then true,
        // destroying the effect.
        if (!Lfengyin.GetState)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否可以使用主动、被动
    /// </summary>
    /// <returns></returns>
    public bool IsUsefengyinSkill()
    {
        // True unless a seal buff set fengyin during the current turn.
        int iff = 0; iff = fengyin;
        if (iff == 0)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region  外部脚本修改
    /// <summary>
    /// 清楚所有状态
    /// </summary>
    public void  OnCleat()
    {
        // Full reset: stat fields, flags, every slot and state, every spawned effect, both buff
        // lists and the counter set. The named Object_ fields are not nulled; once Unity destroys
        // them they compare equal to null and AddBuff spawns new ones.
        life = 0;
        rat = 0;
        cri = 0;
        criadd = 0;
        cribeifenshu = 0;
        res = 0;
        blo = 0;
        pen = 0;
        Is_Sleep = 0;
        Touyun = 0;
        fashumianyi = 0;
        wulimianyi = 0;
        wudi = 0;
        fengyin = 0;
        poison.OnCleat();//中毒
        faint.OnCleat();//眩晕
        LSleep.OnCleat();//混睡
        LThorns.OnCleat();//反伤
        Lxishoush.OnCleat();//吸收伤害
        Lhpsheng.OnCleat();//回血
        Laddattck.OnCleat();//加攻击
        Ljianattack.OnCleat();//减攻击
        Lfengyin.OnCleat();//封印
        Lxixue.OnCleat();//吸血
        Ljihuo.OnCleat(); //激活//麻痹
        Lnuqi.OnCleat();//减怒气
        LCleatnuqi.OnCleat();//清除怒气部分
        Lshanghaigong.OnCleat();//伤害增强
        Lshanghaimian.OnCleat();//伤害减免
        Blo.OnCleat();
        Rat.OnCleat();
        Cri.OnCleat();
        Ljinnu.OnCleat();
        LpgAddshanghai.OnCleat();
        LjnAddshanghai.OnCleat();
        fossilize.OnCleat();
        frozen.OnCleat();
        LAddhit.OnCleat();
        Ljianmagdef.OnCleat();
        Ljianphydef.OnCleat();
        Ljianghit.OnCleat();
        Lchain.OnCleat();
        // Destroys every tracked effect before clearing the list, so none are left under the hero.
        int cout = EffObject.Count;
        for (int i = 0; i < cout; i++)
        {
            if (EffObject[i] != null)
            {
                GameObject.Destroy(EffObject[i]);
            }
        }
        EffObject.Clear();
        // Cast buffs are dropped without notifying their targets' managers.
        Spellcaster.Clear();
        Carrier.Clear();
        buff_state.OnCleat();
    }
    #endregion
}
#endregion
