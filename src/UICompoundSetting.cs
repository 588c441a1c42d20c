/*
 * Sets up the compound screen on Start. It registers itself as the static instance, refreshes the
 * gem badge, and enables or locks a second button from an open-level config entry.
 */
using UnityEngine;

public class UICompoundSetting : MonoBehaviour {
    public static UICompoundSetting instance;

    public GameObject ui;
    public GameObject go_gemIcon;
    public UIButton bt_button;

    public UIButton bt_suff;
    public UISprite sp_suff;
    public GameObject go_isOpenSuff;


    void Start()
    {
        instance = this;
        SetGemIcon();
        // A level above zero enables the button with its normal sprite. Otherwise the button is
        // disabled, shows the other sprite and turns the marker on.
        if (ConfigsData.cfg_openLv[31].lv > 0) {
            bt_suff.isEnabled = true;
            sp_suff.spriteName = "ui_hcgf_gfjs";
            go_isOpenSuff.SetActive(false);
        } else {
            bt_suff.isEnabled = false;
            sp_suff.spriteName = "ui_hcgf_gfjs_wkq";
            go_isOpenSuff.SetActive(true);
        }
    }

    public void SetGemIcon()
    {
        go_gemIcon.SetActive(UIMethod.Icon_GemCompound());
    }

    void OnDestroy() {
        instance = null;
    }
}
