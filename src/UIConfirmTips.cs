/*
 * A shared confirmation dialog. Callers pick a ConfirmType and pass text plus one or two numbers
 * through an Init overload. OnConfirm later switches on that stored type to send the matching
 * network request or run a local action. Init also lays out the buttons, hiding exit and centering
 * confirm for single-button types. OnExit acts only for friend PK. Start wires both click
 * handlers, so Init must run before the player clicks.
 */
using UnityEngine;

public class UIConfirmTips : MonoBehaviour {
    public enum ConfirmType {
        NULL,
        EQREFINE,
        FRIENDPK,
        PAYGOLD,
        PaySHOP,
        WANTEDREFRESH,
        DAILYQUIZ,
        BUSY,
        CITYREFRESH,
        EXPEDITIONCURELOCK,
        EXPEDITIONCURESPEEDUP
    }

    public UIButton bt_confirm;
    public UILabel lb_title;
    public UILabel lb_content;

    /// <summary>
    /// Set by the latest Init and read by both click handlers; it stays NULL until Init runs, and
    /// OnConfirm does nothing for NULL.
    /// </summary>
    private ConfirmType type;

    public UIPanel panel;
    public UIButton bt_exit;

    // 设定一个值用作暂时保留
    private uint value = 0;

    /// <summary>
    /// Set only by the five-argument Init. For PAYGOLD it goes with the bill request, while value
    /// is stored as the amount.
    /// </summary>
    private uint value2 = 0;

    void Start()
    {
        EventDelegate.Add(bt_confirm.onClick, OnConfirm);
        EventDelegate.Add(bt_exit.onClick, OnExit);
    }

    public void Init(ConfirmType type, string title, string content, uint value)
    {
        // NULL and BUSY get one centered button at x = 0. Other types show exit and shift confirm
        // to x = -85 beside it.
        if (type == ConfirmType.NULL || type == ConfirmType.BUSY)
        {
            bt_exit.gameObject.SetActive(false);
            bt_confirm.transform.localPosition = new Vector3(0, -75, 0);
        } else {
            bt_exit.gameObject.SetActive(true);
            bt_confirm.transform.localPosition = new Vector3(-85, -75, 0);
        }
        lb_title.text = title;
        lb_content.text = content;
        this.type = type;
        this.value = value;
    }

    public void Init(ConfirmType type, string title, string content, uint value, uint value2)
    {
        // Unlike the four-argument overload, only NULL hides exit here, so BUSY keeps both
        // buttons.
        if (type == ConfirmType.NULL)
        {
            bt_exit.gameObject.SetActive(false);
            bt_confirm.transform.localPosition = new Vector3(0, -75, 0);
        } else {
            bt_exit.gameObject.SetActive(true);
            bt_confirm.transform.localPosition = new Vector3(-85, -75, 0);
        }
        lb_title.text = title;
        lb_content.text = content;
        this.type = type;
        this.value = value;
        this.value2 = value2;
    }

    public void Init(ConfirmType type, string content)
    {
        // Puts the panel one depth above the current global depth so it draws over the open
        // window, then fills in a fixed title text with value 0.
        panel.depth = UIGlobal.curDepth + 1;
        Init(type, UIMethod.LoadUIText(20051), content, 0);
    }

    void OnConfirm()
    {
        switch (type)
        {
            case ConfirmType.NULL:
                break;
            case ConfirmType.EQREFINE:
                UIEqRefine.instance.Refine();
                break;
            case ConfirmType.FRIENDPK:
                // OnExit sends this same request with 2 instead of 1 for the same friend PK id.
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_FRIEND_PK(1, UIGlobal.friendPK.Id);
                break;
            case ConfirmType.PAYGOLD:
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_BUY_BILL(GameSDKConfig.PT_ID, value2);
                GameSDKConfig.amount = value;
                break;
            case ConfirmType.PaySHOP:
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_BUY_ECSHOP_ITEM(value);
                break;
            case ConfirmType.WANTEDREFRESH:
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FRESH_ACTIVITY_MON(UIGlobal.wantedType, 1);
                break;
            case ConfirmType.DAILYQUIZ:
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ACTIVITY_ANSWER(UIDailyQuiz.instance.usedGold, UIDailyQuiz.instance.rightNum);
                UIDailyQuiz.instance.anim.OnClose();
                UIManager.mUIScript[UIDailyQuiz.instance.GetType().Name].ExitCurUI();
                break;
            case ConfirmType.BUSY:
                SdkConector.NLlogout();
                UIMethod.ResetLoing();
                break;
            case ConfirmType.CITYREFRESH:
                NetworkMgr.m_pSend.Send(Msg.MsgId.ID_FreshCity);
                break;
            case ConfirmType.EXPEDITIONCURELOCK:
                NetworkMgr.m_pSend.SEND_CG_OPEN_POOL_SLOT(value);
                break;
            case ConfirmType.EXPEDITIONCURESPEEDUP:
                NetworkMgr.m_pSend.SEND_CG_QUICK_POOL(value);
                break;
        }
    }

    void OnExit()
    {
        if (type == ConfirmType.FRIENDPK) {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_FRIEND_PK(2, UIGlobal.friendPK.Id);
        }
    }

    void SetNull() {
        bt_confirm = null;
        lb_title = null;
        lb_content = null;
        panel = null;
        bt_exit = null;
    }

    void OnDestroy() {
        SetNull();
    }
}
