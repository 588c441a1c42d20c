using Msg;
using System;
using UnityEngine;

public class UIMainMessage : UIBase
{
    public UILabel lb_gold;
    public UILabel lb_power;
    public UILabel lb_powerWater;
    public UILabel lb_silver;
    public UILabel lb_name;
    public UILabel lb_vip;
    public UILabel lb_lv;
    public UILabel lb_fightNum;
    public UIButton bt_addGold;
    public UIButton bt_addSilver;
    public GameObject go_heroSlot;
    public UITable heroTable;
    public TweenPosition tw_button;
    /// <summary>
    /// Assigned in Start and cleared in OnDestroy, so it is null before the screen starts and after
    /// it is destroyed.
    /// </summary>
    public static UIMainMessage instance;
    public UILabel lb_camp;
    public UISprite sp_head;
    public UIPanel mapPanel;
    public UILabel lb_newMail;
    public GameObject go_hero_sign;
    public GameObject go_team_sign;
    public GameObject go_task_sign;
    public GameObject go_achievement_sign;
    public GameObject go_friend_sign;
    public GameObject go_altar_sign;
    public GameObject go_herosRoad_sign;
    public UIButton bt_chat;
    public GameObject go_chat_sign;
    public GameObject go_activity_sign;
    public GameObject go_dungeon_sign;
    public GameObject go_city_sign;
    public GameObject go_openServices_sign;
    public GameObject go_heroGrowUp_sign;
    public GameObject go_silverTree_sign;
    public GameObject go_vip_sign;
    public UILabel lb_heroGrowUpTitle;
    public GameObject go_compound_sign;
    public UILabel lb_gentryActivity;
    public UILabel lb_gentryOpen;
    
    public UIWidget go_campFight;
    public UILabel lb_campFightTime;

    public UIWidget go_boss;
    public UILabel lb_bossTime;

    public GameObject go_dailyQuiz;

    public UIGrid acGrid;



    /// <summary>
    /// Stays true until Update first sees loaded data with no back navigation; guards the one-time
    /// reveal of ui_cur and the after-login gentry check.
    /// </summary>
    private bool firstEnter = true;

    public UIWidget wg_lb_arena;
    public UIWidget wg_lb_challengeFb;
    public UIWidget wg_lb_shop;
    public UIWidget wg_lb_wanted;

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start()
    {
        // With no back navigation in progress, the root stays hidden until Update sees
        // LocalData.instance.LoadRun; when returning to this screen it is left visible.
        if (UIBackMainScene.backUI == UIBackMainScene.BackUI.NONE)
        {
            ui_cur.SetActive(false);
        }

        LocalData.instance.Load = true;

        // Resets time scale to normal speed on entering the main screen.
        Time.timeScale = 1f;

        UITimer.CheckTime();

        instance = this;

        SetHeroBagSign();
        SetTeamSign();
        SetTaskSign();
        SetAchievementSign();

        // The clip width scales the root's manual height by the screen aspect, in integer
        // arithmetic: manualHeight 640 on a 1920x1080 screen gives 1920*640/1080 = 1137 wide by
        // 640 high, so the map panel covers the whole virtual screen.
        int root_height = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>().manualHeight;
        mapPanel.baseClipRegion = new Vector4(0, 0, Screen.width * root_height / Screen.height, root_height);

        // Makes this screen the current and recorded script and adds MAIN to the open-UI list, so
        // code that checks UIGlobal.openUI and currentUI treats the main screen as open.
        UIManager.instance.RegisterUI(this);
        UIManager.openUIScript.Add(this);
        UIManager.curScript = this;
        UIManager.recScript = this;


        UIGlobal.currentUI = UIGlobal.UI.MAIN;


        UIGlobal.openUI.Add(UIGlobal.UI.MAIN);

        Init();

        UIBgAudio.instance.PlayAudion();


        // The tween's finish flips the sprite, and both add buttons share OnAdd, which tells them
        // apart through UIButton.current.
        EventDelegate.Add(tw_button.onFinished, OnFinished);
        EventDelegate.Add(bt_addGold.onClick, OnAdd);
        EventDelegate.Add(bt_addSilver.onClick, OnAdd);
        UIBackMainScene.Back();


        SetMainLabel();


        // Arms the one-shot guide check; Update runs the guide and clears the flag once none of
        // its blocking conditions hold.
        UIGlobal.isChechGuide = true;
        UIMethod.CheckHardFb();
        EventDelegate.Add(bt_chat.onClick, OnChat);

        // Reads fixed config keys (task 6001, gentry shop entries 1 and 2), so those entries must
        // exist in the loaded tables.
        lb_heroGrowUpTitle.text = ConfigsData.cfg_task[6001].name;

        lb_gentryOpen.text = ConfigsData.cfg_gentryShop[1].desc;
        lb_gentryActivity.text = ConfigsData.cfg_gentryShop[2].desc;

    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {

    }

    void Update()
    {
        // One-time reveal: it needs loaded data and no back navigation, and clearing firstEnter
        // stops it from repeating on later frames.
        if (firstEnter && LocalData.instance.LoadRun && UIBackMainScene.backUI == UIBackMainScene.BackUI.NONE)
        {
            ui_cur.SetActive(true);
            firstEnter = false;

            if (UIGlobal.isEnterFromLogin)
            {  // 进入游戏时开始检测是否开启
                // The flag is cleared first so this check runs once per login. The gentry screen
                // opens only when the level reaches openLv entry 29, Opengentry is 0 and the
                // activity's time window is open. Setting currentUI to GENTRYACTIVITY also blocks
                // the guide check below on this pass.
                UIGlobal.isEnterFromLogin = false;
                if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[29].lv && UIGlobal.activityInfo.Opengentry == 0 && UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.OpenGentry))
                {
                    UIGlobal.currentUI = UIGlobal.UI.GENTRYACTIVITY;
                    StartCoroutine(UIQuickEnter.EnterGentryActivity(1));
                }
            }
        }

