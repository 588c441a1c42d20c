/*
 * Drives turn order in a battle. Each step advances a ring of heroes, tracks the acting hero's
 * position in the current cycle and the number of completed cycles, runs that hero's skill logic
 * through CALGSKILL, and passes the action plus a snapshot of every hero to HolyManager.
 * Servercline.GetInternet() decides whether these go to a local receiver or to the main UI's
 * network send. InitCringnode must run before stepping. A step does nothing once OnWinfail() is
 * true; past m_Zhonbout cycles it stops acting and calls HolyManager's end handling. Rune use
 * follows the same local-or-network split.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Msg;
using Mes;
[Serializable]
public class MainWarManager
{
	/// <summary>
	/// Ring walked one node per step; InitCringnode replaces it with HolyManager's ring.
	/// </summary>
	public Cringnode Heroring = new Cringnode();
    /// <summary>
    /// Node whose hero acts in the current step; null until the first step, so GetAtID throws
    /// before then.
    /// </summary>
    public Cringnode.Node At_Node;
	
	/// <summary>
	/// Position within the current cycle: incremented every step, reset to 1 when the ring returns
	/// to its first node, and sent as IdWar.
	/// </summary>
	private int H_luenhui;
	
	/// <summary>
	/// Completed cycles, compared against m_Zhonbout and written to waralg.Rounds.
	/// </summary>
	public int m_bout;
	
	public CALGSKILL AlgSkill = new CALGSKILL();
	
	//总回合数
	public int m_Zhonbout = 20;
	
	//与服务器通讯用data
	public Mes.WarALG waralg = new Mes.WarALG();
	public Msg.WarEndData warEndData = new Msg.WarEndData();
	private Mes.ClreRune rune = new Mes.ClreRune();
	/// <summary>
	/// Hero of the latest step that reached the skill logic.
	/// </summary>
	public HolyHero m_at_Holy;
	
	public MainWarManager()
	{
	}
	
	public void InitCringnode()
	{
		// Call before the first step so bouts walk HolyManager's ring, not the one made by the
		// field initializer.
		Heroring = HolyManager._instance.Heroring;
	}
	
	//获得当前循环回合
	public int GetWarId()
	{
		return H_luenhui;
	}
	
	//获得当前回合的角色编号
	public int GetAtID()
	{
		return At_Node.ID;
	}
	
	//设置回合数
	public void SetWat(int luenhui)
	{
		// The next step increments this before any wrap check.
		H_luenhui = luenhui;
	}
	
	
	
	//战斗行动
	public void OnNewBout()
	{
		if(!HolyManager._instance.OnWinfail())
		{
			At_Node = Heroring.NextNode();
			
			H_luenhui ++;
			
			// Example: H_luenhui 3 and the next node is the first node, so H_luenhui becomes 4, is
			// reset to 1, and m_bout goes from 2 to 3.
			if(At_Node == Heroring.FirstNode())
			{
				H_luenhui = 1;
				
				m_bout ++;
				
				HolyManager._instance.m_bout = m_bout;
				// Only HolyManager's copy is clamped. With m_Zhonbout 20 and m_bout reaching 21,
				// the UI shows 20 while the local 21 sends this step to the else branch.
				if(HolyManager._instance.m_bout > m_Zhonbout)
				{
					HolyManager._instance.m_bout = m_Zhonbout;
				}
				HolyManager._instance.mainui.OnShowHuihe();
			}
			
			//战斗回合进行判定
			if(m_bout <= m_Zhonbout)
			{
				//战斗操作
				AlgSkill.ALGoperation(At_Node.Hero);
				
                waralg = AlgSkill.warAlg;
				
				waralg.Rounds = m_bout;
				
				m_at_Holy = At_Node.Hero;
				
				// Offline: end data with Team 1 goes to Sendwaralg. Online: end data with Team 0
				// goes through the main UI.
				if(!HolyManager._instance.Servercline.GetInternet())
				{
					warEndData = SetEndData(H_luenhui);
					
					Sendwaralg(waralg,warEndData);
				}
				else
				{
					warEndData = SetInternetEndData(H_luenhui);
					
					SendInternetwaralg(waralg,warEndData);
				}
				
			}
			else
			{
				//回合结束
				HolyManager._instance.ResultGame(2);
			}
			// Runs after the end branch too, clearing both teams' buffs on every AI step.
			if(HolyManager._instance.AIData)
			{
				HolyManager._instance.HolyTeamRight.OncleatBuff();
				HolyManager._instance.HolyTeamLeft.OncleatBuff();
			}
		}
	}
	
	/// <summary>
	/// Same stepping as OnNewBout. Past the limit it resets m_bout to 0 and calls SetWINFaiBout
	/// instead of ResultGame(2), so later wraps count from 1 again.
	/// </summary>
	public void Boutsystem()
	{
		if(!HolyManager._instance.OnWinfail())
		{
			At_Node = Heroring.NextNode();
			
			H_luenhui ++;
			
			if(At_Node == Heroring.FirstNode())
			{
				H_luenhui = 1;
				
				m_bout ++;
				HolyManager._instance.m_bout = m_bout;
				
				if(HolyManager._instance.m_bout > m_Zhonbout)
				{
					HolyManager._instance.m_bout = m_Zhonbout;
				}
				HolyManager._instance.mainui.OnShowHuihe();
			}
			
			//战斗回合进行判定
			if(m_bout <= m_Zhonbout)
			{
				//战斗操作
				AlgSkill.ALGoperation(At_Node.Hero);
				
				waralg = AlgSkill.warAlg;
				
				waralg.Rounds = m_bout;
				
				m_at_Holy = At_Node.Hero;
				
				if(!HolyManager._instance.Servercline.GetInternet())
				{
					warEndData = SetEndData(H_luenhui);
					
					Sendwaralg(waralg,warEndData);
				}
				else
				{
					warEndData = SetInternetEndData(H_luenhui);
					
					SendInternetwaralg(waralg,warEndData);
				}
				
			}
			else
			{

				m_bout = 0;
				
				//回合结束
				HolyManager._instance.SetWINFaiBout();
			}
			if(HolyManager._instance.AIData)
			{
				HolyManager._instance.HolyTeamRight.OncleatBuff();
				HolyManager._instance.HolyTeamLeft.OncleatBuff();
			}
		}
	}
	
	/// <summary>
	/// 本地游戏战斗结尾设置
	/// </summary>
	private Msg.WarEndData SetEndData(int war)
	{
		// Fresh snapshot per call: Finish 0, IdWar from the cycle position, then one entry per
		// hero (left team, then right, dead ones included) with team, cell, current life and fury.
		Msg.WarEndData tmpwarEndData = new Msg.WarEndData();
		tmpwarEndData.Team = 1;
		tmpwarEndData.Finish = 0;
		tmpwarEndData.IdWar = war;
		tmpwarEndData.Hero = new System.Collections.Generic.List<Msg.WarHeroData>();
		Msg.WarHeroData tmphero;
		foreach(HolyHero hero in HolyManager._instance.HolyTeamLeft.heroteam.Values)
		{
			tmphero = new Msg.WarHeroData();
			tmphero.Team = hero.TeamID;
			tmphero.Poscell = hero.m_pos_ID;
			tmphero.Hp = hero.Cur_lift;
			tmphero.Fufur = hero.m_fury;
			tmpwarEndData.Hero.Add(tmphero);
		}
		foreach(HolyHero hero in HolyManager._instance.HolyTeamRight.heroteam.Values)
		{
			tmphero = new Msg.WarHeroData();
			tmphero.Team = hero.TeamID;
			tmphero.Poscell = hero.m_pos_ID;
			tmphero.Hp = hero.Cur_lift;
			tmphero.Fufur = hero.m_fury;
			tmpwarEndData.Hero.Add(tmphero);
		}
		return tmpwarEndData;
	}
	/// <summary>
	/// 联网game战斗结尾设置
	/// </summary>
	private Msg.WarEndData SetInternetEndData(int war)
	{
		// Same snapshot as SetEndData except Team is 0.
		Msg.WarEndData tmpwarEndData = new Msg.WarEndData();
		tmpwarEndData.Team = 0;
		tmpwarEndData.Finish = 0;
		tmpwarEndData.IdWar = war;
		tmpwarEndData.Hero = new System.Collections.Generic.List<Msg.WarHeroData>();
		Msg.WarHeroData tmphero;
		foreach(HolyHero hero in HolyManager._instance.HolyTeamLeft.heroteam.Values)
		{
			tmphero = new Msg.WarHeroData();
			tmphero.Team = hero.TeamID;
			tmphero.Poscell = hero.m_pos_ID;
			tmphero.Hp = hero.Cur_lift;
			tmphero.Fufur = hero.m_fury;
			tmpwarEndData.Hero.Add(tmphero);
		}
		foreach(HolyHero hero in HolyManager._instance.HolyTeamRight.heroteam.Values)
		{
			tmphero = new Msg.WarHeroData();
			tmphero.Team = hero.TeamID;
			tmphero.Poscell = hero.m_pos_ID;
			tmphero.Hp = hero.Cur_lift;
			tmphero.Fufur = hero.m_fury;
			tmpwarEndData.Hero.Add(tmphero);
		}
		return tmpwarEndData;
	}
	
	/// <summary>
	/// The next wrap to the first node increments from this value.
	/// </summary>
	public void SetRounds(int r)
	{
		m_bout = r;
	}

	//游戏结束
	public void ResultGame(int Z_ID)
	{
		HolyManager._instance.ResultGame(Z_ID);
	}
	
	//服务器数据交换数据
	public void Sendwaralg(Mes.WarALG data, Msg.WarEndData warEndData)
	{
		// Local delivery is skipped while AIData is set.
		if(!HolyManager._instance.AIData)
		{
			HolyManager._instance.Receivedata(data);
		}
	}
	
	public void SendInternetwaralg(Mes.WarALG data, Msg.WarEndData warEndData)
	{
		HolyManager._instance.mainui.SendInternetWardata(data,warEndData);
	}
	
	/// <summary>
	/// Resolves the rune through AlgSkill, stamps the resulting ClreRune with account and sends it;
	/// rune keeps the last one.
	/// </summary>
	public void RuneRuning(int id,HolyHero hero, int account)
	{
		AlgSkill.RunFewen(id,hero);
		rune = AlgSkill.GetRune();
		rune.account = account;
		SendFuwen(rune);
	}
	
	private void SendFuwen(Mes.ClreRune run)
	{
		// Online runes go only through the main UI. Offline runes are applied through GetSendFuwen
		// and, for the four listed VS war types, also sent through the main UI.
		if(HolyManager._instance.Servercline.GetInternet())
		{
			HolyManager._instance.mainui.SendRune(run);
		}
		else
		{
			HolyManager._instance.GetSendFuwen(run);	
			if(HolyManager._instance.wartype == Mes.WarType.VSMODE||
			   HolyManager._instance.wartype == Mes.WarType.VSPVP||
			   HolyManager._instance.wartype == Mes.WarType.VS_TeamPVPSeq||
			   HolyManager._instance.wartype == Mes.WarType.VS_FriendPk)
			{
				HolyManager._instance.mainui.SendRune(run);
			}
		}
	}
	
}
