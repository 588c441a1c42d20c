/*
 * Runs the message-box layer. Awake registers a single instance, and Start finds BoxPanel, so the
 * methods that add boxes under it need Start to have run first. Update consumes a reconnect flag
 * set elsewhere and drains queued tip strings from UIGlobal.commonTips one at a time. Broadcast
 * messages are shown by a coroutine that restarts itself. Shop, payment, boss-result, level-up and
 * exit boxes are shown on demand, each raising its panel depth above UIGlobal.curDepth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UIBoxManager : MonoBehaviour {
	public GameObject commonTips;
	public GameObject broadcastTips;
	public GameObject reconnectGo;
	private GameObject boxPanel;
	private UIPanel panel;
	public static UIBoxManager instance;

	void Awake()
	{
		// A second instance only logs an error, and the newer one still replaces the static
		// reference.
		if (instance != null) 
		{
			Debuger.LogError (this.GetType().ToString()+" more than one! at GameObject:"+this.gameObject);
		}
		instance = this;
	}
	void Start()
	{
		boxPanel = GameObject.Find ("UIMessageBox/BoxPanel");
		panel = boxPanel.GetComponent<UIPanel> ();

		EventDelegate.Add (bt_exit.onClick, OnExit);
	}
	void Update() 
	{
		//显示断线重连
		if (UIGlobal.isReconnect)
		{	
			// Clearing the flag first shows the reconnect box once per request rather than every
			// frame.
			UIGlobal.isReconnect = false;
			ShowReconnect(true);
		}
		Tips ();
	}
	//玩家升级
	public IEnumerator PlayerLvUp()
	{
		GameObject clone = GameObject.Find ("UIMessageBox/PlayerLvUp(Clone)");
		// Unity's implicit bool check is false for both a missing and a destroyed object, so a new
		// prefab copy is added only then and an existing one is reused.
		if (clone == false) 
		{
			clone = NGUITools.AddChild (this.gameObject, Resources.Load ("UIPrefabs/PlayerLvUp") as GameObject);
		}
		clone.GetComponent<UIPlayerLvUpBox> ().Init ();
		// Init runs on the box before it is activated, 0.02 seconds later.
		yield return new WaitForSeconds(0.02f);
		clone.SetActive(true);
	}
	//断线重连
	public void ShowReconnect(bool show)
	{		
		if(reconnectGo == null)
		{
			return;
		}
		// Adding 50 places the reconnect box above the boxes that use curDepth + 40.
		reconnectGo.GetComponent<UIPanel> ().depth = UIGlobal.curDepth + 50;
		reconnectGo.SetActive(show);
	}
	public void CommonTips(uint id, string[] parameters) {
		if (ConfigsData.cfg_boxTip.ContainsKey (id)) {
			string str = ConfigsData.cfg_boxTip [id].cncontent;
			// Placeholders in the configured text, such as {0}, are filled in order from
			// parameters.
			str = string.Format (str, parameters);
			UIGlobal.commonTips.Add (str);
		} else {
			Debuger.LogWarning ("Can't Find The TipsId:" + id);
			Debuger.Log("Can't Find The TipsId:" + id);
		}
	}
	public void CommonTips(uint id, string parameter) {
		CommonTips (id, new string[]{ parameter });
	}
	public void CommonTips(uint id)
	{
		if (ConfigsData.cfg_boxTip.ContainsKey (id)) {
			// The configured text is queued without string.Format, so any placeholders stay as
			// written.
			CommonTips(ConfigsData.cfg_boxTip [id].cncontent);
		} else {
			Debuger.LogWarning ("Can't Find The TipsId:" + id);
			Debuger.Log("Can't Find The TipsId:" + id);
		}
	}
	//背景提示
	public void CommonTips(string str)
	{	
		UIGlobal.commonTips.Add (str);
	}
	/// <summary>
	/// Starts at 1, so the first queued tip appears on the first eligible frame.
	/// </summary>
	private float tipsInterval = 1f; 
	private void Tips()
	{
		// At most one tip is shown per second. The timer resets to 0 and climbs back to 1 through
		// Time.deltaTime, which takes about 60 frames at 60 fps. While a guide dialogue is open
		// nothing is shown, and the queue keeps its entries.
		if(UIGlobal.commonTips.Count != 0  && tipsInterval >= 1f && UIGlobal.isGuideDialouge == false)
		{
			panel.depth = UIGlobal.curDepth + 40;
			GameObject clone = Instantiate(commonTips) as GameObject;
			clone.transform.parent = boxPanel.transform;
			clone.transform.localPosition = new Vector3(1, 1, 1);
			clone.transform.localScale = new Vector3(1, 1, 1);
			clone.GetComponent<UILabel>().text = (string)UIGlobal.commonTips[0];
			UIGlobal.commonTips.RemoveAt(0);
			tipsInterval = 0;
		}
		if(tipsInterval < 1f)
		{
			tipsInterval += Time.deltaTime;
		}

	}
	//游戏活动提示
	public GameObject go_conmonBuy;
	/// <summary>
	/// Emergency messages go before normal ones. Each pass shows one message, waits 10 seconds and
	/// starts a new pass, so the loop ends once both lists are empty.
	/// </summary>
	public IEnumerator Broadcast()
	{
		Debuger.Log (UIGlobal.broadcastList.Count);
		if(UIGlobal.emergencyBroadcast.Count != 0)
		{
			GameObject clone = NGUITools.AddChild(boxPanel, broadcastTips); 
			DontDestroyOnLoad(clone);
			clone.GetComponent<UILabel>().text = UIGlobal.emergencyBroadcast[0];
			UIGlobal.emergencyBroadcast.RemoveAt(0);
			yield return new WaitForSeconds(10f);
			StartCoroutine(Broadcast());
		}
		else if(UIGlobal.broadcastList.Count != 0)
		{
			GameObject clone = NGUITools.AddChild(boxPanel, broadcastTips); 
			DontDestroyOnLoad(clone);
			clone.GetComponent<UILabel>().text = UIGlobal.broadcastList[0];
			UIGlobal.broadcastList.RemoveAt(0);
			yield return new WaitForSeconds(10f);
			StartCoroutine(Broadcast());
		}
	}
	//普通购买框
	public void CommonBuy(UICommonShop.ShopType type)
	{
		panel.depth = UIGlobal.curDepth + 40;
		GameObject clone = NGUITools.AddChild(boxPanel, go_conmonBuy); 
		UICommonShop shop = clone.GetComponent<UICommonShop> ();
		shop.shopType = type;
		shop.Init ();
	}
	//购买元宝
	public GameObject go_payGlod;
	public void PayGlod(UIPayGlod.Type type)
	{
		panel.depth = UIGlobal.curDepth + 40;
		GameObject clone = NGUITools.AddChild(boxPanel, go_payGlod); 
		UIPayGlod payGlod = clone.GetComponent<UIPayGlod> ();
		payGlod.type = type;
		payGlod.Init ();
	}
	public void PayGlod(string title)
	{
		panel.depth = UIGlobal.curDepth + 40;
		GameObject clone = NGUITools.AddChild(boxPanel, go_payGlod); 
		UIPayGlod payGlod = clone.GetComponent<UIPayGlod> ();
		payGlod.lb_title.text = title;
		payGlod.Init ();
	}
	//世界BOSS战斗结束
	public void BossFinish(uint damage, uint rank, List<Msg.ItemList> items)
	{
		panel.depth = UIGlobal.curDepth + 40;
		GameObject finish = Resources.Load ("UIPrefabs/BossFinish") as GameObject;
		if (finish) 
		{
			GameObject clone = NGUITools.AddChild(boxPanel, finish); 
			clone.GetComponent<UIBossFinish> ().Init (damage, rank, items);
			// While the boss UI is open, ID_EnterBoss is sent to the server.
			if (UIGlobal.openUI.Contains (UIGlobal.UI.BOSS))
			{
				NetworkMgr.m_pSend.Send(Msg.MsgId.ID_EnterBoss);
			}
		}
		else
		{
			Debuger.Log("找不到BossFinish");
		}		
	}
	//退出游戏
	public UIPanel eixtPanel;
	public UIButton bt_exit;
	public GameObject go_exit;
	public void ExitPanel()
	{
		eixtPanel.depth = UIGlobal.curDepth + 50;
		go_exit.SetActive (true);
	}
	private void OnExit()
	{
		// SDK resources are released before the application quits.
		LJSDK.Instance.releaseResource ();
		Application.Quit ();
	}
}
