/*
 * Rebuilds a notice list from ConfigsData.cfg_notice by adding one go_msg copy under the grid for
 * each notice whose state is 1. It keeps those rows in msgList so the next Init call can destroy
 * them first. Notice key 1000 also fills the detail panel labels through InitMore.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// News board listing notices whose state is 1.
/// </summary>
public class UINotice : MonoBehaviour {
    public GameObject go_msg;
    public UITable grid;
    public UIButton bt_eixt;
    public GameObject ui_cur;
    public GameObject ui_more;
    public UILabel lb_title;
    public UILabel lb_desc;
    public UILabel lb_name;
    public UILabel lb_time;
    public GameObject go_moreClose;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it points at the most recently awakened live
    /// UINotice.
    /// </summary>
    public static UINotice instance;
    /// <summary>
    /// Holds the rows Init creates so they can be destroyed on the next rebuild.
    /// </summary>
    private List<GameObject> msgList = new List<GameObject>();

    void Awake() {
        instance=this;
    }

    public void Init() {
        bool open=true;
        // Clearing old rows first stops repeated Init calls from stacking duplicate entries.
        foreach (var each in msgList) {
            Destroy(each);
        }
        msgList.Clear();
        foreach (var each in ConfigsData.cfg_notice) {
            if(each.Value.state==1) {
                // Notice 1000 is also shown in the detail panel.
                if(each.Key==1000) {
                    InitMore(each);
                    // InitMore turns go_moreClose on, so this switches it back off while ui_more
                    // stays visible.
                    go_moreClose.SetActive(false);
                }
                GameObject go=NGUITools.AddChild(grid.gameObject,go_msg);
                go.GetComponent<UINoticeMsg>().Init(each);
                msgList.Add(go);
                // Only the first listed notice starts expanded.
                if(open) {
                    go.GetComponent<UINoticeMsg>().Open();
                    open=false;
                }
            }
        }
        // ui_cur is only activated here, never deactivated, so it stays on after a later empty
        // rebuild.
        if(msgList.Count>0) {
            ui_cur.SetActive(true);
        }
    }

    private void InitMore(KeyValuePair<uint, ConfigsData.TxtNotice> info) {
        go_moreClose.SetActive(true);
        string str = info.Value.desc;
        // Config text marks line breaks as "/n", turned into real newlines here.
        str=str.Replace("/n","\n");
        lb_title.text=UIConstValue.Black+info.Value.title;
        lb_desc.text="      "+UIConstValue.Black+str;
        lb_name.text=UIConstValue.Black+info.Value.name;
        lb_time.text=UIConstValue.Black+info.Value.time;
        ui_more.SetActive(true);
    }

    void OnDestroy() {
        go_msg=null;
        bt_eixt=null;
        ui_cur=null;
        msgList=null;
        ui_more=null;
        lb_title=null;
        lb_desc=null;
        lb_name=null;
        lb_time=null;
        instance=null;
    }
}
