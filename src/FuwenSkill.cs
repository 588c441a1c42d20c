/*
 * Holds one rune skill cast for a hero together with its pending damage and buff requests. SetInit
 * binds the caster and loads the skill config through the base Init. CreatEff hands the cast to
 * the battle effect layer while the caster is alive, and the hurt list is then applied one entry
 * at a time through OnAttack or all at once through Attack. FindHeroS applies the queued buffs,
 * and both CreatEff and FindHeroS set Is_usbEnd to mark the skill finished.
 */
using UnityEngine;
using System.Collections.Generic;
using Mes;
/// <summary>
/// 这个类是负责处理传递过来的单个符文技能的，这里的方法由单个技能执行
/// </summary>

[System.Serializable]
public class FuwenSkill : CFuwenBase {

	public bool 						Is_usbEnd;				                                //一个符文技能是否完全执行完成							 
	public int 							ID_war;											        //特效编号
    public ConfigsData.HeroBuff         buff1;                                                  //特殊buff(异常buff)1
    public ConfigsData.HeroBuff         buff2;                                                  //特殊buff(异常buff)2
    public ConfigsData.HeroBuff         buff3;                                                  //特殊buff(异常buff)3

    public HolyBuff 					holybuff01;                                             //对应的buff类				
    public HolyBuff 					holybuff02;
    public HolyBuff 					holybuff03;

	public CBuffBase    c_buffbase01;

	/// <summary>
	/// Each entry pairs a target hero with an amount that the Attack methods pass to OnHurtHp
	/// negated, as an HP change.
	/// </summary>
	public List<Hurtlist>    	listhurt	=new List<Hurtlist>();                      	    //符文技能的伤害请求存储列表
    public List<bufflist>       Buffhurt1   = new List<bufflist>();
    public List<bufflist>       Buffhurt2   = new List<bufflist>();
    public List<bufflist>       Buffhurt3   = new List<bufflist>();
	
    public class Hurtlist                                                                     //伤害请求结构体
    {
        public HolyHero          hero;
        public int               hurt;
    }

    public class bufflist                                                                     //需要buff请求的
    {
        public HolyHero          hero;
        public HolyBuff          buff;
    }

    /// <summary>
    /// 符文Buff数值的初始化
    /// </summary>
    public override void Init(uint id)
    {
		base.Init(id);
	}

    /// <summary>
    /// 给对应的真实技能赋上对应的符文技能配置
    /// </summary>
    /// <param name="her">herohero</param>
    /// <param name="id">符文技能ID</param>
    public void SetInit(HolyHero her, uint id)
    {
        heroone = her;
        Init(id);
    }

    /// <summary>
    ///符文创建表现的逻辑
    /// </summary>
    public void CreatEff()
    {
        // Is_usbEnd is set even when the caster is dead and no effect plays, so the skill still
        // counts as finished.
        if (heroone.Cur_lift > 0)
        {
            HolyManager._instance.C_effmessages.InitTxt(procedureEff, heroone, listhurt, this);//这里调到了战斗表现层
        }
        Is_usbEnd = true;
    }

    public void FindHeroS()
    {
        OnFreeBuff();
        Is_usbEnd = true;
    }

    public void OnAttack(int n)
    {
        // In Guide mode the entry at n is applied whatever its hurt value; otherwise Attack(n)
        // skips entries whose hurt is zero or negative. Out-of-range indexes do nothing in both
        // cases.
        if(HolyManager._instance.wartype==WarType.Guide)
        {
            if(n<listhurt.Count)
            {
                listhurt[n].hero.OnHurtHp(-listhurt[n].hurt, null, 1);
            }
        }
        else
        {
            Attack(n);
        }
    }

    public void Attack(int n)
    {           
        if (n < listhurt.Count && listhurt[n].hurt > 0)
        {
            listhurt[n].hero.OnHurtHp(-listhurt[n].hurt, null, 1);
        }
    }

    public void Attack()
    {

        int n = listhurt.Count;
        // Walks the hurt list from the end; targets 1 and 2 apply positive hurt the same way, and
        // any other target value applies nothing.
        for (int i = n - 1; i >= 0; i--)
        {
            switch (target)
            {
                case 1:
                    if (listhurt[i].hurt > 0)
                    {
                        listhurt[i].hero.OnHurtHp(-listhurt[i].hurt, null, 1);
                    }
                    break;
                case 2:
                    if (listhurt[i].hurt > 0)
                    {
                        listhurt[i].hero.OnHurtHp(-listhurt[i].hurt, null, 1);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// 给符文技能带上对应的Buff
    /// </summary>
    public void OnFreeBuff()
    {
        // Only Buffhurt1 entries are applied: each buff is cloned with ShenClone, bound to the
        // target hero's buff manager, added there, and also registered with m_at_Holy's buff
        // manager. All three lists are emptied afterwards.
        int n = 0;
        n=Buffhurt1.Count;
        for (int i = n - 1; i >= 0; i--)
        {
            c_buffbase01 = Buffhurt1[i].buff.ShenClone();
            c_buffbase01.cbuffmanager = Buffhurt1[i].hero.c_buffmanager;
            Buffhurt1[i].hero.c_buffmanager.AddBuff(c_buffbase01);
            HolyManager._instance.m_at_Holy.c_buffmanager.AddOneSelfBuff(c_buffbase01);
        }
        Buffhurt1.Clear();
        Buffhurt2.Clear();
        Buffhurt3.Clear();
    }

}
