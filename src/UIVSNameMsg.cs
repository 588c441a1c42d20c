/*
 * Shows one camp list row and keeps its FightPlayer, so that UIVS.DelPlayer can find the row by
 * PlayerId.
 */
using UnityEngine;
using Msg;

public class UIVSNameMsg : MonoBehaviour
{

    public UISprite sp_bg;
    public UILabel lb_name;
    public FightPlayer player;
    // Use this for initialization
    void Start()
    {
    }

    public void Init(FightPlayer pe, int slot, string color)
    {
        player = pe;
        // Even slots get one background sprite and odd slots the other, which stripes the list.
        if (slot % 2 == 0)
        {
            sp_bg.spriteName = "ui_hdjm_zydz_lbjg02";
        }
        else
        {
            sp_bg.spriteName = "ui_hdjm_zydz_lbjg01";
        }
        lb_name.text = color + pe.Name;
    }

    void OnDestroy()
    {
        sp_bg = null;
        lb_name = null;
        player = null;
    }
}
