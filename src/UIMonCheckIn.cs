/*
 * Shows the monthly check-in panel: one row per cfg_monCheckInRewards entry under the grid, and a
 * label with the count of checked-in days read from UIGlobal.playerdata.MonSign. OnEnter rebuilds
 * the rows, UpdateMsg refreshes the existing rows and the count in place, and the button sends the
 * prize request. Rows and their scripts are kept in two parallel lists so OnExit can destroy them.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMonCheckIn : UIBase {
    public GameObject go_msg;
    public static UIMonCheckIn instance;
    public UIGrid grid;
    public UIButton bt_checkIn;
    public UILabel lb_time;

    private List<GameObject> go_msgList = new List<GameObject>();
    private List<UIMonCheckInMsg> msgList = new List<UIMonCheckInMsg>();

    void Awake() {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start() {
        base.Start();
        EventDelegate.Add(bt_checkIn.onClick, OnCheckIn);
    }

    public override void OnEnter() {
        Init();
    }

    public override void OnExit() {
        foreach (GameObject go in go_msgList) {
            Destroy(go);
        }
        go_msgList.Clear();
        msgList.Clear();
    }

    private void Init() {
        // Clears rows from an earlier visit so re-entering does not duplicate them.
        OnExit();
        int curDays=0;
        // Counts leading days: the first index from 1 whose MonSign value is 0 ends the count,
        // e.g. indexes 1 to 3 set and 4 clear gives curDays 3.
        for(int index=1;index<32;index++) {
            if(UIMethod.GetBinary(UIGlobal.playerdata.MonSign,index)==0) {
                curDays=index-1;
                break;
            }
        }
        lb_time.text=UIMethod.LoadUIText(52048," "+UIConstValue.Greed+curDays+" [-]");
        foreach (var each in ConfigsData.cfg_monCheckInRewards) {
            GameObject go=NGUITools.AddChild(grid.gameObject,go_msg);
            UIMonCheckInMsg script=go.GetComponent<UIMonCheckInMsg>();
            script.Init(each);
            msgList.Add(script);
            go_msgList.Add(go);
        }
        grid.repositionNow=true;
    }

    public void UpdateMsg() {
        foreach(var each in msgList) {
            each.Init();
        }
        int curDays=0;
        for(int index=1;index<32;index++) {
            if(UIMethod.GetBinary(UIGlobal.playerdata.MonSign,index)==0) {
                curDays=index-1;
                break;
            }
        }
        lb_time.text=UIMethod.LoadUIText(52048," "+UIConstValue.Greed+curDays+" [-]");
    }

    private void OnCheckIn() {
        // Index 32 gates the request: 0 sends ID_MonSignPrize, anything else shows common tip
        // 12106.
        if(UIMethod.GetBinary(UIGlobal.playerdata.MonSign,32)==0) {
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_MonSignPrize);
        } else {
            UIBoxManager.instance.CommonTips(12106);
        }
    }

    void SetNull() {

    }

    void OnDestroy() {
        if(UIManager.instance!=null) {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance=null;
        SetNull();
    }
}
