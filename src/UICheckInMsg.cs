/*
 * One day's cell in a daily check-in view. Init labels the day and shows that day's reward from
 * check-in table entry 1. SetState sets the button from UIMethod.GetBinary values of
 * playerdata.Sign. When GetBinary at this cell's day returns 1, the cell shows as checked.
 * Otherwise, when GetBinary at position 8 returns 0, only the cell whose day equals mDay gets an
 * enabled button with text 40039. Every other case shows a disabled button with text 50060. All
 * visible states set the same state sprite.
 */
using UnityEngine;

public class UICheckInMsg : MonoBehaviour {

    public UICheckItemMsg item;
    public int day;
    public UILabel lb_day;
    public UIButton bt_checkIn;
    public GameObject go_haschecked;
    public UISprite sp_state;
    public UILabel lb_checkIn;

    void Start() {
        EventDelegate.Add(bt_checkIn.onClick, OnCheckIn);
    }

    public void Init() {
        if (lb_day) {
            lb_day.text = UIMethod.LoadUIText(50059, day.ToString());
        }
        // day must be at least 1; day 1 reads checkInfo[0].
        ConfigsData.TxtCheckInfo txtinfo = ConfigsData.cfg_checkInRewards[1u].checkInfo[day - 1];
        item.Init(txtinfo.itemId, txtinfo.type, txtinfo.itemNum, txtinfo.itemColor);
    }

    public void SetState(int mDay) {
        if (UIMethod.GetBinary(UIGlobal.playerdata.Sign, day) == 1) {
            bt_checkIn.gameObject.SetActive(false);
            go_haschecked.gameObject.SetActive(true);
            if (sp_state) {
                sp_state.spriteName = "ui_dljl_qddb";
            }
        } else if (UIMethod.GetBinary(UIGlobal.playerdata.Sign, 8) == 0) {
            if (mDay == day) {
                bt_checkIn.isEnabled = true;
                lb_checkIn.text = UIMethod.LoadUIText(40039);
                bt_checkIn.gameObject.SetActive(true);
                go_haschecked.gameObject.SetActive(false);
                if (sp_state) {
                    sp_state.spriteName = "ui_dljl_qddb";
                }
            } else {
                bt_checkIn.isEnabled = false;
                lb_checkIn.text = UIMethod.LoadUIText(50060);
                bt_checkIn.gameObject.SetActive(true);
                go_haschecked.gameObject.SetActive(false);
                if (sp_state) {
                    sp_state.spriteName = "ui_dljl_qddb";
                }
            }
        } else {
            bt_checkIn.isEnabled = false;
            lb_checkIn.text = UIMethod.LoadUIText(50060);
            bt_checkIn.gameObject.SetActive(true);
            go_haschecked.gameObject.SetActive(false);
            if (sp_state) {
                sp_state.spriteName = "ui_dljl_qddb";
            }
        }
    }

    void OnCheckIn() {
        // The request names no day; the disabled buttons keep other cells from sending it.
        NetworkMgr.m_pSend.SEND_CG_REQ_SIGN_PRIZE();
    }

    void OnDestroy() {
        item = null;
        lb_day = null;
        bt_checkIn = null;
        go_haschecked = null;
        sp_state = null;
        lb_checkIn = null;
    }
}
