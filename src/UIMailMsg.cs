/*
 * Renders one mail row: the subject with a text prefix, the creation date converted by
 * UITimer.TimeChange in short date form, and a state icon. Tapping the row raises eventClick with
 * its email. Init must run after email is set.
 */
using Msg;
using UnityEngine;

public class UIMailMsg : MonoBehaviour
{

    public Email email;
    public UILabel lb_title;
    public UILabel lb_time;
    public UISprite sp_state;
    public delegate void ClickDelegate(Email em);

    public event ClickDelegate eventClick;

    public void Init()
    {
        lb_title.text = UIMethod.LoadUIText(40096) + "：" + email.Title;
        lb_time.text = UIMethod.LoadUIText(52045) + "：" + UITimer.TimeChange(email.Createtime).ToShortDateString();
        SetState();
    }
    /// <summary>
    /// Reached from a tap and also from UIMail.DeleteMail through SendMessage.
    /// </summary>
    void OnClick()
    {
        if (eventClick != null)
        {
            eventClick(email);
        }
    }
    void SetState()
    {
        // States 1 and 2 share one icon and state 3 has another; any other state leaves the sprite
        // unchanged.
        switch (email.State)
        {
            case 1:
                sp_state.spriteName = "ui_zjm_yj";
                break;
            case 2:
                sp_state.spriteName = "ui_zjm_yj";
                break;
            case 3:
                sp_state.spriteName = "ui_yxjm_yj_ydk";
                break;
            default:
                break;
        }
    }
    void OnDestroy()
    {
        email = null;
        lb_title = null;
        lb_time = null;
        sp_state = null;
    }
}
