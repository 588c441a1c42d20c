/*
 * Runs the daily gold panel. Init works out the activity day, counting from 1, hands it to every
 * row and starts a countdown that ticks once per second. UpdateMsg recomputes the day but only
 * refreshes row states. OnExit stops the countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIOpenSerDayGold : MonoBehaviour {

	public List<UIOpenSerDayGoldMsg> allMsg;

	public UIButton bt_pay;
	public UILabel lb_time;

	private DateTime bgTime;
	private DateTime endTime;

	void Start()
	{
		EventDelegate.Add(bt_pay.onClick,OnPay);

		// A time-only string parses to that time on the current date, so bgTime is today's 20:00.
		bgTime =Convert.ToDateTime("20:00");

		endTime = Convert.ToDateTime ("23:59:59");
	}

	public void Init()
	{
		DateTime time = UITimer.TimeChange(UIMethod.GetActControlsTime(UIConstValue.ActivityEvent.DAYGOLDNUM).StartTime);
		
		DateTime dt = Convert.ToDateTime("2015/7/1");
		
		int day = UITimer.ServerTime.Subtract(dt).Days - time.Subtract(dt).Days + 1;

		Debuger.Log("day" + day);
		
		
		foreach (var msg in allMsg) {
			msg.Init(day);
		}

		// Cancelling first keeps repeated Init calls from stacking timers.
		CancelInvoke("UpdateTime");
		InvokeRepeating("UpdateTime", 0, 1f);
	}

	public void UpdateMsg()
	{
		DateTime time = UITimer.TimeChange(UIMethod.GetActControlsTime(UIConstValue.ActivityEvent.DAYGOLDNUM).StartTime);
		
		DateTime dt = Convert.ToDateTime("2015/7/1");
		
		int day = UITimer.ServerTime.Subtract(dt).Days - time.Subtract(dt).Days+1;
		
		Debuger.Log("day" + day);
	
		foreach(var msg in allMsg)
		{
			msg.State(day);
		}

	}
	
	

	void UpdateTime()
	{
		// Counts down to bgTime and prints only hours, minutes and seconds. Once bgTime has
		// passed, the label switches to another text and the timer stops itself.
		TimeSpan time = bgTime.Subtract(UITimer.ServerTime);
		if (time.TotalSeconds > 0) {
			lb_time.text = UIConstValue.Greed + UIMethod.LoadUIText(52057,time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00")+ "[-]");;

		}else
		{
			lb_time.text = UIMethod.LoadUIText(52058);
			CancelInvoke("UpdateTime");
		}

	}

	public void OnExit()
	{
		CancelInvoke("UpdateTime");
	}

	void OnPay()
	{
		StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
	}


}
