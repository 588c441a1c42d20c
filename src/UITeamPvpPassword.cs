/*
 * Password prompt for a locked hall room: Init stores the room and shows the prompt, and Enter
 * compares the typed text with the room's Password, then closes and passes the room to
 * UITeamPVP.EventClick, or shows a tip.
 */
using UnityEngine;
using Msg;
public class UITeamPvpPassword : MonoBehaviour
{
    public UIInput password;
    public UIButton bt_enter;
    public UIWindowAnimation2 anim;
    private Msg.HallRoom mRoom;


    void Start()
    {

        EventDelegate.Add(bt_enter.onClick, OnEnter);
    }

    public void Init(Msg.HallRoom room)
    {
        mRoom = room;
        gameObject.SetActive(true);
    }

    void OnEnter()
    {
        if(password.value == mRoom.Password)
        {
            anim.OnClose();
            UITeamPVP.instance.EventClick(mRoom);
        }
        else
        {
            UIBoxManager.instance.CommonTips(12125);
        }
    }


}
