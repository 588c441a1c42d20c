/*
 * Runs a paid spin-wheel panel. The first press of the begin button sends a roulette request and
 * shows the gold after the cost is taken. The server's reply stores the prize id and starts the
 * wheel animation. A second press stops the wheel at a random angle inside that prize's configured
 * range. isBegin and isWaitingReply together decide what a press does, so a stop cannot happen
 * before the reply. PoupItem reports the prize for the stored id, and a separate get button claims
 * a reward once the cycle count reaches ten.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Msg;
using DALDANOR.BQ;

public class UIOpenSerLuckyRoller : MonoBehaviour
{
    #region Public Feild
    public UIButton bt_begin;
    public UILabel lb_needSilver;
    public List<UIItemBase> items = new List<UIItemBase>();
    public UIRoller_GoldAnim rollerAnim;
    public UITexture te_hero;
    /// <summary>
    /// The gold one spin costs.
    /// </summary>
    private const uint useGold = 50;
    public UILabel lb_silver;
    public UILabel lb_gold;
    public UILabel lb_dialogue;
    public UIItemBase item;
    public UIButton bt_get;  
    #endregion
    #region  Private Filed
    private bool isBegin = true;
    /// <summary>
    /// True from the request until the server's reply arrives; presses meanwhile are ignored.
    /// </summary>
    private bool isWaitingReply = false;
    private int recId;
    /// <summary>
    /// Config key of the prize from the last server reply; both the stop branch of OnBegin and
    /// PoupItem read it.
    /// </summary>
    private uint getId = 1;
    #endregion
    void Start()
    {
        EventDelegate.Add(bt_begin.onClick, new EventDelegate.Callback(OnBegin));
        // AnsNetWork stays registered until OnDestroy removes it.
        NetworkMgr.instance.AddDelegatePacketProc(new PacketProc(AnsNetWork));
        DownLoadManager.instance.SetHeroCard(te_hero, 202101);
        EventDelegate.Add(bt_get.onClick, new EventDelegate.Callback(OnGet));       
    }
    public void OnExit()
    {
        isBegin = true;
        isWaitingReply = false;
    }
    public void Init()
    {
        if (te_hero.mainTexture == null)
        {
            DownLoadManager.instance.SetHeroCard(te_hero, 202101);
        }      
        // Slots are filled in the dictionary's enumeration order, so items must have at least as
        // many entries as there are config rows.
        int i = 0;
        foreach (var v in ConfigsData.cfg_open_goldRoller)
        {
            items[i].itemId = v.Value.itemId;
            items[i].Init();
            items[i].lb_num.text = UIMethod.SetNum(v.Value.itemNum);
            i++;          
        }
        // Spins left to the next multiple of ten: with CycleNum 23, 23 % 10 = 3, so the text shows
        // 7.
        lb_dialogue.text = UIMethod.LoadUIText(52065, (10 - UIGlobal.activityInfo.CycleNum % 10).ToString());
        UpdateItem();
        UpdateSilver();
        UpdateGold();
       
    }

    void OnBegin()
    {
        if (isBegin)
        {
            if (UIGlobal.playerdata.Gold >= useGold)
            { 
                // isBegin flips before the reply arrives; a stop is only accepted once the reply
                // has brought the new prize.
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GoldRoulette);
                isBegin = false;
                isWaitingReply = true;
                // Shows the balance minus the cost before the server confirms; UpdateGold leaves
                // this label alone while isBegin is false.
                lb_gold.text = UIMethod.SetNum(UIGlobal.playerdata.Gold - useGold);
            }
            else
            {
                UIBoxManager.instance.CommonTips(11801);
            }
        }
        else
        {
            // Request sent but no reply yet: there is no prize id to stop on, so the press is
            // dropped.
            if (isWaitingReply)
            {
                return;
            }
            ConfigsData.TxtLuckyRoller data = ConfigsData.cfg_open_goldRoller[getId];
            // The stop angle is drawn between the current prize's configured minAngle and
            // maxAngle.
            float end = Random.Range(data.minAngle, data.maxAngle);
            rollerAnim.End(end);
            isBegin = true; 
        } 
    }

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
        // The cost label is shown only while the next press would start a spin.
        if (isBegin)
        {
            lb_needSilver.gameObject.SetActive(true);
        }
        else
        {
            lb_needSilver.gameObject.SetActive(false);
        }
    }

    public void UpdateSilver()
    {
        // Skipped mid-spin so the balance shown at the start of the spin is not overwritten.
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

    public void UpdateItem()
    {
        List<ConfigsData.TxtReward> data = UIMethod.GetReward(49022, UIMethod.RewardType.OTHER);
        item.itemId = data[0].itemId;
        item.itemNum = data[0].num;
        item.Init();
        // Shows how many full groups of ten spins have been reached, e.g. CycleNum 23 gives "×2";
        // below ten it is left blank.
        item.lb_num.text = UIGlobal.activityInfo.CycleNum >= 10 ? "×" + (UIGlobal.activityInfo.CycleNum / 10) : string.Empty;
    }

    void AnsNetWork(int id, Stream body)
    {
        MsgId msgId = (MsgId)id;
        switch (msgId)
        {
            case MsgId.ID_GoldRoulette:
                {
                    Debuger.Log("GoldRoulette");
                    GoldRoulette p = new GoldRoulette();
                    GoldRoulette.Deserialize(body, p);
                    getId = p.Id;
                    Debuger.Log(p.Id);
                    // Keeps isBegin false so the next press stops the wheel, and clears the wait
                    // so that stop is accepted.
                    isBegin = false;
                    isWaitingReply = false;
                    rollerAnim.Begin();
                }
                break;
        }
    }

    public void PoupItem()
    {
        ConfigsData.TxtLuckyRoller data = ConfigsData.cfg_open_goldRoller[getId];
        UIBoxManager.instance.CommonTips(UIConstValue.Greed + UIMethod.LoadUIText(50039) + ConfigsData.GetItemData(data.itemId).Name + "×" + data.itemNum);
        if (data.itemId == 1006)
        {
            // For item id 1006, a level-up sequence starts when the level is above 1 and current
            // Exp is below the granted amount.
            if (UIGlobal.playerdata.Lv > 1 && UIGlobal.playerdata.Exp < data.itemNum)
            {
                UIGlobal.isLvUpNow = true;
                StartCoroutine(UIBoxManager.instance.PlayerLvUp());
            } 
        }
        UpdateSilver();
        UpdateGold();
        lb_dialogue.text = UIMethod.LoadUIText(52065, (10 - UIGlobal.activityInfo.CycleNum % 10).ToString());
    }

    void OnGet()
    {
        // The claim needs ten cycles; otherwise the tip gives the shortfall, e.g. CycleNum 7 gives
        // 3.
        if (UIGlobal.activityInfo.CycleNum >= 10)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GetGoldRoulette);
        }
        else
        {
            UIBoxManager.instance.CommonTips(12107, (10 - UIGlobal.activityInfo.CycleNum).ToString());
        }
    }

    void SetNull()
    {
        items = null;
        bt_begin = null;
        lb_needSilver = null;
        rollerAnim = null;
        te_hero = null;
        lb_dialogue = null;
        lb_silver = null;
        lb_gold = null;
        bt_get = null;
    }

    void OnDestroy()
    {
        if (NetworkMgr.instance != null)
        {
            // A new delegate for the same instance method compares equal to the one added in
            // Start, so this removes it.
            NetworkMgr.instance.DelDelegatePacketProc(new PacketProc(AnsNetWork));
        }
        SetNull();
    }
}
