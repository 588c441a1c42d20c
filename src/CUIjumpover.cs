/*
 * Sets itself up through L_GMangerbase.InitJump; clicking calls HolyManager's OnJumpOver and hides
 * the background sprite.
 */
using UnityEngine;

public class CUIjumpover : L_Buttonbase
{
    public UISprite S_SpriteBG;
    // Use this for initialization
    void Start()
    {
        L_GMangerbase.InitJump(gameObject);
    }

    void OnClick()
    {
        HolyManager._instance.OnJumpOver();
        S_SpriteBG.alpha = 0;
        S_SpriteBG.color = new Color(0, 0, 0, 0);
    }



}
