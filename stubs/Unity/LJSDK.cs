// Stands in for the LJ channel SDK bridge (sign-in and payment): there is no SDK here, so sign-in reports failure and payment never succeeds.
using System.Collections.Generic;
using UnityEngine;

public class LJSDK
{
	public static LJSDK Instance = new LJSDK();
	// Only a test's own code may set this: pay then reports success as the real SDK would.
	public static bool TestPaySucceeds;
	public List<object[]> payRequests = new List<object[]>();

	public void Holy_init() { Answer("HolyOnInitSuccess", "0"); }
	public void Login(string p0) { Answer("HolyOnLoginInFail", "nosdk"); }
	public void Logout(string p0) { }
	public void SetisLogin(bool p0) { }
	public void setExtData(string p0, string _uid, string p2, int p3, int p4, string p5, int p6, int p7, string p8) { }
	public void releaseResource() { }
	// iOS form (amount, billNo, title, roleId, zoneId); Android form (price, title, count, billNo, url).
	public void pay(int amount, string paramBillNo, object paramBilTitle, string roleid, object zoneId)
	{
		payRequests.Add(new object[] { amount, paramBillNo, paramBilTitle, roleid, zoneId });
		if (TestPaySucceeds) Answer("HolyOnPaySucceed", paramBilTitle is int ? roleid : paramBillNo);
	}
	static void Answer(string method, string msg)
	{
		Receive receiver = (Receive)Object.FindObjectOfType(typeof(Receive));
		if (receiver != null) receiver.gameObject.SendMessage(method, msg);
	}
}
