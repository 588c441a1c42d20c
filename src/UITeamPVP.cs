/*
 * Drives the team PVP hall screen: it registers itself as a singleton with UIManager, hooks
 * AnsNetWork into NetworkMgr's packet dispatch, and asks the server for hall data on entry. Server
 * replies flow through AnsNetWork, which keeps roomsData (the current page of hall rooms), curRoom
 * and selfPlayer (the room the local player is in) up to date, then redraws the room rows or the
 * in-room panel. The child panels for creating a room, being in a room, entering a password and
 * showing each room row read this state through the static instance, so Awake must run before they
 * use it. A TeamPkData packet turns both sides into UIGlobal fight data and loads the battle
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
using System.IO;
/// <summary>
/// 组队PVP 主UI
/// </summary>
public class UITeamPVP : UIBase
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the sub-panels reach curRoom, selfPlayer and
    /// ui_password through it.
    /// </summary>
    public static UITeamPVP instance;
    public UIToggle tg_all;
    public UIToggle tg_matching;
    public UIToggle tg_custom;
    public UIInput input_roomNum;
    public UIButton bt_creatRoom;
    public UIButton bt_quickJoin;
    public UIButton bt_chat;
    public UIButton bt_nextPage;
    public UIButton bt_backPage;
    public UILabel lb_roomNum;
    public UILabel lb_page;
    public UIGrid grid;
    public GameObject go_teamPvpMsg;
    public UITeamPvpCreateRoom ui_createRoom;
    public UITeamPvpInRoom ui_inRoom;
    public UITeamPvpPassword ui_password;

    /// <summary>
    /// Merged field by field from ID_Room packets and patched by ID_RoomPlayer and ID_DelRoomPlayer
    /// packets; Players is checked for null in the player handlers before they use it.
    /// </summary>
    public Msg.Room curRoom = new Msg.Room();
    /// <summary>
    /// The local player's entry in curRoom, matched by UIGlobal.playerdata.PlayerId; the in-room
    /// panel reads its Ready flag to pick the ready button text.
    /// </summary>
    public Msg.RoomPlayer selfPlayer = new Msg.RoomPlayer();
    /// <summary>
    /// Last received page of hall rooms; its Type and Cpage are reused to request the same page
    /// again when rooms change, and Cpage and Tpage bound the paging buttons.
    /// </summary>
    public Msg.RoomsData roomsData = new Msg.RoomsData();
    /// <summary>
    /// Rows are added to go_rooms and msgs in the same order, so go_rooms[i] holds the object of
    /// msgs[i]; both lists are always cleared together.
    /// </summary>
    private List<GameObject> go_rooms = new List<GameObject>();
    private List<UITeamPvpRoomMsg> msgs = new List<UITeamPvpRoomMsg>();

    /// <summary>
    /// When true, the next OnEnter sends ID_BackRoom instead of ID_EnterHall and clears the flag,
    /// so the return path is taken only once.
    /// </summary>
    public bool isBack;
    /// <summary>
    /// When false, the next OnEnter sends nothing; OnEnter and OnExit both set it back to true, so
    /// a false value suppresses a single entry only.
    /// </summary>
    public bool sendMsg = true;
    protected override void Start()
    {
        base.Start();
        // Every incoming packet reaches AnsNetWork, which ignores ids it has no case for;
        // OnDestroy removes the delegate again.
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        EventDelegate.Add(tg_all.onChange, OnChange);
        EventDelegate.Add(tg_custom.onChange, OnChange);
        EventDelegate.Add(tg_matching.onChange, OnChange);
        EventDelegate.Add(bt_backPage.onClick, OnPage);
        EventDelegate.Add(bt_nextPage.onClick, OnPage);
        EventDelegate.Add(bt_creatRoom.onClick, OnCreatRoom);
        EventDelegate.Add(bt_quickJoin.onClick, OnQuickJoin);
        EventDelegate.Add(bt_chat.onClick, OnChat);
    }

    void Awake()
    {
        // Assigned in Awake, before any Start runs, so child panels can use instance from their
        // own Start or Init.
        instance = this;
        UIManager.instance.RegisterUI(this);
        isBack = false;
    }

    public override void OnEnter()
    {
        // Example: isBack true and sendMsg true sends ID_BackRoom and clears isBack; the following
        // entry then sends ID_EnterHall.
        if (sendMsg)
        {
            if (!isBack)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_EnterHall);
            }
            else
            {
                isBack = false;
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_BackRoom);
            }
        }
        sendMsg = true;
    }

    public override void OnExit()
    {
        // Rows are destroyed and both lists emptied so the next RoomsData rebuilds the list from
        // nothing; ID_ExitHall is sent afterwards.
        foreach (GameObject go in go_rooms)
        {
            UnityEngine.Object.Destroy(go);
        }
        go_rooms.Clear();
        msgs.Clear();
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ExitHall);
        sendMsg = true;
    }

    /// <summary>
    /// Fills the room count label with a localized prefix plus data.Num and the page label as
    /// Cpage/Tpage, for example 2/5, then rebuilds the rows.
    /// </summary>
    void Init(RoomsData data)
    {
        lb_roomNum.text = UIMethod.LoadUIText(54014) + "：" + data.Num;
        lb_page.text = data.Cpage + "/" + data.Tpage;
        CreatPvpMsg(data.Rooms);
    }

    /// <summary>
    /// Replaces every existing row with one new row per HallRoom, in list order, and wires each
    /// row's click to EventClick.
    /// </summary>
    void CreatPvpMsg(List<Msg.HallRoom> rooms)
    {
        foreach (GameObject go in go_rooms)
        {
            UnityEngine.Object.Destroy(go);
        }
        go_rooms.Clear();
        msgs.Clear();
        foreach (Msg.HallRoom room in rooms)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_teamPvpMsg);
            UITeamPvpRoomMsg msg = go.GetComponent<UITeamPvpRoomMsg>();
            msg.Init(room);
            msg.eventClick += EventClick;
            go_rooms.Add(go);
            msgs.Add(msg);
        }
        // The grid is repositioned only when at least one row exists; with an empty list the old
        // rows are still destroyed.
        if (rooms.Count > 0)
        {
            grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Refreshes the first row whose room id matches; an id with no row is ignored.
    /// </summary>
    void UpdateHallRoom(Msg.HallRoom hr)
    {
        foreach (UITeamPvpRoomMsg msg in msgs)
        {
            if (hr.Id == msg.mRoom.Id)
            {
                msg.Init(hr);
                break;
            }
        }
    }

    /// <summary>
    /// Appends one row for the room without clearing the existing rows, then relays out the grid.
    /// </summary>
    void AddPvpMsg(Msg.HallRoom room)
    {
        GameObject go = NGUITools.AddChild(grid.gameObject, go_teamPvpMsg);
        UITeamPvpRoomMsg msg = go.GetComponent<UITeamPvpRoomMsg>();
        msg.Init(room);
        msg.eventClick += EventClick;
        go_rooms.Add(go);
        msgs.Add(msg);
        grid.repositionNow = true;
    }

    /// <summary>
    /// Sends a join request only for a room in State 0 that still has space: fewer than 3 players
    /// when Type is 1, otherwise fewer than 6. Example: Type 2 with CurNum 5 sends the request,
    /// CurNum 6 does nothing. Locked rooms reach here from UITeamPvpPassword after the typed
    /// password matches.
    /// </summary>
    public void EventClick(Msg.HallRoom room)
    {
        if (room.State == 0)
        {
            if (room.Type == 1 && room.CurNum < 3 || room.Type != 1 && room.CurNum < 6)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ENTER_ROOM(room.Id);
            }
        }
    }

    void OnChange()
    {
    }

    void OnCreatRoom()
    {
        ui_createRoom.gameObject.SetActive(true);
    }
    /// <summary>
    /// 快速加入
    /// </summary>
    void OnQuickJoin()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_QuickGame);
    }

    /// <summary>
    /// Bound to both page buttons; UIButton.current tells which one was pressed. Example: on page 1
    /// the back button shows tip 12121 instead of asking for page 0, and with Cpage equal to Tpage
    /// the next button shows tip 12122.
    /// </summary>
    void OnPage()
    {
        if (UIButton.current == bt_backPage)
        {
            if (roomsData.Cpage > 1)
            {
                //上一页
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOMS_DATA(roomsData.Type, roomsData.Cpage - 1);
            }
            else
            {
                UIBoxManager.instance.CommonTips(12121);
            }
        }
        else if (UIButton.current == bt_nextPage)
        {
            if (roomsData.Cpage < roomsData.Tpage)
            {
                //下一页
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOMS_DATA(roomsData.Type, roomsData.Cpage + 1);
            }
            else
            {
                UIBoxManager.instance.CommonTips(12122);
            }
        }
    }

    void OnChat()
    {
        Debuger.Log("待改");
        // Opens the chat screen through UIManager's script table, keyed by the UIChat type name.
        UIManager.mUIScript[UIChat.instance.GetType().Name].EnterCurUI();
    }

    /// <summary>
    /// Each case deserializes body with the Msg type that matches the id and then updates the
    /// stored state and the shown panels.
    /// </summary>
    public void AnsNetWork(int id, Stream body)
    {
        switch ((MsgId)id)
        {
            case MsgId.ID_RoomsData:
                {
                    Debuger.Log("RoomsData");
                    RoomsData rms = new RoomsData();
                    RoomsData.Deserialize(body, rms);
                    // Replaces the stored page so later HallRoom and RemoveHallRoom updates and
                    // the paging buttons use its Type and Cpage.
                    roomsData = rms;
                    Debuger.Log(rms.Type);
                    Init(rms);
                }
                break;
            case MsgId.ID_Room://进入房间获取房间信息、房间变化同步相关房间信息
                {
                    Debuger.Log("Room");
                    Room rm = new Room();
                    Room.Deserialize(body, rm);
                    // Room packets can be partial: each field is copied into curRoom only when its
                    // has-flag is set, so fields missing from the packet keep their earlier
                    // values.
                    if(rm.hasPlayers)//有玩家列表自身信息
                    {
                        // selfPlayer is refreshed only when the local id is in the list; otherwise
                        // it keeps its previous value.
                        foreach(RoomPlayer roomp in rm.Players)
                        {
                            if(roomp.PlayerId == UIGlobal.playerdata.PlayerId)
                            {
                                selfPlayer = roomp;
                                break;
                            }
                        }
                        curRoom.Players = rm.Players;
                    }
                    if(rm.hasCurNum)
                    {
                        curRoom.CurNum = rm.CurNum;
                    }
                    if(rm.hasState)
                    {
                        curRoom.State = rm.State;
                    }
                    if(rm.hasOwner)
                    {
                        curRoom.Owner = rm.Owner;
                    }
                    if (rm.hasName)
                    {
                        curRoom.Name = rm.Name;
                    }
                    if(rm.hasFtype)
                    {
                        curRoom.Ftype = rm.Ftype;
                    }
                    if(rm.hasId)
                    {
                        curRoom.Id = rm.Id;
                    }
                    if(rm.hasMaxNum)
                    {
                        curRoom.MaxNum = rm.MaxNum;
                    }
                    if(rm.hasPassword)
                    {
                        curRoom.Password = rm.Password;
                    }
                    if(rm.hasPid)
                    {
                        curRoom.Pid = rm.Pid;
                    }
                    if(rm.hasType)
                    {
                        curRoom.Type = rm.Type;
                    }

                    // The in-room panel is shown and redrawn on every Room packet, using the
                    // merged curRoom.
                    ui_inRoom.gameObject.SetActive(true);
                    ui_inRoom.Init();
                }
                break;
            case MsgId.ID_RoomPlayer://房间成员可用时同步相关房间成员信息
                {
                    Debuger.Log("RoomPlayer");
                    RoomPlayer rp = new RoomPlayer();
                    RoomPlayer.Deserialize(body, rp);
                    // Adds the player or replaces the entry with the same PlayerId, so repeated
                    // packets for one player never create duplicates.
                    if(curRoom.Players == null)
                        curRoom.Players = new List<RoomPlayer>();
                    bool isAdd = true;
                    for(int i = 0;i < curRoom.Players.Count;i ++)
                    {
                        if(curRoom.Players[i].PlayerId == rp.PlayerId)
                        {
                            isAdd = false;
                            curRoom.Players[i] = rp;
                            break;
                        }
                    }
                    if(isAdd)
                    curRoom.Players.Add(rp);
                    if(rp.PlayerId == UIGlobal.playerdata.PlayerId)
                    {
                        selfPlayer = rp;
                    }
                    ui_inRoom.Init();
                    // The waiting overlay is refreshed here, after a player entry changes, because
                    // readiness is stored on each RoomPlayer.
                    ui_inRoom.SetWaitting();
                }
                break;
            case MsgId.ID_DelRoomPlayer://房间成员失效时同步相关成员信息
                {
                    Debuger.Log("DelRoomPlayer");
                    Msg.DelRoomPlayer rp = new DelRoomPlayer();
                    DelRoomPlayer.Deserialize(body, rp);
                    if (curRoom.Players == null)
                        curRoom.Players = new List<RoomPlayer>();
                    // Removes the first entry with the given id and breaks at once; the break is
                    // needed because removing from a List inside foreach throws on the next step.
                    foreach(RoomPlayer item in curRoom.Players)
                    {
                        if(item.PlayerId == rp.Id)
                        {
                            curRoom.Players.Remove(item);
                            break;
                        }
                    }
                    // When the removed id is the local player, CloseRoom hides the panel and sends
                    // ExitRoom and EnterHall.
                    if(rp.Id == UIGlobal.playerdata.PlayerId)
                    {
                        Debuger.Log("被踢");
                        ui_inRoom.CloseRoom();
                    }
                    Debuger.Log(curRoom.Players.Count);
                    ui_inRoom.Init();
                }
                break;
            case MsgId.ID_TeamPkData://数据推送组队PVP信息
                {
                    Debuger.Log("TeamPkData");
                    TeamPkData rp = new TeamPkData();
                    TeamPkData.Deserialize(body, rp);
                    StartPVP(rp);
                }
                break;
            case MsgId.ID_HallRoom://大厅房间发生变化时同步相关房间信息
                {
                    Debuger.Log("HallRoom");
                    Msg.HallRoom rp = new HallRoom();
                    HallRoom.Deserialize(body, rp);
                    // A known room is updated both in roomsData and in its row; an unknown room
                    // triggers a reload of the same page only when that page holds fewer than 9
                    // rooms, so a page of 9 or more is left as it is.
                    bool isAdd = true;
                    for (int i = 0; i < roomsData.Rooms.Count;i ++ )
                    {
                        if(rp.Id == roomsData.Rooms[i].Id)
                        {
                            isAdd = false;
                            //更新
                            roomsData.Rooms[i] = rp;
                            UpdateHallRoom(rp);
                        }
                    }
                    if(isAdd && roomsData.Rooms.Count < 9)
                    {
                        Debuger.Log(roomsData.Cpage);
                        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOMS_DATA(roomsData.Type, roomsData.Cpage);
                    }
                }
                break;
            case MsgId.ID_RemoveHallRoom://大厅房间从大厅移除并销毁时同步相关信息
                {
                    Debuger.Log("RemoveHallRoom");
                    RemoveHallRoom rp = new RemoveHallRoom();
                    RemoveHallRoom.Deserialize(body, rp);

                    // When the removed room is on the current page, the whole page is requested
                    // again instead of removing the row locally; rooms on other pages are ignored.
                    foreach(HallRoom item in roomsData.Rooms)
                    {
                        if(item.Id == rp.Id)
                        {
                            Debuger.Log(roomsData.Cpage);
                            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOMS_DATA(roomsData.Type, roomsData.Cpage);
                            break;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Fills UIGlobal.enemyData from Rplayers and UIGlobal.OneselfData from Lplayers with the same
    /// mapping. Entries with Npc not equal to 1 take heroes from CHeroData.GetFormatHeros and their
    /// own runes; entries with Npc equal to 1 get heroes and runes from PVPHeroData with argument
    /// 400 and are marked AI_play.
    /// </summary>
    void StartPVP(TeamPkData msg)
    {
        // Reset first; any NPC entry on either side sets it back to true.
        UIGlobal.hasAI = false;
        UIGlobal.enemyData.Clear();
        foreach (FightData item in msg.Rplayers)
        {
            UIGlobal.FightData fg = new UIGlobal.FightData();
            fg.Playername = item.Info.Name;
            fg.PlayerAvatar = item.Info.Head;
            fg.PlayerFighting = item.Info.Score;
            if (item.Npc != 1)
            {
                fg.hero = CHeroData.GetFormatHeros(item.Hero, item.Team);
                fg.rune = item.Rune;
                fg.PlayerID = item.Info.Id;
                fg.AI_play = false;
            }
            else
            {
                PVPHeroData npc = new PVPHeroData();
                fg.hero = npc.get_npc_hp_list(400);
                fg.rune = npc.get_npc_rune(400);
                fg.PlayerID = item.Info.Id;
                fg.AI_play = true;
                UIGlobal.hasAI = true;
            }
            UIGlobal.enemyData.Add(fg);
        }

        UIGlobal.OneselfData.Clear();
        foreach (FightData item in msg.Lplayers)
        {
            UIGlobal.FightData fg = new UIGlobal.FightData();
            fg.Playername = item.Info.Name;
            fg.PlayerAvatar = item.Info.Head;
            fg.PlayerFighting = item.Info.Score;
            if (item.Npc != 1)
            {
                fg.hero = CHeroData.GetFormatHeros(item.Hero, item.Team);
                fg.rune = item.Rune;
                fg.PlayerID = item.Info.Id;
                fg.AI_play = false;
            }
            else
            {
                PVPHeroData npc = new PVPHeroData();
                fg.hero = npc.get_npc_hp_list(400);
                fg.rune = npc.get_npc_rune(400);
                fg.PlayerID = item.Info.Id;
                fg.AI_play = true;
                UIGlobal.hasAI = true;
            }
            UIGlobal.OneselfData.Add(fg);
        }
        // Ftype 1 selects VS_TeamPVPSeq and any other value VS_TeamPVPCheck, so curRoom must
        // already hold the room's Ftype from an earlier Room packet.
        if (curRoom.Ftype == 1)
        {
            UIGlobal.warType = Mes.WarType.VS_TeamPVPSeq;
        }
        else
        {
            UIGlobal.warType = Mes.WarType.VS_TeamPVPCheck;
        }
        // Records the team PVP screen as the return target before the battle scene loads.
        UIBackMainScene.RecUI(UIBackMainScene.BackUI.TEAMPVP);
        UIQuickEnter.LoadMainGame();
    }

    void SetNull()
    {
    }

    void OnDestroy()
    {
        // Null checks let destruction proceed when the managers are already destroyed or were
        // never created.
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
