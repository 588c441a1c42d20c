/*
 * One chat row: Init fills the name, content, head icon, camp icon and level from a Msg.Chat. A
 * type 2 message (PVP in UIChat.ChayType) shows a button and replaces the name with text 50056.
 * Clicking the row raises eventClick, except for types 2 and 4 (PVP and SYSTEM). The button asks
 * to enter the room whose id is the first BtnValue entry.
 */
using UnityEngine;
using Msg;

public class UIChatMsg : MonoBehaviour
{
    public delegate void ClickDelegate(Chat chat);

    public UISprite sp_icon;
    public UILabel lb_name;
    public UILabel lb_content;
    public UISprite sp_line;
    public Chat chat;

    public UISprite sp_campIcon;
    public UIButton bt_button;
    public UILabel lb_title;
    public UILabel lb_lv;

    public event ClickDelegate eventClick;

    public void Init(Chat _chat)
    {
        chat = _chat;

        lb_name.text = _chat.Name;
        lb_content.text = UIMethod.TalkString(_chat.Content);
        UIMethod.SetPlayerHeadIcon(_chat.Head, sp_icon);
        sp_campIcon.spriteName = UIMethod.SetCampSpName(_chat.Camp);
        lb_lv.text = _chat.Lv.ToString();

        if (_chat.Type == 2)
        {
            if (bt_button)
            {
                bt_button.gameObject.SetActive(true);
                EventDelegate.Add(bt_button.onClick, OnButton);
            }

            lb_name.text = UIMethod.LoadUIText(50056);
        }
        else
        {
            if (bt_button)
            {
                bt_button.gameObject.SetActive(false);
            }
        }
    }

    void OnClick()
    {
        if (chat.Type == 2 || chat.Type == 4)
        {
            return;
        }

        if (eventClick != null)
            eventClick(chat);
    }

    void OnButton()
    {
        // Requires the level from cfg_openLv entry 24; a player below it sees a tip with the
        // required level. If the team PVP window is not open, it is entered first without sending,
        // and then the room request is sent and the chat window closes.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[24u].lv)
        {
            if (!UIGlobal.openUI.Contains(UIGlobal.UI.TEAMPVP))
            {
                UIQuickEnter.EnterTeamPvpNoSend();
            }

            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_ENTER_ROOM(uint.Parse(chat.BtnValue[0]));
            UIChat.instance.OnClose();
        }
        else
        {
            UIBoxManager.instance.CommonTips(12065, ConfigsData.cfg_openLv[24u].lv.ToString());
        }
    }

    void SetNull()
    {
        sp_icon = null;
        lb_name = null;
        lb_content = null;
        sp_line = null;
        chat = null;
        sp_campIcon = null;
        bt_button = null;
        lb_title = null;
        lb_lv = null;
    }


    void OnDestroy()
    {
        SetNull();
    }
}
