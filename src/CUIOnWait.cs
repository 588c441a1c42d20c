/*
 * Shows LocalData's OnWaitplayer text; after 20 seconds it switches to OnWait and lets a click
 * hide the background and load MainUI.
 */
using UnityEngine;

public class CUIOnWait : L_Buttonbase
{
    public UISprite S_SpriteBG;
    public UILabel label;

    void Start()
    {
        label.text = LocalData.instance.OnWaitplayer;
    }

    private bool IS_leave = false;

    private float waittime;
    void Update()
    {

        if (!IS_leave)
        {
            waittime += Time.deltaTime;
            // Clicks before this do nothing.
            if (waittime > 20f)
            {
                IS_leave = true;
                label.text = LocalData.instance.OnWait;

            }
        }
    }

    void OnClick()
    {
        if (IS_leave)
        {
            S_SpriteBG.alpha = 0;
            S_SpriteBG.color = new Color(0, 0, 0, 0);
            UIGlobal.OnLoade("MainUI");
        }
    }
}
