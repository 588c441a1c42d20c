/*
 * Shows one shop offer from ConfigsData.cfg_gentryShop selected by mType: original and sale price,
 * a value multiple, title, VIP requirement, reward items and a buy button. SetType sets mType
 * before the screen enters, because OnEnter calls Init, which reads it; if SetType is not called,
 * the value stays at 1 or whatever was set last. Type 1 shows no countdown and uses the Opengentry
 * flag for buyability; every other type runs a once-per-second countdown and uses Dategentry.
 * OnBuy checks VIP level and gold locally before sending the purchase request, and OnExit destroys
 * the item objects and stops the countdown.
 */
using UnityEngine;
using Msg;
using System.Collections.Generic;
using System;

public class UIGentryActivity : UIBase
{
    public UIButton bt_buy;				//购买
    public UILabel lb_prices;			//原始价格
    public UILabel lb_curPrices;		//特价
	public UILabel lb_multiple;		//倍数

    public static UIGentryActivity instance;
    public UILabel lb_title;			//标题
    public UILabel lb_time;  			//时间
    public GameObject go_item;		//商品
    public UIGrid itemGrid;			//商品网格
    public UILabel lb_vip;           //vip限制

    /// <summary>
    /// Spawned reward objects, kept so they can be destroyed on re-init and on exit.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();		//显示的商品


    /// <summary>
    /// Defaults to 1, the type commented as server-opening.
    /// </summary>
    private uint mType = 1;       //显示类型


    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        EventDelegate.Add(bt_buy.onClick, OnBuy);
    }
    public override void OnEnter()
    {
        Init();
    }
    public override void OnExit()
    {
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i]);
        }
        items.Clear();
        // Stops the countdown started in Init and blanks the labels it and Init fill.
        CancelInvoke("SetTimeActivity");
        lb_time.text = string.Empty;
        lb_multiple.text = string.Empty;
    }
    /// <summary>
    /// 设置显示类型
    /// </summary>
    /// <param name="type"></param>
    public void SetType(uint type)
    {
        mType = type;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        ConfigsData.TxtGentryShop item = ConfigsData.cfg_gentryShop[mType];
        lb_prices.text = item.prices.ToString();
        lb_curPrices.text = item.curPrices.ToString();
        // Original price divided by sale price, e.g. prices 300 and curPrices 100 give "3"
        // followed by the offer text.
        lb_multiple.text = item.prices / item.curPrices + "倍超值优惠";
        lb_title.text = item.desc;
        lb_vip.text = "VIP" + item.vipLv + "可购买";


        List<ConfigsData.TxtReward> rewards = UIMethod.GetReward(item.itemReward, UIMethod.RewardType.OTHER);
        // Previous reward objects are destroyed first so repeated Init calls do not stack items.
        for (int j = 0; j < items.Count; j++)
        {
            Destroy(items[j]);
        }
        items.Clear();
        Debuger.Log(rewards.Count);
        for (int i = 0; i < rewards.Count; i++)
        {
            GameObject go = NGUITools.AddChild(itemGrid.gameObject, go_item);
            items.Add(go);
            UIItemBase uiitem = go.GetComponent<UIItemBase>();
            // Id and count must be set before uiitem.Init() so the item renders the right reward.
            uiitem.itemId = rewards[i].itemId;
            uiitem.itemNum = rewards[i].num;
            uiitem.Init();
        }
        itemGrid.repositionNow = true;
        SetHasGet();
        bt_buy.isEnabled = true;
        if (mType == 1)//开服
        {
            lb_time.text = string.Empty;
        }
        else
        {
            // Cancelling first keeps a single repeating timer when Init runs again; a delay of 0
            // fills the label at once, then it refreshes every second.
            CancelInvoke("SetTimeActivity");
            InvokeRepeating("SetTimeActivity", 0, 1);
        }
    }
    /// <summary>
    /// 购买
    /// </summary>
    void OnBuy()
    {
        // VIP level is checked before gold, so a player short on both sees only the VIP tip;
        // neither failure sends a request.
        if (UIGlobal.playerdata.Vip.Lv >=  ConfigsData.cfg_gentryShop[mType].vipLv)
        {
            if (UIGlobal.playerdata.Gold >= ConfigsData.cfg_gentryShop[mType].curPrices)
            {
                Debuger.Log(mType);
                NetworkMgr.m_pSend.SEND_CG_BUY_GENTRY_SHOP(mType);
            }
            else
            {
                UIBoxManager.instance.CommonTips("金币不足");
            }
        }
        else
        {
            UIBoxManager.instance.CommonTips("VIP等级不足");
        }
    }
    void SetTimeOpne()
    {
    }

    /// <summary>
    /// 设置限时QG时间
    /// </summary>
    void SetTimeActivity()
    {
        ActControl act = UIMethod.GetActControlsTime(UIConstValue.ActivityEvent.GENTRYACTIVITY);//活动开启时间
        // While UITimer.second is before OverTime the remaining time is shown as days plus
        // unpadded hours, minutes and seconds, e.g. 1天3:5:9; otherwise the label reads as ended
        // and buying is disabled on each tick.
        if (UITimer.second < act.OverTime) //活动是否开启
        {
            DateTime time = UITimer.TimeChange(act.OverTime);
            TimeSpan ts = time.Subtract(UITimer.ServerTime);
            lb_time.text = ts.Days + "天" + ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
        }
        else
        {
            lb_time.text = "活动已结束";
            bt_buy.isEnabled = false;
        }
    }

    /// <summary>
    /// 设置是否可以购买
    /// </summary>
    public void SetHasGet()
    {
        // A flag of 0 means the offer can still be bought and any other value disables the button;
        // type 1 reads Opengentry and all other types read Dategentry.
        if (mType == 1)//开服
        {
            if (UIGlobal.activityInfo.Opengentry == 0)
            {
                bt_buy.isEnabled = true;
            }
            else
            {
                bt_buy.isEnabled = false;
            }
        }
        else//神秘
        {
            if (UIGlobal.activityInfo.Dategentry == 0)
            {
                bt_buy.isEnabled = true;
            }
            else
            {
                bt_buy.isEnabled = false;
            }
        }
    }

    void OnDestroy()
    {
        // Unregistering is skipped when no UIManager instance exists.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
    }
}