        // The guide waits while level-up, altar, back-guide or any of the four listed screens is
        // active, and is retried each frame until it runs once and isChechGuide is cleared.
        if (LocalData.instance.LoadRun && UIGlobal.isChechGuide && !UIGlobal.backGuide && !UIGlobal.isLvUpNow && !UIGlobal.isAltarNow
            && UIGlobal.currentUI != UIGlobal.UI.FIGHTREADY && UIGlobal.currentUI != UIGlobal.UI.LUCKYROOLER
            && UIGlobal.currentUI != UIGlobal.UI.CHECKERBOARD && UIGlobal.currentUI != UIGlobal.UI.GENTRYACTIVITY)
        {
            // Hides the activity info panel, if it is showing, before the guide starts.
            if (UIActivityInfo.instance && UIActivityInfo.instance.ui_main.activeSelf)
            {
                UIActivityInfo.instance.ui_main.SetActive(false);
            }

            Debuger.Log("LocalData.instance.LoadRun");
            UIGuide.instance.OnGuide();
            UIGlobal.isChechGuide = false;
        }


        // Runs every loaded frame, so both countdown timers are cancelled and restarted each
        // frame, and a timer that stopped itself outside its window is started again on the next
        // frame.
        if (LocalData.instance.LoadRun)
        {
            UIPopupManager.instance.OpenNewRune();
            UIPopupManager.instance.GetNewHero();

            CheckBossTime();
            CheckCampTime();

        }

