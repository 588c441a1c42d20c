/*
 * Shows one online-time reward row: its items from cfg_onlineRewards and a state chosen by
 * comparing UIGlobal.onlineData.Id with the row's id. The current row counts down each second and,
 * once the time is reached, shows the claim button and sets canGet, which UIOnlineRewards reads.
 */
using UnityEngine;

public class UIOnlineMsg : MonoBehaviour {
    public UILabel lb_title;
    public UIGrid grid;
    public GameObject go_item;
    public UIButton bt_get;
    public GameObject go_hasGet;
    public UILabel lb_time;

    private uint id;
    public bool canGet = false;
    

    void Start() {
        EventDelegate.Add(bt_get.onClick,OnGet);
    }

    public void Init(uint id) {
        this.id=id;
        var local=ConfigsData.cfg_onlineRewards[id];
        lb_title.text=UIMethod.LoadUIText(52050,id.ToString());
        foreach (var each in local.items) {
            GameObject go=NGUITools.AddChild(grid.gameObject,go_item);
            go.GetComponent<UILevelUpItem>().Init(each.itemId,1,each.itemNum);
        }
        grid.repositionNow=true;
        State();
    }

    public void State() {
        if(UIGlobal.onlineData.Id==id) {
            go_hasGet.SetActive(false);
            bt_get.gameObject.SetActive(false);

            // CancelInvoke first so repeated State calls never stack countdowns.
            CancelInvoke("SetTime");
            InvokeRepeating("SetTime",0,1);
            
        } else if(UIGlobal.onlineData.Id>id) {
            go_hasGet.SetActive(true);
            bt_get.gameObject.SetActive(false);
            lb_time.text=string.Empty;
            canGet=false;
        } else {
            go_hasGet.SetActive(false);
            bt_get.gameObject.SetActive(false);
            lb_time.text=string.Empty;
            canGet=false;
        }
    }

    private void SetTime() {
        // Remaining seconds are split into hh:mm:ss, e.g. 3725 gives 01:02:05.
        int sec = (int)(UIGlobal.onlineData.Time-UITimer.second);
        if(sec>0) {
            lb_time.text=UIMethod.LoadUIText(52051,UIConstValue.Greed+(sec/3600).ToString("00")+":"+(sec%3600/60).ToString("00")+":"+(sec%3600%60).ToString("00")+"[-]");
        } else {
            // At zero or below the countdown stops for good; canGet stays true until State runs
            // again.
            bt_get.gameObject.SetActive(true);
            CancelInvoke("SetTime");
            lb_time.text=string.Empty;
            canGet=true;
        }
    }

    private void OnGet() {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_OnLinePrize);
    }

    void OnDestroy() {
        lb_title = null;
        grid = null;
        go_item = null;
        bt_get = null;
        go_hasGet = null;
        lb_time = null;
    }
}
