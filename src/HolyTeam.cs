/*
 * Holds one side of a battle as heroes keyed by formation slot and runs team-wide operations on
 * them. The slot scans in GetAllATK, OnrankingAttack, OnAttack and initAttackhero visit keys 1 to
 * 9 in order. The other methods iterate every dictionary value and usually skip null or dead
 * heroes, meaning a Cur_lift of 0 or less. Two cursors, m_rank and m_richnum, remember the last
 * slot handed out, so repeated calls walk the formation in order; OnGameOver resets both and
 * InitAt resets m_richnum. OnIsFail and ThefinalblowFain judge defeat either by the leader alone
 * or by the whole team.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class HolyTeam
{
    /// <summary>
    /// When true, only the Leader's health decides defeat, so Leader must then be non-null.
    /// </summary>
    public bool Is_hasLeader;
    public  HolyHero Leader;
    /// <summary>
    /// Only keys 1 to 9 are seen by the slot-ordered scans; entries under other keys still receive
    /// the foreach-based calls.
    /// </summary>
    public  Dictionary<uint, HolyHero> heroteam = new Dictionary<uint, HolyHero>();//键为对应的站位
    /// <summary>
    /// The hero currently acting for this team, set by OnAttack and read by IsOnAttack.
    /// </summary>
    public HolyHero At_Holy;
    public bool AI_Play;

    private int allatk; //攻击力
    public int AllAtk{ get { return allatk; } }

    private int defense; //防御   
    public int Defense { get { return defense; } }

    private float leve; //等级
    public float Leve { get { return leve; } }

    private int num_hero;//有的英雄数量
    /// <summary>
    /// Cursors holding the last slot returned by OnrankingAttack and OnAttack; 0 means the next
    /// scan starts from slot 1.
    /// </summary>
    private uint m_rank;
    private uint m_richnum;//英雄序列


    //得到全队攻击力
    public void GetAllATK()
    {
        // Recomputes the totals from scratch over living heroes only. Defense adds both physical
        // and magical defense, and leve becomes the average level: living heroes at levels 10 and
        // 20 give 15.
        allatk = 0;
        defense = 0;
        leve = 0;
        num_hero = 0;
        for (uint hk = 1; hk <= 9; hk++)
        {
            if (heroteam.ContainsKey(hk))
            {
                if (heroteam[hk].Cur_lift > 0)
                {
                    allatk += heroteam[hk].getAttacak;
                    defense += heroteam[hk].getPhydef;
                    defense += heroteam[hk].getMagdef;
                    leve += heroteam[hk].Lv;
                    num_hero++;
                }
            }
        }
        // Keeps the average from dividing by zero for an empty or all-dead team, in which case
        // every total stays 0.
        if (num_hero > 0)
        {
            leve = leve / num_hero;
        }
    }



    ~HolyTeam()
	{
		heroteam.Clear ();
		heroteam = null;
		Leader = null;
		At_Holy = null;
	}
    //失败判定
    public bool OnIsFail()
    {
        bool fail=false;     
        if (Is_hasLeader)
        {
            if (Leader.Cur_lift <= 0)
            {
                fail = true;
            }
            else
            {
                fail = false;
            }
        }
        else
        {
            // Starts as failed and clears on the first living hero, so an empty team counts as
            // defeated.
            fail = true;
            foreach(HolyHero hero in heroteam.Values)
            {
                if(fail)
                {
                    if (hero!= null && hero.Cur_lift > 0)
                    {
                        fail = false;
                        break;
                    }
                }
            }
        }
        return fail;

    }
	//失败判定
	public bool ThefinalblowFain()
	{
		// Same rule as OnIsFail, but judged on Endlift instead of Cur_lift.
		bool fail=false;     
		if (Is_hasLeader)
		{
			if (Leader.Endlift <= 0)
			{
				fail = true;
			}
			else
			{
				fail = false;
			}
		}
		else
		{
			fail = true;
			foreach(HolyHero hero in heroteam.Values)
			{
				if(fail)
				{
					if (hero!= null && hero.Endlift > 0)
					{
						fail = false;
						break;
					}
				}
			}
		}
		return fail;
		
	}

    public void OnUpdate(float U_time)
    {
        // Updates every non-null hero, dead ones included.
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero!= null)
            {
                hero.OnUpdate(U_time);
            }
        }
    }
    //每个英雄是否在攻击结束状态，如果是那添加攻击
    public bool OnACState()
    {
        // Returns true only when every living hero reports the stand state from Onfinish; dead and
        // null heroes are ignored, and an empty team returns true at once.
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero!= null && hero.Cur_lift >0)
            {
                if (hero.Onfinish() == Mes.HolyHeroState.stand)
                {
                  
                }
                else 
                {
                    return false;
                }
            }
        }
        return true;
    }
    //英雄矫正（屏蔽明宫死亡模式）
    public void SetHerofix()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero!=null )
            {
                hero.Herofix();
            }
        }
    }
    //英雄初始化
    public void InitHero()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero!=null )
            {
                hero.InitHero();
            }
        }
    }
    //英雄排名漫入攻击
    public HolyHero OnrankingAttack()
    {
        // Resumes after the last returned slot and advances m_rank, so successive calls yield
        // living heroes in slot order. For example, heroes alive in slots 2 and 5 come back as 2,
        // then 5, then null until OnGameOver resets the cursor.
        for (uint hk = m_rank +1; hk <= 9; hk++)
        {
            if (heroteam.ContainsKey(hk))
            {
                if (heroteam[hk] != null && heroteam[hk].Cur_lift >0)
                {
                    m_rank = hk;
                    return heroteam[hk];
                }
            }
        }
        return null;
    }
    //英雄排名正常攻击
    public bool OnAttack()
    {
        // Each call starts the next living hero's attack and publishes that hero to HolyManager.
        // False means an attacker was found; true means every slot after the cursor is used up and
        // the round of attacks is over.
        for (uint hk =m_richnum + 1; hk <= 9; hk++)
        {
            if (heroteam.ContainsKey(hk))
            {
                if (heroteam[hk] != null && heroteam[hk].Cur_lift >0)
                {
                    heroteam[hk].SetAttack();
                    At_Holy = heroteam[hk];
                    HolyManager._instance.m_at_Holy = At_Holy;
                    m_richnum = hk;
                    return false;
                }
            }
        }
        LogDebuger.instance.OnDebuger("英雄攻击");
        return true;
    }
    public void initAttackhero()
    {
        // Every non-null hero overwrites m_at_Holy in turn, so the one kept is the highest
        // occupied slot up to 9, alive or not.
        for (uint hk = 1; hk <= 9; hk++)
        {
            if (heroteam.ContainsKey(hk))
            {
                if (heroteam[hk] != null)
                {
                    HolyManager._instance.m_at_Holy = heroteam[hk];
                }
            }
        }
    }
    //是否正在攻击
    public bool IsOnAttack()
    {
        // Without a current attacker the team is treated as not attacking.
        if (At_Holy != null)
        {
            return  At_Holy.IsOnAttack();  
        }
        return false;
    }
    //游戏结束
    public void OnGameOver()
    {
        // Rewinds both cursors so the next OnrankingAttack and OnAttack start again from slot 1.
        m_richnum = 0;
        m_rank = 0;
    }
    //全部死亡
    public void SetDead()
    {

       // Calls OnFainfail on every non-null hero regardless of current health.
       foreach (HolyHero hero in heroteam.Values)
       {
           if (hero != null)
           {
               hero.OnFainfail();
           }

       }
    }
    //垮进
    public void OnRun()
    {
        foreach (HolyHero hero in heroteam.Values)
        {

            if (hero != null && hero.Cur_lift >0)
            {
                hero.OnPlayAnimRun();
            }
        }
    }
    //攻击结束
    public void InitAt()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.herostate =Mes.HolyHeroState.stand;
                // m_richnum is rewound only inside the loop, so it keeps its value when no hero is
                // alive.
                m_richnum = 0;
            }

        }
    }
    //归位
    public void OnScenepos()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.gameObject.transform.position = hero.m_pos_cell.transform.position;
            }
        }
    }

    //英雄方向（朝向）
    public void SetTeam(int n)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.SetTeam(n);
            }
        }
    }

    //英雄待机
    public void OnStand()
    {

        foreach (HolyHero hero in heroteam.Values)
            {
                if (hero != null && hero.Cur_lift > 0)
                {
                    hero.OnPlayAnimStand();
                }

		}
    }
    //英雄胜利
    public void OnWin()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.Onwin();
            }
        }
    }
    public  void GetOnBuffend()
    {
        
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
            }
        }
    }

    //动画暂停
    public void IsAnimStop()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.OnPlayAnimStop();
            }
        }
    }
    //动画启动
    public void IsAnimPlay()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.OnPlayAnimRuning();
            }
        }

    }

    public int OnLiveHero()
    {
        int livenum = 0;
        foreach (HolyHero h in heroteam.Values)
        {
             // Counts heroes with Cur_lift of 0 or more, so a hero at exactly 0 is included here,
             // although the other methods treat such a hero as dead.
             if (h != null && h.Cur_lift >= 0)
             {
                 livenum++;
             }

        }
		return livenum;
    }


    public void OncleatBuff()
    {
        foreach (HolyHero hero in heroteam.Values)
        {

            if (hero != null)
            {
                // Applies to every non-null hero, dead ones included, clearing both the buff
                // manager and m_fuwenCell.
                hero.c_buffmanager.OnCleat();
                hero.m_fuwenCell.OnCleat();
            }
        }
    }
	public void Thefinalblow()
	{
		foreach (HolyHero hero in heroteam.Values)
		{
			if (hero != null && hero.Cur_lift > 0)
			{
				hero.Thefinalblow(Is_hasLeader);
			}
		}
	}
	public void Therelapse()
	{
		foreach (HolyHero hero in heroteam.Values)
		{
			if (hero != null && hero.Cur_lift > 0)
			{
				hero.Therelapse();
			}
		}
	}

    public void OnStartPos()
    {
        foreach (HolyHero hero in heroteam.Values)
        {

            if (hero !=null && hero.Cur_lift > 0)
            {
                // Places the start point 400 units toward negative x from the hero's cell; the
                // overload below subtracts any given offset instead.
                hero.m_StartPos = hero.m_pos_cell.transform.position - new Vector3(400, 0, 0);
            }
        }
    }
    public void OnStartPos(Vector3 pos)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                hero.m_StartPos = hero.m_pos_cell.transform.position - pos;
            }
        }
    }
    public void AddGiftGuanghuan(CGiftbase gift)
    {
        foreach (HolyHero hero in heroteam.Values)
        {

            if (hero != null)
            {
                // The gift methods from here to GetFuwenall, like AddHP and OnHurtHp, reach every
                // non-null hero without checking health.
                hero.GiftMessages.AddGiftGuanghuan(gift);
            }
        }
    }
    public void OncleatGift()
    {
        foreach (HolyHero hero in heroteam.Values)
        {

            if (hero !=null )
            {
                hero.GiftMessages.OncleatGift();
            }  
        }
    }
    public void Setqidong()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null)
            {
                hero.GiftMessages.Setqidong();
            }
        }
    }
    public void GetguanghuanData()
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null)
            {
                hero.GiftMessages.GetguanghuanData();
            }
        }
    }
    public void AddHP(int n)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null )
            {
                hero.Onreplyhp(n);
            }
        }
    }
    public void OnHurtHp(int hp)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null)
            {
                hero.OnHurtHp(hp, null, 1);
            }
        }
    }
    public void GetFuwenall(uint id)
    {
        foreach (HolyHero hero in heroteam.Values)
        {

            if (hero != null )
            {
                hero.GiftMessages.GetFuwenall(id);
            }
        }
    }

}
