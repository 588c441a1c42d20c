/*
 * Drives a floor-climbing panel whose floors are grouped. SetLevel shows one UIHerosArmsLevel card
 * per reached group, and a card click comes back through OnChallenge. OnChallenge opens the
 * section panel of UIHerosArmsSectionMsg tiles and sets the sweep buttons. Every view reads the
 * shared UIGlobal.herosRoad record (CurFloor, MaxFloor, CleanStart, CleanTime, State, Reset) and
 * the cfg_herosRoad table keyed by floor. Buttons send requests through NetworkMgr, and
 * AnsNetWork, registered in Start and removed in OnDestroy, handles the start and prize replies.
 * OnEnter rebuilds the view through Init, which also reopens a section panel when backUI is
 * HEROSROAD.
 */
using UnityEngine;
using DALDANOR.BQ;
using System.IO;
using System.Collections.Generic;

public class UIHerosArms : UIBase
{
    public UIButton bt_shop;
    public UIButton bt_rank;
    public UILabel lb_top;
    public UILabel lb_cur;
    /// <summary>
    /// One tile per floor of the open group; OnChallenge passes each tile its list index as the
    /// floor offset within the group.
    /// </summary>
    public List<UIHerosArmsSectionMsg> sectionMsgs = new List<UIHerosArmsSectionMsg> ();

    //rank
    public GameObject ui_rank;
    public UIGrid grid;
    public GameObject go_rank;
    /// <summary>
    /// Rows created by ShowRank and their components. Each ShowRank call appends, and only
    /// OnExitRank destroys and clears them.
    /// </summary>
    private List<GameObject> rankGoList = new List<GameObject>();
    private List<UIHeroRoadRankMsg> rankMsg = new List<UIHeroRoadRankMsg>();
    public UIButton bt_exitRank;

    public UIButton bt_reset;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to a panel only while one exists.
    /// </summary>
    public static UIHerosArms instance;

    void Awake()
    {
        instance = this;

        UIManager.instance.RegisterUI(this);
    }

    /// <summary>
    /// Group cards by index. SetLevel shows the first maxGroup entries and hides the rest, so the
    /// list needs at least as many entries as the highest group reached.
    /// </summary>
    public List<UIHerosArmsLevel> levels;

    protected override void Start()
    {
        base.Start();

        // Paired with DelDelegatePacketProc in OnDestroy.
        NetworkMgr.instance.AddDelegatePacketProc(new PacketProc(AnsNetWork));

        EventDelegate.Add(bt_rank.onClick, OnRank);
        EventDelegate.Add(bt_reset.onClick, OnReset);
        EventDelegate.Add(bt_exitRank.onClick, OnExitRank);

        EventDelegate.Add(bt_exitSection.onClick, OnExitSection);

        EventDelegate.Add(bt_mop_up.onClick, OnMop_Up);
        EventDelegate.Add(bt_get.onClick, OnGet);

        foreach (UIHerosArmsLevel itr in levels)
        {
            // A card click reports its level number, which OnChallenge takes as the group to open.
            itr.EventClick += OnChallenge;
        }
    }

    public override void OnEnter()
    {
        Init();

        UITimer.CheckTime();
    }
    public override void OnExit()
    {

    }
    /// <summary>
    /// Refreshes the cards, reopens a section panel if one is needed and sets the reset button.
    /// </summary>
    public void Init()
    {
        SetLevel();

        // Otherwise, a section panel that is already open is rebuilt for recGroup so it shows the
        // fresh state.
        if (UIBackMainScene.backUI == UIBackMainScene.BackUI.HEROSROAD)
        {
            // When backUI is HEROSROAD (AnsNetWork passes that value to RecUI before loading the
            // main game), this opens the group holding CurFloor: floor 23 gives (23 - 1) / 10 + 1
            // = 3. When CurFloor is the first floor of a group (21, 31, ...), no panel opens.
            if (UIGlobal.herosRoad.CurFloor % 10 != 1)
                OnChallenge((int)(UIGlobal.herosRoad.CurFloor - 1)/10 + 1);
            // Cleared so that later OnEnter calls do not reopen the panel.
            UIBackMainScene.backUI = UIBackMainScene.BackUI.NULL;
        }
        else if (ui_section.activeSelf)
            OnChallenge(recGroup);

        // The reset button is enabled only when State is 0 and Reset is 1, the same pair OnReset
        // checks before sending.
        if (UIGlobal.herosRoad.State == 0)
        {
            if (UIGlobal.herosRoad.Reset == 1)
            {
                bt_reset.isEnabled = true;
            }
            else
            {
                bt_reset.isEnabled = false;
            }
        }
        else
        {
            bt_reset.isEnabled = false;
        }
    }

