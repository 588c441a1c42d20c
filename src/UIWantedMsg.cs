/*
 * Renders one wanted-monster row and handles its two buttons. Init reads the row's config from
 * cfg_wanted by the current wantedType and the monster id. It then sets the icon, color frame,
 * reward count and background, and shows the button or marker for the monster's state. OnGet
 * claims the prize, and OnGoTo starts the fight or opens the wanted shop; both send the id kept by
 * the last Init.
 */
using Msg;
using UnityEngine;

public class UIWantedMsg : MonoBehaviour
{
    private MonData mData;
    public UIButton bt_get;
    public UIButton bt_goTo;
    public UISprite sp_bg;
    public UISprite sp_color;
    public UIItemBase sp_itemIcon;
    public UISprite sp_icon;
    public UILabel lb_itemNum;
    public UILabel lb_lv;
    public GameObject go_fail;
    public GameObject go_kill;

    public void Init(MonData data)
    {
        this.mData = data;
        // wantedType 1 to 3 selects table 0 to 2.
        ConfigsData.TxtWanted wanted = ConfigsData.cfg_wanted[((int) UIGlobal.wantedType) - 1][data.Id];
        this.sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
        this.sp_icon.spriteName = ConfigsData.cfg_Monster[wanted.id].icon;
        this.sp_color.spriteName = UIMethod.SetHeroColorIcon(wanted.color);
        // The reward grows by rewardAdd for each player level above 1. With itemNum 10 and
        // rewardAdd 2 at level 5, it is 10 + 4 * 2, shown as ×18.
        this.lb_itemNum.text = "×" + (wanted.itemNum + (UIGlobal.playerdata.Lv - 1) * wanted.rewardAdd);
        this.sp_itemIcon.itemId = wanted.itemId;
        this.sp_itemIcon.Init();
        // States 0 to 3 show the go-to button, the get button, the kill marker or the fail marker.
        // Any other state leaves all four as they were.
        if (data.State == 0)
        {
            this.bt_get.gameObject.SetActive(false);
            this.bt_goTo.gameObject.SetActive(true);
            this.go_kill.SetActive(false);
            this.go_fail.SetActive(false);
        }
        else if (data.State == 1)
        {
            this.bt_get.gameObject.SetActive(true);
            this.bt_goTo.gameObject.SetActive(false);
            this.go_kill.SetActive(false);
            this.go_fail.SetActive(false);
        }
        else if (data.State == 2)
        {
            this.bt_get.gameObject.SetActive(false);
            this.bt_goTo.gameObject.SetActive(false);
            this.go_kill.SetActive(true);
            this.go_fail.SetActive(false);
        }
        else if (data.State == 3)
        {
            this.go_fail.SetActive(true);
            this.go_kill.SetActive(false);
            this.bt_get.gameObject.SetActive(false);
            this.bt_goTo.gameObject.SetActive(false);
        }
        string str = string.Empty;
        // The background name is a type prefix plus a color suffix. An unmatched type or color
        // leaves its part out.
        switch (UIGlobal.wantedType)
        {
            case 1:
                str = "ui_hdjm_tjlms_bs_";
                break;

            case 2:
                str = "ui_hdjm_tjlms_bw_";
                break;

            case 3:
                str = "ui_hdjm_tjlms_sj_";
                break;
        }
        // The color also sets the level label's text and color. For a color outside 2 to 5, the
        // label keeps its old text.
        switch (wanted.color)
        {
            case 2:
                str = str + "jd";
                this.lb_lv.text = UIConstValue.Greed + UIMethod.LoadUIText(0xd34a);
                break;

            case 3:
                str = str + "yb";
                this.lb_lv.text = UIConstValue.Blue + UIMethod.LoadUIText(0xd34b);
                break;

            case 4:
                str = str + "xc";
                this.lb_lv.text = UIConstValue.Purple + UIMethod.LoadUIText(0xd34c);
                break;

            case 5:
                this.lb_lv.text = UIConstValue.Orange + UIMethod.LoadUIText(0xd34d);
                str = str + "kn";
                break;
        }
        this.sp_bg.spriteName = str;
    }

    private void OnGet()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_ACTIVITY_MON_PRIZE(UIGlobal.wantedType, this.mData.Id);
    }

    private void OnGoTo()
    {
        // Reads Num from UIWanted.instance, so that panel must exist. At zero or below, the wanted
        // shop opens instead of a fight request.
        if (UIWanted.instance.curWanted.Num > 0)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_START_ACTIVITY_MON(UIGlobal.wantedType, this.mData.Id);
        }
        else
        {
            UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.WANTED);
        }
    }

    private void Start()
    {
        EventDelegate.Add(this.bt_get.onClick, new EventDelegate.Callback(this.OnGet));
        EventDelegate.Add(this.bt_goTo.onClick, new EventDelegate.Callback(this.OnGoTo));
    }
}
