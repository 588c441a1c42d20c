/*
 * Shows the consume activity: today's remaining spend, a board of reward icons, and one row per
 * day. A won reward is revealed by a highlight that runs over the rewards not yet won. GetItem
 * starts a chain of coroutines: MoveStart speeds up, MoveLoop runs at full speed, MoveSetStep
 * plans the stop, and MoveEnd slows down onto the won reward. ShowItem then floats a copy of it
 * away, rebuilds the panel and pops the reward. The stages share moveIdex and trun as the walk
 * position and direction, and Rest resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using Msg;

public class UIOpenSerCtsConsume : MonoBehaviour {

	public List<UIItemBase> items;

	public List<UIOpenSerCtsConsumeMsg> msgList = new List<UIOpenSerCtsConsumeMsg>();
	public UILabel lb_payNum;

	public List<GameObject> go_select = new List<GameObject>();

	public UILabel lb_time;

	public GameObject go_move;

	public UIPanel animPan;

	public GameObject go_collider;

	private List<uint> ids = new List<uint>();

	private int moveIdex ;
	private bool trun;
	private uint id;

	private int startStep =5;
	private int endStep = 5;

	float speed = 2f;

	public void Init()
	{
		DateTime time = UITimer.TimeChange(UIMethod.GetActControlsTime(UIConstValue.ActivityEvent.CTSCONSUME).StartTime);
		Debuger.Log(time);
		
		DateTime dt = Convert.ToDateTime("2015/7/1");
		
		// day is the gap in whole days between server time and the activity start, each measured
		// from the same fixed reference, so 0 is the first day. Any value outside 0 to 6 leaves
		// the panel as it was.
		int day = UITimer.ServerTime.Subtract(dt).Days - time.Subtract(dt).Days;

		if (day < 0) {
			return;
		}

		if (day >= 7) {
			return;
		}
		Debuger.Log (day);
		// Remaining spend for today is the config amount for entry day+1 minus the gold
		// SerialPrize records for this day, clamped at 0.
		int num = (int)(ConfigsData.cfg_open_ctsConsume [(uint)(day + 1)].num - UIGlobal.activityInfo.SerialPrize[day].Gold);

		num = num > 0 ?num:0;

		lb_payNum.text = UIMethod.LoadUIText(52056, UIMethod.LoadUIText(50014, UIConstValue.Greed + num) + "[-]");

		ids = new List<uint>();

		foreach (var item in ConfigsData.cfg_open_ctsConsumeReward) {
			ids.Add(item.Key);
		}

		// Afterwards, ids holds only rewards not yet won. Reward id k maps to slot k-1 in
		// go_select and items, so a won reward shows its marker and hides its icon.
		for (int i = 0; i < UIGlobal.activityInfo.SerialPrize.Count; i++) {
			if(ids.Contains(UIGlobal.activityInfo.SerialPrize[i].Prize))
			{
				ids.Remove(UIGlobal.activityInfo.SerialPrize[i].Prize);

				go_select[(int)UIGlobal.activityInfo.SerialPrize[i].Prize - 1].SetActive(true);
				items[(int)UIGlobal.activityInfo.SerialPrize[i].Prize - 1].gameObject.SetActive(false);
			}
		}

		for (int i = 0; i < ids.Count; i++) {

			go_select[(int)ids[i] - 1].SetActive(false);
			items[(int)ids[i] - 1].gameObject.SetActive(true);
		}


		// Each row gets the SerialPrize entry whose Id equals its day; a row with no match is left
		// untouched.
		foreach (var msg in msgList) {
		
			foreach (var sc in UIGlobal.activityInfo.SerialPrize) 
			{
				if(msg.day == sc.Id)
				{
					msg.Init(sc);

					break;
				}
			}
		}

		for (int i = 0; i < items.Count; i++) {
			ConfigsData.TxtCtsConsumeReward tcr = ConfigsData.cfg_open_ctsConsumeReward[(uint)(i+1)];
			items[i].itemId = tcr.itemId;
			items[i].itemNum = tcr.itemNum;
			items[i].Init();
		}

		Rest();
	}


	/// <summary>
	/// Every stage walks moveIdex back and forth over ids. With 4 ids the order is
	/// 0,1,2,3,2,1,0,1..., a cycle of (Count-1)*2 steps, and with a single id it stays at 0. This
	/// stage takes startStep moves while the wait shrinks by a factor of 1.5 each time: 0.5, 0.33,
	/// 0.22 seconds and so on.
	/// </summary>
	IEnumerator MoveStart(float time)
	{

		Debuger.Log("MoveStart");
		for (int i = 0; i < startStep; i++) {
			go_move.transform.position = items[(int)ids[moveIdex] - 1].gameObject.transform.position;
			
			yield return new WaitForSeconds(time);
		
			time = time / 1.5f;

			if (!trun) {
				moveIdex ++;
			
				if(moveIdex >= ids.Count)
				{
					moveIdex = Math.Max(moveIdex -2, 0);
					trun = moveIdex > 0;

				}
			}else
			{
				moveIdex --;
			
				if(moveIdex <= 0)
				{
					trun = false;
				}
			}
		}

		StartCoroutine(MoveLoop(5));
	}

	IEnumerator MoveLoop(int cir)
	{
		Debuger.Log("MoveLoop");

		for (int i = 0; i < cir; i++) {

			for(int j =0;j < ids.Count;j++)
			{
				go_move.transform.position = items[(int)ids[moveIdex] - 1].gameObject.transform.position;
				
				yield return new WaitForSeconds(0.05f);
				
				if (!trun) {
					moveIdex ++;
					
					if(moveIdex >= ids.Count)
					{
						moveIdex = Math.Max(moveIdex -2, 0);
						trun = moveIdex > 0;
					}
				}else
				{
					moveIdex --;
					
					if(moveIdex <= 0)
					{
						trun = false;
					}
				}

			}
		}

		StartCoroutine(MoveSetStep());
	}

	/// <summary>
	/// Plans the stop. It copies the walk state and advances the copy by endStep, then scans one
	/// full cycle for step counts that land on the target id's index, keeping the last match.
	/// Walking needStep real steps and then MoveEnd's endStep moves leaves the highlight on the
	/// target. If id is not in ids, targetPos stays 0.
	/// </summary>
	IEnumerator MoveSetStep()
	{
		Debuger.Log("MoveSetStep");

		int targetPos = 0;
		for(int i =0;i < ids.Count;i++)
		{
			if(ids[i] == id)
			{
				targetPos = i;
				break;
			}
		}

		int recMoveIdex = moveIdex;
		bool recTrun = trun;
		for (int i = 0; i < endStep; i++) {

			if (!recTrun) {
				recMoveIdex ++;
				
				if(recMoveIdex >= ids.Count)
				{
					recMoveIdex = Math.Max(recMoveIdex -2, 0);
					recTrun = recMoveIdex > 0;
				}
			}else
			{
				recMoveIdex --;
				
				if(recMoveIdex <= 0)
				{
					recTrun = false;
				}
			}

		}

		int needStep =0 ;
		for (int i = 0; i < (ids.Count -1)* 2; i++) {

			if(targetPos == recMoveIdex)
			{
			needStep = i;
			}


			if (!recTrun) {
				recMoveIdex ++;
				
				if(recMoveIdex >= ids.Count)
				{
					recMoveIdex = Math.Max(recMoveIdex -2, 0);
					recTrun = recMoveIdex > 0;
				}
			}else
			{
				recMoveIdex --;
				
				if(recMoveIdex <= 0)
				{
					recTrun = false;
				}
			}	
		}

		for (int i = 0; i < needStep; i++) {
			go_move.transform.position = items[(int)ids[moveIdex] - 1].gameObject.transform.position;
			
			yield return new WaitForSeconds(0.05f);
			
			if (!trun) {
				moveIdex ++;
				
				if(moveIdex >= ids.Count)
				{
					moveIdex = Math.Max(moveIdex -2, 0);
					trun = moveIdex > 0;


				}
			}else
			{
				moveIdex --;
				
				if(moveIdex <= 0)
				{
					trun = false;
				}
			}
			
		}

		StartCoroutine(MoveEnd(0.05f));
	}

	IEnumerator MoveEnd(float time)
	{
		// Visits endStep+1 positions, the last being the target. The wait grows by a factor of 1.5
		// each step, so the highlight slows down.
		for (int i = 0; i < endStep + 1; i++) {
			go_move.transform.position = items[(int)ids[moveIdex] - 1].gameObject.transform.position;
			
			yield return new WaitForSeconds(time);
			
			time = time * 1.5f;
			
			if (!trun) {
				moveIdex ++;
				
				if(moveIdex >= ids.Count)
				{
					moveIdex = Math.Max(moveIdex -2, 0);
					trun = moveIdex > 0;
				}
			}else
			{
				moveIdex --;
				
				if(moveIdex <= 0)
				{
					trun = false;
				}
			}	
		}

		ShowItem();
	}

	/// <summary>
	/// Entry point for a won reward: it stores the id, switches on go_collider and starts the
	/// coroutine chain.
	/// </summary>
	public void GetItem(uint id)
	{
		this.id = id;
		go_collider.SetActive(true);
		StartCoroutine(MoveStart(0.5f));
	}

	void ShowItem()
	{
		// The copy rises 200 units and fades to half alpha during the second half of its flight,
		// and is destroyed after speed seconds. At that moment Init rebuilds the panel, resetting
		// through Rest, and PopItem shows the reward.
		GameObject go = NGUITools.AddChild(animPan.gameObject, items[(int)id - 1].gameObject);

		items[(int)id - 1].gameObject.SetActive(false);
		
		go.transform.position = items[(int)id - 1].transform.position;

		TweenPosition tw = go.AddComponent<TweenPosition>();

		tw.from = go.transform.localPosition;
		tw.to = go.transform.localPosition + new Vector3(0,200,0);
		tw.duration = speed;
		tw.PlayForward();

		TweenAlpha ta = go.AddComponent<TweenAlpha>();
		ta.delay = speed /2;
		ta.from = 1;
		ta.to = 0.5f;
		ta.duration = speed / 2;
		ta.PlayForward();

		GameObject.Destroy(go, speed);

		Invoke ("Init", speed);
		Invoke ("PopItem", speed);
	}

	void Rest()
	{
		moveIdex = 0;
		trun = false;
		// Parks the highlight far off screen and turns go_collider off until the next draw.
		go_move.transform.localPosition = new Vector3(4000,4000,0);
		go_collider.SetActive(false);
	}


	void PopItem()
	{
		ConfigsData.TxtCtsConsumeReward tc = ConfigsData.cfg_open_ctsConsumeReward [id];

		Item it = new Item();
		it.ItemId = tc.itemId;
		it.Num = tc.itemNum;

		UIPopupManager.instance.ShowGetItems(new List<Item>(){it});
	}
}
