/*
 * Drives a lucky-roller panel: on open it fills the reward slots from cfg_luckyRoller and shows a
 * random tip, the VIP level, the balances and the remaining spins. A spin takes two presses of the
 * begin button around one server round trip. The first press sends the roulette request.
 * AnsNetWork then stores the rolled id and starts the wheel, and the second press stops the wheel
 * at a random angle within that id's configured range. isBegin and isWaitingReply carry this state
 * between the handlers, and PoupItem reports the reward for the same stored id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Msg;
using UnityEngine;

public class UILuckyRoller : UIBase
{
    public static UILuckyRoller instance;
    public List<UIItemBase> items = new List<UIItemBase>();
    public UIButton bt_begin;
    public UILabel lb_needSilver;
    public UIRollerAnim rollerAnim;
    public UITexture te_hero;
    public UILabel lb_silver;
    public UILabel lb_gold;
    public GameObject go_dialogue;
    public UILabel lb_tips;
    public UIButton bt_tips;
    public UILabel lb_vip;
    public UILabel lb_num;
    /// <summary>
    /// True while idle, so the next begin press starts a request; false from that press until the
    /// stopping press. UpdateSilver and UpdateGold refresh their labels only while it is true.
    /// </summary>
    bool isBegin = true;
    /// <summary>
    /// True from the request until the server's reply arrives; presses meanwhile are ignored.
    /// </summary>
    bool isWaitingReply = false;
    /// <summary>
    /// Config key of the rolled reward, set from the server reply and read by both the stopping
    /// press and PoupItem.
    /// </summary>
    uint getId = 1;

    /// <summary>
    /// Last tip id picked by SetTips; it starts at 0, so the first pick is never rejected.
    /// </summary>
    int recId;

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start ()
    {
        base.Start ();
        EventDelegate.Add(bt_begin.onClick, OnBegin); 
        // Replies are routed to AnsNetWork; OnDestroy removes this handler again.
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        DownLoadManager.instance.SetHeroCard(te_hero, 202101);
        EventDelegate.Add(bt_tips.onClick, SetTips);
    }
    public override void OnEnter()
    {
        Init();
    }
    public override void OnExit()
    {
        // Resetting here means reopening the panel starts idle, even if it was closed mid-spin or
        // while waiting for a reply.
        isBegin = true;
        isWaitingReply = false;
    }
    void Init()
    {
        go_dialogue.SetActive(true);
        if (!te_hero.mainTexture)
        {
            DownLoadManager.instance.SetHeroCard(te_hero, 202101);
        }
        int i = 0;
        // Slots are filled in the dictionary's enumeration order, so items must hold at least as
        // many entries as cfg_luckyRoller.
        foreach (var v in ConfigsData.cfg_luckyRoller)
        {
            items[i].itemId = v.Value.itemId;
            items[i].Init();
            items[i].lb_num.text = UIMethod.SetNum(v.Value.itemNum);
            i++;
        }
        // Integer Random.Range excludes its upper bound, so one of ten tip ids, 20001 through
        // 20010, is chosen.
        int rN = UnityEngine.Random.Range(20001, 20011);
        lb_tips.text = ConfigsData.cfg_boxTip[(uint)rN].cncontent;

        lb_vip.text = "Vip" + UIGlobal.playerdata.Vip.Lv;
        UpdateSilver();
        UpdateGold();
        SetNum();
    }
    
    public void SetNum()
    {
        lb_num.text = "剩余次数：" + UIGlobal.playerdata.Vip.CycleNum;
    }

    void SetTips()
    {
        int rN = UnityEngine.Random.Range(20001, 20011);
        // Redraws until the tip differs from the last one SetTips showed; the tip chosen in Init
        // is not recorded in recId.
        while (rN == recId)
        {
            rN = UnityEngine.Random.Range(20001, 20011);
        }
        recId = rN;
        lb_tips.text = ConfigsData.cfg_boxTip[(uint)rN].cncontent;
        go_dialogue.SetActive(true);
    }

    void OnBegin()
    {
        if (isBegin)
        {
            if (UIGlobal.playerdata.Vip.CycleNum > 0)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_Roulette);
                // Cleared at once so a second press is not taken as another request; a stop is
                // only accepted once the reply has arrived.
                isBegin = false;
                isWaitingReply = true;
            }
            else
            {
                UIBoxManager.instance.CommonTips(12129u);
            }
        }
        else
        {
            // A stop press before the reply arrives is dropped, because getId would still hold the
            // previous spin's id.
            if (isWaitingReply)
            {
                return;
            }
            ConfigsData.TxtLuckyRoller roller = ConfigsData.cfg_luckyRoller[getId];
            // The float overload picks an angle between the entry's minAngle and maxAngle, so the
            // stopping angle depends on the rolled id.
            float anim = UnityEngine.Random.Range(roller.minAngle, roller.maxAngle);
            rollerAnim.End(anim);
            isBegin = true;
        }
    }

    /// <summary>
    /// 设置开始按钮
    /// </summary>
    public void SetBeginButton(bool isTrue)
    {
        if (isTrue)
        {
            bt_begin.enabled = true;
        }
        else
        {
            bt_begin.enabled = false;
        }

        // The cost label shows only while idle and is hidden during a spin; the Unity null check
        // skips a label that is unassigned or destroyed.
        if (isBegin)
        {
            if (lb_needSilver)
            {
                lb_needSilver.gameObject.SetActive(true);
            }
        }
        else
        {
            if (lb_needSilver)
            {
                lb_needSilver.gameObject.SetActive(false);
            }
        }
    }

    public void UpdateSilver()
    {
        // Left unchanged while a spin is in progress; PoupItem calls this again, and the label
        // updates only if isBegin is true by then.
        if (isBegin)
        {
            lb_silver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
        }
    }

    public void UpdateGold()
    {
        if (isBegin)
        {
            lb_gold.text = UIGlobal.playerdata.Gold.ToString();
        }
    }

    void AnsNetWork(int id, Stream body)
    {
        MsgId msg = (MsgId)id;
        switch (msg)
        {
            case MsgId.ID_Roulette:
                Debuger.Log("Roulette");
                Msg.Roulette roulette = new Msg.Roulette();
                Msg.Roulette.Deserialize(body, roulette);
                getId = roulette.Id;
                Debuger.Log(roulette.Id);
                // Both flags now mean spinning, so the next begin press is taken as the stop
                // press.
                isBegin = false;
                isWaitingReply = false;
                rollerAnim.Begin();
                break;

        }
    }

    public void PoupItem()
    {
        ConfigsData.TxtLuckyRoller roller = ConfigsData.cfg_luckyRoller[getId];
        UIBoxManager.instance.CommonTips(UIConstValue.Greed + UIMethod.LoadUIText(50039) + ConfigsData.GetItemData(roller.itemId).Name + "×" + roller.itemNum);
        // For this configured item, above level 1, a reward amount larger than the player's
        // current Exp sets the level-up flag and starts the level-up coroutine.
        if (roller.itemId == 1006 && UIGlobal.playerdata.Lv > 1)
        {
            if (UIGlobal.playerdata.Exp < roller.itemNum)
            {
                UIGlobal.isLvUpNow = true;
                StartCoroutine(UIBoxManager.instance.PlayerLvUp());
            }
        }
        UpdateSilver();
        UpdateGold();
    }

    void SetNull()
    {
        items = null;
        bt_begin = null;
        lb_needSilver = null;
        rollerAnim = null;
        te_hero = null;
        lb_silver = null;
        lb_gold = null;
        go_dialogue = null;
        lb_tips = null;
        bt_tips = null;
    }

    void OnDestroy()
    {
        // Guards the case where the network manager is destroyed before this panel.
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
