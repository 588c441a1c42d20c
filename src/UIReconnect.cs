/*
 * Drives the reconnect dialog. Enabling it schedules the waiting animation after 1 s and the title
 * box after 7 s. The reconnect button either resends the stored packet once while still online, or
 * asks the network manager to reconnect. The back button logs out and returns to login. Disabling
 * it resets the one-shot flag, cancels pending invokes and hides both objects.
 */
using UnityEngine;

public class UIReconnect : MonoBehaviour {

	public GameObject animationGo;
	public GameObject titleGo;
	public UIButton bt_reconnect;
	public UIButton bt_backLogin;
	/// <summary>
	/// Limits the resend to one per showing of the dialog; OnEnable and OnDisable set it back to
	/// true.
	/// </summary>
	private bool first = true;

	// Use this for initialization
	void Start () {
		EventDelegate.Add(bt_reconnect.onClick,OnReconnect);
		EventDelegate.Add(bt_backLogin.onClick, OnBackLogin);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//重连，当网络没有连接，则重新连接，发送断线重连包。否则发送bsout第一次断线重连包（只发送一次）
	private void OnReconnect(){
		animationGo.SetActive(true);
		if (NetworkMgr._online) {
			if(first){
			   // The length passed is 4 more than bodyLen.
			   NetworkMgr.sock.AddSendData(NetworkMgr.bsout,4+NetworkMgr.bodyLen);
				first = false;
			}
		}else{
			NetworkMgr.instance.relogin = true;
			NetworkMgr.instance.SetReconnect();
			UIGlobal.isSendAgin = true;
		}
		// Brings up the title box 3 s after the click; a ShowBox still pending from OnEnable also
		// runs.
		Invoke("ShowBox",3f);
	}
	//返回登录
	private void OnBackLogin(){
		SdkConector.NLlogout ();
		animationGo.SetActive(false);
		UIMethod.ResetLoing();
		gameObject.SetActive(false);
	}

	private void ShowAnimation(){
		CancelInvoke("Reconnect");
		animationGo.SetActive(true);
	}

	private void ShowBox(){
		titleGo.SetActive (true);
	}

	private void OnDisable(){
		first = true;
		// CancelInvoke with no argument stops every pending ShowAnimation and ShowBox call, so
		// none fires after the dialog is hidden.
		CancelInvoke();
		titleGo.SetActive (false);
		animationGo.SetActive (false);
	}

	private void OnEnable(){
		first = true;
		CancelInvoke ();
		Invoke ("ShowAnimation",1f);
		Invoke("ShowBox",7f);
	}
}
