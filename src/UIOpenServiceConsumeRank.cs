/*
 * Shows a consumption ranking. Init() only sends the ID_ActConRank request, and Init(ActConRank)
 * fills the rank rows from that data and resets the scroll panel. The pay button opens the VIP
 * shop's pay page.
 */
using UnityEngine;
using Msg;
using System.Collections.Generic;

public class UIOpenServiceConsumeRank : MonoBehaviour
{


    public UIButton bt_pay;
    public UILabel lb_consumeNum;
    public List<UIOpenServiceConsumeRankMsg> msgList = new List<UIOpenServiceConsumeRankMsg>();
    public UIPanel pan;
	
    void Start()
    {
        EventDelegate.Add(bt_pay.onClick, new EventDelegate.Callback(OnPay));
    }

    public void Init()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ActConRank);
    }

    public void Init(ActConRank data)
    {
        // msgList must hold at least three rows; they receive 1, 2 and 4 together with the same
        // data.
        msgList[0].Init(1, data);
        msgList[1].Init(2, data);
        msgList[2].Init(4, data);
        UpdateConsumeNum();
        pan.transform.localPosition = Vector3.zero;
        pan.clipOffset = Vector2.zero;
    }

    void OnPay()
    {
       StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
    }

    public void UpdateConsumeNum()
    {
        // Shows the player's DateGold value after the loaded label text.
        lb_consumeNum.text = UIMethod.LoadUIText(52067) + "      ：" + UIConstValue.Greed + UIGlobal.activityInfo.DateGold;
    }
}
