/*
 * Shows one of three shops (silver, gold, arena), held as ShopData with ids 1008, 1009 and 1001 in
 * the shared UIGlobal.shop.Data, and lets the player inspect, buy and refresh slots. OnEnter
 * requests all three datasets and starts a one-second countdown. Each ShopData reply is merged
 * into the shared list, and Init re-binds the slot widgets from curShopData, which is chosen by
 * curShopDataId. Clicking a slot fills the detail box and remembers curShopItem. OnBuy then checks
 * curShopItem against the player's balance before sending the purchase, and ShopItem replies
 * update a slot's flag and re-render.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
using System.IO;
using DALDANOR.BQ;

public class UIShop : UIBase
{
	public enum ShopType
	{
		SILVER,
		GOLD,
		ARENA
	}

	public static UIShop instance;

	public UIButton bt_silverShop;
	public UIButton bt_goldShop;
	public UIButton bt_arenaShop;

	/// <summary>
	/// Slot widgets; each is matched to a server item by its slot number.
	/// </summary>
	public List<UIShopItemMsg> itemList = new List<UIShopItemMsg> ();

	public UIButton bt_goToRefresh;

	public ShopItem curShopItem;
	public ShopData curShopData;

	public UILabel lb_refreshTime;
	public UILabel lb_title;

	public UILabel lb_silver;
	public UILabel lb_gold;
	public UILabel lb_reputation;

	public UIToggle tg_silverShop;
	public UIToggle tg_goldShop;
	public UIToggle tg_arenaShop;

	public UIButton bt_buy;
	public UIBox_ItemMsg itemMsg;

	public GameObject go_refresh;
	public UIButton bt_refreshConfirm;
	public UILabel lb_refreshLabel;
	/// <summary>
	/// Refresh cost set in OnRefreshUI and checked against gold in OnRefreshConfirm.
	/// </summary>
	private uint freshmoney;
	public UIShopAnimation anim;
	/// <summary>
	/// Selects which ShopData Init shows: 1008 silver, 1009 gold, 1001 arena.
	/// </summary>
	private uint curShopDataId = 1008;

	public ShopType shopType;

	/// <summary>
	/// Publishes the static instance and registers with UIManager before Start runs.
	/// </summary>
	void Awake ()
	{
		instance = this;	 
		UIManager.instance.RegisterUI (this);
	}

	protected override void Start ()
	{
		base.Start ();
		NetworkMgr.instance.AddDelegatePacketProc (new PacketProc (AnsNetWork)); 
		EventDelegate.Add (bt_goldShop.onClick, OnGoldShop);
		EventDelegate.Add (bt_silverShop.onClick, OnSilverShop);
		EventDelegate.Add (bt_arenaShop.onClick, OnArenaShop);
		EventDelegate.Add (bt_goToRefresh.onClick, OnRefreshUI);
		EventDelegate.Add (bt_refreshConfirm.onClick, OnRefreshConfirm);
		EventDelegate.Add (bt_buy.onClick, OnBuy);
		// Re-enables the three tab buttons once the shop animation tween ends.
		EventDelegate.Add (anim.tw.onFinished, OnAnim_Finished);


		foreach (UIShopItemMsg item in itemList) {
			item.eventClick += EventClick;
		}

	}

	/// <summary>
	/// Requests the current shop's data first, then the other two. Replies arrive in AnsNetWork,
	/// and each one triggers Init. Cancelling before InvokeRepeating keeps re-entry from stacking a
	/// second timer.
	/// </summary>
	public override void OnEnter ()
	{
		UITimer.CheckTime ();
		switch (shopType) {
		case ShopType.SILVER:
			curShopDataId = 1008;
			tg_silverShop.value = true;
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1008);
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1009);
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1001);
			SetSilverShop ();  
			break;
		case ShopType.GOLD:
			curShopDataId = 1009;
			tg_goldShop.value = true;
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1009);
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1008);
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1001);
			SetGoldShop ();
			break;
		case ShopType.ARENA:
			curShopDataId = 1001;
			tg_arenaShop.value = true;
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1001);
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1009);
			NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (1008);
			SetArenaShop ();
			break;
		}

		CancelInvoke ("UpdateTime");
		InvokeRepeating ("UpdateTime", 0, 1f);
	}

	public override void OnExit ()
	{
		CancelInvoke ("UpdateTime");
	}

	/// <summary>
	/// Hides every slot's color sprite first, then binds each server item to the widget with the
	/// same slot number. A widget with no matching item keeps its previous binding.
	/// </summary>
	void Init ()
	{
		foreach (UIShopItemMsg item in itemList) {
			item.itemMsg.sp_color.gameObject.SetActive (false);
		}
		SetCurShopData (curShopDataId);
		foreach (ShopItem items in curShopData.Items) {		
			foreach (UIShopItemMsg item in itemList) {
				if (item.slot == items.Slot) {
					item.shopItem = items;
					item.Init ();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Flag 1 marks a buyable slot; any other flag shows tip 12110. The owned count comes from the
	/// first inventory entry with the same item id, or 0 if there is none.
	/// </summary>
	void EventClick (ShopItem si)
	{ 
		if (si.Flag == 1) {
			itemMsg.Show ();
			curShopItem = si; 
			itemMsg.itemId = ConfigsData.cfg_shopData [si.Id].itemId;
			itemMsg.itemNum = 0;
			foreach (Msg.Item item in UIGlobal.itemData.Items) {
				if (item.ItemId == itemMsg.itemId) {	
					itemMsg.itemNum = item.Num;
					break;
				}
			}
			itemMsg.Init ();
			itemMsg.lb_num.text = UIMethod.LoadUIText (52093) + "："+ConfigsData.cfg_shopData [si.Id].itemValue;
			// Sets the price label prefix by currency: 1001 silver, 1002 gold, 1005 arena
			// reputation, the same balances OnBuy checks.
			if (ConfigsData.cfg_shopData [si.Id].moneyType == 1001) {
				itemMsg.lb_sellMoney.text = UIMethod.LoadUIText (52094) + " ";
			} else if (ConfigsData.cfg_shopData [si.Id].moneyType == 1002) {
				itemMsg.lb_sellMoney.text = UIMethod.LoadUIText (52095) + " ";
			} else if (ConfigsData.cfg_shopData [si.Id].moneyType == 1005) {
				itemMsg.lb_sellMoney.text = "购买所需竞技声望 ";
				itemMsg.lb_sellMoney.text = UIMethod.LoadUIText (52096) + " ";
			}
			//竞技商品折扣显示
			if (ConfigsData.cfg_shopData[si.Id].moneyType == 1005) {
				//有折扣
				if (si.Discount != 0) {
					// Any nonzero Discount halves the shown price: a moneyValue of 300 shows 300 /
					// 2 = 150.
					itemMsg.lb_sellMoney.text += ConfigsData.cfg_shopData [si.Id].moneyValue / 2;
				} else {
					itemMsg.lb_sellMoney.text += ConfigsData.cfg_shopData [si.Id].moneyValue;
				}
			
			} else {
				//未打折
				if (si.Discount == 0) {
					itemMsg.lb_sellMoney.text += ConfigsData.cfg_shopData [si.Id].moneyValue;
				} else {
					itemMsg.lb_sellMoney.text += ConfigsData.cfg_shopData [si.Id].moneyValue / 2;
				}
			}	
			
		} else {
			UIBoxManager.instance.CommonTips (12110);
		}

	}

	/// <summary>
	/// Tab handler: sets the labels, then selects data 1009 and re-renders.
	/// </summary>
	void OnGoldShop ()
	{
		SetGoldShop (); 
		SetCurShopData (1009);
		curShopDataId = 1009;
		Init ();

	}

	void SetGoldShop ()
	{
		lb_title.text = UIMethod.LoadUIText (52097);
		shopType = ShopType.GOLD;
		lb_silver.gameObject.SetActive (true);
		lb_reputation.gameObject.SetActive (false);
		lb_gold.text = UIMethod.SetNum (UIGlobal.playerdata.Gold);
		lb_silver.text = UIMethod.SetNum (UIGlobal.playerdata.Silver);
		bt_goToRefresh.gameObject.SetActive (true);
	}

	void OnSilverShop ()
	{
		SetSilverShop (); 
		SetCurShopData (1008);
		curShopDataId = 1008;
		Init ();
		
	}

	void SetSilverShop ()
	{ 
		lb_title.text = UIMethod.LoadUIText (52098);
		shopType = ShopType.SILVER;
		lb_silver.gameObject.SetActive (true);
		lb_reputation.gameObject.SetActive (false);
		lb_gold.text = UIMethod.SetNum (UIGlobal.playerdata.Gold);
		lb_silver.text = UIMethod.SetNum (UIGlobal.playerdata.Silver);
		bt_goToRefresh.gameObject.SetActive (true);
	}

	void OnArenaShop ()
	{
		SetArenaShop (); 
		SetCurShopData (1001);
		curShopDataId = 1001;
		Init ();
	
	}

	void SetArenaShop ()
	{
		shopType = ShopType.ARENA;
		lb_title.text = UIMethod.LoadUIText (52099);
		bt_goToRefresh.gameObject.SetActive (false);
		lb_reputation.gameObject.SetActive (true);
		lb_reputation.text = UIMethod.SetNum (UIGlobal.playerdata.Reputation);
		lb_gold.text = UIMethod.SetNum (UIGlobal.playerdata.Gold);
		lb_silver.gameObject.SetActive (false);
	}
	
	void OnAnim_Finished ()
	{
		bt_silverShop.isEnabled = true;
		bt_goldShop.isEnabled = true;
		bt_arenaShop.isEnabled = true;
	}
	
	/// <summary>
	/// Opens the refresh prompt. The cost is looked up in cfg_shopFresh by the shop's Fresh count,
	/// clamped to the table's entry count. With 5 entries, Fresh 3 uses key 3 and Fresh 7 uses key
	/// 5. Only the silver and gold ids set a cost, and the arena tab hides the refresh button.
	/// </summary>
	void OnRefreshUI ()
	{
		go_refresh.SetActive (true);
		string text1 = UIMethod.LoadUIText (52100);
		string text2 = curShopData.Fresh.ToString ();
		string text3 = UIMethod.LoadUIText (52101);
		string text4 = string.Empty;
		switch (curShopDataId) {
		case 1008:
			if (curShopData.Fresh > ConfigsData.cfg_shopFresh.Keys.Count) {
				freshmoney = ConfigsData.cfg_shopFresh [(uint)ConfigsData.cfg_shopFresh.Keys.Count].silverShop;
			} else {
				freshmoney = ConfigsData.cfg_shopFresh [curShopData.Fresh].silverShop;
			}
			break;
		case 1009:
			if (curShopData.Fresh > ConfigsData.cfg_shopFresh.Keys.Count) {
				freshmoney = ConfigsData.cfg_shopFresh [(uint)ConfigsData.cfg_shopFresh.Keys.Count].goldShop;
			} else {
				freshmoney = ConfigsData.cfg_shopFresh [curShopData.Fresh].goldShop;
			}
			break;
		}
		text4 = freshmoney.ToString ();
		// text1 is the format string; text2 to text4 fill its placeholders.
		lb_refreshLabel.text = string.Format (text1, text2, text3, text4);
	}
	
	/// <summary>
	/// Compares the cost with gold for either shop; short funds open the gold top-up box.
	/// </summary>
	void OnRefreshConfirm ()
	{ 
		if (UIGlobal.playerdata.Gold >= freshmoney) { 
			NetworkMgr.m_pSend.SEND_CG_REQ_FRESH_SHOP (curShopDataId);
		} else {
			UIBoxManager.instance.PayGlod (UIPayGlod.Type.GLOD);
		}		
	}

	void SendShopMsg (uint _id)
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_SHOP_DATA (_id);
	}

	/// <summary>
	/// Leaves curShopData unchanged when no entry has the id.
	/// </summary>
	void SetCurShopData (uint _id)
	{
		foreach (ShopData item in UIGlobal.shop.Data) {
			if (item.Id == _id) {
				curShopData = item;
				break;
			}
		}
	}


	/// <summary>
	/// Here only Discount 1 halves the price. Example: moneyValue 300, Discount 1 and 140 silver
	/// gives 140 &lt; 150, so the silver purchase box opens instead of a buy.
	/// </summary>
	void OnBuy ()
	{
		if (curShopItem.Flag == 1) {
			float discount = 1;
			if (curShopItem.Discount == 1) {
				discount = 0.5f;
			}
			switch (ConfigsData.cfg_shopData [curShopItem.Id].moneyType) {
			
			case 1001: 
				//银币不足
				if ((float)UIGlobal.playerdata.Silver < (float)ConfigsData.cfg_shopData [curShopItem.Id].moneyValue * discount) {
					UIBoxManager.instance.CommonBuy (UICommonShop.ShopType.SILVER);
				} else {
					//发送购买商品
					foreach (UIShopItemMsg item in itemList) {
						if (item.slot == curShopItem.Slot) {
							// Restarts the matching slot's sell tween before the buy request goes
							// out.
							item.go_sellAll.ResetToBeginning ();
							break;
						}
					}
					NetworkMgr.m_pSend.SEND_CG_REQ_BUY_ITEM (curShopItem.Slot, curShopData.Id);

				}
				break;
			case 1002:
				//金币不足
				if ((float)UIGlobal.playerdata.Gold < (float)ConfigsData.cfg_shopData [curShopItem.Id].moneyValue * discount) {
					UIBoxManager.instance.PayGlod (UIPayGlod.Type.GLOD);
				} else {
					//发送购买商品
					foreach (UIShopItemMsg item in itemList) {
						if (item.slot == curShopItem.Slot) {
							item.go_sellAll.ResetToBeginning ();
							break;
						}
					}
					NetworkMgr.m_pSend.SEND_CG_REQ_BUY_ITEM (curShopItem.Slot, curShopData.Id);
				}
				break;
			case 1005:
				//竞技声望不足
				if ((float)UIGlobal.playerdata.Reputation < (float)ConfigsData.cfg_shopData [curShopItem.Id].moneyValue * discount) {
					UIBoxManager.instance.CommonTips (12111);
				} else {
					//发送购买商品
					foreach (UIShopItemMsg item in itemList) {
						if (item.slot == curShopItem.Slot) {
							item.go_sellAll.ResetToBeginning ();
							break;
						}
					}
					NetworkMgr.m_pSend.SEND_CG_REQ_BUY_ITEM (curShopItem.Slot, curShopData.Id);
				}
				break;
			}

		} else {
			//轮空商品，无法购买
			UIBoxManager.instance.CommonTips (11403);
		}

	}

	/// <summary>
	/// Runs every second from OnEnter and shows the hours, minutes and seconds until
	/// curShopData.Time by server time. Once that time has passed, it shows 00:00:00 and stops
	/// itself.
	/// </summary>
	public void UpdateTime ()
	{
		if (curShopData != null) {
			System.DateTime refreshTime = UITimer.TimeChange (curShopData.Time);
			System.TimeSpan ts = refreshTime.Subtract (UITimer.ServerTime);
			if (ts.TotalSeconds > 0) {
				lb_refreshTime.text = UIMethod.LoadUIText (54027, " " + ts.Hours.ToString ("00") + ":" + ts.Minutes.ToString ("00") + ":" + ts.Seconds.ToString ("00"));
			} else {
				lb_refreshTime.text = UIMethod.LoadUIText (54027, " " + "00" + ":" + "00" + ":" + "00");
				CancelInvoke ("UpdateTime");
			}
		}
	}

	public void UpdateGold ()
	{
		lb_gold.text = UIMethod.SetNum (UIGlobal.playerdata.Gold);
	}

	public void UpdateSilver ()
	{
		lb_silver.text = UIMethod.SetNum (UIGlobal.playerdata.Silver);
	}

	public void UpdateReputation ()
	{
		lb_reputation.text = UIMethod.SetNum (UIGlobal.playerdata.Reputation);
	}

	public void AnsNetWork (int id, Stream body)
	{
		switch ((MsgId)id) {
		// Merges the reply by Id: it replaces the stored entry with the same Id or is appended,
		// then Init re-renders the current shop.
		case MsgId.ID_ShopData:
			ShopData sd = new ShopData ();
			ShopData.Deserialize (body, sd);
			bool isAddData = true;
			if (UIGlobal.shop.Data == null) {
				UIGlobal.shop.Data = new List<ShopData> ();
			}
			for (int i = 0; i < UIGlobal.shop.Data.Count; i++) {
				if (sd.Id == UIGlobal.shop.Data [i].Id) {
					UIGlobal.shop.Data [i] = sd; 
					isAddData = false;
					break;
				}
				
			} 
			if (isAddData) {
				UIGlobal.shop.Data.Add (sd); 
			}
			Init ();

			// When NetworkMgr's recorded message id is ID_FreshShop, this data answers a refresh,
			// so the refresh popup is closed.
			if (NetworkMgr.msgId == MsgId.ID_FreshShop) {
				go_refresh.GetComponent<UIWindowAnimation> ().OnClose ();
			}
			break;
		// Copies the new flag to the slot with the same number in the current shop and to the
		// selected item, then re-renders and hides the detail box. A slot number not found in the
		// current shop is ignored.
		case MsgId.ID_ShopItem:
			ShopItem si = new ShopItem ();
			ShopItem.Deserialize (body, si);
			foreach (ShopItem item in curShopData.Items) {
				if (si.Slot == item.Slot) {
					item.Flag = si.Flag;
					curShopItem.Flag = si.Flag;
					Init ();
					itemMsg.Hide ();
					break;
				}
			}
			break;
		}
	}

	void SetNull ()
	{
		itemList = null;
	
		bt_silverShop = null;
		bt_goldShop = null;
		bt_arenaShop = null;
	
		bt_goToRefresh = null;
	 
		curShopItem = null;
		curShopData = null;

		lb_refreshTime = null;
		lb_title = null;

		lb_silver = null;
		lb_gold = null;
		lb_reputation = null;
	
		tg_arenaShop = null;
		tg_goldShop = null;
		tg_silverShop = null;
	
		bt_buy = null;
		itemMsg = null;
	
		go_refresh = null;
		bt_refreshConfirm = null;
		lb_refreshLabel = null;
		anim = null;
	}

	/// <summary>
	/// Unregisters the packet handler, stops the countdown and removes itself from UIManager, then
	/// clears the static instance and the references.
	/// </summary>
	void OnDestroy ()
	{
		if (NetworkMgr.instance != null) {
			NetworkMgr.instance.DelDelegatePacketProc (new PacketProc (AnsNetWork)); 
		}
		CancelInvoke ("UpdateTime"); 
		if (UIManager.instance != null) {
			UIManager.instance.UnRegisterUI (GetType ().Name);
		}
		instance = null;
		SetNull ();
	}

}
