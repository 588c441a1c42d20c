/*
 * Drives the city screen. OnEnter only asks the server for the player's city data, and Init later
 * redraws the city cells and owner buttons and restarts two once-per-second timers. Clicking a
 * city cell or the owner button hands that city to UICityAttack and remembers it in curCity.
 * AnsNetWork handles attack replies: on success it stores the defender team and curCity in
 * UIGlobal before loading the battle. isFree is written by the refresh countdown and decides
 * whether refreshing is sent directly or needs a gold confirmation.
 */
using UnityEngine;
using System.Collections.Generic;
using Mes;
using Msg;
using DALDANOR.BQ;
using System.IO;

public class UICity : UIBase
{
    //城池归属
    public UIButton bt_own;

    //出战信息
    public UILabel lb_own;

    //提产
    public UIButton bt_getSilver;
    /// <summary>
    /// Singleton set in Awake and cleared in OnDestroy.
    /// </summary>
    public static UICity instance;

    //刷新
    public UIButton bt_refresh;

    //刷新金额
    public UILabel lb_refreshMoney;

    //刷新时间
    public UILabel lb_refreshTime;

    public UICityAttack cityAttack;

    //城池数据集合
    public List<UICityMsg> cities = new List<UICityMsg>();

    //当前选择的城池
    private Msg.City curCity = new Msg.City();

    /// <summary>
    /// Stays false until UpdateRefreshTime sees the countdown reach zero; OnRefresh reads it.
    /// </summary>
    private bool isFree = false;

    void Awake()
    {
        // Registration with UIManager is undone in OnDestroy by type name.
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        // AnsNetWork receives every packet and filters by id; OnDestroy removes the handler.
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        foreach (UICityMsg item in cities)
        {
            // Every city cell reports clicks to EventClickCity, which feeds the attack panel.
            item.eventClick += EventClickCity;
        }

        EventDelegate.Add(bt_refresh.onClick, OnRefresh);
        EventDelegate.Add(bt_own.onClick, OnOwnCity);
        EventDelegate.Add(bt_getSilver.onClick, OnGetSilver);
    }

    public override void OnExit()
    {
        
    }

    /// <summary>
    /// 界面进入调用
    /// </summary>
    public override void OnEnter()
    {
        Debuger.Log("OnEnter");
        // Nothing is drawn here; the screen is filled when Init runs.
        NetworkMgr.m_pSend.Send(MsgId.ID_MyCityData);
    }

    public void Init()
    {
        UpdateCityInfo();
    }

    //更新城池
    private void UpdateCityInfo()
    {
        // Shows the refresh cost of 20, the same amount OnRefresh checks against gold.
        // UpdateRefreshTime replaces it with the free-refresh text once the countdown ends.
        lb_refreshMoney.text = UIMethod.LoadUIText(50014, "20");
        //刷新时间
        CancelInvoke();
        InvokeRepeating("UpdateRefreshTime", 0f, 1.0f);
        InvokeRepeating("UpdateOwnTime", 0F, 1.0F);
        // cities must hold at least as many cells as ShowCity has entries, or indexing throws;
        // surplus cells keep whatever they showed before.
        for (int i = 0; i < UIGlobal.cityData.ShowCity.Count; i++) {
            cities[i].Init(UIGlobal.cityData.ShowCity[i]);
        }

        //出战模块
        //持有城池
        if (UIGlobal.cityData.OwnCity.Id != 0) {
            bt_own.isEnabled = true;
            if (UIGlobal.cityData.OwnCity.Produce > 0)
            {
                bt_getSilver.gameObject.SetActive(true);
            }
            else {
                bt_getSilver.gameObject.SetActive(false);
            }
            bt_refresh.isEnabled = false;
        }
        //没有持有城池
        else {
            bt_own.isEnabled = false;
            bt_getSilver.gameObject.SetActive(false);
            bt_refresh.isEnabled = true;
        }
    }

    private void EventClickCity(Msg.City city)
    {
        // Remembered so a later successful AttackCity reply can copy it into UIGlobal.curCity.
        curCity = city;
        cityAttack.InitAttackUI(city);
    }

