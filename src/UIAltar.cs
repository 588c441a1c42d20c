/*
 * Runs the altar recruitment screen with a common and an advanced recruit. Init writes the
 * guarantee tips from UIGlobal.altar and restarts two once-per-second timers that show each
 * recruit's countdown, free uses or price. The recruit buttons store recruitType and send
 * SEND_CG_REQ_ALTAR_REWARD with mode 1 for free and mode 2 for paid. The reply reaches AnsNetWork,
 * registered in Start, which plays the matching animation, shows the result through ShowAllItem
 * and reruns Init. recruitType is the state that links a click to its reply and to the continue
 * button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Msg;
using System.IO;

public class UIAltar : UIBase
{
	public static UIAltar instance;

	public UIAltarAnimation anim;
	public GameObject go_light;

	public UIButton bt_commonRecruit;
	public UIButton bt_advancedRecruit;

	public UILabel lb_tips;
	public UILabel lb_silver;
	public UILabel lb_gold;
	public UILabel lb_silverNum;
	public UILabel lb_commonTime;
	public UILabel lb_advancedTime;
	public UILabel lb_commonMoney;
	public UILabel lb_advancedMoney;

	public GameObject go_getHeroUI;
	public UIHeroCardBase heroCard;
	public UIItemInfoBase itemInfo;
	public UILabel lb_goOnMoney;

	public UIButton bt_goOn;
	public UIButton bt_confirm;

	private System.TimeSpan normalTime;
	private System.TimeSpan highTime;

	private TweenScale animHero;
	private TweenPosition tw_animPosHero;
	private TweenPosition tw_animPosItem;
	private TweenScale animItem;
	/// <summary>
	/// 1 for common and 2 for advanced, set just before each request; the reply handler, the result
	/// popup and the continue button all read it.
	/// </summary>
	private int recruitType;

	public List<Item_Altar> items = new List<Item_Altar>();

	public GameObject go_ten;

	private float waitTime = 1f;
	private bool next = true;

	private void Awake()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);
	}

	protected override void Start()
	{
		base.Start();
		EventDelegate.Add(bt_commonRecruit.onClick, OnCommonRecruit);
		EventDelegate.Add(bt_advancedRecruit.onClick, OnAdvancedRecruit);
		EventDelegate.Add(bt_goOn.onClick, OnGoOnRecruit);
		EventDelegate.Add(bt_confirm.onClick, OnConfirm);
		EventDelegate.Add(UIPopupManager.instance.heroCard.GetComponent<UIWindowAnimation2>().bt_close[0].onClick, SetNext);
		NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
		animHero = heroCard.gameObject.GetComponent<TweenScale>();
		animItem = itemInfo.gameObject.GetComponent<TweenScale>();
		tw_animPosHero = heroCard.gameObject.GetComponent<TweenPosition>();
		tw_animPosItem = itemInfo.gameObject.GetComponent<TweenPosition>();
		UpdateSilver();
		UpdateGold();
	}

	private void Update()
	{
	}

	public override void OnEnter()
	{
		UITimer.CheckTime();
		Init();
	}

	public override void OnExit()
	{
	}

	public void Init()
	{
		// Num counts up toward ten, so Num 7 shows 3 remaining; at exactly 10 a different text
		// without a count is used. NormalNum below follows the same rule.
		if (UIGlobal.altar.Num != 10)
		{
			string text = UIConstValue.Orange + UIMethod.LoadUIText(50007);
			text = string.Format(text, UIConstValue.Greed + (10u - UIGlobal.altar.Num).ToString(), UIConstValue.Blue, UIConstValue.Purple);
			lb_tips.text = text;
		}
		else
		{
			lb_tips.text = UIConstValue.Orange + string.Format(UIMethod.LoadUIText(50008), UIConstValue.Blue, UIConstValue.Purple);
		}
		if (UIGlobal.altar.NormalNum != 10)
		{
			string text2 = UIConstValue.Orange + UIMethod.LoadUIText(50009);
			text2 = string.Format(text2, UIConstValue.Greed + (10u - UIGlobal.altar.NormalNum).ToString(), UIConstValue.Greed, UIConstValue.Blue);
			lb_silverNum.text = text2;
		}
		else
		{
			lb_silverNum.text = UIConstValue.Orange + string.Format(UIMethod.LoadUIText(50010), UIConstValue.Greed, UIConstValue.Blue);
		}
		// Cancelling first keeps repeated Init calls, such as the one after each reply, from
		// stacking extra timers.
		CancelInvoke();
		InvokeRepeating("ShowNormalTime", 0f, 1f);
		InvokeRepeating("ShowAdvancedTime", 0f, 1f);
	}

	private void ShowNormalTime()
	{
		// Remaining time until the server-given NormalTime, measured against UITimer.ServerTime.
		normalTime = UITimer.TimeChange(UIGlobal.altar.NormalTime).Subtract(UITimer.ServerTime);
		// In state 2 the countdown shows only while free uses remain; otherwise the label switches
		// to a price text and the timer stops.
		if (UIGlobal.altar.NormalState == 2)
		{
			if (UIGlobal.altar.FreeNum > 0)
			{
				lb_commonTime.text = normalTime.Hours.ToString("00") + ":" + normalTime.Minutes.ToString("00") + ":" + normalTime.Seconds.ToString("00");
			}
			else
			{
				if (UIGlobal.altar.SilverPrize > 0)
				{
					lb_commonTime.text = UIMethod.LoadUIText(50011);
				}
				else
				{
					lb_commonTime.text = UIMethod.LoadUIText(50012);
				}
				CancelInvoke("ShowNormalTime");
			}
			if (UIGlobal.altar.SilverPrize > 0)
			{
				lb_commonMoney.text = string.Format(UIMethod.LoadUIText(50013), UIConstValue.Greed + UIGlobal.altar.SilverPrize + "[-]");
			}
			else
			{
				// With no prize value, the price shows 88, the same gold amount OnCommonRecruit
				// requires.
				lb_commonMoney.text = UIMethod.LoadUIText(50014, "88");
			}
		}
		else if (UIGlobal.altar.FreeNum > 0)
		{
			// Shows free uses left out of 2 and stops the timer, since nothing counts down in this
			// state.
			lb_commonTime.text = UIMethod.LoadUIText(50015) + "(" + UIGlobal.altar.FreeNum + "/2)";
			lb_commonMoney.text = string.Empty;
			CancelInvoke("ShowNormalTime");
		}
		else
		{
			CancelInvoke("ShowNormalTime");
			if (UIGlobal.altar.SilverPrize > 0)
			{
				lb_commonMoney.text = UIMethod.LoadUIText(50013, UIConstValue.Greed + UIGlobal.altar.SilverPrize + "[-]");
				lb_commonTime.text = UIMethod.LoadUIText(50011);
			}
			else
			{
				lb_commonMoney.text = UIMethod.LoadUIText(50014, "88");
				lb_commonTime.text = UIMethod.LoadUIText(50012);
			}
		}
	}

	private void ShowAdvancedTime()
	{
		highTime = UITimer.TimeChange(UIGlobal.altar.HighTime).Subtract(UITimer.ServerTime);
		// HighState 1 is the free state that OnAdvancedRecruit also checks; any other state
		// redraws the countdown every second.
		if (UIGlobal.altar.HighState != 1)
		{
			// Days are folded into hours, so 1 day, 3 h, 5 min, 9 s prints 27:05:09.
			lb_advancedTime.text = (highTime.Days * 24 + highTime.Hours).ToString("00") + ":" + highTime.Minutes.ToString("00") + ":" + highTime.Seconds.ToString("00");
			if (UIGlobal.altar.GoldPrize > 0)
			{
				lb_advancedMoney.text = UIMethod.LoadUIText(50016, UIConstValue.Greed + UIGlobal.altar.GoldPrize + "[-]");
			}
			else
			{
				lb_advancedMoney.text = UIMethod.LoadUIText(50014, "288");
			}
		}
		else
		{
			lb_advancedTime.text = UIMethod.LoadUIText(50015);
			lb_advancedMoney.text = string.Empty;
			CancelInvoke("ShowAdvancedTime");
		}
	}

	private void OnCommonRecruit()
	{
		// A free request is sent only when NormalState is 1 with free uses left. Otherwise a paid
		// request goes out if the player has 88 gold or a prize value is set; failing both, the
		// gold purchase box opens. The screen updates from the server reply, not here.
		if (UIGlobal.altar.NormalState == 1 && UIGlobal.altar.FreeNum > 0)
		{
			Debuger.Log("免费招募");
			recruitType = 1;
			NetworkMgr.m_pSend.SEND_CG_REQ_ALTAR_REWARD(1u, 1u);
		}
		else if (UIGlobal.playerdata.Gold >= 88 || UIGlobal.altar.SilverPrize > 0)
		{
			Debuger.Log("普通招募");
			recruitType = 1;
			NetworkMgr.m_pSend.SEND_CG_REQ_ALTAR_REWARD(1u, 2u);
		}
		else
		{
			UIBoxManager.instance.PayGlod(UIPayGlod.Type.GLOD);
		}
	}

	private void OnAdvancedRecruit()
	{
		if (UIGlobal.altar.HighState == 1)
		{
			Debuger.Log("免费招募");
			recruitType = 2;
			NetworkMgr.m_pSend.SEND_CG_REQ_ALTAR_REWARD(2u, 1u);
		}
		else if (UIGlobal.playerdata.Gold >= 288 || UIGlobal.altar.GoldPrize > 0)
		{
			Debuger.Log("高级招募");
			recruitType = 2;
			NetworkMgr.m_pSend.SEND_CG_REQ_ALTAR_REWARD(2u, 2u);
		}
		else
		{
			UIBoxManager.instance.PayGlod(UIPayGlod.Type.GLOD);
		}
	}

	private void ShowPopupMessage(ItemList itl)
	{
		// A nonzero Prob marks a hero shown on the hero card, and Prob 2 adds a description built
		// from the cfg_resolve value for that id. Zero Prob shows an item with its count.
		if (itl.Prob != 0)
		{
			Debuger.Log("英雄prob:" + itl.Prob + "heroId" + itl.Id);
			heroCard.gameObject.SetActive(true);
			itemInfo.gameObject.SetActive(false);
			go_ten.gameObject.SetActive(false);
			heroCard.Init(itl.Id);
			if (itl.Prob == 2)
			{
				uint num = ConfigsData.cfg_resolve[itl.Id].value;
				heroCard.SetDesc(UIMethod.LoadUIText(50017, num.ToString()));
			}
			else
			{
				heroCard.SetDesc(string.Empty);
			}
			// Restarts the scale tween from the beginning so that each recruit replays it.
			animHero.ResetToBeginning();
			animHero.PlayForward();
			if (recruitType == 1)
			{
				// The position tween's start x depends on recruitType: -314.75 for common and 0
				// for advanced, both at y 34.4.
				tw_animPosItem.from = new Vector3(-314.75f, 34.4f, 0f);
				tw_animPosItem.ResetToBeginning();
				tw_animPosItem.PlayForward();
			}
			else if (recruitType == 2)
			{
				tw_animPosItem.from = new Vector3(0f, 34.4f, 0f);
				tw_animPosItem.ResetToBeginning();
				tw_animPosItem.PlayForward();
			}
		}
		else
		{
			Debuger.Log("物品");
			heroCard.gameObject.SetActive(false);
			itemInfo.gameObject.SetActive(true);
			go_ten.gameObject.SetActive(false);
			itemInfo.itemId = itl.Id;
			itemInfo.itemNum = itl.Num;
			animItem.ResetToBeginning();
			animItem.PlayForward();
			if (recruitType == 1)
			{
				tw_animPosItem.from = new Vector3(-314.75f, 34.4f, 0f);
				tw_animPosItem.ResetToBeginning();
				tw_animPosItem.PlayForward();
			}
			else if (recruitType == 2)
			{
				tw_animPosItem.from = new Vector3(0f, 34.4f, 0f);
				tw_animPosItem.ResetToBeginning();
				tw_animPosItem.PlayForward();
			}
			itemInfo.Init();
		}
	}

	private IEnumerator ShowAllItem(List<ItemList> itList)
	{
		bt_confirm.gameObject.SetActive(false);
		bt_goOn.gameObject.SetActive(false);
		go_light.SetActive(false);
		go_getHeroUI.SetActive(true);
		// Stays true until OnConfirm clears it.
		UIGlobal.isAltarNow = true;
		// The continue button's price mirrors the recruit just made; case 3 sets a fixed text, and
		// OnGoOnRecruit does nothing for type 3.
		switch (recruitType)
		{
		case 1:
			if (UIGlobal.altar.SilverPrize > 0)
			{
				lb_goOnMoney.text = UIMethod.LoadUIText(50013, UIConstValue.Greed + UIGlobal.altar.SilverPrize + "[-]");
			}
			else
			{
				lb_goOnMoney.text = UIMethod.LoadUIText(50014, "88");
			}
			break;
		case 2:
			if (UIGlobal.altar.GoldPrize > 0)
			{
				lb_goOnMoney.text = UIMethod.LoadUIText(50016, UIConstValue.Greed + UIGlobal.altar.GoldPrize + "[-]");
			}
			else
			{
				lb_goOnMoney.text = UIMethod.LoadUIText(50014, "288");
			}
			break;
		case 3:
			lb_goOnMoney.text = UIMethod.LoadUIText(50014, "2588");
			break;
		}
		// The popup, the two buttons and the delayed light appear only for a single-item reply;
		// any other count leaves the result panel open with its buttons hidden.
		if (itList.Count == 1)
		{
			ShowPopupMessage(itList[0]);
			bt_confirm.gameObject.SetActive(true);
			bt_goOn.gameObject.SetActive(true);
			// The light effect switches on 0.9 seconds after the popup appears.
			yield return new WaitForSeconds(0.9f);
			go_light.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Start registers this on the first close button of the shared popup hero card.
	/// </summary>
	private void SetNext()
	{
		next = true;
	}

	private void OnGoOnRecruit()
	{
		// Hides the previous result and repeats the same recruit, which checks free use and gold
		// again.
		go_light.SetActive(false);
		heroCard.gameObject.SetActive(false);
		itemInfo.gameObject.SetActive(false);
		go_getHeroUI.SetActive(false);
		switch (recruitType)
		{
		case 1:
			OnCommonRecruit();
			break;
		case 2:
			OnAdvancedRecruit();
			break;
		case 3:
			break;
		}
	}

	private void OnConfirm()
	{
		UIGlobal.isAltarNow = false;
	}

	public void AnsNetWork(int id, Stream body)
	{
		switch ((MsgId)id)
		{
		case MsgId.ID_AltarReward:
		{
			Debuger.Log("ID_AltarReward");
			AltarReward altarReward = new AltarReward();
			AltarReward.Deserialize(body, altarReward);
			Debuger.Log(altarReward.Items.Count);
			// Every reply is deserialized, but it is acted on only while the altar is the current
			// UI; otherwise no animation or result appears.
			if (UIGlobal.currentUI == UIGlobal.UI.ALTAR)
			{
				if (recruitType == 1)
				{
					anim.PlayMode1();
				}
				else if (recruitType == 2)
				{
					anim.PlayMode2();
				}
				StartCoroutine(ShowAllItem(altarReward.Items));
				// Refreshes the tips and restarts both timers after the reward.
				Init();
			}
			break;
		}
		}
	}

	public void UpdateSilver()
	{
		lb_silver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
	}

	public void UpdateGold()
	{
		lb_gold.text = UIMethod.SetNum(UIGlobal.playerdata.Gold);
	}

	private void SetNull()
	{
		bt_commonRecruit = null;
		bt_advancedRecruit = null;
		bt_enter = null;
		bt_exit = null;
		lb_tips = null;
		lb_silverNum = null;
		lb_commonTime = null;
		lb_advancedTime = null;
		lb_commonMoney = null;
		lb_advancedMoney = null;
		go_getHeroUI = null;
		heroCard = null;
		itemInfo = null;
		lb_goOnMoney = null;
		bt_goOn = null;
		bt_confirm = null;
		animHero = null;
		tw_animPosHero = null;
		tw_animPosItem = null;
		animItem = null;
		instance = null;
		anim = null;
		go_light = null;
		items = null;
		go_ten = null;
		lb_silver = null;
		lb_gold = null;
	}

	private void OnDestroy()
	{
		// Stops both repeating timers and removes the packet handler added in Start; the null
		// checks skip managers that are already gone.
		CancelInvoke();
		if (NetworkMgr.instance != null)
		{
			NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
		}
		if (UIManager.instance != null)
		{
			UIManager.instance.UnRegisterUI(GetType().Name);
		}
		instance = null;
		SetNull();
	}
}
