/*
 * Drives a popup that offers extra attempts of one kind (power, silver, arena challenge, challenge
 * or wanted) for gold. The caller sets shopType and then calls Init, which runs the setup for that
 * type. Each setup reads the player's VIP counters and the cfg_consumeTime table, fills the
 * labels, lays out the buttons, and stores the price in mGlod and availability in hasTime. Start
 * wires the buttons and plays the opening tween. OnBuy checks hasTime and gold, then sends a
 * request, starts a coroutine or opens a pay box, and in every case calls OnExit, which reverses
 * the tween and destroys the popup when it finishes.
 */
using UnityEngine;

public class UICommonShop : MonoBehaviour {
	public UILabel lb_title;
	public UILabel lb_buyInfo;
	public UILabel lb_buyTimes;
	public UIButton bt_buy;
	public UILabel lb_buy;
	public UIButton bt_close;
	
	public ShopType shopType;
	/// <summary>
	/// Gold price set by the Init methods and compared with the player's gold in OnBuy.
	/// </summary>
	private uint mGlod;
	/// <summary>
	/// Amount granted per purchase, set by each setup; the power and challenge texts include it.
	/// </summary>
	private uint mValue;
	
	public UITweener tw;
	/// <summary>
	/// Set by each setup; false makes OnBuy open the pay box with text 50076 instead of buying, and
	/// it stays false if Init never ran.
	/// </summary>
	private bool hasTime;
	/// <summary>
	/// Highest cfg_consumeTime row used for pricing; any purchase count above it pays row 10's
	/// price. PowerInit, SilverInit and ChallengeInit declare a local with the same name, so there
	/// the field is reached as this.maxTime.
	/// </summary>
	private uint maxTime = 10;
	public enum ShopType
	{
		SILVER,
		POWER,
		ARENA_CHALLENGE,
		CHALLENGE,
		WANTED,
	}
	void Start()
	{
		EventDelegate.Add(bt_buy.onClick, OnBuy);
		EventDelegate.Add(bt_close.onClick, OnExit);
		
		tw.ResetToBeginning();
		tw.PlayForward();
	}
	void OnExit()
	{
		bt_buy.isEnabled = false;
		bt_close.isEnabled = false;
		tw.PlayReverse();
		// Subscribed after PlayReverse so OnClose runs only when the closing animation ends.
		EventDelegate.Add(tw.onFinished, OnClose);
	}
	void OnClose ()
	{
		// Unsubscribes before destroying so the tween holds no delegate to a destroyed component.
		EventDelegate.Remove(tw.onFinished, OnClose);
		Destroy(this.gameObject);
	}
	public void Init()
	{
		switch(shopType)
		{
			case ShopType.ARENA_CHALLENGE:				
				ArenaChallenge();
				break;
			case ShopType.POWER:				
				PowerInit();
				break;
			case ShopType.SILVER:
				SilverInit();				
				break;
			case ShopType.CHALLENGE:				
				ChallengeInit();				
				break;
			case ShopType.WANTED:
				WantInit();
				break;
		}
	}

	void OnBuy()
	{
		if (hasTime)
		{
			// Gold check applies only when a purchase is available; otherwise the gold pay box
			// opens.
			if (UIGlobal.playerdata.Gold >= mGlod)
			{
				bt_buy.isEnabled = false;
				switch (shopType)
				{
					case ShopType.POWER:
						NetworkMgr.m_pSend.SEND_CG_REQ_BUY_TIME(2);						
						break;
					case ShopType.SILVER:					
						StartCoroutine(UIQuickEnter.EnterSilverTree(0.001f));
						break;
					case ShopType.ARENA_CHALLENGE:
						NetworkMgr.m_pSend.SEND_CG_REQ_BUY_TIME(3);
						break;
					case ShopType.CHALLENGE:
						NetworkMgr.m_pSend.SEND_CG_REQ_BUY_TIME(4);
						break;
					case ShopType.WANTED:
						// Wanted request codes follow on from challenge's 4, e.g. wantedType 2
						// sends 6.
						NetworkMgr.m_pSend.SEND_CG_REQ_BUY_TIME(4+UIGlobal.wantedType);
						break;
				}
			}
			else
			{
				UIBoxManager.instance.PayGlod(UIPayGlod.Type.GLOD);
			}
		}
		else
		{
			UIBoxManager.instance.PayGlod(UIMethod.LoadUIText(50076));
		}
		// Runs on every path, so the popup closes whether the purchase was sent or a pay box
		// opened.
		OnExit();
	}
	void ArenaChallenge()
	{
		hasTime = true;
		// The price row is the next purchase number: ArenaNum 3 gives buyTimes 4 and row 4;
		// ArenaNum 12 gives 13, which is above 10, so row 10 is used.
		uint buyTimes = UIGlobal.playerdata.Vip.ArenaNum + 1;
		if(buyTimes <= maxTime)
		{
			mGlod = ConfigsData.cfg_consumeTime[buyTimes].arena;
		}
		else
		{
			mGlod = ConfigsData.cfg_consumeTime[maxTime].arena;
		}
		mValue = 1;
		lb_buyInfo.text = UIMethod.LoadUIText(50077,mGlod.ToString());
		lb_buyTimes.text = UIMethod.LoadUIText(50078,buyTimes.ToString());
		bt_buy.gameObject.SetActive(true);
		bt_close.transform.localPosition = new Vector3(80,-75,0);
		lb_buy.text = UIMethod.LoadUIText(20042);
		lb_title.text = UIMethod.LoadUIText(50079);
	}

