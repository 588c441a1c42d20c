/*
 * Runs a hall-of-fame screen with a glory tab and ranking tabs. A tab click goes to OnChange,
 * which sets curType. SetButtonCur then highlights that tab, SetUI swaps the glory and rank views,
 * and SendMsg asks the server for the tab's data. Glory replies reach AnsNetWork, which stores the
 * list and calls Init while the screen is open. Init either hands the list to every UIHOFGloryMsg
 * slot or rebuilds rank rows from curRankDatas, keeping them in go_msg until the next rebuild or
 * OnExit.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Msg;
using DALDANOR.BQ;
using System.IO;

/// <summary>
/// One glory slot. Its type is matched against Glory.Event: the slot shows the player holding that
/// glory, or the config text when nobody does.
/// </summary>
public class UIHOFGloryMsg:MonoBehaviour
{
	public int type;
	public UISprite sp_color;
	public UISprite sp_icon;
	public UILabel lb_title;
	public UILabel lb_name;
	public UILabel lb_desc;

	//获取该项tips
	private Glory glory;


	public void Init(List<Glory> glorys)
	{
		bool hasInit = false;
		foreach(var item in glorys)
		{
			// Each matching entry overwrites the one before, so with duplicates the last one in
			// the list is shown. Entries with PlayerId 0 count as unclaimed.
			if(item.Event == type && item.PlayerId != 0)
			{
				hasInit = true;
				glory = item;
			}
		}
		if(hasInit)
		{
			sp_color.gameObject.SetActive(true);
			//icon
			sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
			UIMethod.SetPlayerHeadIcon(glory.Head,sp_icon);
			//name
			lb_name.text = glory.Name;
			// With a holder shown, the description is hidden and the title comes from cfg_HOFGlory
			// keyed by EvtId, which must hold that key.
			lb_desc.gameObject.SetActive(false);
			//title
			lb_title.text = ConfigsData.cfg_HOFGlory[glory.EvtId].title;
		}
		else
		{
			sp_color.gameObject.SetActive(false);
			lb_desc.gameObject.SetActive(true);
			GetFristGlory();
		}
	}

	/// <summary>
	/// Takes the first config entry, in enumeration order, whose type equals this slot's type. If
	/// none matches, both labels keep their old text.
	/// </summary>
	private void GetFristGlory()
	{
		foreach(var item in ConfigsData.cfg_HOFGlory)
		{
			if(item.Value.type == type)
			{
				lb_desc.text = item.Value.desc;
				lb_title.text = item.Value.title;
				break;
			}
		}
	}

	void OnDestroy()
	{
		sp_color = null;
		sp_icon = null;
		lb_title = null;
		lb_name = null;
		lb_desc = null;
		glory = null;
	}
}

public class UIHallofFame : UIBase {
	#region 变量
	//单例
	public static UIHallofFame instance;
	//状态栏
	public UIType curType = UIType.GLORY;
	//战神无双按钮
	public UIButton bt_glory;
	public GameObject go_glory;
	//等级排行按钮
	public UIButton bt_allFight;
	public GameObject go_allFight;
	//英雄之家按钮
	public UIButton bt_heroNum;
	public GameObject go_heroNum;
	//排行文字
	public UILabel lb_rankTitle;
	//排行榜属性
	public UIPanel panel;
	public UIGrid grid;
	//单个排行榜prefab
	public GameObject go_rankMsg;
	//排行榜数据
	public List<RankData> curRankDatas = new List<RankData>();
	//第一名英雄
	public UITexture tx_hero;
	//自己的排行
	public UILabel lb_myRank;
	//第一名名字
	public UILabel lb_firstName;
	//第一名称号
	public UILabel lb_firstTitle;
	//界面gameobject
	public GameObject ui_glory;
	public GameObject ui_rank;
	//状态栏
	private UIButton curButton;
	//荣耀数据
	private List<Glory> glorys = new List<Glory>();
	//荣耀界面数据
	public List<UIHOFGloryMsg> gloryMsg = new List<UIHOFGloryMsg>();
	//生成的排行prefab
	private List<GameObject> go_msg = new List<GameObject>();
	#endregion

	#region unity方法
	// Use this for initialization
	void Awake ()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);
	}
	
	protected override void Start ()
	{
		base.Start ();
		// Only ID_GloryDatas is handled by this handler; OnDestroy removes it again.
		NetworkMgr.instance.AddDelegatePacketProc(new PacketProc(AnsNetWork));
		EventDelegate.Add(bt_allFight.onClick,OnChange);
		EventDelegate.Add(bt_glory.onClick,OnChange);
		EventDelegate.Add(bt_heroNum.onClick,OnChange);
	}

	/// <summary>
	/// curType survives OnExit, so reopening shows the last tab and requests its data again.
	/// </summary>
	public override void OnEnter ()
	{
		SetButtonCur();
	}

	public override void OnExit ()
	{
		foreach(var item in go_msg)
		{
			GameObject.Destroy(item);
		}
		go_msg.Clear();
	}

	#endregion

	#region 初始化
	//Init入口
	public void Init()
	{
		// Ranking tabs: old rows are destroyed first, so repeated calls do not stack rows in the
		// grid.
		if(curType != UIType.GLORY)
		{
		foreach(var item in go_msg)
		{
			GameObject.Destroy(item);
		}
		go_msg.Clear();
			// Stays 0 unless the local player's id is in the list; 0 selects the not-ranked text.
			uint myRank = 0;
			foreach(var item in curRankDatas)
			{
				// Slot 1 is the top entry: it sets the first-place name and puts a fixed hero card
				// id on tx_hero.
				if(item.Slot == 1)
				{
					//firstName
					lb_firstName.text = item.Name;
					//第一名模型
					DownLoadManager.instance.SetHeroCard(tx_hero,204401);
				}
				GameObject go = NGUITools.AddChild(grid.gameObject,go_rankMsg);
				go_msg.Add(go);
				go.GetComponent<UIRankMsgBase>().Init(item);
				if(item.PlayerId == UIGlobal.playerdata.PlayerId)
					myRank = item.Slot;
			}
			//panel回滚
			panel.clipOffset = Vector2.zero;
			// Together with the clip offset reset above, this scrolls the rebuilt list back to its
			// start.
			panel.transform.localPosition = Vector3.zero;
			//自己的排行
			lb_myRank.text = myRank != 0? SetMyRank().Replace("M",myRank.ToString()):SetMyRank().Replace("M","未上榜");

			// The M in SetMyRank's template becomes the rank; for example, with myRank 3 the label
			// ends in 3. HEROAWAKE has no template, so lb_myRank ends empty. repositionNow makes
			// the grid lay out the new rows.
			grid.repositionNow = true;
		}
		else
		{
			foreach(var item in gloryMsg)
			{
				item.Init(glorys);
			}
		}
	}

	#endregion


	#region 可调方法
	//设置当前状态
	private void OnChange()
	{
		// UIButton.current is the button NGUI is dispatching the click for. A click on the button
		// already current does nothing, and curButton is not cleared on exit.
		if(curButton == UIButton.current)
			return;
		curButton = UIButton.current;
		if(curButton == bt_allFight)
		{
			curType = UIType.ALLFIGHT;
		}
		else if(curButton == bt_glory)
		{
			curType = UIType.GLORY;
		}
		else if( curButton == bt_heroNum)
		{
			curType = UIType.HERONUM;
		}
		SetButtonCur();
	}

	/// <summary>
	/// HEROAWAKE and HEROFIGHT hide all three highlights. GLORY leaves lb_rankTitle unchanged,
	/// since SetUI hides the rank view for it. Every call ends by swapping views and sending a new
	/// request.
	/// </summary>
	private void SetButtonCur()
	{
		switch(curType)
		{
			case UIType.ALLFIGHT:
				go_allFight.SetActive(true);
				go_glory.SetActive(false);
				go_heroNum.SetActive(false);
				lb_rankTitle.text = "排名  玩家名称      玩家等级  总战力";
				break;
			case UIType.GLORY:
				go_allFight.SetActive(false);
				go_glory.SetActive(true);
				go_heroNum.SetActive(false);
				break;
			case UIType.HEROAWAKE:
				go_allFight.SetActive(false);
				go_glory.SetActive(false);
				go_heroNum.SetActive(false);
				break;
			case UIType.HEROFIGHT:
				go_allFight.SetActive(false);
				go_glory.SetActive(false);
				go_heroNum.SetActive(false);
				break;
			case UIType.HERONUM:
				go_allFight.SetActive(false);
				go_glory.SetActive(false);
				go_heroNum.SetActive(true);
				lb_rankTitle.text = "排名  玩家名称      玩家等级  英雄个数";
				break;
		}
		SetUI();
		SendMsg();
	}

	//设置界面是否活跃
	private void SetUI()
	{
		if(curType == UIType.GLORY)
		{
			ui_glory.SetActive(true);
			ui_rank.SetActive(false);
		}
		else
		{
			ui_glory.SetActive(false);
			ui_rank.SetActive(true);
		}
	}

	//向服务器发送请求
	private void SendMsg()
	{
		// The rank request argument per tab is ALLFIGHT 1, HERONUM 2 and HEROAWAKE 3. HEROFIGHT
		// sends nothing.
		switch(curType)
		{
			case UIType.ALLFIGHT:
				NetworkMgr.m_pSend.SEND_CG_REQ_RANK_DATA(1);
				break;
			case UIType.GLORY:
				NetworkMgr.m_pSend.Send(MsgId.ID_GloryDatas);
				break;
			case UIType.HEROAWAKE:
				NetworkMgr.m_pSend.SEND_CG_REQ_RANK_DATA(3);
				break;
			case UIType.HEROFIGHT:
				break;
			case UIType.HERONUM:
				NetworkMgr.m_pSend.SEND_CG_REQ_RANK_DATA(2);
				break;
		}
	}

	//设置排行文字
	private string SetMyRank()
	{
		// Returns a template whose M Init replaces. ALLFIGHT and HERONUM also set lb_firstTitle as
		// a side effect. GLORY and HEROAWAKE return the empty string.
		string s = string.Empty;
		switch(curType)
		{
			case UIType.ALLFIGHT:
				s = "我的总战力" + UIMethod.AllFightCapability() + "    我的排名 M";
				lb_firstTitle.text = "战神无双";
				break;
			case UIType.GLORY:
				break;
			case UIType.HEROFIGHT:
				s = "我的英雄战力N      我的排名 M";
				break;
			case UIType.HERONUM:
				s = "我的英雄数量" + UIGlobal.heroData.Hero.Count + "    我的排名 M";
				lb_firstTitle.text = "英雄之家";
				break;
		}
		return s;
	}
	#endregion


	#region 网络
	private void AnsNetWork(int id,Stream body)
	{
		MsgId msgId = (MsgId)id;
		switch(msgId)
		{
			case MsgId.ID_GloryDatas:
				Debuger.Log("GloryDatas");
				GloryDatas req = new GloryDatas();
				GloryDatas.Deserialize(body,req);
				glorys = req.Shows;
				// The data is always stored, but Init runs only while the hall-of-fame UI is in
				// openUI. A reply after closing just waits for the next Init.
				if(UIGlobal.openUI.Contains(UIGlobal.UI.HOF))
					Init();
				break;
		}
	}
	#endregion

	#region SetNull
	private void SetNull()
	{
		bt_glory = null;
		go_glory = null;
		bt_allFight = null;
		go_allFight = null;
		bt_heroNum = null;
		go_heroNum = null;
		panel = null;
		grid = null;
		go_rankMsg = null;
		tx_hero = null;
		lb_myRank = null;
		lb_firstName = null;
		lb_firstTitle = null;
		glorys = null;
		gloryMsg = null;
		curRankDatas = null;
		go_msg = null;
		curButton = null;
		ui_glory = null;
		ui_rank = null;
	}
	#endregion

	#region ondestroy
	void OnDestroy ()
	{
		if(UIManager.instance != null)
			UIManager.instance.UnRegisterUI(this.GetType().Name);
		// A new PacketProc over the same method and instance is equal to the one added in Start,
		// so the manager can match that handler.
		if(NetworkMgr.instance != null)
			NetworkMgr.instance.DelDelegatePacketProc(new PacketProc(AnsNetWork));
		instance = null;
		SetNull();
	}
	#endregion

	public enum UIType
	{
		ALLFIGHT = 0,
		HERONUM = 1,
		HEROFIGHT = 2,
		HEROAWAKE = 3,
		GLORY = 4,
	}
}
