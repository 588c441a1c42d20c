/*
 * Panel for buying tree shakes with gold. OnEnter runs Init, which fills the labels from player
 * data and configs: the remaining buy count, the gold cost of the next buy, the silver range per
 * shake, and the growth value with its base, month card and VIP bonus rows. Init also enables or
 * disables the buy button. OnBuy checks the count and the gold, then either sends the buy request
 * or opens the gold payment box. TreeAnim plays the shake effect, and pressing T in Update also
 * triggers it. The panel registers with UIManager in Awake and unregisters in OnDestroy.
 */
using UnityEngine;
using System;
using Msg;

public class UISilverTree : UIBase {

    public static UISilverTree instance;

    #region UIMain2D
    public UIButton bt_buy;
    public UISlider sl_exp;
    public UILabel lb_lv;
    public UILabel lb_num;
    public UILabel lb_silver;
    public UILabel lb_need;
    public UILabel lb_other;
    public UILabel lb_otherNum;

    public GameObject go_treeRoot;
    public GameObject go_leaves;
    public ParticleSystem ps;

    #endregion

    /// <summary>
    /// Gold cost of the next buy. Init sets it and OnBuy compares against it, so it stays stale
    /// until Init runs again.
    /// </summary>
    private uint mGlod;
    /// <summary>
    /// Highest consumeTime row used for pricing. Any later buy reuses that row's price.
    /// </summary>
    uint maxTime = 10;

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    void Start()
    {
        base.Start();
        EventDelegate.Add(bt_buy.onClick,OnBuy);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            TreeAnim();
        }
    }

    public override void OnEnter()
    {
        Init();
    }

    public override void OnExit()
    {

    }

    public void Init()
    {
        uint allNum = ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buySilverTime;
        lb_num.text = "剩余次数：" + UIConstValue.Greed + UIGlobal.playerdata.Vip.Silver + "/" + allNum;

        // Works out which buy comes next, using uint arithmetic. With allNum 10, Silver 10 gives
        // buy 1, Silver 3 gives buy 8, and Silver 0 gives 11.
        uint useNum = allNum - UIGlobal.playerdata.Vip.Silver + 1;

        // Buys below 10 use their own price row; buy 10 and later use row 10. For example, useNum
        // 11 is priced from row 10.
        if (useNum < maxTime)
        {
            mGlod = ConfigsData.cfg_consumeTime[useNum].silver;
        }
        else
        {
            mGlod = ConfigsData.cfg_consumeTime[maxTime].silver;
        }

        Debuger.Log(UIGlobal.playerdata.SilverLv);
        // In NGUI markup, "[-]" ends the colour opened by UIConstValue.Greed. The base growth of
        // 10 is written as a literal here.
        lb_silver.text = "当前每次摇钱可获得" + UIConstValue.Greed + ConfigsData.cfg_Exp[UIGlobal.playerdata.SilverLv].treeMinSilver + "-" + ConfigsData.cfg_Exp[UIGlobal.playerdata.SilverLv].treeMaxSilver + "[-]银币\n每次摇金银树可获得" + UIConstValue.Greed + 10 + "[-]成长值（Vip" + UIGlobal.playerdata.Vip.Lv + UIConstValue.Greed + " +" + ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].treeExp + "[-] 成长值）";
        UpdateExp();

        // lb_other and lb_otherNum are built in parallel, one line per bonus, so each name lines
        // up with its value.
        lb_other.text = "基础：\n";
        lb_otherNum.text = UIConstValue.Greed + "+10\n";
        // The month card row is greyed out when MonthTime is earlier than UITimer.second. The VIP
        // row below is greyed when the VIP level is 0 or lower.
        if (UIGlobal.playerdata.MonthTime < UITimer.second)
        {
            lb_other.text += UIConstValue.Gray;
            lb_otherNum.text += UIConstValue.Gray;
        }
        else
        {
            lb_otherNum.text += UIConstValue.Greed;
        }
        lb_other.text += "月卡：[-]\n";
        lb_otherNum.text += "+10[-]\n";
        if (UIGlobal.playerdata.Vip.Lv <= 0)
        {
            lb_other.text += UIConstValue.Gray;
            lb_otherNum.text += UIConstValue.Gray;
        }
        else
        {
            lb_otherNum.text += UIConstValue.Greed;
        }
        lb_other.text += "Vip等级：[-]";
        lb_otherNum.text += "+" + ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].treeExp + " [-]";

        // UIMethod.SilverTreeSign decides whether the button is enabled and whether the cost or
        // the "no more tries" text is shown.
        if (UIMethod.SilverTreeSign())
        {
            lb_need.text = mGlod + "金币";
            bt_buy.isEnabled = true;
        }
        else
        {
            lb_need.text = "次数不足";
            bt_buy.isEnabled = false;
        }
    }

    public void UpdateExp()
    {
        // Fill ratio is the current experience over the level's treeExp. For example, 30 of 120
        // gives 0.25.
        sl_exp.value = (float)UIGlobal.playerdata.SilverExp / ConfigsData.cfg_Exp[UIGlobal.playerdata.SilverLv].treeExp;
        lb_lv.text = "金银树 " + UIConstValue.Greed + "Lv." + UIGlobal.playerdata.SilverLv;
    }

    void OnBuy()
    {
        // A buy needs at least one remaining try and at least mGlod gold. Short gold opens the
        // gold payment box instead of sending the request.
        if (UIGlobal.playerdata.Vip.Silver > 0)
        {
            if (UIGlobal.playerdata.Gold >= mGlod)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_BUY_TIME(1);
            }
            else
            {
                UIBoxManager.instance.PayGlod(UIPayGlod.Type.GLOD);
            }
        }
        else
        {
            Debuger.Log("没有购买次数了");
        }
    }

    /// <summary>
    /// 金银树动画
    /// </summary>
    public void TreeAnim()
    {
        // The root shakes at once for 0.5s, and the leaves start 0.05s later with the same amount,
        // which offsets their motion. Stop then Play restarts the particles from the beginning.
        iTween.ShakePosition(go_treeRoot, new Vector3(0.1f, 0.01f, 0f), 0.5f);
        iTween.ShakePosition(go_leaves, iTween.Hash("delay", 0.05f, "time", 0.5f, "x", 0.1f, "y", 0.01f));
        ps.Stop();
        ps.Play();
    }

    void SetNull()
    {

    }

    void OnDestroy()
    {
        // UIManager may already be destroyed during teardown, which is why it is checked for null.
        if (UIManager.instance != null)
            UIManager.instance.UnRegisterUI(this.GetType().Name);

        instance = null;
        SetNull();
    }
}