        // While backGuide is set, guide step 3008 runs every frame and the regular guide check
        // stays disabled.
        if (UIGlobal.backGuide)
        {
            UIGuide.instance.ID3008_Back();
            UIGlobal.isChechGuide = false;
        }
    }

    void OnAdd()
    {
        // The gold button opens the VIP shop on its pay tab; any other sender, which here is the
        // silver button, opens the silver tree. Both open after a 0.001-second delay.
        if (UIButton.current == bt_addGold)
        {
            StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, .001f));
        }
        else
        {
            StartCoroutine(UIQuickEnter.EnterSilverTree(.001f));
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        UpdateGold();					// 刷新金币
        UpdatePower();					// 刷新体力
        UpdateSilver();					// 刷新银币
        UpdateFight();                  // 更新战斗力
        lb_name.text = UIGlobal.playerdata.Nickname.ToString();     // 玩家名称
        lb_camp.text = UIMethod.SetCampName(UIGlobal.playerdata.Faction);                 // 玩家阵营
        SetHeatIcon();                                              // 玩家头像
        UpdateVip();                                                // 刷新VIP等级
        UpdateLv();                                                 // 刷新等级
        UpdateNewMail();                                            // 刷新邮件
        SetAltarSign();
        SetActivitySign();
        SetDungeonBoxSign();
        SetCitySign();
        SetHerosRoadSign();
        SetOpenServicesSing();
        UpdatePowerWater();
        SetHeroGrowUpSign();
        SetSilverTreeSign();
        SetVipRollerSign();
        SetCompoundSign();
        SetFriendSign();
    }

    /// <summary>
    /// 设置头像
    /// </summary>
    public void SetHeatIcon()
    {
        UIMethod.SetPlayerHeadIcon(UIGlobal.playerdata.HeadIcon, sp_head);
    }

    /// <summary>
    /// 传送点按钮按下去响应
    /// </summary>
    private void OnFinished()
    {
        UISprite uiSprite = tw_button.gameObject.GetComponent<UISprite>();
        // Each time the tween finishes, the sprite toggles between unflipped and horizontally
        // flipped, so the arrow image alternates direction.
        uiSprite.flip = (uiSprite.flip == UISprite.Flip.Nothing) ? UISprite.Flip.Horizontally : UISprite.Flip.Nothing;
    }

    /// <summary>
    /// 刷新金币
    /// </summary>
    public void UpdateGold()
    {
        lb_gold.text = UIGlobal.playerdata.Gold.ToString();
    }

    /// <summary>
    /// 刷新体力
    /// </summary>
    public void UpdatePower()
    {
        // The cap comes from the cfg_Exp row for the current level; Power 80 with a maxPower of
        // 120 shows "80/120".
        lb_power.text = UIGlobal.playerdata.Power + "/" + ConfigsData.cfg_Exp[UIGlobal.playerdata.Lv].maxPower;
    }

    /// <summary>
    /// 刷新银币
    /// </summary>
    public void UpdateSilver()
    {
        lb_silver.text = UIGlobal.playerdata.Silver.ToString();
    }

    /// <summary>
    /// 刷新Vip等级
    /// </summary>
    public void UpdateVip()
    {
        lb_vip.text = "VIP " + UIGlobal.playerdata.Vip.Lv;
    }

    /// <summary>
    /// 刷新等级
    /// </summary>
    public void UpdateLv()
    {
        lb_lv.text = UIGlobal.playerdata.Lv.ToString();
    }

    /// <summary>
    /// 刷新战斗力
    /// </summary>
    public void UpdateFight()
    {
        lb_fightNum.text = UIMethod.AllFightCapability().ToString();
    }


    /// <summary>
    /// 刷新清泉数目
    /// </summary>
    public void UpdatePowerWater()
    {
        // Shows the backpack count of item 121001, or a blank label when the player has none.
        lb_powerWater.text = UIBackSack.items.ContainsKey(121001u) ? UIBackSack.items[121001u].Num.ToString() : string.Empty;
    }

    /// <summary>
    /// 设置小队标记
    /// </summary>
    public void SetTeamSign()
    {
        go_team_sign.SetActive(UIMethod.TeamSign());
    }

    public void SetTaskSign()
    {
        go_task_sign.SetActive(UIMethod.HasTask());
    }

    /// <summary>
    /// Empty body, so go_achievement_sign is never toggled by this class.
    /// </summary>
    public void SetAchievementSign()
    {
    }

    public void SetHeroBagSign()
    {
        go_hero_sign.SetActive(UIMethod.HasAdamWarCompound());
    }


    public void UpdateNewMail()
    {
        // Counts emails whose State is not 3; states 1, 3 and 2 give a badge of 2, and a count of
        // zero hides the badge entirely.
        int mailNum = 0;
        foreach (Email email in UIGlobal.emailData.Emails)
        {
            if (email.State != 3)
            {
                ++mailNum;
            }
        }

        if (mailNum == 0)
        {
            lb_newMail.gameObject.SetActive(false);
        }
        else
        {
            lb_newMail.gameObject.SetActive(true);
            lb_newMail.text = mailNum.ToString();
        }
    }

    public void SetFriendSign()
    {
        go_friend_sign.SetActive(UIMethod.FriendSign());
    }

    public void SetAltarSign()
    {
        go_altar_sign.SetActive(UIMethod.HasAltar());
    }


    public void SetChatSign(Msg.Chat chat)
    {
        // The private-message badge is set only when it is not already showing, the chat screen is
        // not open and the message's Tid equals the player's id; UIState.chat_hasPM records that a
        // private message arrived.
        if (!go_chat_sign.activeSelf && !UIGlobal.openUI.Contains(UIGlobal.UI.CHAT))
        {
            Debuger.Log(chat.Tid + ":" + UIGlobal.playerdata.PlayerId);
            if (chat.Tid == UIGlobal.playerdata.PlayerId)
            {
                go_chat_sign.SetActive(true);
                UIState.chat_hasPM = true;
            }
        }

        // Type 3 messages play the chat sound whether or not the badge changed.
        if (chat.Type == 3)
        {
            NGUITools.PlaySound(UISoundEffectManager.S_Chat);
        }
    }

    public void SetActivitySign()
    {
        if (UIMethod.HasActivity())
        {
            go_activity_sign.SetActive(true);
        }
        else
        {
            go_activity_sign.SetActive(false);
        }
    }

    public void SetDungeonBoxSign()
    {
        if (UIMethod.HasChapterSign())
        {
            go_dungeon_sign.SetActive(true);
        }
        else
        {
            go_dungeon_sign.SetActive(false);
        }
    }

    public void SetCitySign()
    {
        // OwnCity is checked for null before Produce is read, so a player without a city gets the
        // badge turned off.
        if (UIGlobal.cityData.OwnCity != null && UIGlobal.cityData.OwnCity.Produce > 0)
        {
            go_city_sign.SetActive(true);
        }
        else
        {
            go_city_sign.SetActive(false);
        }
    }

    public void SetHerosRoadSign()
    {
        // Only herosRoad state 2 shows the badge; every other state hides it.
        if (UIGlobal.herosRoad.State == 2)
        {
            go_herosRoad_sign.SetActive(true);
        }
        else
        {
            go_herosRoad_sign.SetActive(false);
        }
    }

    public void SetOpenServicesSing()
    {
        go_openServices_sign.SetActive(UIMethod.OpenServiceSign());
    }

    public void SetHeroGrowUpSign()
    {
        go_heroGrowUp_sign.SetActive(UIMethod.HeroGrowUpSign());
    }

    void OnChat()
    {
        // Clicking chat hides the badge; UIState.chat_hasPM is not reset here.
        go_chat_sign.SetActive(false);
    }

    public void SetSilverTreeSign()
    {
        go_silverTree_sign.SetActive(UIMethod.SilverTreeSign());
    }

    public void SetVipRollerSign()
    {
        go_vip_sign.SetActive(UIMethod.VipShopSign());
    }

    public void SetCompoundSign()
    {
        if (UIMethod.Icon_GemCompound())
        {
            go_compound_sign.SetActive(true);
        }
        else
        {
            go_compound_sign.SetActive(false);
        }
    }

    /// <summary>
    /// 设置按钮是否锁定
    /// </summary>
    public void SetMainLabel()
    {
        // Each entry label turns gray while its feature's unlock level has not been reached, and
        // white once it has.
        wg_lb_arena.color = UIMethod.OpenLv(UIConstValue.ActionEvent.ARENA) ? Color.white : Color.gray;
        wg_lb_challengeFb.color = UIMethod.OpenLv(UIConstValue.ActionEvent.CHALLENGEFB) ? Color.white : Color.gray;
        wg_lb_shop.color = UIMethod.OpenLv(UIConstValue.ActionEvent.SHOP) ? Color.white : Color.gray;
        wg_lb_wanted.color = UIMethod.OpenLv(UIConstValue.ActionEvent.WANTED) ? Color.white : Color.gray;

    }

    /**************************** 阵营战开启剩余时间 *********************************/
    void CheckCampTime()
    {
        // Cancelling first keeps the repeating calls from stacking; the first tick fires with no
        // delay and later ones follow every second.
        CancelInvoke("UpdateCampTime");
        InvokeRepeating("UpdateCampTime", 0, 1f);
    }

    void CheckBossTime()
    {
        CancelInvoke("UpdateBossTime");
        InvokeRepeating("UpdateBossTime", 0, 1f);
    }

    public void UpdateBossTime()
    {
        // The boss countdown needs the level from openLv entry 6; below it the widget is dimmed
        // and the timer stops.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[6].lv)
        {
            // The boss is active from 13:00 to 13:29 and from 20:00 to 20:29 server time, shown in
            // full alpha with a green countdown to half past. At 20:10:15 this gives 29-10=19 and
            // 59-15=44, so "19:44".
            if ((UITimer.ServerTime.Hour == 20 && UITimer.ServerTime.Minute < 30)
            || (UITimer.ServerTime.Hour == 13 && UITimer.ServerTime.Minute < 30))
            {
                go_boss.alpha = 1;
                int minute = 29 - UITimer.ServerTime.Minute;
                int second = 59 - UITimer.ServerTime.Second;
                lb_bossTime.text = UIConstValue.Greed + minute.ToString("00") + ":" + second.ToString("00");
            }
            else if ((UITimer.ServerTime.Hour == 19 && UITimer.ServerTime.Minute >= 55)
                || (UITimer.ServerTime.Hour == 12 && UITimer.ServerTime.Minute >= 55))
            {
                // The five minutes before each window (12:55 to 12:59 and 19:55 to 19:59) show a
                // dimmed widget with a red countdown to the hour. At 19:57:20 this gives "02:39".
                go_boss.alpha = 0.5f;
                int minute = 59 - UITimer.ServerTime.Minute;
                int second = 59 - UITimer.ServerTime.Second;
                lb_bossTime.text = UIConstValue.Red + minute.ToString("00") + ":" + second.ToString("00");
            }
            else
            {
                // Outside both windows the label is cleared, the widget is dimmed and this timer
                // stops itself until CheckBossTime restarts it.
                lb_bossTime.text = string.Empty;
                go_boss.alpha = 0.5f;
                CancelInvoke("UpdateBossTime");

            }
        }
        else
        {
            lb_bossTime.text = string.Empty;
            go_boss.alpha = 0.5f;
            CancelInvoke("UpdateBossTime");
        }
    }

    public void UpdateCampTime()
    {
        // The camp-fight countdown needs the level from openLv entry 22.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[22].lv)
        {
                // From 20:35 to 20:59 the fight is running, shown with a green countdown to 21:00.
                // At 20:40:05 this gives 59-40=19 and 59-5=54, so "19:54".
                if (UITimer.ServerTime.Hour == 20 && UITimer.ServerTime.Minute >= 35)
                {
                    go_campFight.alpha = 1;
                    int minute = 59 - UITimer.ServerTime.Minute;
                    int second = 59 - UITimer.ServerTime.Second;
                    lb_campFightTime.text = UIConstValue.Greed + minute.ToString("00") + ":" + second.ToString("00");
                }
                else if (UITimer.ServerTime.Hour == 20 && UITimer.ServerTime.Minute >= 30 && UITimer.ServerTime.Minute < 35)
                {
                    // From 20:30 to 20:34 a red countdown runs to 20:35 on a dimmed widget. At
                    // 20:32:50 this gives 34-32=2 and 59-50=9, so "02:09".
                    go_campFight.alpha = 0.5f;
                    int minute = 34 - UITimer.ServerTime.Minute;
                    int second = 59 - UITimer.ServerTime.Second;
                    lb_campFightTime.text = UIConstValue.Red + minute.ToString("00") + ":" + second.ToString("00");
                }
                else
                {
                    // At any other hour the label is cleared and the timer stops until
                    // CheckCampTime restarts it.
                    lb_campFightTime.text = string.Empty;
                    go_campFight.alpha = 0.5f;
                    CancelInvoke("UpdateCampTime");

                }

        }
        else
        {
            lb_campFightTime.text = string.Empty;
            go_campFight.alpha = 0.5f;
            CancelInvoke("UpdateCampTime");
        }
    }

    /// <summary>
    /// Called from OnDestroy to drop the inspector references held by this component.
    /// </summary>
    void SetNull()
    {
        lb_gold = null;	// 金币
        lb_power = null;	// 体力
        lb_powerWater = null;
        lb_silver = null;	// 银币
        lb_name = null; 	// 玩家名称
        lb_vip = null;		// VIP等级
        lb_lv = null;		// 玩家等级
        bt_addGold = null;	//添加金币
        bt_addSilver = null;//添加银币
        go_heroSlot = null;	// 英雄头像
        heroTable = null;	// 普通玩家上阵英雄头像table
        tw_button = null; 	// 动画
        lb_camp = null; 	// 玩家阵营
        sp_head = null;     // 头像
        mapPanel = null;    // 地图的可视区域
        lb_newMail = null; // 新邮件
        go_hero_sign = null;
        go_team_sign = null;
        go_task_sign = null;
        go_achievement_sign = null;
        go_friend_sign = null;
        go_altar_sign = null;
        go_herosRoad_sign = null;
        wg_lb_arena = null;
        wg_lb_challengeFb = null;
        wg_lb_shop = null;
        wg_lb_wanted = null;
        bt_chat = null;
        go_chat_sign = null;
        go_campFight = null;
        lb_campFightTime = null;
        go_boss = null;
        lb_bossTime = null;
        go_activity_sign = null;
        go_dungeon_sign = null;
        go_dailyQuiz = null;
        go_heroGrowUp_sign = null;
        lb_heroGrowUpTitle = null;
        go_compound_sign = null;
    }

    void OnDestroy()
    {
        // Clearing the static reference makes later callers see no live main screen, and
        // CancelInvoke stops both countdown timers.
        instance = null;
        SetNull();

        CancelInvoke();
    }
}
