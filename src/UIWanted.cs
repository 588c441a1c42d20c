/*
 * Shows the wanted-monster activity. Three tab buttons set UIGlobal.wantedType, and OnEnterType
 * takes that type's ActivityMon from UIGlobal.wantedData, sorts its monsters and fills one
 * UIWantedMsg row per entry. A one-second timer counts down to the next free refresh. OnEnter only
 * asks the server for data, so wantedData must be filled before OnEnterType runs. After the
 * countdown, the refresh button sends a free request; before it, it asks for confirmation.
 */
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWanted : UIBase
{
    private const int recoverTime = 3600;
    public static UIWanted instance;
    public List<UIButton> bt_wanteds;
    public List<UILabel> lb_wanteds;
    public List<UIWantedMsg> msgs = new List<UIWantedMsg>();
    public GameObject ui_main;
    public UIButton bt_refresh;
    public UILabel lb_refreshTime;
    public UILabel lb_num;
    public ActivityMon curWanted;
    /// <summary>
    /// Becomes true only when UpdateTime counts down to zero. OnRefresh reads it to choose between
    /// the free request and the confirm prompt.
    /// </summary>
    private bool freeRefresh;

    private void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    /// <summary>
    /// Indexes wantedData.Data by label position, so Data needs at least as many entries as
    /// lb_wanteds. Counts above zero use UIConstValue.Greed and zero uses Red, shown against the
    /// VIP level's buyWantedTime.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < this.lb_wanteds.Count; i++)
        {
            string str = string.Empty;
            if (UIGlobal.wantedData.Data[i].Num > 0)
            {
                str = UIConstValue.Greed;
            }
            else
            {
                str = UIConstValue.Red;
            }
            this.lb_wanteds[i].text = str + UIGlobal.wantedData.Data[i].Num + "/" + ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyWantedTime;
        }
    }

    public override void OnEnter()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ActivityMonData);
    }

    public void OnEnterType()
    {
        Debuger.Log(UIGlobal.wantedData.Data.Count);
        foreach (ActivityMon mon in UIGlobal.wantedData.Data)
        {
            if (mon.Type == UIGlobal.wantedType)
            {
                this.curWanted = mon;
                Debuger.Log(mon.Mondata.Count);
                Debuger.Log("Find Mon");
                // Sorts the shared Mondata list in place by ascending intensity. Rows come from
                // cfg_wanted[wantedType - 1], so type 1 reads table 0.
                this.curWanted.Mondata.Sort(delegate (MonData m1, MonData m2) {
                    ConfigsData.TxtWanted wanted = ConfigsData.cfg_wanted[((int) UIGlobal.wantedType) - 1][m1.Id];
                    return wanted.intensity.CompareTo(ConfigsData.cfg_wanted[((int) UIGlobal.wantedType) - 1][m2.Id].intensity);
                });
                break;
            }
        }
        if (this.curWanted == null)
        {
            return;
        }
        Debuger.Log(this.msgs.Count + ":" + this.curWanted.Mondata.Count);
        // Mondata needs at least as many entries as msgs.
        for (int i = 0; i < this.msgs.Count; i++)
        {
            this.msgs[i].Init(this.curWanted.Mondata[i]);
        }
        this.lb_num.text = UIMethod.LoadUIText(0xd347, " " + UIConstValue.Greed + this.curWanted.Num + "/" + ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyWantedTime);
        // Runs UpdateTime at once and then every second; it cancels itself at zero.
        base.InvokeRepeating("UpdateTime", 0f, 1f);
        this.ui_main.SetActive(true);
    }

    public override void OnExit()
    {
    }

    private void OnRefresh()
    {
        if (this.freeRefresh)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FRESH_ACTIVITY_MON(UIGlobal.wantedType, 0);
        }
        else
        {
            UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.WANTEDREFRESH, UIMethod.LoadUIText(0xd348), UIMethod.LoadUIText(0xd349));
        }
    }

    /// <summary>
    /// Buttons 0, 1 and 2 set types 1, 2 and 3. A click from any other button keeps the previous
    /// type.
    /// </summary>
    private void OnSectionType()
    {
        if (UIButton.current == this.bt_wanteds[0])
        {
            UIGlobal.wantedType = 1;
        }
        else if (UIButton.current == this.bt_wanteds[1])
        {
            UIGlobal.wantedType = 2;
        }
        else if (UIButton.current == this.bt_wanteds[2])
        {
            UIGlobal.wantedType = 3;
        }
        this.OnEnterType();
    }

    protected override void Start()
    {
        base.Start();
        using (List<UIButton>.Enumerator enumerator = this.bt_wanteds.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIButton current = enumerator.Current;
                EventDelegate.Add(current.onClick, new EventDelegate.Callback(this.OnSectionType));
            }
        }
        EventDelegate.Add(this.bt_refresh.onClick, new EventDelegate.Callback(this.OnRefresh));
    }

    private void UpdateTime()
    {
        // Seconds left until curWanted.Time; for example, 754 gives 00:12:34. Minutes are not
        // carried into hours, so 3700 shows 00:61:40.
        int num = (int) (this.curWanted.Time - UITimer.second);
        if (num > 0)
        {
            this.freeRefresh = false;
            this.lb_refreshTime.text = "00:" + (num / 60).ToString("00") + ":" + (num % 60).ToString("00");
        }
        else
        {
            this.lb_refreshTime.text = string.Empty;
            this.freeRefresh = true;
            base.CancelInvoke("UpdateTime");
        }
    }

    private void SetNull()
    {
        this.bt_wanteds = null;
        this.lb_wanteds = null;
        this.msgs = null;
        this.ui_main = null;
        this.bt_refresh = null;
        this.lb_refreshTime = null;
        this.lb_num = null;
    }

    private void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(base.GetType().Name);
        }
        instance = null;
        this.SetNull();
    }
}
