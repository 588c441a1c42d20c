/*
 * Shows the total from UIGlobal.activityInfo.TotalRmb and one UIOpenServiceDayPayMsg row per
 * cfg_open_addPay key. Init rebuilds the rows and resets the scroll panel, UpdateMsg refreshes the
 * label and existing rows in place, and OnExit destroys them. The pay button opens the VIP shop on
 * its pay page.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOpenSerAddPay : MonoBehaviour {
    public UIButton bt_pay;
    public GameObject go_msg;
    public UIGrid grid;
    public UILabel lb_payNum;
    public UIPanel pan;

    private List<GameObject> go_allMsg = new List<GameObject>();
    private List<UIOpenServiceDayPayMsg> allMsg = new List<UIOpenServiceDayPayMsg>();

    void Start() {
        EventDelegate.Add(bt_pay.onClick,OnPay);
    }

    public void Init() {
        string str = "      "+UIMethod.LoadUIText(52052,UIConstValue.Greed+UIGlobal.activityInfo.TotalRmb);
        lb_payNum.text=str;
        foreach (var each in go_allMsg) {
            Destroy(each);
        }
        allMsg.Clear();
        go_allMsg.Clear();
        foreach (var each in ConfigsData.cfg_open_addPay) {
            GameObject go=NGUITools.AddChild(grid.gameObject,go_msg);
            UIOpenServiceDayPayMsg script=go.GetComponent<UIOpenServiceDayPayMsg>();
            script.Init(each.Key,1);
            go_allMsg.Add(go);
            allMsg.Add(script);
        }
        grid.repositionNow=true;
        // Zeroing both position and clipOffset returns the scroll view to its starting view.
        pan.transform.localPosition=Vector3.zero;
        pan.clipOffset=Vector2.zero;
    }

    public void UpdateMsg() {
        string str = "      "+UIMethod.LoadUIText(52052,UIConstValue.Greed+UIGlobal.activityInfo.TotalRmb);
        lb_payNum.text=str;
        foreach (var each in allMsg) {
            each.UpdateMsg();
        }
    }

    public void OnExit() {
        foreach (var each in go_allMsg) {
            Destroy(each);
        }
        allMsg.Clear();
        go_allMsg.Clear();
    }

    private void OnPay() {
        // Starts the shop-entry coroutine with a 0.001 s delay argument.
        StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY,0.001f));
    }
}
