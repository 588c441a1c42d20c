/*
 * Clicking hides the background sprite and calls UIGlobal.OnLoade with MainUI.
 */
using UnityEngine;

public class CUIdiaoxian : MonoBehaviour {

    public UISprite S_SpriteBG;
    void OnClick()
    {
        S_SpriteBG.alpha = 0;
        S_SpriteBG.color = new Color(0, 0, 0, 0);
        UIGlobal.OnLoade("MainUI");
    }
}
