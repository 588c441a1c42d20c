/*
 * Chat window that shows one channel at a time as rows in a clipped, scrolling panel. OnEnter and
 * the tab buttons set curType. SetButtonCur then shows that tab's controls and points curData at
 * the channel's shared list in UIGlobal, and Init rebuilds every row from curData. AddChat appends
 * one incoming message to the open channel with a sliding animation and scrolls the panel so the
 * newest rows stay in view. Clicking another player's row stores it in curChat and opens a popup
 * whose buttons act on that player. MainChat shows a separate one-line banner that hides itself
 * five seconds after the latest call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Msg;

public class UIChat : UIBase
{
    /// <summary>
    /// AddChat compares these numeric values with Msg.Chat.Type, and OnSend sends them as the
    /// channel number, so they must match the values that messages carry.
    /// </summary>
    public enum ChayType
    {
        WORLD = 1,
        PVP = 2,
        PRIVATE = 3,
        SYSTEM = 4,
        ROOM = 5,
    }

    public GameObject go_charMsg_left;
    public GameObject go_charMsg_right;
    public UIPanel panel;
    public UIGrid msgGrid;
    public UIButton bt_world;
    public GameObject go_world;
    public UIButton bt_room;
    public GameObject go_room;
    public UIButton bt_pvp;
    public GameObject go_pvp;
    public UIButton bt_private;
    public GameObject go_private;
    public UIButton bt_system;
    public GameObject go_system;
    public UIInput input_content;
    public GameObject go_content;
    public UIInput input_content_private;
    public GameObject go_content_private;
    public UIInput input_name;
    public GameObject go_name;
    public UIButton bt_send;
    public UIButton bt_friend;
    public UILabel lb_freeNum;
    public UIWindowAnimation winAnim;
    public static UIChat instance;
    public GameObject ui_popup;
    public UIButton bt_check;
    public UIButton bt_add;
    public UIButton bt_privateChat;
    public UIButton bt_ban;

    /// <summary>
    /// Refers to one of the UIGlobal channel lists, assigned in SetButtonCur, rather than holding
    /// its own entries; Init reads it to rebuild the rows.
    /// </summary>
    List<Msg.Chat> curData = new List<Msg.Chat>();
    /// <summary>
    /// The row last clicked in EventClick. The popup buttons read its Id and Name; until a row is
    /// clicked it is an empty Msg.Chat.
    /// </summary>
    Msg.Chat curChat = new Msg.Chat();

    public ChayType curType = ChayType.WORLD;

    /// <summary>
    /// Row objects currently under msgGrid, oldest first; AddChat destroys index 0 once 50 rows
    /// exist.
    /// </summary>
    List<GameObject> go_chat = new List<GameObject>();

    /// <summary>
    /// Count of rows placed, which also serves as the next row's slot (y = -chatMsgHight * mName)
    /// and as that row's GameObject name. Init resets it to 0, and AddChat lowers it by one when it
    /// drops the oldest row.
    /// </summary>
    int mName = 0;

    /// <summary>
    /// Row height in panel units; row i sits at y = -110 * i.
    /// </summary>
    int chatMsgHight = 110;

    /// <summary>
    /// Number of rows that fit before the panel starts scrolling.
    /// </summary>
    int maxNum = 4;

    /// <summary>
    /// The last tab clicked. OnChange ignores a repeat click on it, and OnExit clears it so the
    /// first tab click after reopening is handled.
    /// </summary>
    UIButton curButton;

    public GameObject ui_mainChat;
    public UILabel lb_mainChat;

    public GameObject ui_friend;
    public UIChatFriend cFriend;

    void Awake()
    {
        // Other scripts such as UIChatFriend and UIChatMsg reach this window through the static
        // instance.
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        // All five tab buttons share OnChange, which tells them apart through UIButton.current.
        EventDelegate.Add(bt_room.onClick, OnChange);
        EventDelegate.Add(bt_world.onClick, OnChange);
        EventDelegate.Add(bt_pvp.onClick, OnChange);
        EventDelegate.Add(bt_private.onClick, OnChange);
        EventDelegate.Add(bt_system.onClick, OnChange);
        EventDelegate.Add(bt_send.onClick, OnSend);
        EventDelegate.Add(bt_check.onClick, OnCheck);
        EventDelegate.Add(bt_add.onClick, OnAdd);
        EventDelegate.Add(bt_privateChat.onClick, OnPrivateChat);
        EventDelegate.Add(bt_ban.onClick, OnBan);
        EventDelegate.Add(bt_friend.onClick, OnFriend);
    }

    public override void OnEnter()
    {
        // Starts on ROOM only while the team PVP window is open and showing its in-room view, and
        // only then shows the room tab; otherwise it starts on WORLD.
        if ((UIGlobal.openUI.Contains(UIGlobal.UI.TEAMPVP) && UITeamPVP.instance.ui_inRoom.gameObject.activeSelf))
        {
            curType = ChayType.ROOM;
            bt_room.gameObject.SetActive(true);
        }
        else
        {
            curType = ChayType.WORLD;
            bt_room.gameObject.SetActive(false);
        }

        // A pending private message overrides both choices. The flag is cleared after the list is
        // drawn.
        if (UIState.chat_hasPM)
        {
            curType = ChayType.PRIVATE;
        }

        // SetButtonCur must run before Init, because Init draws from curData and SetButtonCur is
        // what assigns it.
        SetButtonCur();
        Init();
        UIState.chat_hasPM = false;
    }

    public override void OnExit()
    {
        curButton = null;
    }

    void Init()
    {
        // Destroys every row and rebuilds one per curData entry. Other players' messages use the
        // left template and the player's own use the right; each row is placed at slot i and
        // hooked to EventClick.
        mName = 0;

        foreach (GameObject go in go_chat)
        {
            GameObject.Destroy(go);
        }
        go_chat.Clear();

        Debuger.Log(curData.Count);
        for (int i = 0; i < curData.Count; i++)
        {
            if (curData[i].Id != UIGlobal.playerdata.PlayerId)
            {
                GameObject chatMsg = NGUITools.AddChild(msgGrid.gameObject, go_charMsg_left);
                chatMsg.transform.localPosition = new Vector3(0, -chatMsgHight * i);
                chatMsg.name = mName.ToString();
                UIChatMsg uichatMsg = chatMsg.GetComponent<UIChatMsg>();
                uichatMsg.Init(curData[i]);
                uichatMsg.eventClick += EventClick;
                go_chat.Add(chatMsg);
                mName++;
            }
            else
            {
                GameObject chatMsg = NGUITools.AddChild(msgGrid.gameObject, go_charMsg_right);
                chatMsg.transform.localPosition = new Vector3(0, -chatMsgHight * i);
                UIChatMsg uichatMsg = chatMsg.GetComponent<UIChatMsg>();
                uichatMsg.Init(curData[i]);
                uichatMsg.eventClick += EventClick;
                chatMsg.name = mName.ToString();
                go_chat.Add(chatMsg);
                mName++;
            }

        }

        // Scrolls so that the last rows are in view. Example: 6 rows with maxNum 4 give 6 - 4 = 2,
        // so the panel is raised by 220 and the clip offset lowered by 220, moving two rows past
        // the top.
        if (mName >= maxNum)
        {
            panel.transform.localPosition = new Vector3(0, chatMsgHight * (mName - maxNum), 0);
            panel.clipOffset = new Vector2(0, -chatMsgHight * (mName - maxNum));
        }
        else
        {
            panel.transform.localPosition = Vector3.one;
            panel.clipOffset = Vector2.one;
        }

        UpdateFreeNum();
    }

    public void AddChat(Msg.Chat ch)
    {
        // Only messages for the open channel become rows here; any other type is ignored by this
        // method.
        if (ch.Type == (uint)curType)
        {
            // Caps on-screen rows at 50 by dropping the oldest. The remaining rows move up one
            // slot, so the next row takes the slot just below the last row.
            if (go_chat.Count >= 50)
            {
                GameObject.Destroy(go_chat[0]);
                go_chat.RemoveAt(0);
                foreach (GameObject go in go_chat)
                {
                    go.transform.localPosition += new Vector3(0, chatMsgHight, 0);
                    // A row still moving under a SpringPosition would be pulled back to its old
                    // target, so the target is shifted by the same row height as the position.
                    SpringPosition sp = go.GetComponent<SpringPosition>();
                    if (sp != null && sp.enabled)
                    {
                        sp.target += new Vector3(0, chatMsgHight, 0);
                    }
                }
                mName--;
            }

            GameObject chatMsg;
            if (ch.Id != UIGlobal.playerdata.PlayerId)
            {
                // Other players' rows start 1000 units to the right and the player's own rows
                // start 1000 units to the left; the spring at the end slides them to x = 0.
                chatMsg = NGUITools.AddChild(msgGrid.gameObject, go_charMsg_left);
                chatMsg.transform.localPosition = new Vector3(1000, -chatMsgHight * mName);
            }
            else
            {
                chatMsg = NGUITools.AddChild(msgGrid.gameObject, go_charMsg_right);
                chatMsg.transform.localPosition = new Vector3(-1000, -chatMsgHight * mName);
            }

            // Uses mName + 1 because mName has not yet been incremented for this row. Example:
            // with mName 4, the new row takes slot 4 and the panel scrolls by 110 * (4 - 4 + 1) =
            // 110.
            if (mName >= maxNum)
            {
                panel.transform.localPosition = new Vector3(0, chatMsgHight * (mName - maxNum + 1), 0);
                panel.clipOffset = new Vector2(0, -chatMsgHight * (mName - maxNum + 1));
            }

            // Springs the row from its off-screen start to its slot, and sets updateScrollView on
            // the returned spring.
            SpringPosition.Begin(chatMsg, new Vector3(0, -chatMsgHight * mName, 0), 15).updateScrollView = true;
            chatMsg.name = mName.ToString();
            UIChatMsg uichatMsg = chatMsg.GetComponent<UIChatMsg>();
            uichatMsg.Init(ch);
            uichatMsg.eventClick += EventClick;
            go_chat.Add(chatMsg);
            mName++;
        }
    }

    void OnChange()
    {
        // A click on the tab already selected returns early, so the list is not rebuilt.
        if (curButton == UIButton.current)
        {
            return;
        }
        curButton = UIButton.current;

        if (curButton == bt_room)
        {
            curType = ChayType.ROOM;
        }
        else if (curButton == bt_private)
        {
            curType = ChayType.PRIVATE;
        }
        else if (curButton == bt_pvp)
        {
            curType = ChayType.PVP;
        }
        else if (curButton == bt_system)
        {
            curType = ChayType.SYSTEM;
        }
        else if (curButton == bt_world)
        {
            curType = ChayType.WORLD;
        }
        else
        {
            // A sender that matches none of the tabs falls back to ROOM.
            curType = ChayType.ROOM;
        }
        SetButtonCur();
        Init();
    }

    /// <summary>
    /// Shows only the current tab's highlight object. The send button and a text input appear only
    /// on WORLD, ROOM and PRIVATE, the name field only on PRIVATE, and the free-count label only on
    /// WORLD. This method does not redraw the list; its callers follow it with Init.
    /// </summary>
    void SetButtonCur()
    {
        switch (curType)
        {
            case ChayType.WORLD:
                go_world.SetActive(true);
                go_room.SetActive(false);
                go_private.SetActive(false);
                go_pvp.SetActive(false);
                go_system.SetActive(false);
                bt_send.gameObject.SetActive(true);
                go_content.SetActive(true);
                go_content_private.SetActive(false);
                go_name.SetActive(false);
                curData = UIGlobal.worldData;
                lb_freeNum.gameObject.SetActive(true);
                break;
            case ChayType.ROOM:
                go_world.SetActive(false);
                go_room.SetActive(true);
                go_private.SetActive(false);
                go_pvp.SetActive(false);
                go_system.SetActive(false);
                bt_send.gameObject.SetActive(true);
                go_content.SetActive(true);
                go_content_private.SetActive(false);
                go_name.SetActive(false);
                curData = UIGlobal.roomData;
                lb_freeNum.gameObject.SetActive(false);
                break;
            case ChayType.PRIVATE:
                go_world.SetActive(false);
                go_room.SetActive(false);
                go_private.SetActive(true);
                go_pvp.SetActive(false);
                go_system.SetActive(false);
                bt_send.gameObject.SetActive(true);
                go_content.SetActive(false);
                go_content_private.SetActive(true);
                go_name.SetActive(true);
                curData = UIGlobal.privateData;
                lb_freeNum.gameObject.SetActive(false);
                break;
            case ChayType.PVP:
                go_world.SetActive(false);
                go_room.SetActive(false);
                go_private.SetActive(false);
                go_pvp.SetActive(true);
                go_system.SetActive(false);
                bt_send.gameObject.SetActive(false);
                go_content.SetActive(false);
                go_content_private.SetActive(false);
                go_name.SetActive(false);
                curData = UIGlobal.pvpData;
                lb_freeNum.gameObject.SetActive(false);
                break;
            case ChayType.SYSTEM:
                go_world.SetActive(false);
                go_room.SetActive(false);
                go_private.SetActive(false);
                go_pvp.SetActive(false);
                go_system.SetActive(true);
                bt_send.gameObject.SetActive(false);
                go_content.SetActive(false);
                go_content_private.SetActive(false);
                go_name.SetActive(false);
                curData = UIGlobal.systemData;
                lb_freeNum.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// WORLD and ROOM share input_content, while PRIVATE uses input_content_private plus the
    /// recipient name from input_name. The content field is cleared whether or not anything was
    /// sent. Nothing is sent on PVP or SYSTEM, where SetButtonCur hides the send button.
    /// </summary>
    void OnSend()
    {
        if (curType == ChayType.WORLD)
        {
            if (!string.IsNullOrEmpty(input_content.value))
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_CHAT((uint)curType, input_content.value);
            }
            input_content.value = string.Empty;
        }
        if (curType == ChayType.PRIVATE)
        {
            // An empty recipient name shows tip 12064 and keeps the typed text.
            if (input_name.value != string.Empty)
            {
                Debuger.Log(((uint)curType).ToString() + ":" + input_name.value);
                if (!string.IsNullOrEmpty(input_content_private.value))
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_CHAT((uint)curType, input_content_private.value, input_name.value);
                }
                input_content_private.value = string.Empty;
            }
            else
            {
                UIBoxManager.instance.CommonTips(12064);
            }
        }
        if (curType == ChayType.ROOM)
        {
            if (!string.IsNullOrEmpty(input_content.value))
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_CHAT((uint)curType, input_content.value);
            }
            input_content.value = string.Empty;
        }
    }

    void EventClick(Msg.Chat chat)
    {
        // Clicks on the player's own rows do not open the popup.
        if (chat.Id != UIGlobal.playerdata.PlayerId)
        {
            curChat = chat;
            ui_popup.SetActive(true);
        }
    }

    /// <summary>
    /// Opens this window through the UIManager registry, keyed by this class's name, and switches
    /// to PRIVATE. The name must be set last, because OnPrivateChat overwrites input_name with
    /// curChat.Name.
    /// </summary>
    public void EnterPrivateChat(string name)
    {
        UIManager.mUIScript[instance.GetType().Name].EnterCurUI();
        OnPrivateChat();
        input_name.value = name;
    }

    void OnCheck()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_LOOKUP_INFO(curChat.Id);
    }

    void OnAdd()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FRIEND(curChat.Id);
    }

    /// <summary>
    /// Switches to PRIVATE, redraws, and prefills the recipient with the name from the last clicked
    /// row.
    /// </summary>
    void OnPrivateChat()
    {
        Debuger.Log("enterPrivate");
        curType = ChayType.PRIVATE;
        SetButtonCur();
        Init();
        input_name.value = curChat.Name;
    }

    void OnBan()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_BAN_FRIEND(curChat.Id, 1);
    }

    /// <summary>
    /// Each call cancels the pending AutoDisappear before scheduling a new one, so the banner hides
    /// five seconds after the latest message rather than the first.
    /// </summary>
    public void MainChat(string name, string content)
    {
        CancelInvoke("AutoDisappear");
        ui_mainChat.SetActive(true);
        lb_mainChat.text = UIConstValue.Greed + name + ":[-]" + content;
        Invoke("AutoDisappear", 5f);
    }

    void AutoDisappear()
    {
        lb_mainChat.text = string.Empty;
        ui_mainChat.SetActive(false);
    }

    void OnFriend()
    {
        // Picking a friend in the list writes that name into input_name (see
        // UIChatFriend.EventClick).
        ui_friend.SetActive(true);
        cFriend.Init();
    }

    public void UpdateFreeNum()
    {
        // When TalkNum is above zero, the label shows text 50055 followed by the count. At zero or
        // below, it shows text 50014 built with the argument "20".
        if (UIGlobal.playerdata.TalkNum > 0)
        {
            lb_freeNum.text = UIMethod.LoadUIText(50055) + " " + UIGlobal.playerdata.TalkNum;
        }
        else
        {
            lb_freeNum.text = UIMethod.LoadUIText(50014,"20");
        }
    }

    /// <summary>
    /// UIChatMsg.OnButton also calls this after requesting to join a room.
    /// </summary>
    public void OnClose()
    {
		UIManager.mUIScript[instance.GetType().Name].ExitCurUI();
        winAnim.OnClose();
    }

    void SetNull()
    {
        go_charMsg_left = null;
        go_charMsg_right = null;
        panel = null;
        msgGrid = null;
        bt_world = null;
        go_world = null;
        bt_room = null;
        go_room = null;
        bt_pvp = null;
        go_pvp = null;
        bt_private = null;
        go_private = null;
        bt_system = null;
        go_system = null;
        input_content = null;
        go_content = null;
        input_content_private = null;
        go_content_private = null;
        input_name = null;
        go_name = null;
        bt_send = null;
        bt_friend = null;
        curData = null;
        curChat = null;
        ui_popup = null;
        bt_check = null;
        bt_add = null;
        bt_privateChat = null;
        bt_ban = null;
        go_chat = null;
        curButton = null;
        ui_mainChat = null;
        lb_mainChat = null;
        ui_friend = null;
        cFriend = null;
        lb_freeNum = null;
        winAnim = null;
    }

    void OnDestroy()
    {
        // UIManager may already be gone at teardown, so unregistering is skipped in that case.
        // Clearing instance makes later lookups through UIChat.instance find null.
        if ((UIManager.instance != null))
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
