/*
 * On Start, stores the static instance and shows the hero road icon when the road state is 2. It
 * enables the expedition button only when that function's opening level in cfg_openLv is above
 * zero, and shows go_isOpen otherwise.
 */
using UnityEngine;

public class UIHeroChallenge : MonoBehaviour {
    public UIButton bt_enter;
    public GameObject go_herosRoad_Icon;
    public static UIHeroChallenge instance;
    public GameObject ui;

    public UIButton bt_expedition;
    public GameObject go_isOpen;

    void Start()
    {
        instance = this;
        SetRoadIcon();

        //箭神远征的开启
        if (ConfigsData.cfg_openLv[(uint)UIConstValue.Funcs.EXPEDITION].lv > 0)
        {
            bt_expedition.isEnabled = true;
            go_isOpen.gameObject.SetActive(false);
        }
        else
        {
            bt_expedition.isEnabled = false;
            go_isOpen.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Public so the icon can be refreshed when UIGlobal.herosRoad.State changes.
    /// </summary>
    public void SetRoadIcon()
    {
        if (UIGlobal.herosRoad.State == 2)  //进入路线版块激活
        {
            go_herosRoad_Icon.SetActive(true);
        }
        else
        {
            go_herosRoad_Icon.SetActive(false);
        }
    }
}
