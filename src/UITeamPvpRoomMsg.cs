/*
 * One row in the hall room list. Init copies a HallRoom into the labels, the lock icon and the
 * background sprite, and a click raises eventClick for an open room or opens the password prompt
 * for a locked one.
 */
using UnityEngine;
using Msg;

public class UITeamPvpRoomMsg : MonoBehaviour
{
    public UILabel lb_name;
    public UILabel lb_palyerNum;
    public UILabel lb_type;
    public UILabel lb_state;
    public GameObject go_password;

    public UISprite sp_bg;
    /// <summary>
    /// Kept so UITeamPVP can find the row by room id and so a click passes the latest room data.
    /// </summary>
    public Msg.HallRoom mRoom;

    public delegate void ClickDelegate(Msg.HallRoom room);
    public event ClickDelegate eventClick;
    public void Init(Msg.HallRoom room)
    {
        mRoom = room;
        lb_name.text = UIMethod.LoadUIText(54021) + "：" + mRoom.Name;
        lb_palyerNum.text = UIMethod.LoadUIText(54022) + "：" + room.CurNum + "/" + room.MaxNum;
        // Type 1 shows one mode text and any other Type the other; likewise State 0 picks the
        // first state text and background, any other State the second.
        lb_type.text = UIMethod.LoadUIText(52028) + "：" + (room.Type == 1 ? UIMethod.LoadUIText(40151) : UIMethod.LoadUIText(40152));
        lb_state.text = (room.State == 0 ? UIMethod.LoadUIText(54023) : UIMethod.LoadUIText(54024));
        go_password.SetActive(!string.IsNullOrEmpty(room.Password));
        sp_bg.spriteName = (room.State == 0 ? "ui_jjc_yxdt_fjdb_zbz" : "ui_jjc_yxdt_fjdb_zzzd");
    }
    void OnDestroy()
    {
        lb_name = null;
        lb_palyerNum = null;
        lb_type = null;
        lb_state = null;
        go_password = null;
        sp_bg = null;

    }

    void OnClick()
    {
        // Nothing happens until a handler is attached; UITeamPVP attaches EventClick when it
        // creates the row.
        if(eventClick != null)
        {
            if(string.IsNullOrEmpty(mRoom.Password))
            {
                eventClick(mRoom);
            }
            else
            {
                UITeamPVP.instance.ui_password.Init(mRoom);
            }
        }
    }


}
