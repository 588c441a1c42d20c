/*
 * Fills one ranking row with a player's head icon, name, and highest winning streak followed by UI
 * text 50024.
 */
using UnityEngine;
using Msg;

public class UIVSHeroRankMsg : MonoBehaviour {

    public UISprite sp_icon;
    public UILabel lb_name;
    public UILabel lb_win;

    public void Init(FightPlayer fp)
    {
        UIMethod.SetPlayerHeadIcon(fp.Head, sp_icon);
        lb_name.text = fp.Name;
        lb_win.text = fp.MaxWinning + UIMethod.LoadUIText(50024);
    }

    void OnDestroy()
    {
        sp_icon = null;
        lb_name = null;
        lb_win = null;
    }
}