	void PowerInit()
	{
		// Cap on power purchases for the player's VIP level. Power holds the purchases left.
		uint maxTime = ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyPowerTime;
		if(UIGlobal.playerdata.Vip.Power > 0)
		{
			hasTime = true;
			// Purchase number is cap minus remaining plus one: cap 5 with 2 left gives 5 - 2 + 1 =
			// 4.
			uint buyTimes = maxTime - UIGlobal.playerdata.Vip.Power + 1;
			if(buyTimes <= this.maxTime)
			{
				// buyTimes is 0 when Power equals cap plus one; it is raised to 1 so row 1 is
				// read.
				if(buyTimes == 0)
				{
					buyTimes = 1;
				}
				mGlod = ConfigsData.cfg_consumeTime[buyTimes].power;
			}
			else
			{
				mGlod = ConfigsData.cfg_consumeTime[this.maxTime].power;
			}
			mValue = 50;
			lb_buyInfo.text = UIMethod.LoadUIText(50081, new string[]{mGlod.ToString(),mValue.ToString()});
			lb_buyTimes.text = UIMethod.LoadUIText(50082,new string[]{buyTimes.ToString(),UIGlobal.playerdata.Vip.Lv.ToString(),maxTime.ToString()});
			bt_buy.gameObject.SetActive(true);
			bt_close.transform.localPosition = new Vector3(80,-75,0);
			lb_buy.text = UIMethod.LoadUIText(20042);
		}
		else
		{
			hasTime = false;
			// Below VIP 15 the buy button stays shown with text 50085. At 15 or above it is hidden
			// and close moves to x 0 to sit centred.
			if(UIGlobal.playerdata.Vip.Lv < 15)
			{
				lb_buyInfo.text = UIMethod.LoadUIText(50083, new string[]{maxTime.ToString(),UIGlobal.playerdata.Vip.Lv.ToString()});
				lb_buyTimes.text = UIMethod.LoadUIText(50084);
				bt_buy.gameObject.SetActive(true);
				bt_close.transform.localPosition = new Vector3(80,-75,0);
				lb_buy.text = UIMethod.LoadUIText(50085);
			}
			else
			{
				lb_buyInfo.text = UIMethod.LoadUIText(50086,UIGlobal.playerdata.Nickname);
				lb_buyTimes.text = string.Empty;
				bt_buy.gameObject.SetActive(false);
				bt_close.transform.localPosition = new Vector3(0,-75,0);
			}
		}
		lb_title.text = UIMethod.LoadUIText(50080);
	}

	void SilverInit()
	{
		uint maxTime = ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buySilverTime;
		if(UIGlobal.playerdata.Vip.Silver > 0)
		{
			hasTime = true;
			uint buyTimes = maxTime - UIGlobal.playerdata.Vip.Silver + 1;
			// Uses < rather than <=, so buyTimes equal to 10 takes the else branch, which reads
			// the same row 10.
			if(buyTimes < this.maxTime)
			{
				mGlod = ConfigsData.cfg_consumeTime[buyTimes].silver;
			}
			else
			{
				mGlod = ConfigsData.cfg_consumeTime[this.maxTime].silver;
			}
			uint lv = UIGlobal.playerdata.Lv;
			// Silver granted grows with player level: level 10 gives 2000 + 10 * 200 = 4000.
			mValue = 2000 + lv * 200;
			lb_buyInfo.text = "前往金银树购买银币？";
			lb_buyTimes.text = UIMethod.LoadUIText(50082,new string[]{buyTimes.ToString(),UIGlobal.playerdata.Vip.Lv.ToString(),maxTime.ToString()});
			bt_buy.gameObject.SetActive(true);
			bt_close.transform.localPosition = new Vector3(80,-75,0);
			// The silver buy goes through EnterSilverTree in OnBuy rather than a network request.
			lb_buy.text = "前往";
		}
		else
		{
			hasTime = false;
			if(UIGlobal.playerdata.Vip.Lv < 15)
			{
				lb_buyInfo.text = UIMethod.LoadUIText(50089,new string[]{maxTime.ToString(),UIGlobal.playerdata.Vip.Lv.ToString()});
				lb_buyTimes.text = UIMethod.LoadUIText(50084);
				bt_buy.gameObject.SetActive(true);
				bt_close.transform.localPosition = new Vector3(80,-75,0);
				lb_buy.text = UIMethod.LoadUIText(50085);
			}
			else
			{
				lb_buyInfo.text = UIMethod.LoadUIText(50090,UIGlobal.playerdata.Nickname);
				lb_buyTimes.text = string.Empty;
				bt_buy.gameObject.SetActive(false);
				bt_close.transform.localPosition = new Vector3(0,-75,0);
			}
		}
		lb_title.text = "银币不足";
	}
	