    /// <summary>
    /// 刷新城池.
    /// </summary>
    private void OnRefresh()
    {
        // A free refresh goes straight to the server. Otherwise, with 20 or more gold, the sending
        // is left to the CITYREFRESH confirmation; with less gold, the pay prompt opens.
        if (isFree) {
            NetworkMgr.m_pSend.Send(MsgId.ID_FreshCity);
        }
        else {
            //金币判断
            if (UIGlobal.playerdata.Gold >= 20)
            {
                UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.CITYREFRESH, "提示", "是否花费20金币刷新城池？");
            }
            else
            {
                UIBoxManager.instance.PayGlod(UIMethod.LoadUIText(50036));
            }
        }
    }

    /// <summary>
    /// 点击城主按钮，跳转到默认出战城市
    /// </summary>
    private void OnOwnCity()
    {
        curCity = UIGlobal.cityData.OwnCity;
        cityAttack.InitAttackUI(UIGlobal.cityData.OwnCity);
    }

    /// <summary>
    /// 更新城池刷新倒计时
    /// </summary>
    private void UpdateRefreshTime()
    {
        // Seconds left are the refresh time minus the current second. For example, Time 1000 and
        // second 875 give 125, shown as "02:05". At zero or below, the timer stops and refresh
        // becomes free.
        int timer = (int)(UIGlobal.cityData.Time - UITimer.second);
        if (timer <= 0)
        {
            CancelInvoke("UpdateRefreshTime");
            lb_refreshTime.text = string.Empty;
            lb_refreshMoney.text = UIMethod.LoadUIText(50055);
            isFree = true;
        }
        else {
            // Reset on every tick so a countdown that restarts above zero makes refresh paid
            // again.
            isFree = false;
            lb_refreshTime.text = (timer / 60).ToString("00") + ":" + (timer % 60).ToString("00");
        }
    }
    
    /// <summary>
    /// 城主出战时间
    /// </summary>
    private void UpdateOwnTime()
    {
        if (UIGlobal.cityData.OwnCity.Id != 0)
        {
            // Shows the elapsed time since the owner took the city, as hours:minutes:seconds. For
            // example, 3725 seconds gives 3725/3600 = 1, 125/60 = 2 and 125%60 = 5, shown as
            // "01:02:05".
            int timer = (int)(UITimer.second - UIGlobal.cityData.OwnCity.Owner.Time);
            lb_own.text = UIMethod.LoadUIText(50061) + (timer / 3600).ToString("00") + ":" + (timer % 3600 / 60).ToString("00") + ":" + (timer % 3600 % 60).ToString("00");
        }
        else {
            // With no held city the timer stops itself; only a later Init restarts it.
            CancelInvoke("UpdateOwnTime");
            lb_own.text = "    " + UIMethod.LoadUIText(50062);
        }
    }

    /// <summary>
    /// 提取产出的白银
    /// </summary>
    private void OnGetSilver() {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GetCityProduce);
    }

    /// <summary>
    /// 接收网络包.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="body">Body.</param>
    public void AnsNetWork(int id, Stream body)
    {
        switch ((MsgId)id)
        {
            case MsgId.ID_AttackCity:
                Debuger.Log("AttackCity");
                AttackCity a2 = new AttackCity();
                AttackCity.Deserialize(body, a2);
                // Result 0 means the attack may start. The enemy list is cleared, and the owner's
                // team is added only if the owner has one, so an empty city gives no enemy entry.
                // The return screen is set to CITY and the war type to Contend before the battle
                // loads.
                if (a2.Result == 0)
                {
                    UIGlobal.enemyData.Clear();
                    if (a2.Owner.hasTeam)
                    {
                        UIGlobal.FightData fight = new UIGlobal.FightData();
                        fight.hero = CHeroData.GetFormatHeros(a2.Owner.Hero, a2.Owner.Team);
                        fight.rune = a2.Owner.Rune;
                        UIGlobal.enemyData.Add(fight);
                    }
                    UIGlobal.curCity = curCity;
					Debuger.Log("加载场景");
                    UIBackMainScene.RecUI(UIBackMainScene.BackUI.CITY);
					UIGlobal.warType = WarType.Contend;
                    UIQuickEnter.LoadMainGame();
                }
                // Results 1 to 4 map to tips 12068 to 12071; any other value shows nothing.
                if (a2.Result == 1)
                {
                    UIBoxManager.instance.CommonTips(12068);
                }
                if (a2.Result == 2)
                {
                    UIBoxManager.instance.CommonTips(12069);
                }
                if (a2.Result == 3)
                {
                    UIBoxManager.instance.CommonTips(12070);
                }
                if (a2.Result == 4)
                {
                    UIBoxManager.instance.CommonTips(12071);
                }
                break;
            case MsgId.ID_GiveUpCity:
                Debuger.Log("GiveUpCity");
                GiveUpCity a4 = new GiveUpCity();
                GiveUpCity.Deserialize(body, a4);
                break;
            case Msg.MsgId.ID_EnterCity:
                Debuger.Log("EnterCity");
                EnterCity a5 = new EnterCity();
                EnterCity.Deserialize(body, a5);
                break;
        }
    }

    /// <summary>
    /// 更新战城池信息
    /// </summary>
    /// <param name="cy">城市数据</param>
    public void UpdateAttackCity(Msg.City cy)
    {
        // Redraws the attack panel only when it is already showing the same city, so an update for
        // another city cannot replace the player's current view.
        if (cityAttack.curCity.CityId == cy.CityId)
        {
            cityAttack.InitAttackUI(cy);
        }
    }

    private void SetNull()
    {
        bt_own = null;
        lb_own = null;
        bt_getSilver = null;
        bt_refresh = null;
        lb_refreshMoney = null;
        lb_refreshTime = null;
        cities = null;
        cityAttack = null;
        curCity = null;
    }

    void OnDestroy()
    {
        // Both managers are checked for null because either may already be gone when this screen
        // is destroyed.
        if (NetworkMgr.instance != null) {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
        // Releases the downloaded assets of the city load type along with the screen.
        DownLoadManager.RemoveWWWAssets(LoadType.TE_City);
    }
}
