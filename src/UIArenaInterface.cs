/*
 * Arena entry button on another screen. Players below level 10 get a tip. Otherwise the arena UI
 * is shown and ArenaInfo is requested a quarter second later, and the reply sets the rank label
 * from the returned slot.
 */
using UnityEngine;
using Msg;
using System.IO;
using DALDANOR.BQ;

public class UIArenaInterface : MonoBehaviour 
{
    public static UIArenaInterface instance = null;
    public UILabel lb_rank = null;
    public UILabel lb_progress = null;
    public UIButton bt_enter = null;
    public GameObject ui = null;

	// Use this for initialization
    void Awake()
    {
        instance = this;
    }
	void Start ()
    {
        EventDelegate.Add(bt_enter.onClick, OnEnter);
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
	}

    void OnEnter()
    {
        // The level gate is checked here on the client before anything is shown or sent.
        if (UIGlobal.playerdata.Lv >= 10)
        {
            ui.SetActive(true);
            // Sends the request 0.25 seconds after activating the UI, rather than in the same
            // frame.
            Invoke("Send", .25f);
        }
        else
        {
            UIBoxManager.instance.CommonTips(UIMethod.LoadUIText(50021, "10"));
        }
    }

    void Send()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ArenaInfo);
    }

    void OnExit()
    {

    }
    void Init(uint rank)
    {
        lb_rank.text = UIMethod.LoadUIText(40014)+rank;
    }

    void AnsNetWork(int id, Stream body)
    {
        switch((MsgId)id)
        {
            case MsgId.ID_ArenaInfo:
                Debuger.Log("ArenaInfo");
                ArenaInfo info = new ArenaInfo();
                ArenaInfo.Deserialize(body, info);
                // The returned slot is the rank shown in lb_rank, after the localized prefix.
                Init(info.Slot);
                break;
        }
    }

    void OnDestroy()
    {
        lb_rank = null;
        lb_progress = null;
        bt_enter = null;
        ui = null;
        if (NetworkMgr.instance != null)
        {
            // Removes the packet handler added in Start, guarded in case the network manager is
            // already destroyed.
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
    }
}
