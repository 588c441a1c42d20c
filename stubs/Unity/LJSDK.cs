// Stands in for the LJ channel SDK bridge (sign-in and payment): there is no SDK here, so sign-in reports failure and payment never succeeds.
using UnityEngine;

public class LJSDK
{
	public static LJSDK Instance = new LJSDK();

	public void Holy_init() { Answer("HolyOnInitSuccess", "0"); }
	public void Login(string p0) { Answer("HolyOnLoginInFail", "nosdk"); }
	public void Logout(string p0) { }
	public void SetisLogin(bool p0) { }
	public void setExtData(string p0, string _uid, string p2, int p3, int p4, string p5, int p6, int p7, string p8) { }
	public void releaseResource() { }
	// iOS form (amount, billNo, title, roleId, zoneId); Android form (price, title, count, billNo, url).
	public void pay(int amount, string paramBillNo, object paramBilTitle, string roleid, object zoneId) { }
	static void Answer(string method, string msg)
	{
		Receive receiver = (Receive)Object.FindObjectOfType(typeof(Receive));
		if (receiver != null) receiver.gameObject.SendMessage(method, msg);
	}
}
