/*
 * Shows an equipment strengthening panel and sends strengthen requests. A caller first passes the
 * chosen slot to SetStartValue, which caches the item id and level. OnEnter then runs Init, which
 * fills the item cell, the current and next level stat columns from the item config, and the
 * silver cost from NeedMoney. The two buttons, wired in Start, check the player's level, the
 * unlock level and silver before sending a request for 1 or 10 levels. IntesifySucceed is public
 * and pops one gain tip per count it is given; the static instance lives from Awake to OnDestroy.
 */
using UnityEngine;
using Msg;

public class UIIntesify : UIBase
{
	public UIItemBase itemMsg;
	public UIButton bt_intesify,bt_intesify_ten;
	public UILabel lb_left,lb_right,lb_quality,lb_needMoney,lb_hasSilver,lb_info1;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it refers to a panel only while one exists.
	/// </summary>
	public static UIIntesify instance;

    /// <summary>
    /// Slot saved by SetStartValue; IntesifySucceed reads its Slot number to choose which stat name
    /// the gain tip shows.
    /// </summary>
    private EqSlot mEqSlot;		//强化装备

	/// <summary>
	/// Equipment id and strengthen level copied in SetStartValue; Init and NeedMoney read only
	/// these, so a new level shows only after SetStartValue runs again before Init.
	/// </summary>
	private uint itemId;
	private uint itemLv;

	private void Awake()
	{
		instance = this;

		// OnDestroy unregisters by this type's name, so the pair must stay matched.
		UIManager.instance.RegisterUI(this);
	}

	protected override void Start() 
	{
        base.Start();

        // Both buttons pass the same checks; they differ only in the count, 1 or 10, sent with the
        // request.
        EventDelegate.Add(bt_intesify.onClick, OnIntesify);
        EventDelegate.Add(bt_intesify_ten.onClick, OnIntesify_Ten);
	}

	public override void OnEnter()
	{	
		// Init reads itemId and itemLv, so SetStartValue must have been called before the panel is
		// entered.
		Init();
	}

	public override void OnExit()
	{
		
	}

	/// <summary>
	/// Must run before Init: it also copies id and level into itemMsg, whose own Init draws the
	/// icon from them.
	/// </summary>
	public void SetStartValue(EqSlot eqslot)
	{
		itemId = eqslot.Eq.Id;
		itemLv = eqslot.Eq.Lv;
		itemMsg.itemId = eqslot.Eq.Id;
		itemMsg.itemLv = eqslot.Eq.Lv;

		mEqSlot = eqslot;
	}

	public void Init()
	{
		itemMsg.Init();
		// Config row for the equipment; every stat row below reads its base value and the
		// per-level step Strent from it.
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);

		lb_quality.text = UIMethod.LoadUIText(20057)+" "+msg.Quality;

		// Left column is the current level, right column the next; at level 3 the headers read 3
		// and 4.
		lb_left.text = UIMethod.LoadUIText(20058) + " "+ itemLv + "\n";
		lb_right.text = (itemLv+1).ToString() + "\n";

        //装备属性 ----------------强化增幅
        lb_info1.text = string.Empty;	//属性类型 + 强化前属性 + 强化后属性
		// Each nonzero base stat adds one row: current value is base + level × Strent, next is
		// base + (level + 1) × Strent. Example: Con 100, Strent 5, level 3 gives 115 left and 120
		// right. The float cast makes the sum a float.
		if(msg.Con!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50041) + " " + (msg.Con + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Con + (float)(itemLv+1) * msg.Strent) + "\n";

