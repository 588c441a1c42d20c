/*
 * Shows the looping pay activity: the LoopRmb total, one assigned row per message with ids
 * counting down from 4, and a progress bar for the current block of 100.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIOpenSerLoopPay : MonoBehaviour {

	public UIButton bt_pay;

	public UILabel lb_payNum;

	public List<UIOpenServiceDayPayMsg> allMsg = new List<UIOpenServiceDayPayMsg>();

	public UISlider sl_exp;

	void Start()
	{
		EventDelegate.Add(bt_pay.onClick,OnPay);
	}

	public void Init()
	{

		string str = "      " +UIMethod.LoadUIText(52052,UIConstValue.Greed + UIGlobal.activityInfo.LoopRmb);

		lb_payNum.text = str;

		for (int i = 0; i < allMsg.Count; i++) {
			allMsg[i].Init((uint)(4-i),3);
		}

		SetSlider ();
	}

	public void UpdateMsg()
	{
		string str = "      " +UIMethod.LoadUIText(52052, UIConstValue.Greed + UIGlobal.activityInfo.LoopRmb);
		
		lb_payNum.text = str;
		
		foreach (var item in allMsg) {	
			item.UpdateMsg();
		}

		SetSlider ();
	}

	public void SetSlider()
	{
		// Progress is LoopRmb mod 100, so 250 gives 0.5. An exact nonzero multiple such as 200
		// fills the bar rather than emptying it, while 0 gives 0.
		uint num = (uint)UIGlobal.activityInfo.LoopRmb % 100;

		if (num == 0 && UIGlobal.activityInfo.LoopRmb != 0) {
			sl_exp.value = 1;
		} else {
			sl_exp.value = (float)num / 100;
		}

	}

	void OnPay()
	{
		StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
	}

}
