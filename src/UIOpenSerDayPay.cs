/*
 * Builds the daily pay reward list from config on each Init, destroying rows left from before, and
 * shows how much more is needed for the next tier. Each row is cloned from the go_msg template
 * under the grid and set up with its config key and type 2. OnExit tears the rows down again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Msg;

public class UIOpenSerDayPay : MonoBehaviour {

	public UIButton bt_pay;

	public GameObject go_msg;

	public UIGrid grid;

	public UILabel lb_payNum;

	public UIPanel pan;

	private List<GameObject> go_allMsg = new List<GameObject>();

	private List<UIOpenServiceDayPayMsg> allMsg = new List<UIOpenServiceDayPayMsg>();

	void Start()
	{
		EventDelegate.Add(bt_pay.onClick,OnPay);
	}

	public void Init()
	{

		UpdatePayNum();
		foreach (var item in go_allMsg) {
			Destroy(item);
		}
		
		allMsg.Clear();
		go_allMsg.Clear();
		
		foreach (var msg in ConfigsData.cfg_open_DayPay) {
			
			GameObject go = NGUITools.AddChild(grid.gameObject,go_msg);
			
			UIOpenServiceDayPayMsg m = go.GetComponent<UIOpenServiceDayPayMsg>();

			m.Init(msg.Key,2);
			
			go_allMsg.Add(go);
			
			allMsg.Add(m);
		}
		// The grid repositions the new rows, and the scroll panel and its clip offset go back to
		// the start.
		grid.repositionNow = true;
		pan.transform.localPosition = UnityEngine.Vector3.zero;
		pan.clipOffset = UnityEngine.Vector2.zero;
	}

	public void UpdateMsg()
	{
		foreach (var msg in allMsg) {
			msg.UpdateMsg();
		}

		UpdatePayNum();
	}

	void UpdatePayNum()
	{
		float len = 0;
		string msgStr = String.Empty;
		foreach (var item in ConfigsData.cfg_open_DayPay) 
		{
			// Takes the first tier, in config enumeration order, above today's pay. With tiers of
			// 100 and 300 and a DateRmb of 150, len is 150. When no tier is above, len stays 0 and
			// the second text is shown.
			if(item.Value.parameter > UIGlobal.activityInfo.DateRmb)
			{
				len = item.Value.parameter - UIGlobal.activityInfo.DateRmb;
				break;
			}
		}

		if (len != 0) {
			msgStr = "      " +UIMethod.LoadUIText(52063,new string[]{UIConstValue.Greed + UIGlobal.activityInfo.DateRmb + "[-]",UIConstValue.Greed + len + "[-]"});
		}else
		{
			msgStr = "      " +UIMethod.LoadUIText(52064, UIConstValue.Greed + UIGlobal.activityInfo.DateRmb + "[-]");
		}

		lb_payNum.text = msgStr;
	}

	public void OnExit()
	{
		UpdatePayNum();
		foreach (var item in go_allMsg) {
			Destroy(item);
		}
		
		allMsg.Clear();
		go_allMsg.Clear();
	}

	void OnPay()
	{
		StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
	}

}
