/*
 * One friend row: Init stores the friend and shows its name, and a click raises eventClick with
 * that friend, or does nothing if no handler is attached.
 */
using UnityEngine;
using Msg;

public class UIChatFriendMsg : MonoBehaviour {

    public delegate void ClickDelegate(Friend fri);

    public UILabel lb_name;
    public UISprite sp_icon;

    Friend friend;

    public event ClickDelegate eventClick;

    void Start() {
    }

    public void Init(Friend fri) {
        friend = fri;
        lb_name.text = fri.Fname;
    }

    void OnClick() {
        if (eventClick != null)
            eventClick(friend);
    }

    void SetNull() {
        lb_name = null;
        sp_icon = null;
        friend = null;
    }

    void OnDestroy() {
        SetNull();
    }

}