            lb_info1.text += UIMethod.LoadUIText(50041) + " " + (msg.Con + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Attack!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50042) + " " + (msg.Attack + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Attack + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50042) + " " + (msg.Attack + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Phydef!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50043) + " " + (msg.Phydef + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Phydef + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50043) + " " + (msg.Phydef + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Magdef!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50044) + " " + (msg.Magdef + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Magdef + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50044) + " " + (msg.Magdef + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Blo!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50045) + " " + (msg.Blo + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Blo + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50045) + " " + (msg.Blo + (float)itemLv * msg.Strent) + "\n";

		}
		if(msg.Cri!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50046) + " " + (msg.Cri + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Cri + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50046) + " " + (msg.Cri + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Criadd!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50047) + " " + (msg.Criadd + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Criadd + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50047) + " " + (msg.Criadd + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Hit!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50048) + " " + (msg.Hit + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Hit + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50048) + " " + (msg.Hit + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Pen!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50049) + " " + (msg.Pen + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Pen + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50049) + " " + (msg.Pen + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Rat!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50050) + " " + (msg.Rat + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Rat + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50050) + " " + (msg.Rat + (float)itemLv * msg.Strent) + "\n";
		}
		if(msg.Res!=0)
		{
            lb_left.text += UIMethod.LoadUIText(50051) + " " + (msg.Res + (float)itemLv * msg.Strent) + "\n";
            lb_right.text += (msg.Res + (float)(itemLv + 1) * msg.Strent) + "\n";
            lb_info1.text = UIMethod.LoadUIText(50051) + " " + (msg.Res + (float)itemLv * msg.Strent) + "\n";
		}

		// Silver on hand is formatted by SetNum; the cost label shows NeedMoney for the next
		// level.
		lb_hasSilver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
		lb_needMoney.text = UIMethod.LoadUIText(52041)+" "+ NeedMoney();
	}

	/// <summary>
	/// Cost of the next step: takes the row keyed by itemLv + 1 and the column for the item's color
	/// 1 to 5. Example: a color 3 item at level 4 reads cfg_IntesifyMoney[5].color3. Color 6, or
	/// any value outside 1 to 6, leaves the cost at 0.
	/// </summary>
	private uint NeedMoney()
	{
		uint needsilver = 0;
		switch(ConfigsData.GetItemData(itemId).Color)
		{
			case 1://白
				needsilver = ConfigsData.cfg_IntesifyMoney[itemLv+1].color1;
				break;
			case 2://绿
				needsilver = ConfigsData.cfg_IntesifyMoney[itemLv+1].color2;
				break;
			case 3://蓝
				needsilver = ConfigsData.cfg_IntesifyMoney[itemLv+1].color3;
				break;
			case 4://紫
				needsilver = ConfigsData.cfg_IntesifyMoney[itemLv+1].color4;
				break;
			case 5://橙
				needsilver = ConfigsData.cfg_IntesifyMoney[itemLv+1].color5;
				break;
			case 6://金
				break;
		}
		return needsilver;
	}

	//强化
    private void OnIntesify()
	{
        // Three gates in order: strengthen level below the player's level, player at or above the
        // feature's open level, then silver covering NeedMoney; each failure shows its own tip or
        // the silver shop and sends nothing.
        if (itemLv < UIGlobal.playerdata.Lv)
        {
            if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[(uint)OpenLvType.InensifyEquip].lv)
            {
                // The request sends the team slot and the slot held by UIEquiptment.instance, not
                // mEqSlot, with a count of 1; the sound plays on sending, before any reply.
                if (NeedMoney() <= UIGlobal.playerdata.Silver)
                {
                    //强化武器
                    NetworkMgr.m_pSend.SEND_CG_REQ_EQUIPT_INTESIFY(UITeamManager.instance.currentTeamData.Slot, UIEquiptment.instance.curEqSlot.Slot, 1);
                    //强化音效
                    NGUITools.PlaySound(UISoundEffectManager.S_eqIntensify);
                }
                else
                {
                    // Too little silver opens the silver purchase box.
                    UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.SILVER);
                }
            }
            else
            {
                // Below the open level, tip 12105 is shown with the required level filled in.
                UIBoxManager.instance.CommonTips(12105, ConfigsData.cfg_openLv[(uint)OpenLvType.InensifyEquip].lv.ToString());
            }
        }
        else
        {
            // Reached when the strengthen level already equals or exceeds the player's level.
            UIBoxManager.instance.CommonTips(10202);
        }
	}

	//强化成功
	public void IntesifySucceed(int time)
	{
		// Clears the shared UIState.showIntesifySign flag before building the tip.
		UIState.showIntesifySign = false;

		//强化增幅
		string text = UIConstValue.Greed;
		// Slot numbers 1 to 4 each pick a stat name; any other slot leaves only the color prefix.
		// The text ends with the item's Strent, so Strent 5 gives the name followed by " +5".
		switch(mEqSlot.Slot)
		{
		case 1:	//武器
			text += UIMethod.LoadUIText(50042)+" +";
			break;
		case 2:	//头盔
			text += UIMethod.LoadUIText(50043)+" +";
			break;
		case 3:	//护甲
			text += UIMethod.LoadUIText(50041) + " +";
			break;
		case 4:	//鞋子
			text += UIMethod.LoadUIText(50044) + " +";
			break;
		}
        text += ConfigsData.GetItemData(itemId).Strent;

		// One bubble per count; a time of 0 or less shows none.
		for (int i = 0; i < time; i++) {
			UIPopupManager.instance.BubblingTips(text);
		}
	}

    //强化十次
    private void OnIntesify_Ten()
    {
        // Same three gates and same NeedMoney silver check as OnIntesify; the request carries a
        // count of 10 instead of 1.
        if (itemLv < UIGlobal.playerdata.Lv)
        {
            if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[(uint)OpenLvType.InensifyEquip].lv)
            {
                if (NeedMoney() <= UIGlobal.playerdata.Silver)
                {
                    //强化武器
                    NetworkMgr.m_pSend.SEND_CG_REQ_EQUIPT_INTESIFY(UITeamManager.instance.currentTeamData.Slot, UIEquiptment.instance.curEqSlot.Slot, 10);
                    //强化音效
                    NGUITools.PlaySound(UISoundEffectManager.S_eqIntensify);
                }
                else
                {
                    UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.SILVER);
                }
            }
            else
            {
                UIBoxManager.instance.CommonTips(12105, ConfigsData.cfg_openLv[(uint)OpenLvType.InensifyEquip].lv.ToString());
            }
        }
        else
        {
            UIBoxManager.instance.CommonTips(10202);
        }
    }

	/// <summary>
	/// Drops field references on destroy; no Unity objects are destroyed here.
	/// </summary>
	private void SetNull()
	{
		itemMsg=null;
		
		bt_intesify=null;
		bt_intesify_ten=null;
		lb_left=null;
		lb_right=null;
		lb_quality=null;
		lb_needMoney=null;
		lb_hasSilver=null;
		lb_info1=null;
        mEqSlot = null;
	}
	
	void OnDestroy()
	{
		// The null check skips unregistering when the manager instance no longer exists.
		if(UIManager.instance != null)
		{
			UIManager.instance.UnRegisterUI(this.GetType().Name);
		}
		instance = null;
		SetNull();
	}
}
