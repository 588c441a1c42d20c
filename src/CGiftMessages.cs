/*
 * Manages one hero's talents during battle. InitHero reads the talent list configured for a hero
 * ID and keeps each entry whose awaken level and team-type requirements are met. Init copies each
 * kept entry and sorts it by type: into flat stat fields, into trigger lists, into aura and rune
 * lists, or into flags. Combat code calls OnHurtHoly when this hero lands a hit. That call runs
 * this hero's attack talents, then the target's OnSetbeiAttack, then the flat damage adjustment.
 * Self auras go to a team through Setqidong, and GetguanghuanData rebuilds the ALL* totals from
 * the auras received. GetAddproperty is the shared calculator that every effect amount passes
 * through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CGiftMessages : MonoBehaviour
{

    /// <summary>
    /// Aura total for fury, kept private unlike the other ALL* totals. OncleatAllData resets it and
    /// SetDatahuanData case 14 adds to it.
    /// </summary>
    private float ALLm_fury = 0;
    /// <summary>
    /// These flat bonuses, from life through addhurt, only ever grow by addition. They come from
    /// type 1 talents through Addproperty, or from triggered effects that write into this component
    /// through Holyproperty. A negative amount from a reduce effect lowers them.
    /// </summary>
    public float life;
    public float attack;
    public float phydef;
    public float magdef;
    public float hit;
    public float rat;
    public float cri;
    public float Carxishu;
    public float res;
    public float blo;
    public float pen;
    /// <summary>
    /// OnHurtHoly subtracts this from every non-crit hit this hero deals, together with the
    /// target's own BloData and this hero's ALLBloData.
    /// </summary>
    public float BloData;
    public float bloodsucking;
    /// <summary>
    /// OnHurtHoly adds this to every non-crit hit this hero deals, before the BloData deduction.
    /// </summary>
    public float addhurt;
    //数据：
    public float ALLlife;
    /// <summary>
    /// Aura totals. GetguanghuanData zeroes them and rebuilds them, so they reflect only what is in
    /// Giftguanghuan at that moment.
    /// </summary>
    public float ALLattack;
    public float ALLphydef;
    public float ALLmagdef;
    public float ALLhit;
    public float ALLrat;
    public float ALLcri;
    public float ALLCarxishu;
    public float ALLres;
    public float ALLblo;
    public float ALLpen;
    public float ALLBloData;
    public float ALLbloodsucking;
    /// <summary>
    /// Onxixue multiplies Attack by this value. OncleatAllData does not reset it.
    /// </summary>
    public float bloodsucking2;
    /// <summary>
    /// Latch for condition 17. The first condition-17 check that runs sets it true. After that
    /// every condition-17 check on this component fails until something sets it false again.
    /// </summary>
    public bool OneAttack = false;
    /// <summary>
    /// Owning hero, assigned by InitHero. Nearly every method here dereferences it, so InitHero
    /// must run first.
    /// </summary>
    public HolyHero Holy;
    /// <summary>
    /// Set by a type 7 talent and exposed through GetBob. Set by a type 8 talent and exposed
    /// through GetRat. Once set, nothing here clears either flag.
    /// </summary>
    private bool IS_NOBlo = false;
    private bool Is_NoRat = false;
    public List<CGiftbase> GiftOneSlft = new List<CGiftbase>();//英雄自身开场天赋
    public List<CGiftbase> OneSeftguanghuan = new List<CGiftbase>();//自身光环
    /// <summary>
    /// Init fills GiftAttack, GiftbeiAttack, Giftzhngshou, GiftRune, GiftRuneALL and
    /// OneSeftguanghuan. Giftguanghuan is filled only through AddGiftGuanghuan.
    /// </summary>
    public List<CGiftbase> Giftguanghuan = new List<CGiftbase>();//光环
    public List<CGiftbase> GiftAttack = new List<CGiftbase>();//造成伤害效果
    public List<CGiftbase> GiftbeiAttack = new List<CGiftbase>();//受到伤害效果
    public List<CGiftbase> Giftdeath = new List<CGiftbase>();//死亡触发的天赋
    public List<CGiftbase> Giftzhngshou = new List<CGiftbase>();//增幅伤害效果
    public List<CGiftbase> GiftRune = new List<CGiftbase>();//符文
    public List<CGiftbase> GiftRuneALL = new List<CGiftbase>();//符文全体

    /// <summary>
    /// Holds the single death talent. Each type 5 entry overwrites the previous one, and InitHero
    /// walks the config list from the end. So the type 5 entry nearest the start of the list wins.
    /// </summary>
    CGiftbase DeatID = new CGiftbase();

    public bool GetBob
    {
        get { return IS_NOBlo; }
    }

    public bool GetRat
    {
        get { return Is_NoRat; }
    }


    #region 初始化英雄数据
    /// <summary>
    /// Must run before any other method, because it sets Holy. Holy is set even when ID is 0 or the
    /// config is missing, and in those cases no talents load. The list is walked from last entry to
    /// first, and an entry is used only when the hero's awaken level reaches its Juexing_LV and its
    /// gift id is positive. For example, with AwakeLV 3 an entry needing level 5 is skipped.
    /// </summary>
    public void InitHero(uint ID, uint AwakeLV, HolyHero hero)
    {
        Holy = hero;
        if (ID <= 0) return;
        ConfigsData.TxtGiftlist datalist = ConfigsData.Getcfg_Giftlist(ID);
        Debuger.Log(ID);

        if (datalist == null) return;
        int L = datalist.Giftteam.Count;
        for (int ID1 = L - 1; ID1 >= 0; ID1--)
        {
            int giftid = datalist.Giftteam[ID1].Gift_id;
            int awakeLV = datalist.Giftteam[ID1].Juexing_LV;
            if (AwakeLV >= awakeLV && giftid > 0)
            {
                ConfigsData.TxtGift dataconfig = ConfigsData.GetTxtGift(giftid);
                bool is_fet = false;
                // Team requirement. An empty fetterId list, or one whose first value is 0, means
                // none. Otherwise every teammate in hero.Herslist is checked against every
                // fetterId value, each match is counted, and the talent passes when the count
                // reaches the list length. With fetterId [2,3] and teammate types 2, 3 and 5 the
                // count is 2, so it passes. Teammate types 2 and 2 also give 2, because repeated
                // types are counted.
                if (ConfigsData.GetTxtGift(giftid).fetterId.Count > 0)
                {
                    if (ConfigsData.GetTxtGift(giftid).fetterId[0] == 0)
                        is_fet = true;
                    else
                    {
                        // Any exception thrown during the lookup, such as an ActorId missing from
                        // cfg_hero, lands in the empty catch. is_fet then stays false and the
                        // talent is dropped without notice.
                        try
                        {
                            int heroid = 0;
                            for (int i = 0; i < hero.Herslist.Count; i++)
                            {
                                for (int n = 0; n < ConfigsData.GetTxtGift(giftid).fetterId.Count; n++)
                                {
                                    if (ConfigsData.GetTxtGift(giftid).fetterId[n] == ConfigsData.cfg_hero[hero.Herslist[i].hero.ActorId].type)
                                        heroid++;
                                }
                            }
                            if (heroid >= ConfigsData.GetTxtGift(giftid).fetterId.Count)
                            {
                                is_fet = true;
                            }
                        }
                        catch
                        {

                        }

                    }
                }
                else
                    is_fet = true;

                if (dataconfig != null && is_fet == true)
                {
                    // After registering the talent, propertyADD values 5 to 7 start an effect
                    // coroutine with a fixed buff ID. The value 8 uses I_ADDType as the buff ID.
                    Init(dataconfig);
                    //符文加成特效
                    if (dataconfig.propertyADD == 5)
                        StartCoroutine(AddfewenEff(10011));
                    if (dataconfig.propertyADD == 6)
                        StartCoroutine(AddfewenEff(10014));
                    if (dataconfig.propertyADD == 7)
                        StartCoroutine(AddfewenEff(10016));
                    if (dataconfig.propertyADD == 8)
                        StartCoroutine(AddfewenEff(dataconfig.I_ADDType));
                }

            }
        }


    }

    /// <summary>
    /// Waits 0.02 seconds, then looks up the hero-buff config for the ID. If that config has an
    /// effect, it is passed to LocalData.AddHeroEff with a count of 1.
    /// </summary>
    IEnumerator AddfewenEff(int fuwenID)
    {
        yield return new WaitForSeconds(0.02f);
        ConfigsData.HeroBuff databuff = ConfigsData.Getcfg_herobuff(fuwenID);
        if (databuff.buffeff != null)
        {
            LocalData.instance.AddHeroEff(databuff.buffeff, 1);
        }
    }

    /// <summary>
    /// Copies the config into a new CGiftbase, so each hero owns its own instance. It then
    /// dispatches on I_GiftType. Types 7 and 8 only set flags, and a type outside 1 to 10 is
    /// dropped without being stored.
    /// </summary>
    private void Init(ConfigsData.TxtGift gift)
    {
        CGiftbase Base = new CGiftbase();
        Base.ID = gift.ID;
        Base.name = gift.name;
        Base.describe = gift.describe;
        Base.I_GiftType = gift.I_GiftType;

        Base.Target = gift.Target;//目标
        Base.One_All = gift.One_All;//1.单体 2.全体
        Base.IS_percentage = gift.IS_percentage;//1.百分比2固定值
        Base.I_baifangshishu = gift.I_baifangshishu;//百分比参数
        Base.propertyADD = gift.propertyADD;
        Base.I_ADDType = gift.I_ADDType;//增幅效果类型
        Base.I_propertycorrcoef = gift.I_propertycorrcoef;
        Base.I_gailv = gift.I_gailv;//触发概率
        Base.I_teshu = gift.I_teshu;//检测类型
        switch (Base.I_GiftType)
        {
            case 1://添加属性
                Addproperty(Base);
                break;
            case 2://添加光环
                Addguanhuan(Base);
                break;
            case 3://造成伤害
                AddGiftAttack(Base);
                break;
            case 4://受到伤害
                AddGiftbeiAttack(Base);
                break;
            case 5://死亡触发
                // Replaces any earlier death talent, so a hero keeps only one.
                DeatID = Base;
                break;
            case 6://增幅伤害
                AddGiftzhngsou(Base);
                break;
            case 7://治疗失效
                IS_NOBlo = true;
                break;
            case 8://近战增幅失效
                Is_NoRat = true;
                break;
            case 9://符文
                AddRune(Base);
                break;
            case 10://全体符文
                AddGiftRuneALL(Base);
                break;
        }
    }

    #endregion

    #region 触发
    private void AddGiftAttack(CGiftbase gift)//造成伤害触发
    {
        GiftAttack.Add(gift);
    }

    private void AddGiftbeiAttack(CGiftbase gift)//受到伤害触发
    {
        GiftbeiAttack.Add(gift);
    }

    private void AddGiftdeath(CGiftbase gift)//死亡触发
    {
        Giftdeath.Add(gift);
    }

    private void AddGiftzhngsou(CGiftbase gift)//增幅伤害
    {
        Giftzhngshou.Add(gift);
    }


    #endregion


    #region 属性效果
    //属性性天赋加在自己身上的属性天赋
    private void Addproperty(CGiftbase gift)
    {
        // Applied once, when the talent loads. The amount comes from GetAddproperty against Holy's
        // current stats, so the result depends on which stat talents were applied before this one.
        float data = 0;
        data = GetAddproperty(Holy, gift);
        switch (gift.I_ADDType)//增加属性类型
        {
            case 1://加血量
                life += data;
                // The hero's current HP also rises, so the hero starts the fight with the bonus.
                // The cast truncates: a bonus of 120.7 adds 120.7 to life but only 120 to
                // Cur_lift.
                Holy.Cur_lift += (int)data;
                break;
            case 2://加攻
                attack += data;
                break;
            case 3://加物防
                phydef += data;
                break;
            case 4://魔防
                magdef += data;
                break;
            case 5://命中
                hit += data;
                break;
            case 6://改变伤害系数
                rat += data;
                break;
            case 7://暴击系数
                cri += data;
                break;
            case 8:
                Carxishu += data;//暴击伤害系数
                break;
            case 9://抵抗系数
                res += data;
                break;
            case 10://治疗系数
                blo += data;
                break;
            case 11://穿透系数
                pen += data;
                break;
            case 12://吸血系数
                BloData += data;
                break;
            case 13:
                addhurt += data;
                break;
            case 14:
                // Fury goes straight onto the hero, truncated to an int, rather than into a field
                // of this component.
                Holy.m_fury += (int)data;
                break;
            case 15:
                bloodsucking += data;
                break;
            case 16:
                bloodsucking2 += data;
                break;
        }
    }
    //添加符文
    private void AddRune(CGiftbase gift)
    {
        GiftRune.Add(gift);
    }

    //添加全体符文
    private void AddGiftRuneALL(CGiftbase gift)
    {
        GiftRuneALL.Add(gift);
    }

    //加给目标属性
    private void Holyproperty(CGiftbase gift, float k, HolyHero Target)
    {
        if (Target != null && Target.Cur_lift > 0)
        {
            switch (gift.I_ADDType)//增加属性类型
            {
                case 1://加血量
                    Target.GiftMessages.life += k;
                    // Raising life also heals by the truncated amount. A negative k lowers both.
                    Target.Cur_lift += (int)k;
                    break;
                case 2://加攻
                    Target.GiftMessages.attack += k;
                    break;
                case 3://加物防
                    Target.GiftMessages.phydef += k;
                    break;
                case 4://魔防
                    Target.GiftMessages.magdef += k;
                    break;
                case 5://命中
                    Target.GiftMessages.hit += k;
                    break;
                case 6://改变伤害系数
                    Target.GiftMessages.rat += k;
                    break;
                case 7://暴击系数
                    Target.GiftMessages.cri += k;
                    break;
                case 8:
                    Target.GiftMessages.Carxishu += k;//暴击伤害系数
                    break;
                case 9://抵抗系数
                    Target.GiftMessages.res += k;
                    break;
                case 10://治疗系数
                    Target.GiftMessages.blo += k;
                    break;
                case 11://穿透系数
                    Target.GiftMessages.pen += k;
                    break;
                case 12://吸血系数
                    Target.GiftMessages.BloData += k;
                    break;
                case 13:
                    Target.GiftMessages.addhurt += k;
                    break;
                case 14:
                    Target.m_fury += (int)k;
                    break;
                case 15:
                    Target.bloodsucking += k;
                    // The int cast truncates toward zero, so k = -2.5 lowers the field by 2.
                    // HolyHero.bloodsucking gets the full -2.5.
                    Target.GiftMessages.bloodsucking += (int)k;
                    break;
                case 16:
                    Target.GiftMessages.bloodsucking2 += (int)k;
                    break;
            }
        }
    }
    #endregion

    #region 光环天赋

    /// <summary>
    /// 给光环
    /// </summary>
    public void AddGiftGuanghuan(CGiftbase gift)
    {
        Giftguanghuan.Add(gift);
    }

    //单光环
    private void Addguanhuan(CGiftbase gift)
    {
        OneSeftguanghuan.Add(gift);
    }


    //起动激活
    public void Setqidong()
    {
        int Let = OneSeftguanghuan.Count;
        for (int i = Let - 1; i >= 0; i--)
        {
            if (OneSeftguanghuan[i].Target[0] == Holy.TeamID)
            {
                HolyManager._instance.HolyTeamLeft.AddGiftGuanghuan(OneSeftguanghuan[i]);
            }
            else
            {
                HolyManager._instance.HolyTeamRight.AddGiftGuanghuan(OneSeftguanghuan[i]);
            }
        }
    }

    //重新加载属性
    public void OncleatGift()
    {
        Giftguanghuan.Clear();
    }


    //重新修改数据
    public void GetguanghuanData()
    {
        OncleatAllData();
        //选出AOE的光环天赋
        int L = Giftguanghuan.Count;
        //对AOE的光环天赋加成
        for (int i = L - 1; i >= 0; i--)
        {
            if (Giftguanghuan[i] != null)
                SetDatahuanData(Giftguanghuan[i]);
            else
                Giftguanghuan.Remove(Giftguanghuan[i]);
        }
    }

    /// <summary>
    /// Clears every ALL* total that SetDatahuanData can add to. bloodsucking2 and the per-hero
    /// fields are untouched.
    /// </summary>
    void OncleatAllData()
    {
        ALLattack = 0;
        ALLblo = 0;
        ALLBloData = 0;
        ALLbloodsucking = 0;
        ALLCarxishu = 0;
        ALLcri = 0;
        ALLhit = 0;
        ALLlife = 0;
        ALLm_fury = 0;
        ALLmagdef = 0;
        ALLpen = 0;
        ALLphydef = 0;
        ALLrat = 0;
        ALLres = 0;
    }

    /// <summary>
    /// Sets each self-aura slot to null without shrinking the list, so Count stays the same.
    /// </summary>
    void Oncleat()
    {
        int L = OneSeftguanghuan.Count;
        for (int i = L - 1; i >= 0; i--)
        {
            OneSeftguanghuan[i] = null;
        }

    }

    /// <summary>
    /// The amount is computed from this component's Holy, not from the hero that owns the aura. For
    /// example, a 10% attack aura on a hero with 500 Attack adds 50 to ALLattack. Case 13 and any
    /// type above 15 add nothing.
    /// </summary>
    private void SetDatahuanData(CGiftbase gift)
    {
        float data = 0;
        data = GetAddproperty(Holy, gift);
        switch (gift.I_ADDType)//增加属性类型
        {
            case 1://加血量
                ALLlife += data;
                break;
            case 2://加攻
                ALLattack += data;
                break;
            case 3://加物防
                ALLphydef += data;
                break;
            case 4://魔防
                ALLmagdef += data;
                break;
            case 5://命中
                ALLhit += data;
                break;
            case 6://改变伤害系数
                ALLrat += data;
                break;
            case 7://暴击系数
                ALLcri += data;
                break;
            case 8:
                ALLCarxishu += data;//暴击伤害系数
                break;
            case 9://抵抗系数
                ALLres += data;
                break;
            case 10://治疗系数
                ALLblo += data;
                break;
            case 11://穿透系数
                ALLpen += data;
                break;
            case 12://吸血系数
                ALLBloData += data;
                break;
            case 13:
                break;
            case 14:
                ALLm_fury += data;
                break;
            case 15:
                ALLbloodsucking += data;
                break;
        }
    }

    #endregion




    #region 自身天赋事件触发

    /// <summary>
    /// Random.Range(0, 100) returns 0 to 99, and the talent is skipped when the roll is above
    /// I_gailv. With I_gailv 30, rolls 0 through 30 pass, which is 31 of 100. A value of 100 or
    /// more always passes.
    /// </summary>
    private void OnSetAttack(CGiftbase gift, Mes.WarData m_enemy, HolyHero Enemy)//当自己攻击的时候出发
    {
        int nnn = UnityEngine.Random.Range(0, 100);
        if (nnn > gift.I_gailv)
            return;

        bool is_On = false;
        is_On = Getchufa(Holy, Enemy, gift);
        if (is_On == false) return;

        switch (gift.propertyADD)//增加效果
        {
            case 1://加属性
                float datt = 0;
                datt = GetAddproperty(Holy, gift, m_enemy.hurt);
                // Target[0] == 1 applies the effect to this hero, and any other value applies it
                // to the enemy being hit.
                if (gift.Target[0] == 1)
                    Holyproperty(gift, datt, Holy);
                else
                    Holyproperty(gift, datt, Enemy);
                break;
            case 2://减属性
                float datt1 = 0;
                // No damage is passed in, so a talent based on damage (basis 12) computes 0 here.
                datt1 = GetAddproperty(Holy, gift);
                if (gift.Target[0] == 1)
                    Holyproperty(gift, -datt1, Holy);
                else
                    Holyproperty(gift, -datt1, Enemy);
                break;
            case 3://加伤害
                float data = 0;
                data = GetAddproperty(Holy, gift, m_enemy.hurt);
                // The truncated amount is added into the hit's damage, which other talents in the
                // same OnHurtHoly loop then read as their damage basis.
                m_enemy.hurt += (int)data;
                break;
            case 4://减伤害
                float data1 = 0;
                data1 = GetAddproperty(Holy, gift, m_enemy.hurt);
                m_enemy.hurt -= (int)data1;
                break;
            case 5://加吸血

                float datdrain = 0;
                datdrain = GetAddproperty(Holy, gift, m_enemy.hurt);
                m_enemy.Drains += (int)datdrain;
                break;
            case 6://加怒气
                float datdFury = 0;
                datdFury = GetAddproperty(Holy, gift, m_enemy.hurt);
                m_enemy.Fury += (int)datdFury;
                break;
            case 7:
                float fury = 0;
                fury = GetAddproperty(Holy, gift, m_enemy.hurt);
                m_enemy.Fury -= (int)fury;
                break;
            case 8:
                // Queues a buff on the hit for the battle code to apply. One_All is used as the
                // buff count and I_ADDType as the buff ID.
                Mes.BuffData mdata = new Mes.BuffData();
                mdata.Buff_num = gift.One_All;
                mdata.ID = gift.I_ADDType;
                mdata.pos_cell = m_enemy.Pos_cell;
                mdata.Team = m_enemy.Pos_cell;
                float datbuff = 0;
                datbuff = GetAddproperty(Holy, gift, m_enemy.hurt);
                mdata.buffdata = (int)datbuff;
                m_enemy.buffData.Add(mdata);//发送buff给战斗
                break;

        }
    }

    /// <summary>
    /// OnHurtHoly calls this on the defender's component, passing the attacker as Target. Inside
    /// it, Holy is the defender, so conditions compare the defender against the attacker. Each
    /// reaction talent rolls its chance and checks its condition on its own, and a miss moves on to
    /// the next talent.
    /// </summary>
    public void OnSetbeiAttack(Mes.WarData m_enemy, HolyHero Target)//当受到攻击的时候触发
    {
        int L = GiftbeiAttack.Count;
        for (int i = L - 1; i >= 0; i--)
        {
            var data = GiftbeiAttack[i];
            int nnn = UnityEngine.Random.Range(0, 100);
            if (nnn > data.I_gailv)
                continue;

            bool is_On = false;
            is_On = Getchufa(Holy, Target, data);
            if (is_On == false) continue;

            switch (data.propertyADD)//增加效果
            {
                case 1://加属性
                    float datt = 0;
                    datt = GetAddproperty(Holy, data, m_enemy.hurt);
                    if (data.Target[0] == 1)
                        Holyproperty(data, datt, Holy);
                    else
                        Holyproperty(data, datt, Target);
                    break;
                case 2://减属性
                    float datt1 = 0;
                    datt1 = GetAddproperty(Holy, data);
                    if (data.Target[0] == 1)
                        Holyproperty(data, -datt1, Holy);
                    else
                        Holyproperty(data, -datt1, Target);
                    break;
                case 3://加伤害
                    float datadd = 0;
                    datadd = GetAddproperty(Holy, data, m_enemy.hurt);
                    m_enemy.hurt += (int)datadd;
                    break;
                case 4://减伤害
                    float datadd1 = 0;
                    datadd1 = GetAddproperty(Holy, data, m_enemy.hurt);
                    m_enemy.hurt -= (int)datadd1;
                    break;
                case 5://加吸血

                    // The drain effect is recognised but changes nothing when this hero is the one
                    // being hit.
                    break;
                case 6://加怒气
                    float datFury = 0;
                    datFury = GetAddproperty(Holy, data, m_enemy.hurt);
                    m_enemy.Fury += (int)datFury;
                    break;
                case 7:
                    float fury = 0;
                    fury = GetAddproperty(Holy, data, m_enemy.hurt);
                    m_enemy.Fury -= (int)fury;
                    break;

                case 8:
                    Mes.BuffData mdata = new Mes.BuffData();
                    mdata.Buff_num = data.One_All;
                    mdata.ID = data.I_ADDType;
                    mdata.pos_cell = m_enemy.Pos_cell;
                    mdata.Team = m_enemy.Pos_cell;
                    float datbuff = 0;
                    datbuff = GetAddproperty(Holy, data, m_enemy.hurt);
                    mdata.buffdata = (int)datbuff;
                    m_enemy.buffData.Add(mdata);//发送buff给战斗
                    break;

            }
        }

    }
    #endregion

    #region 对方英雄发起攻击时触发
    /// <summary>
    /// Finds the hit hero by side and slot: Team 1 is the left team and any other value the right
    /// team. Crit hits skip every talent and the flat adjustment, and only the lower bound below
    /// applies to them. Non-crit hits run this hero's attack talents, then the defender's
    /// reactions, then addhurt and the drain deduction.
    /// </summary>
    public void OnHurtHoly(Mes.WarData wardata)
    {
        int L = GiftAttack.Count;
        HolyHero thero;
        if (wardata.Team == 1)
            thero = HolyManager._instance.HolyTeamLeft.heroteam[(uint)wardata.Pos_cell];
        else
            thero = HolyManager._instance.HolyTeamRight.heroteam[(uint)wardata.Pos_cell];

        for (int i = L - 1; i >= 0; i--)
        {
            if (wardata.hurttype != (int)WARTYPE.Hurt_crit)
            {
                OnSetAttack(GiftAttack[i], wardata, thero);
            }
        }
        if (wardata.hurttype != (int)WARTYPE.Hurt_crit)
        {
            thero.GiftMessages.OnSetbeiAttack(wardata, Holy);
            // Each side is truncated before subtracting. With hurt 100, addhurt 10 and a drain sum
            // of 5 + 3 + 2, the result is 110 - 10 = 100.
            wardata.hurt = (int)(wardata.hurt + addhurt) - (int)(thero.BloData + BloData + ALLBloData);
        }
        // A hit never deals less than 1 damage, even after large deductions.
        if (wardata.hurt < 1)
            wardata.hurt = 1;

    }

    #endregion

    #region 死亡触发天赋
    /// <summary>
    /// Runs the one stored death talent, with no chance roll or condition. For a single target
    /// (One_All 1), it acts only when Target[0] differs from Holy.TeamID and the given target is
    /// alive. propertyADD 2 lowers that target's stats, and 3 calls OnHurtHp with the negated
    /// amount. For all targets (One_All 2), only propertyADD 3 acts, hitting the left team when
    /// Target[0] equals TeamID and otherwise the right team.
    /// </summary>
    public void OnDeadGift(HolyHero Target = null)//死亡触发
    {
        float data = 0;
        data = GetAddproperty(Holy, DeatID);
        if (DeatID.One_All == 1)
        {
            if (DeatID.Target[0] == Holy.TeamID)
            {
            }
            else
            {
                if (DeatID.propertyADD == 2 && Target != null && Target.Cur_lift > 0)//修改敌方数值
                {
                    Holyproperty(DeatID, -data, Target);
                }
                if (DeatID.propertyADD == 3 && Target != null && Target.Cur_lift > 0)//伤害效果
                {
                    Target.OnHurtHp((int)(-data), null, 1);
                }
            }
        }
        else if (DeatID.One_All == 2)
        {
            if (DeatID.Target[0] == Holy.TeamID)
            {
                if (DeatID.propertyADD == 3)
                {
                    HolyManager._instance.HolyTeamLeft.OnHurtHp((int)(-data));
                }
            }
            else
            {
                if (DeatID.propertyADD == 3)
                {
                    HolyManager._instance.HolyTeamRight.OnHurtHp((int)(-data));
                }
            }
        }
    }

    #endregion

    #region 增加伤害
    /// <summary>
    /// Adds every amplification talent's amount with no chance roll or condition. Each amount is
    /// computed from the original hp, so they do not compound, and the sum is truncated once at the
    /// end. With hp 200 and two damage-based talents at 10% and 5%, it returns 200 + 30 = 230.
    /// </summary>
    public int Onzhangshou(int hp)
    {
        float data = 0;

        int L = Giftzhngshou.Count;
        for (int i = L - 1; i >= 0; i--)
        {
            data += GetAddproperty(Holy, Giftzhngshou[i], hp);
        }

        return hp + (int)data;
    }
    #endregion

    #region 检查是否触发
    /// <summary>
    /// Returns true only when the talent's condition holds. Condition 16 and any unknown code
    /// return false. Conditions 3 to 21 read Target without a null check. The two callers in this
    /// class never pass a HurtHero, so conditions 22 to 24 are always false for them.
    /// </summary>
    private bool Getchufa(HolyHero one, HolyHero Target, CGiftbase gift, HolyAtSkill.HurtHero m_enemy = null)
    {
        bool Cikl = false;
        switch (gift.I_teshu)
        {
            case 0://无条件
                Cikl = true;
                break;
            case 1://自身不处于必杀状态
                // Case 13 tests current health just like case 9, whatever its note says.
                if (!one.IsSkillAt)
                    Cikl = true;
                break;
            case 2://自身处于必杀状态
                if (one.IsSkillAt)
                    Cikl = true;
                break;
            case 3://对面是近战
                if (Target.camp == 2)
                    Cikl = true;
                break;
            case 4://对面是远程
                if (Target.camp == 1)
                    Cikl = true;
                break;
            case 5://对面是坦克
                if (Target.Stype == 1)
                    Cikl = true;
                break;
            case 6://对面是战士
                if (Target.Stype == 2)
                    Cikl = true;
                break;
            case 7://对面是辅助
                if (Target.Stype == 3)
                    Cikl = true;
                break;
            case 8://小于敌方
                if (one.Cur_lift < Target.Cur_lift)
                    Cikl = true;
                break;
            case 9://大于敌方
                if (one.Cur_lift > Target.Cur_lift)
                    Cikl = true;
                break;
            case 10://品质高于敌方
                if (one.Quality > Target.Quality)
                    Cikl = true;
                break;
            case 11://觉醒等级高于敌方
                if (one.Awakened > Target.Awakened)
                    Cikl = true;
                break;
            case 12:  //当自己生命上限高于敌方时
                if (one.Life > Target.Life)
                    Cikl = true;
                break;
            case 13://当自己大于敌方英雄指定百分比生命时
                if (one.Cur_lift > Target.Cur_lift)
                    Cikl = true;
                break;
            case 14://当对面的英雄为女性
                if (Target.sex == 1)
                    Cikl = true;
                break;
            case 15://当对面的英雄为男性
                if (Target.sex == 2)
                    Cikl = true;
                break;
            case 16:
                break;
            case 17://首次触发
                // Using up the latch happens only after the caller's chance roll has passed, so a
                // failed roll leaves the first trigger still available.
                if (OneAttack == false)
                {
                    Cikl = true;
                    OneAttack = true;
                }
                break;
            case 18://等级高于敌方
                if (one.Lv > Target.Lv)
                    Cikl = true;
                break;
            case 19://等级低于敌方
                if (one.Lv < Target.Lv)
                    Cikl = true;
                break;
            case 20://当对面所使用技能的附加属性为物理时，
                if (Target.useSkill != null && Target.useSkill.type2 == 1)
                    Cikl = true;
                break;
            case 21://对面使用魔------
                if (Target.useSkill != null && Target.useSkill.type2 == 2)
                    Cikl = true;
                break;
            case 22://当受到治疗时
                if (m_enemy != null && m_enemy.hurttype == (int)WARTYPE.Hurt_Doc)
                    Cikl = true;
                break;
            case 23:
                if (m_enemy != null && m_enemy.hurttype == (int)WARTYPE.Hurt_crit)
                    Cikl = true;
                break;
            case 24:
                if (m_enemy != null && m_enemy.hurttype == (int)WARTYPE.Hurt_Dodge)
                    Cikl = true;
                break;
            case 25:
                if (Target != null && Target.c_buffmanager.faint.GetBout)
                    Cikl = true;//当目标处于眩晕状态时
                break;
        }

        return Cikl;
    }
    #endregion


    #region 天赋计算器
    /// <summary>
    /// If IS_PERCENTAGE is 2, the configured number is returned as-is, whatever the basis. Any
    /// other value is treated as a percentage of one base value. Percent bases read the Holy field,
    /// so the holy argument does not change the result. For example, basis 2 with Attack 800 and 15
    /// gives 120. An unknown basis gives 0.
    /// </summary>
    private float GetAddproperty(HolyHero holy, CGiftbase gift, float hert = 0)//需要计算的效果数值hert当前英雄伤害
    {
        float data = 0;
        if (gift.IS_percentage == 2)//如果是固定值计算类型
        {
            data = gift.I_baifangshishu;
            return data;
        }

        switch (gift.I_propertycorrcoef)//当前属性
        {
            case 1://血量
                data = Holy.Life * gift.I_baifangshishu * 0.01f;
                break;
            case 2://攻击
                data = Holy.Attack * gift.I_baifangshishu * 0.01f;
                break;
            case 3://物防
                data = Holy.Phydef * gift.I_baifangshishu * 0.01f;
                break;
            case 4://法防
                data = Holy.Magdef * gift.I_baifangshishu * 0.01f;
                break;
            case 5://命中
                data = Holy.Hit * gift.I_baifangshishu * 0.01f;
                break;
            case 6:
                data = Holy.Rat * gift.I_baifangshishu * 0.01f; //伤害系数
                break;
            case 7:
                data = Holy.Cri * gift.I_baifangshishu * 0.01f;//暴击
                break;
            case 8:
                data = Holy.Carxishu * gift.I_baifangshishu * 0.01f;//暴击伤害
                break;
            case 9:
                data = Holy.Carxishu * gift.I_baifangshishu * 0.01f;//暴击
                break;
            case 10:
                data = Holy.Blo * gift.I_baifangshishu * 0.01f;
                break;//治疗系数
            case 11:
                data = Holy.Pen * gift.I_baifangshishu * 0.01f; //穿透
                break;
            case 12:
                data = hert * gift.I_baifangshishu * 0.01f;//对方的HP伤害
                break;
            case 13://当前生命当前HP损失
                // Percent of missing HP. With Life 1000, Cur_lift 400 and 20, the result is 600 *
                // 0.2 = 120.
                data = (Holy.Life - Holy.Cur_lift) * gift.I_baifangshishu * 0.01f;
                break;
            case 14:
                // Percent of the average of both defences. With 300 and 500 at 10%, the result is
                // 400 * 0.1 = 40.
                data = (Holy.Magdef + Holy.Phydef) / 2 * gift.I_baifangshishu * 0.01f;
                break;
        }

        return data;

    }

    /// <summary>
    /// 获取吸血量
    /// </summary>
    /// <returns></returns>
    public float Onxixue()
    {
        float hp = bloodsucking2 * Holy.Attack;
        return hp;
    }

    /// <summary>
    /// Returns data from the first rune whose Target[0] equals type. If none matches, it returns a
    /// newly constructed GiftRune with no rune values filled in.
    /// </summary>
    public Mes.GiftRune GetFuwen(uint type)
    {
        Mes.GiftRune data = new Mes.GiftRune();
        for (int n = 0; n < GiftRune.Count; n++)
        {
            if (GiftRune[n].Target[0] == type)
            {
                data.Type = GiftRune[n].One_All;
                data.is_baifen = GiftRune[n].IS_percentage;
                data.data = GiftRune[n].I_baifangshishu;
                return data;
            }
        }

        return data;
    }
    #endregion


    /// <summary>
    /// Applies every all-team rune whose Target[0] matches type. I_ADDType 1 heals Holy by a
    /// percent of Life, truncated, or by the fixed number. For example, 5% of 2000 Life heals 100.
    /// I_ADDType 14 passes the number to OnShowFury. A rune with IS_percentage other than 1 or 2
    /// heals nothing.
    /// </summary>
    public void GetFuwenall(uint type)
    {
        for (int i = 0; i < GiftRuneALL.Count; i++)
        {
            if (GiftRuneALL[i].I_ADDType == 1)
            {
                if (GiftRuneALL[i].Target[0] == type)
                {
                    if (GiftRuneALL[i].IS_percentage == 1)
                    {
                        float hp = Holy.Life * GiftRuneALL[i].I_baifangshishu / 100.0f;
                        int hp1 = (int)hp;
                        Holy.Onreplyhp(hp1);
                    }
                    if (GiftRuneALL[i].IS_percentage == 2)
                    {
                        Holy.Onreplyhp(GiftRuneALL[i].I_baifangshishu);
                    }

                }
            }

            if (GiftRuneALL[i].I_ADDType == 14)
            {
                if (GiftRuneALL[i].Target[0] == type)
                {
                    Holy.OnShowFury(GiftRuneALL[i].I_baifangshishu);
                }
            }
        }
    }
}





/// <summary>
/// Per-hero copy of one talent's config, built by Init. I_gailv starts at 100, so the chance roll
/// always passes unless the config sets a lower value.
/// </summary>
[System.Serializable]
public class CGiftbase//天赋基础
{
    /// <summary>
    /// 天赋ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 名字
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string describe;
    public int I_gailv = 100;
    /// <summary>
    /// 天赋类型
    /// </summary>
    public int I_GiftType;
    /// <summary>
    /// 目标
    /// </summary>
    public List<int> Target;//目标
    /// <summary>
    /// 1.单体 2.全体
    /// </summary>
    public int One_All;//1.单体 2.全体
    /// <summary>
    /// 1.百分比2固定值
    /// </summary>
    public int IS_percentage;//百分比类型1.百分比2固定值
    /// <summary>
    /// 增加数值百分比
    /// </summary>
    public int I_baifangshishu;//百分比数值
    /// <summary>
    /// Selects the effect that trigger handlers apply: 1 add stat, 2 reduce stat, 3 and 4 change
    /// damage, 5 drain, 6 and 7 change fury, 8 queue a buff. InitHero also reads it to choose an
    /// effect coroutine.
    /// </summary>
    public int propertyADD;
    /// <summary>
    /// 增幅效果
    /// </summary>
    public int I_ADDType;//增幅效果类型  
    /// <summary>
    /// Selects which stat, or the damage, GetAddproperty takes a percentage of.
    /// </summary>
    public int I_propertycorrcoef;
    /// <summary>
    /// 特殊检测
    /// </summary>
    public int I_teshu;//检测类型
}

/// <summary>
/// A HolyHero whose SetAddAttack multiplies Attack by 1.2 on every call. Repeated calls compound:
/// 1000 becomes 1200, then 1440. GetUsbDri adds nothing to the base behaviour.
/// </summary>
public class CHeroBoss : HolyHero
{
    public CHeroBoss()
    {
    }

    public override void GetUsbDri()
    {
        base.GetUsbDri();
    }

    public override void SetAddAttack()
    {
        Attack = Attack * 1.2f;
    }
}
