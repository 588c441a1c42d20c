/*
 * Fills one arena battle-record row. Init stores the record and then runs SetMsg and SetIcon, both
 * of which read that stored record.
 */
using UnityEngine;

/// <summary>
/// 战斗记录
/// </summary>
public class UIChallengeMsg : MonoBehaviour {

	/// <summary>
	/// 背景圆圈
	/// </summary>
	public UISprite sp_bg;

	/// <summary>
	/// 挑战记录文本
	/// </summary>
	public UILabel lb_msg;

	/// <summary>
	/// 距今时间文本
	/// </summary>
	public UILabel lb_time;

	/// <summary>
	/// 进攻成功/失败图标
	/// </summary>
	public UISprite sp_icon;

	/// <summary>
	/// 战斗记录信息类
	/// </summary>
	private Msg.ArenaRecord arenaRecord;

	/// <summary>
	/// 战斗记录初始化
	/// </summary>
	/// <param name="arRecord">战斗记录信息</param>
	public void  Init(Msg.ArenaRecord arRecord)
	{
		arenaRecord = arRecord;

		SetMsg();

		SetIcon();

	}

	/// <summary>
	/// 设置文本
	/// </summary>
	private void SetMsg()
	{
		string timeStr = string.Empty;

		// Elapsed seconds between the current timer value and the record's time.
		uint time = UITimer.second - arenaRecord.Time;
		Debuger.Log(time);
		// The unit count is rounded up by adding one: 90000 s gives 90000/86400 = 1, shown as 2;
		// 3700 s gives 2 hours; 120 s gives 3 minutes. Anything of 60 s or less shows 1, and both
		// minute cases use text 50054.
		if(time > (uint)24 * (uint)3600) // a day
		{
			uint tempt = time / ((uint)24 * (uint)3600);
			timeStr = UIMethod.LoadUIText(50052,(tempt+1).ToString());
		}
		else if(time > (uint)3600)
		{
			uint tempt = time / 3600;
			timeStr = UIMethod.LoadUIText(50053,(tempt+1).ToString());
		}
		else if(time > (uint)60)
		{
			uint tempt = time / 60;
			timeStr = UIMethod.LoadUIText(50054,(tempt+1).ToString());
		}
		else
		{
			timeStr = UIMethod.LoadUIText(50054,"1");
		}
		lb_time.text = timeStr;
		string tempContent = string.Empty;
		// Type, Way and Result together pick one of eight box-tip templates from 10602 to 10609; a
		// Result of 1 always selects the even id within its pair.
		if(arenaRecord.Type == 1u)//挑战
		{
			if(arenaRecord.Way == 1u)//临时
			{
				if(arenaRecord.Result == 1u)
				{
					tempContent = ConfigsData.cfg_boxTip[10602u].cncontent;
				}
				else 
				{
					tempContent = ConfigsData.cfg_boxTip[10603u].cncontent;
				}
			}
			else//排名
			{
				if(arenaRecord.Result == 1u)
				{
					tempContent = ConfigsData.cfg_boxTip[10604u].cncontent;
				}
				else 
				{
					tempContent = ConfigsData.cfg_boxTip[10605u].cncontent;
				}
			}
		}
		else//防守
		{
			if(arenaRecord.Way == 1u)//临时
			{
				if(arenaRecord.Result == 1u)
				{
					tempContent = ConfigsData.cfg_boxTip[10606u].cncontent;
				}
				else 
				{
					tempContent = ConfigsData.cfg_boxTip[10607u].cncontent;
				}
			}
			else//排名
			{
				if(arenaRecord.Result == 1u)
				{
					tempContent = ConfigsData.cfg_boxTip[10608u].cncontent;
				}
				else 
				{
					tempContent = ConfigsData.cfg_boxTip[10609u].cncontent;
				}
			}
		}

		// The template gets the opponent name as {0} and the slot as {1}, each wrapped in the red
		// colour code and closed with "[-]".
		lb_msg.text = string.Format(tempContent,UIConstValue.Red + arenaRecord.Name + "[-]",UIConstValue.Red+ arenaRecord.Slot+"[-]");
	}

	/// <summary>
	/// 设置胜利图标
	/// </summary>
	private void SetIcon()
	{
		// The background and icon sprites both switch on the same Result value that chose the
		// message template.
		if(arenaRecord.Result == 1u)//赢
		{
			sp_bg.spriteName = "ui_jm_hdb";
			sp_icon.spriteName = "ui_jjc_tzxx_sl";
		}
		else//输
		{
			sp_bg.spriteName = "ui_jm_hdb_wkq";
			sp_icon.spriteName = "ui_jjc_tzxx_sb";
		}
	}

	/// <summary>
	/// 释放资源
	/// </summary>
	private void SetNull()
	{
		sp_bg = null;

		lb_msg = null;

		lb_time = null;

		sp_icon = null;

		arenaRecord = null;
	}


	/// <summary>
	/// Drops the component and record references when the row is destroyed.
	/// </summary>
	void OnDestroy()
	{
		SetNull();
	}
}
