/*
 * Builds a VIP gift list. Init destroys any earlier rows, then creates one row from the go_msg
 * template for each VIP level from 1 to MaxVipLv. It keeps both the row objects and their
 * components, so UpdateMsg can refresh each row's state and OnExit can destroy them. The pay
 * button opens the VIP shop's pay page.
 */
using UnityEngine;
using Msg;
using System.Collections.Generic;

public class UIOpenSerVipGift : MonoBehaviour {

    public UIButton bt_pay;
    public GameObject go_msg;
    public UIGrid grid;
    public UILabel lb_payNum;
    private List<GameObject> go_allMsg = new List<GameObject>();
    private List<UIOpenServiceVipGiftMsg> allMsg = new List<UIOpenServiceVipGiftMsg>();

    public UIPanel pan;

	void Start () {
        EventDelegate.Add(bt_pay.onClick,new EventDelegate.Callback(OnPay));      
	}

    public void Init()
    {
        Debuger.Log("UIOpenservipGift");
        string p = "      您现在是" + UIConstValue.Greed + "VIP" + UIGlobal.playerdata.Vip.Lv;
        lb_payNum.text = p;      
        // Rows from a previous Init are removed first, so calling Init again does not add
        // duplicate rows.
        foreach (GameObject v in go_allMsg)
        {
            Destroy(v);
        }
        allMsg.Clear();
        go_allMsg.Clear();
        for (int i = 1; i <= UIConstValue.MaxVipLv; ++i)
        {
            GameObject v = NGUITools.AddChild(grid.gameObject,go_msg);
            UIOpenServiceVipGiftMsg vmsg = v.GetComponent<UIOpenServiceVipGiftMsg>();
            // The loop index is the row's VIP level, starting at 1.
            vmsg.Init((uint)i);
            go_allMsg.Add(v);
            allMsg.Add(vmsg);
        }
        grid.repositionNow = true;
        // Resets the scroll panel to its top so the list opens at its start.
        pan.transform.localPosition = Vector3.zero;
        pan.clipOffset = Vector2.zero;
    }

    public void UpdateMsg()
    { 
        string p = "      您现在是" + UIConstValue.Greed + "VIP" + UIGlobal.playerdata.Vip.Lv;
        lb_payNum.text = p;
        foreach (UIOpenServiceVipGiftMsg v in allMsg)
        {
            v.SetVipState();
        }
    }

    public void OnExit()
    {
        foreach (GameObject v in go_allMsg)
        {
            Destroy(v);
        }
        allMsg.Clear();
        go_allMsg.Clear();
    }

    void OnPay()
    {
        base.StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
    }

}
