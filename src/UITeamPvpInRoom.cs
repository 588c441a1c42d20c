/*
 * Panel shown while the player is in a team PVP room. It reads UITeamPVP.instance.curRoom and
 * selfPlayer, which UITeamPVP updates from server packets before calling Init or SetWaitting here,
 * and redraws the ready button, the player slots, the three position buttons and the room name.
 * Buttons send ready, position, cancel, notice and exit requests; their results come back as
 * packets to UITeamPVP rather than changing state here. While the panel is enabled, SetDesc
 * switches the description text every 10 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
public class UITeamPvpInRoom : MonoBehaviour
{
    public UIButton bt_ready;
    public UILabel lb_ready;

    public UIButton bt_01;
    public UIButton bt_02;
    public UIButton bt_03;
    public GameObject go_selectPos;

    public UILabel lb_roomName;
    public UIButton bt_exit;
    public UIButton bt_cancel;

    public List<UITeamPvpRoomPlayerMsg> players = new List<UITeamPvpRoomPlayerMsg>();

    public GameObject go_waitting;

    public UIButton bt_chat;
    public GameObject go_chatSign;
    
    public UILabel lb_desc;
    public UIButton bt_send;
    /// <summary>
    /// 1 means SetDesc shows the first text next, 0 the second; each call flips it.
    /// </summary>
    private int descState = 1;
    void Start()
    {
        EventDelegate.Add(bt_ready.onClick, OnReady);
        EventDelegate.Add(bt_01.onClick, OnSelectSlot);
        EventDelegate.Add(bt_02.onClick, OnSelectSlot);
        EventDelegate.Add(bt_03.onClick, OnSelectSlot);
        EventDelegate.Add(bt_exit.onClick, OnExit);
        EventDelegate.Add(bt_chat.onClick, OnChat);
        EventDelegate.Add(bt_cancel.onClick, OnCancel);
        EventDelegate.Add(bt_send.onClick, OnSend);
    }

    void OnEnable()
    {
        // Cancelling first keeps a re-enabled panel from stacking a second repeat; the first call
        // runs at once.
        CancelInvoke("SetDesc");
        InvokeRepeating("SetDesc", 0, 10);
    }

    /// <summary>
    /// The owner sees the start text and the cancel button; other players see one of two texts
    /// chosen by selfPlayer.Ready, with cancel hidden.
    /// </summary>
    public void Init()
    {
        Msg.Room rm = UITeamPVP.instance.curRoom;
        if (rm.Owner == UIGlobal.playerdata.PlayerId)
        {
            lb_ready.text = UIMethod.LoadUIText(54016);
            bt_cancel.gameObject.SetActive(true);

        }
        else
        {
            if (UITeamPVP.instance.selfPlayer.Ready == 0)
            {
                lb_ready.text = UIMethod.LoadUIText(54017);
            }
            else
            {
                lb_ready.text = UIMethod.LoadUIText(54018);
            }
            bt_cancel.gameObject.SetActive(false);
        }
        foreach (UITeamPvpRoomPlayerMsg msg in players)
        {
            msg.Init(rm);
        }
        // All buttons are re-enabled and the marker hidden first, so positions freed since the
        // last call become usable again.
        bt_01.isEnabled = true;
        bt_02.isEnabled = true;
        bt_03.isEnabled = true;
        go_selectPos.SetActive(false);
        // Stays 1 when the local player is not in the list.
        uint team = 1;
        foreach (RoomPlayer rp in rm.Players)
        {
            if (rp.PlayerId == UIGlobal.playerdata.PlayerId)
            {
                team = rp.Team;
                break;
            }
        }
        // Only the local player's team is checked: a position button is disabled when a teammate
        // holds Post 1, 2 or 3, and the marker moves onto the button the local player holds.
        // Example: local player on team 1 with Post 2 and a teammate with Post 1 disables bt_01
        // and bt_02 and puts the marker on bt_02.
        foreach(RoomPlayer rp in rm.Players)
        {
            if(rp.Team == team)
            {
                if(rp.Post == 1)
                {
                    bt_01.isEnabled = false;
                    if(rp.PlayerId == UIGlobal.playerdata.PlayerId)
                    {
                        go_selectPos.transform.localPosition = bt_01.transform.localPosition;
                        go_selectPos.SetActive(true);
                    }
                }
                else if(rp.Post == 2)
                {
                    bt_02.isEnabled = false;
                    if(rp.PlayerId == UIGlobal.playerdata.PlayerId)
                    {
                        go_selectPos.transform.localPosition = bt_02.transform.localPosition;
                        go_selectPos.SetActive(true);
                    }
                }
                else if(rp.Post == 3)
                {
                    bt_03.isEnabled = false;
                    if(rp.PlayerId == UIGlobal.playerdata.PlayerId)
                    {
                        go_selectPos.transform.localPosition = bt_03.transform.localPosition;
                        go_selectPos.SetActive(true);
                    }
                }
            }
        }
        lb_roomName.text = rm.Name;
    }

    /// <summary>
    /// Called when the local player is removed from the room; hides the panel and the marker, then
    /// OnExit leaves the room and asks for the hall.
    /// </summary>
    public void CloseRoom()
    {
        transform.localPosition = new Vector3(0.5f, 0.5f, 0.5f);
        gameObject.SetActive(false);
        go_selectPos.SetActive(false);
        OnExit();
    }

    /// <summary>
    /// pos stays 1 if the handler is raised by any other button.
    /// </summary>
    void OnSelectSlot()
    {
        uint pos = 1;
        if(UIButton.current == bt_01)
        {
            pos = 1;
        }
        else if(UIButton.current == bt_02)
        {
            pos = 2;
        }
        else if(UIButton.current == bt_03)
        {
            pos = 3;
        }
        
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_SELECT_POST(pos);
    }

    /// <summary>
    /// A non-owner sends ready with 0. The owner may start only when every other player has Ready
    /// not equal to 0, the owner's own flag being skipped; the argument is then 1 when guide id
    /// 3020 is present, else 0. Otherwise tip 12124 is shown.
    /// </summary>
    void OnReady()
    {
        if (UITeamPVP.instance.curRoom.Owner != UIGlobal.playerdata.PlayerId)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOM_READY(0);
        }
        else
        {
            bool isAllReady = true;
            foreach(RoomPlayer rp in UITeamPVP.instance.curRoom.Players)
            {
                if(rp.Ready == 0 && rp.PlayerId != UIGlobal.playerdata.PlayerId)
                {
                    isAllReady = false;
                    break;
                }
            }
            if(isAllReady)
            {
                if (!UIGlobal.UIGuideId.Contains(3020))
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOM_READY(0);
                }
                else
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ROOM_READY(1);
                }
            }
            else
            {
                UIBoxManager.instance.CommonTips(12124);
            }
        }
    }

    /// <summary>
    /// The waiting overlay shows only when every player, owner included, has Ready not equal to 0;
    /// an empty list also counts as all ready.
    /// </summary>
    public void SetWaitting()//设置等待界面
    {
        bool isWait = true;
        foreach(RoomPlayer rp in UITeamPVP.instance.curRoom.Players)
        {
            if(rp.Ready == 0)
            {
                isWait = false;
                break;
            }
        }
        go_waitting.SetActive(isWait);
    }

    void SetDesc()
    {
        if(descState == 1)
        {
            lb_desc.text = UIMethod.LoadUIText(54019);
            descState = 0;
        }
        else
        {
            lb_desc.text = UIMethod.LoadUIText(54020);
            descState = 1;
        }
    }

    void OnChat()
    {
        Debuger.Log("待改");
        UIManager.mUIScript[UIChat.instance.GetType().Name].EnterCurUI();
        go_chatSign.SetActive(false);
    }

    public void SetChatSign(Msg.Chat chat)
    {
        // Only chat types 3 and 5 play the sound and may light the unread marker, and the marker
        // is set only while the chat UI is not open.
        if (chat.Type == 3 || chat.Type == 5)
        {
            NGUITools.PlaySound(UISoundEffectManager.S_Chat); 
            if(!UIGlobal.openUI.Contains(UIGlobal.UI.CHAT)&& !go_chatSign.activeSelf)
            {
                go_chatSign.SetActive(true);
            }
        }
    }

    void OnSend()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_NOTICE_PVP(UITeamPVP.instance.curRoom.Id);
    }

    /// <summary>
    /// Leaves the room, asks for the hall again and stops the description timer.
    /// </summary>
    void OnExit()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ExitRoom);
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_EnterHall);
        CancelInvoke("SetDesc");
    }

    void OnCancel()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CancleReady);
        CancelInvoke("SetDesc");
    }
    void OnDestroy()
    {
        bt_ready = null;
        lb_ready = null;
        bt_01 = null;
        bt_02 = null;
        bt_03 = null;
        lb_roomName = null;
        bt_exit = null;
        players = null;
        go_waitting = null;
        bt_chat = null;
        lb_desc = null;


    }
}