	void ChallengeInit()
	{
		uint maxTime = ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyChallengeTime;
		Debuger.Log(UIGlobal.playerdata.Vip.Fb);
		if(UIGlobal.playerdata.Vip.Fb > 0)
		{
			hasTime = true;
			// Same purchase-number rule as power, with Fb as the challenges left.
			uint buyTimes = maxTime - UIGlobal.playerdata.Vip.Fb + 1;
			if(buyTimes <= this.maxTime)
			{
				mGlod = ConfigsData.cfg_consumeTime[buyTimes].challenge;
			}
			else
			{
				mGlod = ConfigsData.cfg_consumeTime[this.maxTime].challenge;
			}
			mValue = 1;
			lb_buyInfo.text = UIMethod.LoadUIText(50092, new string[]{mGlod.ToString(),mValue.ToString()});
			lb_buyTimes.text = UIMethod.LoadUIText(50082,new string[]{buyTimes.ToString(),UIGlobal.playerdata.Vip.Lv.ToString(),maxTime.ToString()});
			bt_buy.gameObject.SetActive(true);
			bt_close.transform.localPosition = new Vector3(80,-75,0);
			lb_buy.text = UIMethod.LoadUIText(20042);
		}
		else
		{
			hasTime = false;
			if(UIGlobal.playerdata.Vip.Lv < 15)
			{
				lb_buyInfo.text = UIMethod.LoadUIText(50093, new string[]{maxTime.ToString(),UIGlobal.playerdata.Vip.Lv.ToString()});
				lb_buyTimes.text = UIMethod.LoadUIText(50084);
				bt_buy.gameObject.SetActive(true);
				bt_close.transform.localPosition = new Vector3(80,-75,0);
				lb_buy.text = UIMethod.LoadUIText(50085);
			}
			else
			{
				lb_buyInfo.text = UIMethod.LoadUIText(50094,UIGlobal.playerdata.Nickname);
				lb_buyTimes.text = string.Empty;
				bt_buy.gameObject.SetActive(false);
				bt_close.transform.localPosition = new Vector3(0,-75,0);
			}
		}
		lb_title.text = UIMethod.LoadUIText(50091);
	}
	void WantInit()
	{
		uint buyTimes = 0;
		// Picks the counter of purchases already made for the current wanted type; any wantedType
		// other than 1 to 3 leaves 0, so row 1 is priced.
		switch (UIGlobal.wantedType)
		{
			case 1:
				buyTimes = UIGlobal.playerdata.Vip.SjMon;
				break;
			case 2:
				buyTimes = UIGlobal.playerdata.Vip.BwMon;
				break;
			case 3:
				buyTimes = UIGlobal.playerdata.Vip.BsMon;
				break;
		}
        Debuger.Log(buyTimes);
		// Wanted always counts as available; only the price grows, capped at row 10.
		hasTime = true;        
		buyTimes += 1;
		if (buyTimes <= maxTime)
		{
			mGlod = ConfigsData.cfg_consumeTime[buyTimes].wanted;
		}
		else
		{
			mGlod = ConfigsData.cfg_consumeTime[maxTime].wanted;
		}
		mValue = 1;
		lb_buyInfo.text = UIMethod.LoadUIText(50077, mGlod.ToString());
		lb_buyTimes.text = UIMethod.LoadUIText(50078, buyTimes.ToString());
		bt_buy.gameObject.SetActive(true);
		bt_close.transform.localPosition = new Vector3(80, -75, 0);
		lb_buy.text = UIMethod.LoadUIText(20042);
		lb_title.text = UIMethod.LoadUIText(50095);
	}
	/// <summary>
	/// Drops the references to the labels, buttons and tween when the popup is destroyed.
	/// </summary>
	void SetNull()
	{
		lb_title = null;
		lb_buyInfo = null;
		lb_buyTimes = null;
		bt_buy = null;
		lb_buy = null;
		bt_close = null;		
		tw = null;
	}
	void OnDestroy()
	{
		SetNull();
	}
}
