/*
 * Draws one check-in day row from a config pair whose key is the day number, keeping the pair so
 * the parameterless Init can redraw it after the sign data changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMonCheckInMsg : MonoBehaviour {
    public UIItemBase item;
    public GameObject go_hasCheckIn;
    public UILabel lb_vip;

    private KeyValuePair<uint, ConfigsData.TxtMonCheckIn> local;
    public UILabel lb_day;

    public void Init() {
        Init(local);
    }

    public void Init(KeyValuePair<uint, ConfigsData.TxtMonCheckIn> mLocal) {
        local=mLocal;
        lb_day.text=UIMethod.LoadUIText(50059,mLocal.Key.ToString());
        // Days 7, 14, 21 and 28 show the item from cfg_monCheckInChange for the current server
        // month; the color frame still comes from the day's own row.
        if(mLocal.Key!=7 && mLocal.Key!=14 && mLocal.Key!=21 && mLocal.Key!=28) {
            item.itemId=mLocal.Value.itemId;
            item.itemNum=mLocal.Value.itemNum;
            item.Init();
        } else {
            uint month=(uint)UITimer.ServerTime.Month;
            ConfigsData.TxtMonCheckInChange msg=ConfigsData.cfg_monCheckInChange[month];
            item.itemId=msg.itemId;
            item.itemNum=msg.itemNum;
            item.Init();
        }
        item.sp_color.spriteName=UIMethod.SetItemColorIcon(mLocal.Value.itemColor);
        // The checked mark appears when MonSign at this day's index is nonzero.
        if(UIMethod.GetBinary(UIGlobal.playerdata.MonSign,(int)mLocal.Key)==0) {
            go_hasCheckIn.SetActive(false);
        } else {
            go_hasCheckIn.SetActive(true);
        }
        // The VIP label appears only for rows with a nonzero vip level.
        if(mLocal.Value.vip!=0) {
            lb_vip.text=UIConstValue.Yellow+"V"+mLocal.Value.vip+" [-]"+UIConstValue.Greed+UIMethod.LoadUIText(52049,mLocal.Value.multiple.ToString());
            lb_vip.gameObject.SetActive(true);
        } else {
            lb_vip.gameObject.SetActive(false);
        }
    }
}
