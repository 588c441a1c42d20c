/*
 * Drives a three-tab window with a VIP page, a pay page and a shop page. The VIP page shows
 * benefits and one-time level gifts, and the shop page has four category tabs. OnEnter refreshes
 * the VIP page and, for the pay and shop tabs, sends a shop-data request. The reply arrives in
 * AnsNetWork, which sorts it and passes it to InitPay or InitShop according to uiType at that
 * moment. Handlers shared by several buttons branch on UIButton.current. lvPrize holds the viewed
 * VIP level, which the gift button, arrow signs and claim request all read, and spawned icons are
 * kept in lists so each rebuild destroys the previous set.
 */
using DALDANOR.BQ;
using Msg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;


public class UIVipShop : UIBase
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the live window only while one
    /// exists.
    /// </summary>
    public static UIVipShop instance;

    public UISlider sl_vipExp;

    public UILabel lb_vipLv;

    public UILabel lb_giftName;

    public UILabel lb_getLv;

    public UILabel lb_nextNeed;

    public UIButton bt_pay;

    public GameObject go_curPay;

    public UIButton bt_shop;

    public GameObject go_curShop;

    public UIButton bt_vip;

    public GameObject go_curVip;

    public UIButton bt_pay2;

    public UIButton bt_getGift;

    public GameObject go_hasGetGift;

    public GameObject go_giftItem;

    public UIGrid giftGrid;

    public UILabel lb_vipGift;

    public UIButton bt_nextLv;

    public UIButton bt_backLv;

    public UIVipShopAmin giftAmin;

    public GameObject go_backSign;

    public GameObject go_nextSign;

    public UIGrid n_giftGrid;

    public UIButton bt_frist;

    public GameObject go_item;

    public UIGrid itemGrid;

    public GameObject go_hasGet;

    public GameObject go_shop;

    public GameObject go_vip;
    
    public GameObject go_pay;

    public UIButton bt_roller;

    public GameObject go_rollerSign;

    public UIButton bt_eq;

    public UIButton bt_hero;

    public UIButton bt_gem;

    public UIButton bt_other;

    public GameObject go_curEq;

    public GameObject go_curHero;

    public GameObject go_curGem;

    public GameObject go_curOther;

    public GameObject go_oldEq;

    public GameObject go_oldHero;

    public GameObject go_oldGem;

    public GameObject go_oldOther;

    public UIPanel svPanel;

    public UIButton bt_buy;

    public UILabel lb_info;

    public UILabel lb_Lv;
    
    /// <summary>
    /// VIP level whose page is on display. Init sets it to the player's level, OnNextLv steps and
    /// wraps it, and OnGet sends it with a gift claim.
    /// </summary>
    private uint lvPrize;

    public GameObject go_shopMsg;

    public UIGrid shopGrid;

    /// <summary>
    /// Reward icons for the viewed level's gift, destroyed and rebuilt on every ShowVipInfo call.
    /// </summary>
    private List<GameObject> giftItems = new List<GameObject>();

    /// <summary>
    /// Icons previewing the gift of the level after the viewed one, rebuilt alongside giftItems.
    /// </summary>
    private List<GameObject> n_giftItems = new List<GameObject>();

    /// <summary>
    /// First-purchase reward icons, built only while the list is empty and destroyed in OnExit, so
    /// they are created once per visit.
    /// </summary>
    private List<GameObject> go_items = new List<GameObject>();

    private UIButton bt_recButton;

    public UIBox_ItemMsg popItemMsg;

    /// <summary>
    /// Entry chosen by the last EventClick. OnBuy reads it, so a purchase needs a prior click.
    /// </summary>
    private ECShop curECShop;

    public UILabel lb_gold;

    public UILabel lb_silver;

    /// <summary>
    /// Category for shop requests; its numeric value is the request's second argument.
    /// </summary>
    private ShopType shopType = ShopType.HERO;

    /// <summary>
    /// Tab on show. AnsNetWork reads it when a reply arrives to pick how the data is displayed.
    /// </summary>
    public UIVipShop.Type uiType = UIVipShop.Type.VIP;

    /// <summary>
    /// Fixed pay slots assigned in the inspector; InitPay fills slot i from the i-th entry of the
    /// reply.
    /// </summary>
    public List<UIPayItemMsg> payItemList = new List<UIPayItemMsg>();

    /// <summary>
    /// Rows built for the shop page, kept so the next rebuild or OnExit can destroy them.
    /// </summary>
    private List<GameObject> shopMsgList = new List<GameObject>();

    private void Awake()
    {
        UIVipShop.instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        // The handler receives every packet; AnsNetWork ignores all ids except the VIP prize
        // result and the shop data.
        NetworkMgr.instance.AddDelegatePacketProc(new PacketProc(this.AnsNetWork));
        // Buttons that share a handler are told apart inside it through UIButton.current.
        EventDelegate.Add(this.bt_getGift.onClick, new EventDelegate.Callback(this.OnGet));
        EventDelegate.Add(this.bt_pay.onClick, new EventDelegate.Callback(this.OnChange));
        EventDelegate.Add(this.bt_pay2.onClick, new EventDelegate.Callback(this.OnChange));
        EventDelegate.Add(this.bt_shop.onClick, new EventDelegate.Callback(this.OnChange));
        EventDelegate.Add(this.bt_vip.onClick, new EventDelegate.Callback(this.OnChange));
        EventDelegate.Add(this.bt_hero.onClick, new EventDelegate.Callback(this.OnChangeShop));
        EventDelegate.Add(this.bt_eq.onClick, new EventDelegate.Callback(this.OnChangeShop));
        EventDelegate.Add(this.bt_gem.onClick, new EventDelegate.Callback(this.OnChangeShop));
        EventDelegate.Add(this.bt_other.onClick, new EventDelegate.Callback(this.OnChangeShop));
        EventDelegate.Add(this.bt_frist.onClick, new EventDelegate.Callback(this.OnFrist));
        EventDelegate.Add(this.bt_buy.onClick, new EventDelegate.Callback(this.OnBuy));
        EventDelegate.Add(this.bt_roller.onClick, new EventDelegate.Callback(this.OnRoller));
        EventDelegate.Add(this.bt_nextLv.onClick, new EventDelegate.Callback(this.OnNextLv));
        EventDelegate.Add(this.bt_backLv.onClick, new EventDelegate.Callback(this.OnNextLv));
    }

    public override void OnEnter()
    {
        // Init resets the VIP page to the player's own level before the tab-specific work.
        this.Init();
        this.UpdataGold();
        this.UpdataSilver();
        switch (this.uiType)
        {
            case UIVipShop.Type.PAY:
                {
                    // Pay data is requested as category 1, subcategory 1; the page is built only
                    // when the reply arrives.
                    NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(1u, 1u);
                    break;
                }
            case UIVipShop.Type.SHOP:
                {
                    // The shop opens on subcategory 1, which matches shopType because OnExit
                    // resets it to HERO.
                    NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(2u, 1u);
                    break;
                }
            case UIVipShop.Type.VIP:
                {
                    // The VIP page needs no server data, since Init has already filled it.
                    break;
                }
            default:
                {
                    break;
                }
        }
        // Tab highlights follow uiType and shopType right away, before any reply arrives.
        this.SetTypeButton();
        this.SetStypeButton();
    }

	private void InitPay(ECShopDatas data)
	{
		Debuger.Log(data.Datas.Count);
		// AnsNetWork has already ordered the list by Post. This sort replaces that with Id order,
		// so slot i gets the entry with the i-th lowest Id.
		data.Datas.Sort((ECShop e1, ECShop e2) => e1.Id.CompareTo(e2.Id));
		this.go_pay.gameObject.SetActive(true);
		this.go_shop.gameObject.SetActive(false);
		this.go_vip.gameObject.SetActive(false);
		// The reply must hold at least as many entries as payItemList has slots, or the index runs
		// out of range.
		for (int i = 0; i < this.payItemList.Count; i++)
		{
			this.payItemList[i].Init(data.Datas[i]);
		}
		// Only the first slot is wired to EventClick here.
		this.payItemList[0].eventClick += new UIPayItemMsg.ClickDelegate(this.EventClick);
		this.SetFristGift();
		// Rewards for the first-purchase gift come from a fixed prize id.
		List<ConfigsData.TxtReward> reward = UIMethod.GetReward(UIConstValue.frisPayPrizeId, UIMethod.RewardType.OTHER);
		// The icon set is built only when empty, so repeat replies in one visit add no duplicates.
		if (this.go_items.Count == 0)
		{
			foreach (ConfigsData.TxtReward current in reward)
			{
				GameObject gameObject = NGUITools.AddChild(this.itemGrid.gameObject, this.go_item);
				UIItemBase component = gameObject.GetComponent<UIItemBase>();
				component.itemId = current.itemId;
				component.itemNum = current.num;
				component.Init();
				this.go_items.Add(gameObject);
			}
			// repositionNow asks the NGUI grid to lay out its new children.
			this.itemGrid.repositionNow = true;
		}
	}

    private void InitShop(ECShopDatas data)
    {
        // Puts the scroll view's position and clip offset back to a fixed start before the new
        // rows are filled.
        svPanel.transform.localPosition = Vector3.one;
        svPanel.clipOffset = Vector2.one;
		this.go_pay.gameObject.SetActive(false);
		this.go_shop.gameObject.SetActive(true);
		this.go_vip.gameObject.SetActive(false);
        // Rows from the previous category are destroyed before the new list is added.
        foreach(GameObject item in shopMsgList)
        {
            UnityEngine.Object.Destroy(item);
        }
        shopMsgList.Clear();
        foreach (ECShop current in data.Datas)
        {
            GameObject gameObject = NGUITools.AddChild(this.shopGrid.gameObject, this.go_shopMsg);
            shopMsgList.Add(gameObject);
            UIPayItemMsg component = gameObject.GetComponent<UIPayItemMsg>();
            // Each row opens the item popup through EventClick.
            component.eventClick += new UIPayItemMsg.ClickDelegate(this.EventClick);
            component.Init(current);
        }
        this.shopGrid.repositionNow = true;
    }





    public override void OnExit()
    {
		// Resets state so the next OnEnter starts on the VIP tab with the hero category, matching
		// the fixed subcategory OnEnter sends.
		this.shopType = ShopType.HERO;
        this.uiType = UIVipShop.Type.VIP;
        foreach (GameObject shopMsg in shopMsgList)
        {
            UnityEngine.Object.Destroy(shopMsg);
        }
        shopMsgList.Clear();
        this.go_shop.SetActive(false);
        this.go_vip.SetActive(true);
        this.go_pay.SetActive(false);
        // Clearing go_items lets InitPay build the first-purchase icons again on the next visit.
        foreach (GameObject current in this.go_items)
        {
            UnityEngine.Object.Destroy(current);
        }
        this.go_items.Clear();
    }

    public void Init()
    {
        this.UpdateVIPExp();
		this.ShowVipInfo(UIGlobal.playerdata.Vip.Lv);
        this.SetRollerSign();
    }

    public void UpdateVIPExp()
    {
        // Below the top level, the bar shows progress between the current and next level
        // thresholds taken from cfg_vip.
        if (UIGlobal.playerdata.Vip.Lv < UIConstValue.MaxVipLv)
        {
            // Example: thresholds of 100 at the current level and 300 at the next, with Rmb 160,
            // give (160 - 100) / (300 - 100) = 0.3.
            this.sl_vipExp.value = (UIGlobal.playerdata.Vip.Rmb - (float)ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].needGlod) / (float)(ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv + 1u].needGlod - ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].needGlod);
            // Amount still required; with the same numbers, 300 - 160 = 140, shown with the next
            // level number through text 52078.
            int num = (int)ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv + 1u].needGlod - (int)UIGlobal.playerdata.Vip.Rmb;
            this.lb_nextNeed.text = UIMethod.LoadUIText(52078, new string[]
			{
				num.ToString(),
				UIConstValue.Yellow + (UIGlobal.playerdata.Vip.Lv + 1u)
			});
        }
        else
        {
            // At the top level the bar is full and a fixed text replaces the requirement.
            this.sl_vipExp.value = 1f;
            this.lb_nextNeed.text = UIMethod.LoadUIText(52102);
        }
        this.lb_vipLv.text = UIGlobal.playerdata.Vip.Lv.ToString();
    }

    public void ShowVipInfo()
    {
        // Redraws the page for lvPrize, the level already on view.
        this.ShowVipInfo(this.lvPrize);
    }

    private void ShowVipInfo(uint vipLv)
    {
        // cfg_vip is indexed by VIP level, so vipLv must be a level present in the table.
        ConfigsData.TxtVip txtVip = ConfigsData.cfg_vip[vipLv];
        this.lb_Lv.text = vipLv.ToString();
        // Seven benefit lines, each value wrapped in the Greed colour code and closed by the NGUI
        // "[-]" colour end tag.
        this.lb_info.text = UIMethod.LoadUIText(53001, UIConstValue.Greed + txtVip.buySilverTime +"[-]") + "\n" + UIMethod.LoadUIText(53002, UIConstValue.Greed + txtVip.buyPowerTime +"[-]") + "\n" + UIMethod.LoadUIText(53003, UIConstValue.Greed + txtVip.buyChallengeTime +"[-]") + "\n" + UIMethod.LoadUIText(53004, UIConstValue.Greed + txtVip.buyWantedTime +"[-]") + "\n" + UIMethod.LoadUIText(53005, UIConstValue.Greed + txtVip.buyArenaTime +"[-]") + "\n" + UIMethod.LoadUIText(53006, UIConstValue.Greed + txtVip.treeExp +"[-]") + "\n" + UIMethod.LoadUIText(53007, UIConstValue.Greed + txtVip.rollerTime +"[-]") + "\n";
        for (int i = 0; i < this.giftItems.Count; i++)
        {
            UnityEngine.Object.Destroy(this.giftItems[i]);
        }
        this.giftItems.Clear();
        // A reward id of zero means the level has no gift, and a fixed message takes the place of
        // the icons.
        if (txtVip.oneRewares != 0u)
        {
            List<ConfigsData.TxtReward> reward = UIMethod.GetReward(txtVip.oneRewares, UIMethod.RewardType.OTHER);
            for (int j = 0; j < reward.Count; j++)
            {
                GameObject gameObject = NGUITools.AddChild(this.giftGrid.gameObject, this.go_giftItem);
                UIItemBase component = gameObject.GetComponent<UIItemBase>();
                component.itemId = reward[j].itemId;
                component.itemNum = reward[j].num;
                component.Init();
                this.giftItems.Add(gameObject);
            }
            this.giftGrid.repositionNow = true;
            this.lb_vipGift.text = UIConstValue.Greed + "VIP." + vipLv + UIConstValue.Orange + "专属礼包";
        }
        else
        {
            this.lb_vipGift.text = UIConstValue.Orange + "\n\n您现在不是VIP\n\n没有专属礼包可领取";
        }
        // lvPrize is set only after the page is built, and the button and arrow updates below read
        // it.
        this.lvPrize = vipLv;
        this.SetVipPrizeButton();
        this.UpdateNextAndBackSign();
        for (int k = 0; k < this.n_giftItems.Count; k++)
        {
            UnityEngine.Object.Destroy(this.n_giftItems[k]);
        }
        this.n_giftItems.Clear();
        // The next-level preview is skipped at the top level, which leaves its grid empty.
        if (vipLv + 1u <= UIConstValue.MaxVipLv)
        {
            ConfigsData.TxtVip txtVip2 = ConfigsData.cfg_vip[vipLv + 1u];
            List<ConfigsData.TxtReward> reward2 = UIMethod.GetReward(txtVip2.oneRewares, UIMethod.RewardType.OTHER);
            for (int l = 0; l < reward2.Count; l++)
            {
                GameObject gameObject2 = NGUITools.AddChild(this.n_giftGrid.gameObject, this.go_giftItem);
                UIItemBase component2 = gameObject2.GetComponent<UIItemBase>();
                component2.itemId = reward2[l].itemId;
                component2.itemNum = reward2[l].num;
                component2.Init();
                this.n_giftItems.Add(gameObject2);
            }
            this.n_giftGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// The claim button shows only when all of these hold: the player has reached the viewed level,
    /// GetBinary reports 0 for that level in LvPrize, the player's VIP level is above 0, and the
    /// level has a gift.
    /// </summary>
    public void SetVipPrizeButton()
    {
        if (UIGlobal.playerdata.Vip.Lv >= this.lvPrize && UIMethod.GetBinary(UIGlobal.playerdata.Vip.LvPrize, (int)this.lvPrize) == 0u && UIGlobal.playerdata.Vip.Lv != 0u && ConfigsData.cfg_vip[this.lvPrize].oneRewares != 0u)
        {
            this.bt_getGift.gameObject.SetActive(true);
            this.go_hasGetGift.SetActive(false);
        }
        else
        {
            this.bt_getGift.gameObject.SetActive(false);
            // Otherwise a claimed marker shows when GetBinary reports 1, so an unreached or
            // giftless level shows neither.
            if (UIMethod.GetBinary(UIGlobal.playerdata.Vip.LvPrize, (int)this.lvPrize) == 1u)
            {
                this.go_hasGetGift.SetActive(true);
            }
            else
            {
                this.go_hasGetGift.SetActive(false);
            }
        }
    }

    private void OnNextLv()
    {
        // true slides the page out to the left, as for a forward step; false slides it to the
        // right.
        bool next = true;
        if (UIButton.current == this.bt_nextLv)
        {
            // Stepping forward past MaxVipLv wraps to level 0, and stepping back from 0 wraps to
            // MaxVipLv.
            if (this.lvPrize < UIConstValue.MaxVipLv)
            {
                this.lvPrize += 1u;
            }
            else
            {
                this.lvPrize = 0u;
            }
            next = true;
        }
        else
        {
            if (UIButton.current == this.bt_backLv)
            {
                if (this.lvPrize > 0u)
                {
                    this.lvPrize -= 1u;
                }
                else
                {
                    this.lvPrize = UIConstValue.MaxVipLv;
                }
                next = false;
            }
        }
        // Copy clones the page while it still shows the old level and slides the clone out.
        // ShowVipInfo then redraws the original, and Play slides it in from the opposite side.
        this.giftAmin.Copy(next);
        this.ShowVipInfo();
        this.giftAmin.Play(next);
    }

    private void OnGet()
    {
        // Claims the gift of the viewed level, which may differ from the player's own. The outcome
        // comes back as ID_VipPrize.
        NetworkMgr.m_pSend.SEND_CG_REQ_VIP_PRIZE(2u, this.lvPrize);
    }

    private void OnChange()
    {
        // Both pay buttons lead to the same tab.
        if (UIButton.current == this.bt_pay || UIButton.current == this.bt_pay2)
        {
            this.bt_vip.isEnabled = true;
            this.bt_pay.isEnabled = false;
            this.bt_shop.isEnabled = true;
            this.uiType = UIVipShop.Type.PAY;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(1u, 1u);
        }
        else if (UIButton.current == this.bt_shop)
        {
            this.bt_vip.isEnabled = true;
            this.bt_shop.isEnabled = false;
            this.bt_pay.isEnabled = true;
            this.uiType = UIVipShop.Type.SHOP;
            // Shop requests use the remembered category, so coming back to this tab reopens the
            // last category chosen.
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(2u, (uint)this.shopType);
        }
        else if (UIButton.current == this.bt_vip)
        {
            this.bt_vip.isEnabled = false;
            this.bt_shop.isEnabled = true;
            this.bt_pay.isEnabled = true;
            this.uiType = UIVipShop.Type.VIP;
            // The VIP tab switches panels locally without a request.
            this.go_pay.SetActive(false);
            this.go_shop.SetActive(false);
            this.go_vip.SetActive(true);
        }
        // SetTypeButton repeats the enable states set above and also moves the current-tab
        // markers.
        this.SetTypeButton();
    }

    private void OnChangeShop()
    {
        // Each category sends its ShopType value as the second argument: HERO 1, GEM 2, EQ 3,
        // OTHER 4. The page is rebuilt when the reply arrives.
        if (UIButton.current == this.bt_hero)
        {
			this.shopType = ShopType.HERO;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(2u, 1u);
        }
        else if (UIButton.current == this.bt_gem)
        {
			this.shopType = ShopType.GEM;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(2u, 2u);
        }
        else if (UIButton.current == this.bt_eq)
        {
			this.shopType = ShopType.EQ;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(2u, 3u);
        }
        else if (UIButton.current == this.bt_other)
        {
			this.shopType = ShopType.OTHER;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(2u, 4u);
        }
        this.SetStypeButton();
    }





    /// <summary>
    /// One tab button is disabled to mark the current tab, and only that tab's marker is shown.
    /// </summary>
    private void SetTypeButton()
    {
        switch (this.uiType)
        {
            case UIVipShop.Type.PAY:
                {
                    this.bt_pay.isEnabled = false;
                    this.bt_shop.isEnabled = true;
                    this.bt_vip.isEnabled = true;
                    this.go_curVip.SetActive(false);
                    this.go_curShop.SetActive(false);
                    this.go_curPay.SetActive(true);
                    return;
                }
            case UIVipShop.Type.SHOP:
                {
                    this.bt_pay.isEnabled = true;
                    this.bt_shop.isEnabled = false;
                    this.bt_vip.isEnabled = true;
                    this.go_curPay.SetActive(false);
                    this.go_curShop.SetActive(true);
                    this.go_curVip.SetActive(false);
                    return;
                }
            case UIVipShop.Type.VIP:
                {
                    this.bt_pay.isEnabled = true;
                    this.bt_shop.isEnabled = true;
                    this.bt_vip.isEnabled = false;
                    this.go_curPay.SetActive(false);
                    this.go_curShop.SetActive(false);
                    this.go_curVip.SetActive(true);
                    return;
                }
            default:
                {
                    return;
                }
        }
    }

    /// <summary>
    /// The current category's button is disabled, its current marker shown and its old marker
    /// hidden; the other three get the reverse.
    /// </summary>
    private void SetStypeButton()
    {
        switch (this.shopType)
        {
            case ShopType.EQ:
                {
                    this.bt_hero.isEnabled = true;
                    this.bt_gem.isEnabled = true;
                    this.bt_eq.isEnabled = false;
                    this.bt_other.isEnabled = true;
                    this.go_curEq.SetActive(true);
                    this.go_curGem.SetActive(false);
                    this.go_curHero.SetActive(false);
                    this.go_curOther.SetActive(false);
                    this.go_oldEq.SetActive(false);
                    this.go_oldGem.SetActive(true);
                    this.go_oldHero.SetActive(true);
                    this.go_oldOther.SetActive(true);
                    return;
                }
            case ShopType.GEM:
                {
				    this.bt_hero.isEnabled = true;
                    this.bt_gem.isEnabled = false;
                    this.bt_eq.isEnabled = true;
                    this.bt_other.isEnabled = true;
                    this.go_curEq.SetActive(false);
                    this.go_curGem.SetActive(true);
                    this.go_curHero.SetActive(false);
                    this.go_curOther.SetActive(false);
                    this.go_oldEq.SetActive(true);
                    this.go_oldGem.SetActive(false);
                    this.go_oldHero.SetActive(true);
                    this.go_oldOther.SetActive(true);
                    return;
                }
            case ShopType.HERO:
                {
				    this.bt_hero.isEnabled = false;
                    this.bt_gem.isEnabled = true;
                    this.bt_eq.isEnabled = true;
                    this.bt_other.isEnabled = true;
                    this.go_curEq.SetActive(false);
                    this.go_curGem.SetActive(false);
                    this.go_curHero.SetActive(true);
                    this.go_curOther.SetActive(false);
                    this.go_oldEq.SetActive(true);
                    this.go_oldGem.SetActive(true);
                    this.go_oldHero.SetActive(false);
                    this.go_oldOther.SetActive(true);
                    return;
                }
            case ShopType.OTHER:
                {
				    this.bt_hero.isEnabled = true;
                    this.bt_gem.isEnabled = true;
                    this.bt_eq.isEnabled = true;
                    this.bt_other.isEnabled = false;
                    this.go_curEq.SetActive(false);
                    this.go_curGem.SetActive(false);
                    this.go_curHero.SetActive(false);
                    this.go_curOther.SetActive(true);
                    this.go_oldEq.SetActive(true);
                    this.go_oldGem.SetActive(true);
                    this.go_oldHero.SetActive(true);
                    this.go_oldOther.SetActive(false);
                    return;
                }
            default:
                {
                    return;
                }
        }
    }

    public void SetFristGift()
    {
        // FirstGift 0 hides both the button and the marker, 1 shows the claim button and 2 shows
        // the claimed marker. Any other value leaves them as they were.
        if (UIGlobal.playerdata.FirstGift == 0u)
        {
            this.bt_frist.gameObject.SetActive(false);
            this.go_hasGet.gameObject.SetActive(false);
            return;
        }
        if (UIGlobal.playerdata.FirstGift == 1u)
        {
            this.bt_frist.gameObject.SetActive(true);
            this.go_hasGet.gameObject.SetActive(false);
            return;
        }
        if (UIGlobal.playerdata.FirstGift == 2u)
        {
            this.bt_frist.gameObject.SetActive(false);
            this.go_hasGet.gameObject.SetActive(true);
            return;
        }
    }

    private void OnFrist()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GetFirstGift);
    }

    /// <summary>
    /// Needs curECShop to have been set by EventClick.
    /// </summary>
    private void OnBuy()
    {
        // Type 2 entries are bought with gold. The balance is checked first, and on a shortfall
        // tip 11801 shows and nothing is sent.
        if (this.curECShop.Type == 2u)
        {
            if (UIGlobal.playerdata.Gold >= this.curECShop.Sprice)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_BUY_ECSHOP_ITEM(this.curECShop.Id);
                return;
            }
            UIBoxManager.instance.CommonTips(11801u);
            return;
        }
        else
        {
			// Other types go through the billing request, and the title and amount stored in
			// GameSDKConfig describe the purchase.
			GameSDKConfig.Buytitle = "月卡_" + curECShop.Num;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_BUY_BILL(GameSDKConfig.PT_ID, this.curECShop.Id);
			GameSDKConfig.amount = curECShop.Sprice;
        }
    }

    private void OnRoller()
    {
        // Opens the lucky roller through a coroutine after a very short delay.
        base.StartCoroutine(UIQuickEnter.EnterLuckyRoller(0.001f));
    }



    private void AnsNetWork(int id, Stream body)
    {
        MsgId msgId = (MsgId)id;
        switch (msgId)
        {
            case MsgId.ID_VipPrize:
                {
                    Debuger.Log("VipPrize");
                    VipPrize vipPrize = new VipPrize();
                    VipPrize.Deserialize(body, vipPrize);
                    // Result codes 0 to 3 each show their own tip; any other code shows nothing,
                    // and the page is not redrawn here.
                    if (vipPrize.Result == 0u)
                    {
                        UIBoxManager.instance.CommonTips(12117u);
                    }
                    if (vipPrize.Result == 1u)
                    {
                        UIBoxManager.instance.CommonTips(12118u);
                    }
                    if (vipPrize.Result == 2u)
                    {
                        UIBoxManager.instance.CommonTips(12119u);
                    }
                    if (vipPrize.Result == 3u)
                    {
                        UIBoxManager.instance.CommonTips(12120u);
                    }
                    return;
                }
            case MsgId.ID_ECShopDatas:
                {
                    Debuger.Log("ECShopDatas");
                    ECShopDatas eCShopDatas = new ECShopDatas();
                    ECShopDatas.Deserialize(body, eCShopDatas);
                    // Entries are sorted by Post before display; InitPay later re-sorts its copy
                    // by Id.
                    eCShopDatas.Datas.Sort((ECShop e1, ECShop e2) => e1.Post.CompareTo(e2.Post));
                    // uiType is read on arrival, so a reply that lands after a switch to the VIP
                    // tab is dropped.
                    switch (this.uiType)
                    {
                        case UIVipShop.Type.PAY:
                            {
                                this.InitPay(eCShopDatas);
                                return;
                            }
                        case UIVipShop.Type.SHOP:
                            {
                                this.InitShop(eCShopDatas);
                                return;
                            }
                        case UIVipShop.Type.VIP:
                            {
                                return;
                            }
                        default:
                            {
                                return;
                            }
                    }
                }
            default:
                {
                    return;
                }
        }
    }

    /// <summary>
    /// Shows the popup for the clicked entry and stores the entry for OnBuy.
    /// </summary>
    private void EventClick(ECShop ecs)
    {
        Debuger.Log("click");
        this.curECShop = ecs;
        this.popItemMsg.itemId = ecs.ItemId;
        this.popItemMsg.Init();
        this.popItemMsg.lb_num.text = UIMethod.LoadUIText(52093) + "：" + ecs.Num;
        // Type 1 prices use format text 54001; other types show a label followed by the raw price.
        if (ecs.Type == 1u)
        {
            this.popItemMsg.lb_sellMoney.text = UIMethod.LoadUIText(54001, ecs.Sprice.ToString());
        }
        else
        {
            this.popItemMsg.lb_sellMoney.text = UIMethod.LoadUIText(52095) + "：" + ecs.Sprice;
        }
        this.popItemMsg.gameObject.SetActive(true);
    }

    public void UpdataGold()
    {
        this.lb_gold.text = UIGlobal.playerdata.Gold.ToString();
    }

    public void UpdataSilver()
    {
        // Silver is formatted through UIMethod.SetNum, while gold is shown as its raw number.
        this.lb_silver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
    }

    public void SetRollerSign()
    {
        // The roller marker shows while CycleNum is above zero.
        if (UIGlobal.playerdata.Vip.CycleNum > 0u)
        {
            this.go_rollerSign.SetActive(true);
            return;
        }
        this.go_rollerSign.SetActive(false);
    }

    /// <summary>
    /// The back sign lights if any level from 1 to lvPrize - 1 has been reached but GetBinary
    /// reports 0 for it. The next sign does the same for levels above lvPrize up to MaxVipLv.
    /// </summary>
    private void UpdateNextAndBackSign()
    {
        bool flag = false;
        bool flag2 = false;

        // Example: a player at level 5 viewing level 3, with level 4 unclaimed and levels 1 and 2
        // claimed, lights only the next sign. Level 0 is never scanned.
        for (int i = 1; (long)i < (long)((ulong)this.lvPrize); i++)
        {
            if ((long)((ulong)UIGlobal.playerdata.Vip.Lv) >= (long)i && UIMethod.GetBinary(UIGlobal.playerdata.Vip.LvPrize, i) == 0u)
            {
                flag2 = true;
                break;
            }
        }
        for (int j = (int)UIConstValue.MaxVipLv; j > (long)((ulong)this.lvPrize); j--)
        {
            if ((long)((ulong)UIGlobal.playerdata.Vip.Lv) >= (long)j && UIMethod.GetBinary(UIGlobal.playerdata.Vip.LvPrize, j) == 0u)
            {
                flag = true;
                break;
            }
        }
        this.go_backSign.SetActive(flag2);
        this.go_nextSign.SetActive(flag);
    }

    private void SetNull()
    {
        // Drops references to scene objects once OnDestroy has detached the handlers.
        this.sl_vipExp = null;
        this.lb_vipLv = null;
        this.lb_giftName = null;
        this.lb_getLv = null;
        this.lb_nextNeed = null;
        this.bt_pay = null;
        this.bt_getGift = null;
        this.go_shop = null;
        this.go_vip = null;
        this.lb_info = null;
        this.lb_Lv = null;
        this.bt_hero = null;
        this.bt_gem = null;
        this.bt_eq = null;
        this.bt_other = null;
        this.go_curEq = null;
        this.go_curGem = null;
        this.go_curHero = null;
        this.go_curOther = null;
        this.go_oldEq = null;
        this.go_oldGem = null;
        this.go_oldHero = null;
        this.go_oldOther = null;
        this.bt_pay = null;
        this.bt_shop = null;
        this.bt_vip = null;
        this.go_curVip = null;
        this.go_curShop = null;
        this.go_curPay = null;
        this.bt_pay2 = null;
        this.lb_silver = null;
        this.lb_gold = null;
        this.svPanel = null;
        this.bt_buy = null;
        this.popItemMsg = null;
        this.go_item = null;
        this.itemGrid = null;
        this.go_items = null;
        this.go_backSign = null;
        this.go_nextSign = null;
    }



	private void OnDestroy ()
	{
		// Either manager may already be gone during teardown, so each is checked before use.
		if (UIManager.instance != null) {
			UIManager.instance.UnRegisterUI (base.GetType().Name);
		}
		UIVipShop.instance = null;
		if (NetworkMgr.instance != null) {
			NetworkMgr.instance.DelDelegatePacketProc (new PacketProc (this.AnsNetWork));
		}
		this.SetNull ();
	}

    /// <summary>
    /// Values 1 to 3 label the tabs, while ShopType values double as the shop category numbers sent
    /// to the server.
    /// </summary>
    public enum Type
    {
        PAY = 1,
        SHOP,
        VIP
    }

    public enum ShopType
    {
        HERO = 1,
        GEM,
        EQ,
        OTHER
    }
}