    //mopup
    void OnMopUp()
    {
        if (UIGlobal.herosRoad.CurFloor <= UIGlobal.herosRoad.MaxFloor)
        {
            NetworkMgr.m_pSend.Send(Msg.MsgId.ID_CleanHeroLoad);
        }
        else
        {
            UIBoxManager.instance.CommonTips(12094);
        }
    }

    void OnRank()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_RANK_DATA(4);
    }
    /// <summary>
    /// Sends the reset request only in State 0 with Reset 1. Other cases show a tip chosen by
    /// State, and a State outside 0..2 does nothing.
    /// </summary>
    void OnReset()
    {
        if (UIGlobal.herosRoad.State == 0)
        {
            if (UIGlobal.herosRoad.Reset == 1)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_ResetHeroLoad);
            }
            else
            {
                UIBoxManager.instance.CommonTips(12095);
            }
        }
        else if (UIGlobal.herosRoad.State == 1)
        {
            UIBoxManager.instance.CommonTips(12096);
        }
        else if (UIGlobal.herosRoad.State == 2)
        {
            UIBoxManager.instance.CommonTips(12097);
        }
    }

    /// <summary>
    /// Instantiates one go_rank row per entry under grid and flags the grid for repositioning. An
    /// empty list still opens the rank panel, with no rows.
    /// </summary>
    public void ShowRank(List<Msg.RankData> rankData)
    {
        foreach (Msg.RankData itr in rankData)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_rank);
            rankGoList.Add(go);

            UIHeroRoadRankMsg rank = go.GetComponent<UIHeroRoadRankMsg>();
            rankMsg.Add(rank);
            rank.Init(itr);
        }
        ui_rank.SetActive(true);
        grid.repositionNow = true;
    }

    void SetLevel()
    {
        // Clamps MaxFloor in the shared record to HerosRoadMaxFloor - 1, so MaxFloor + 1 below
        // never goes past HerosRoadMaxFloor as a table key.
        if (UIGlobal.herosRoad.MaxFloor >= UIConstValue.HerosRoadMaxFloor)
        {
            UIGlobal.herosRoad.MaxFloor = UIConstValue.HerosRoadMaxFloor - 1;
        }
        // The group of the floor after MaxFloor sets how many cards show: if floor MaxFloor + 1 is
        // in group 3, cards 0 to 2 are shown.
        int maxGroup = (int)ConfigsData.cfg_herosRoad[(uint)UIGlobal.herosRoad.MaxFloor+1].group;

        for (int i = 0; i < maxGroup; i++)
        {
            levels[i].gameObject.SetActive(true);
            levels[i].SetColor(UIGlobal.herosRoad.CurFloor);
        }

        // Hides the remaining cards from the end of the list down to index maxGroup.
        for (int i = levels.Count-1; i >= maxGroup; i--)
        {
            levels[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the rows first and then clears both lists, so the next ShowRank starts from an
    /// empty grid.
    /// </summary>
    void OnExitRank()
    {
        foreach (GameObject itr in rankGoList)
        {
            Destroy(itr);
        }

        rankGoList.Clear();
        rankMsg.Clear();
        ui_rank.SetActive(false);
    }


    //挑战界面
    int recGroup = 0;
    public GameObject ui_section;
    public UIButton bt_exitSection;

    public UIButton bt_mop_up;
    public UIButton bt_get;
    public GameObject go_getIcon;
    public UILabel lb_time;

    void OnExitSection()
    {
    }
    /// <summary>
    /// Opens the section panel only for the group holding CurFloor, or for the group holding
    /// CleanStart when CleanStart is not 0. An earlier or a later group shows one of two tips
    /// instead. The sweep and collect buttons depend on whether the opened group is the CleanStart
    /// group, and on State.
    /// </summary>
    void OnChallenge(int group)
    {
        Debuger.Log("OnChallenge");

        // Stored even when the panel does not open; Init reuses it to refresh an open panel.
        recGroup = group;

        if (ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CurFloor].group == group ||
            (UIGlobal.herosRoad.CleanStart != 0 && ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CleanStart].group == group))
        {
            ui_section.SetActive(true);
            // Tile i stands for floor (group - 1) * 10 + 1 + i.
            for (int i = 0; i < sectionMsgs.Count; i++)
            {
                sectionMsgs[i].Init(group, i);
            }



            if (UIGlobal.herosRoad.CleanStart != 0 && ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CleanStart].group == group)
            {
                // Cancelled before starting, so repeated OnChallenge calls never stack several
                // one-second timers.
                CancelInvoke("UpdateTime");
                InvokeRepeating("UpdateTime", 0.0f, 1f);

                // State 0 and State 2 cancel the timer started just above, so the countdown keeps
                // running only for other States.
                if (UIGlobal.herosRoad.State == 0)
                {
                    Debuger.Log("可以扫荡");
                    bt_mop_up.gameObject.SetActive(true);
                    bt_mop_up.isEnabled = true;
                    bt_get.gameObject.SetActive(false);
                    lb_time.text = "";
                    CancelInvoke("UpdateTime");
                }
                else if (UIGlobal.herosRoad.State == 1)
                {
                    Debuger.Log("扫荡中");
                    bt_mop_up.gameObject.SetActive(false);
                    go_getIcon.SetActive(false);
                    // The collect button is shown but disabled while lb_time counts down.
                    bt_get.gameObject.SetActive(true);
                    bt_get.isEnabled = false;
                }
                else if (UIGlobal.herosRoad.State == 2)
                {
                    Debuger.Log("扫荡结束");
                    bt_mop_up.gameObject.SetActive(false);
                    bt_get.gameObject.SetActive(true);
                    bt_get.isEnabled = true;
                    go_getIcon.SetActive(true);
                    lb_time.text = "";
                    CancelInvoke("UpdateTime");
                }
            }
            else
            {
                // Not the CleanStart group: there is no countdown, the sweep button shows and is
                // usable only in State 0, and collect is hidden.
                CancelInvoke("UpdateTime");
                lb_time.text = "";
                bt_mop_up.gameObject.SetActive(true);
                if (UIGlobal.herosRoad.State == 0)
                {
                    bt_mop_up.isEnabled = true;
                }
                else
                {
                    bt_mop_up.isEnabled = false;
                }
                bt_get.gameObject.SetActive(false);
                bt_get.isEnabled = false;
            }
        }
        else if (ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CurFloor].group > group)
        {
            UIBoxManager.instance.CommonTips(12098);
        }
        else
        {
            UIBoxManager.instance.CommonTips(12099);
        }
    }

    void UpdateTime()
    {
        // Seconds left are CleanTime minus UITimer.second, shown as hours:minutes:seconds; 3725
        // gives 01:02:05. Hours are not wrapped, so 90000 gives 25:00:00. At zero or below, the
        // label is cleared.
        int time = (int)(UIGlobal.herosRoad.CleanTime - UITimer.second);
        if (time > 0)
        {
            lb_time.text = (time / 3600).ToString("00") + ":" + ((time % 3600) / 60).ToString("00") + ":" + ((time % 3600) % 60).ToString("00");
        }
        else
        {
            lb_time.text = "";
        }
    }

    void OnMop_Up()
    {
        // Requires CurFloor - 1 < MaxFloor: CurFloor 5 with MaxFloor 12 passes, while CurFloor 13
        // with MaxFloor 12 shows a tip. Past that check, only State 0 sends the sweep request.
        if (UIGlobal.herosRoad.CurFloor - 1 < UIGlobal.herosRoad.MaxFloor)
        {
            if (UIGlobal.herosRoad.State == 0)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_CleanHeroLoad);
            }
            else if (UIGlobal.herosRoad.State == 1)
            {
                UIBoxManager.instance.CommonTips(12100);
            }
            else
            {
                UIBoxManager.instance.CommonTips(12101);
            }
        }
        else
        {
            UIBoxManager.instance.CommonTips(12094);
        }
    }

    void OnGet()
    {
        // Requests the sweep prize; AnsNetWork handles the reply.
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_CleanHeroLoadPrize);
    }


    //PacketProc
    void AnsNetWork(int id, Stream body)
    {
        // Ids not matched below are ignored.
        Msg.MsgId protobufId = (Msg.MsgId)id;

        switch (protobufId)
        {
            case Msg.MsgId.ID_StartHeroLoad:
                {
                    Debuger.Log("StartHeroLoad");
                    Msg.StartHeroLoad sendData = new Msg.StartHeroLoad();
                    Msg.StartHeroLoad.Deserialize(body,sendData);

                    // Result 0 records HEROSROAD as the panel to come back to, which Init checks
                    // on return. It then sets the war type and loads the main game. Any other
                    // result shows a tip.
                    if (sendData.Result == 0)
                    {
                        UIBackMainScene.RecUI(UIBackMainScene.BackUI.HEROSROAD);
                        UIGlobal.warType = Mes.WarType.HeroWar;
                        UIQuickEnter.LoadMainGame();
                    }
                    else
                    {
                        UIBoxManager.instance.CommonTips(12071);
                    }
                }
                break;
            case Msg.MsgId.ID_CleanHeroLoadPrize:
                {
                    Debuger.Log("CleanHeroLoadPrize");
                    Msg.CleanHeroLoadPrize sendData = new Msg.CleanHeroLoadPrize();
                    Msg.CleanHeroLoadPrize.Deserialize(body, sendData);

                    Debuger.Log(sendData.Items.Count);

                    List<Msg.Item> items = new List<Msg.Item>();

                    // Each ItemList entry is copied into an Item with the same id and count for
                    // the item popup.
                    foreach (Msg.ItemList itr in sendData.Items)
                    {
                        Msg.Item item = new Msg.Item();
                        item.ItemId = itr.Id;
                        item.Num = itr.Num;
                        items.Add(item);
                    }

                    UIPopupManager.instance.ShowGetItems(items);

                    // The sweep button stays disabled once the prize reply has arrived.
                    bt_mop_up.isEnabled = false;
                }
                break;
        }
    }

    /// <summary>
    /// Drops the widget and list references held by fields once the panel is destroyed.
    /// </summary>
    void SetNull()
    {
        bt_shop = null;
        bt_rank = null;
        bt_reset = null;
        lb_top = null;
        lb_cur = null;
        levels = null;

        ui_rank = null;
        grid = null;
        go_rank = null;
        bt_exitRank = null;
        rankGoList = null;
        rankMsg = null;

        ui_section = null;
        sectionMsgs = null;
        bt_exitSection = null;
        bt_mop_up = null;
        bt_get = null;
        go_getIcon = null;
    }

    void OnDestroy()
    {
        // UIManager and NetworkMgr are checked for null because either instance may already be
        // gone when this panel is destroyed.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(new PacketProc(AnsNetWork));
        }
        SetNull();
    }
}
