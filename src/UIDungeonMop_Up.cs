/*
 * Runs the sweep panel. The player picks a repeat count num, then OnMop_Up sends a clean request
 * for UIFightReady's current section and disables the mop-up and close buttons until the reply
 * arrives. AnsNetWork handles the ID_DungeonClean reply. On result 0 it sorts the rewards by Num,
 * and CreatRewards spawns one row per reward with a delay, scrolling the panel 260 units between
 * rows before re-enabling the buttons. Results 1 to 5 re-enable the buttons at once. Clear removes
 * spawned rows and resets the scroll on enable, on disable and before each sweep.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Msg;
using System.IO;

public class UIDungeonMop_Up : MonoBehaviour
{
	public GameObject go_mop_up_item;
	public UIGrid grid;
	public UILabel lb_mop_upTime;
	public UIButton bt_mop_up;
	public UILabel lb_mop_up;

	public UIButton bt_close;

	public UIButton bt_plus;
	public UIButton bt_subtract;
	public UIPanel scrollView;

	public static UIDungeonMop_Up instance;
	private List < GameObject > rewardsGo = new List<GameObject>();
	/// <summary>
	/// Seconds to wait after each reward row appears.
	/// </summary>
	private float waitTime = 1f;
	/// <summary>
	/// Sweep count, stepped by OnSetNum. It is forced to 1 while the EUM_SECTION_CLEAN guide id is
	/// present.
	/// </summary>
	private uint num = 10;
	
	

	/// <summary>
	/// The packet handler added here is removed only in OnDestroy, so replies are handled for the
	/// object's whole lifetime, even while it is disabled.
	/// </summary>
	void Start()
	{
		instance = this;
		NetworkMgr.instance.AddDelegatePacketProc(this.AnsNetWork);
		EventDelegate.Add(bt_mop_up.onClick,OnMop_Up);
		EventDelegate.Add(bt_plus.onClick,OnSetNum);
		EventDelegate.Add(bt_subtract.onClick,OnSetNum);
		
		if(UIGlobal.UIGuideId.Contains((uint)Msg.CommonGuideEum.EUM_SECTION_CLEAN))
		{
			num = 1;
		}
		else
		{
			num = 10;
		}
		
	}
	
	
	/// <summary>
	/// Refreshes the power and count labels. The guide check can lower num to 1 but never raises it
	/// back.
	/// </summary>
	public void Init()
	{
		if(UIGlobal.UIGuideId.Contains((uint)Msg.CommonGuideEum.EUM_SECTION_CLEAN))
		{
			num = 1;
		}
		lb_mop_upTime.text = UIMethod.LoadUIText(52001)+": "+ UIGlobal.playerdata.Power;
		lb_mop_up.text = UIMethod.LoadUIText(52002,num.ToString());
	}
	
	
	
	/// <summary>
	/// Row i sits at y = -260*i; for example, the third row sits at -520. After each row the
	/// coroutine waits waitTime. Except after the last row, it then tweens the panel 260 units up
	/// over 0.1s through SVMove so the newest row scrolls into view. Buttons return only after the
	/// final wait, about 3 seconds for three rewards. An empty list re-enables them immediately.
	/// </summary>
	IEnumerator CreatRewards(List < CleanReward > rewards)
	{
		for(int i = 0;i < rewards.Count;i ++)
		{
			GameObject clone = NGUITools.AddChild(grid.gameObject,go_mop_up_item);
			clone.transform.localPosition = new Vector3(0,-260*i,0);
			UIDungeonMop_upItem msg = clone.GetComponent<UIDungeonMop_upItem>();
			msg.reward = rewards[i];
			msg.Init();
			rewardsGo.Add(clone);
			
			yield return new WaitForSeconds(waitTime);
			
			if(i != rewards.Count -1)
			{
				iTween.ValueTo(this.gameObject,iTween.Hash(
					"from",scrollView.transform.localPosition.y,
					"to",  scrollView.transform.localPosition.y+260,
					"time",0.1f,
					"onupdate","SVMove"
				));
			}
		}
		
		SetAllButton(true);
	}
	
	
	
	void SetAllButton(bool enable)
	{
		bt_mop_up.isEnabled = enable;
		bt_close.isEnabled = enable;
	}
	
	/// <summary>
	/// Moves the panel and shifts its clip offset by the opposite amount, so the clipped window
	/// stays put while the content scrolls.
	/// </summary>
	void SVMove(float value)
	{
		scrollView.transform.localPosition = new Vector3(0,value,0);
		scrollView.clipOffset = new Vector2(0,-value);
	}
	
	
	/// <summary>
	/// Clear runs first so results from the previous sweep disappear. The buttons stay disabled
	/// until AnsNetWork sees a reply.
	/// </summary>
	void OnMop_Up()
	{
		Clear();
		NetworkMgr.m_pSend.SEND_CG_REQ_DUNGEON_CLEAN(UIFightReady.instance.curSection.SectionId,num);
		SetAllButton(false);
		
	}
	
	/// <summary>
	/// max is Power/5 capped at 10; for example, Power 23 gives max 4. Plus wraps from max back to
	/// 1, and minus wraps from 1 up to max: with num 4 and max 4, plus gives 1. With Power below 5,
	/// max is 0, so plus sets 1 and minus sets 0.
	/// </summary>
	void OnSetNum()
	{
		int max = (int)UIGlobal.playerdata.Power/5;
		if(max > 10)
		{
			max = 10;
		}
		
		if(UIButton.current == bt_plus)
		{
			if(num < max)
			{
				num ++;
			}
			else
			{
				num = 1;
			}
		}
		
		else if (UIButton.current == bt_subtract)
		{
			if(num > 1)
			{
				num --;
			}
			else
			{
				num = (uint)max;
			}
		}
		
		lb_mop_up.text = UIMethod.LoadUIText(52002,num.ToString());
	}
	
	void OnEnable()
	{
		Clear();
	}
	
	void OnDisable()
	{
		Clear();
	}
	
	void Clear()
	{
		foreach(GameObject go in rewardsGo)
		{
			Destroy(go);
		}
		rewardsGo.Clear();
		scrollView.transform.localPosition = new Vector3(0,0,0);
		scrollView.clipOffset = new Vector2(0,0);
	}
	

	
	void SetNull()
	{
		go_mop_up_item = null;
		grid =null;
		lb_mop_upTime = null;
		bt_mop_up = null;
		bt_close = null;
		scrollView = null;
		rewardsGo = null;
	}
	
	void OnDestroy()
	{
		if(NetworkMgr.instance!=null)
		{
			NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
		}
		instance = null;
		SetNull();
		
	}
	
	
 	/// <summary>
 	/// Only ID_DungeonClean is handled and other ids pass through. Whatever the result, Init
 	/// refreshes the power label and count at the end.
 	/// </summary>
 	private void AnsNetWork(int id, Stream body)
	{
		MsgId _id = (MsgId)id;
		switch(_id)
		{
		case MsgId.ID_DungeonClean:
			Debuger.Log("DungeonClean");
			DungeonClean msg = new DungeonClean();
			DungeonClean.Deserialize(body,msg);
			Debuger.Log(msg.Result);
			if(msg.Result == 0)
			{
				// Sorts ascending by Num, which the row shows as its sweep number.
				msg.Rewards.Sort((r1,r2)=>{
					if(r1.Num < r2.Num)
					{
						return -1;
					}
					else
					{
						return 1;
					}
				});

				StartCoroutine(CreatRewards(msg.Rewards));
			}
			else if(msg.Result == 1)
			{
				SetAllButton(true);
			}
			else if(msg.Result == 2)
			{
				SetAllButton(true);
			}
			else if(msg.Result == 3)
			{
				Debuger.Log("弹出购买扫荡界面");
			
				SetAllButton(true);
			}
			else if(msg.Result == 4)
			{	
				Debuger.Log("体力不足");
				// Result 4 also opens the power shop before re-enabling the buttons.
				UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.POWER);
				SetAllButton(true);
			}
			else if(msg.Result == 5)
			{
				Debuger.Log("副本次数不够");
				SetAllButton(true);
			}
			Init();
			break;
		}
	}
}
