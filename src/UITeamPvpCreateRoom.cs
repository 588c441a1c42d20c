/*
 * Create-room dialog: two buttons pick the room type (1 or 2, with stype always 1), and Create
 * sends the name, password, type and stype to the server. The name field is prefilled with
 * localized text built from the player's nickname.
 */
using UnityEngine;
using Msg;


public class UITeamPvpCreateRoom : MonoBehaviour
{
    public UIInput input_name;
    public UIInput input_passWord;

    public UIButton tg_01;
    public UIButton tg_02;
    public UIButton bt_create;
    public UIButton bt_exit;

    /// <summary>
    /// Defaults to type 2 until a choice button is pressed.
    /// </summary>
    private uint type = 2;
    private uint stype = 1;

    void Awake()
    {

    }

    void Start()
    {
        EventDelegate.Add(bt_create.onClick, OnCreate);


        EventDelegate.Add(tg_02.onClick, OnSelect);
        EventDelegate.Add(tg_01.onClick, OnSelect);
        EventDelegate.Add(bt_exit.onClick, OnExit);

        input_name.label.text = UIMethod.LoadUIText(54015, UIGlobal.playerdata.Nickname);
        input_name.value = input_name.label.text;
    }

    void OnSelect()
    {
        if (UIButton.current == tg_01)
        {
            type = 1;
            stype = 1;
        }
        else if (UIButton.current == tg_02)
        {
            type = 2;
            stype = 1;
        }
    }

    void OnExit()
    {
    }

    void OnCreate()
    {
        // An empty name stops with a tip; an empty password is allowed and sent as is.
        if (string.IsNullOrEmpty(input_name.value))
        {
            UIBoxManager.instance.CommonTips(12123);
            return;
        }
        string roomName = input_name.value;
        string password = input_passWord.value;
        // The last argument is 1 only when guide id 3020 is in UIGlobal.UIGuideId, otherwise 0;
        // the other arguments are the same.
        if (!UIGlobal.UIGuideId.Contains(3020))
        {
            Debuger.Log(type + ":" + stype);
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_CREATE_ROOM(roomName, password, type, stype, 0);
        }
        else
        {
            Debuger.Log(type + ":" + stype);
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_CREATE_ROOM(roomName, password, type, stype, 1);
        }
    }
}
