/*
 * Shows one shop slot: the item icon and count, the price, the currency icon, a VIP label and a
 * go_sellAll tween, all read from the shop config row for shopItem.Id. Clicks are passed on to
 * eventClick subscribers. Set shopItem before calling Init, because every lookup uses its Id and a
 * missing key would fail.
 */
using UnityEngine;
using Msg;

public class UIShopItemMsg : MonoBehaviour {

    public int slot;
    public ShopItem shopItem = new ShopItem();
    public GameObject go_vipShop;
    public GameObject go_noVipShop;
    public UISprite sp_moneyType;
    public UILabel lb_money;
    public UITweener go_sellAll;
    public UILabel lb_vip;
    public UIItemBase itemMsg;
    public GameObject go_discount;


    public delegate void clickDelegate(ShopItem si);
    public event clickDelegate eventClick;

    public void Init()
    {
        itemMsg.sp_color.gameObject.SetActive(true);
        // itemMsg must get its id and count before its own Init runs, since that Init renders from
        // them.
        itemMsg.itemId = ConfigsData.cfg_shopData[shopItem.Id].itemId;
        itemMsg.itemNum = ConfigsData.cfg_shopData[shopItem.Id].itemValue;
        itemMsg.Init();
        // Any nonzero Discount halves the price, whatever its value. A moneyValue of 300 shows
        // "150", and 5 shows "2.5" because the halving is done in float.
        if (shopItem.Discount == 0)
        {
			lb_money.text = ConfigsData.cfg_shopData[shopItem.Id].moneyValue.ToString();
            go_discount.SetActive(false);
        }
        else
        {
            lb_money.text = ((float)ConfigsData.cfg_shopData[shopItem.Id].moneyValue * 0.5f).ToString();
            go_discount.SetActive(true);
        }
        sp_moneyType.atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas, ConfigsData.GetItemData(ConfigsData.cfg_shopData[shopItem.Id].moneyType).Icon);
        sp_moneyType.spriteName = ConfigsData.GetItemData(ConfigsData.cfg_shopData[shopItem.Id].moneyType).Icon;
        // The label is only written here when needVip is above 0. The non-1002 branch below blanks
        // it again.
        if (ConfigsData.cfg_shopData[shopItem.Id].needVip > 0)
        {
            lb_vip.text = "Vip" + ConfigsData.cfg_shopData[shopItem.Id].needVip;
        }

        // Currency type 1002 selects the go_vipShop layout. Any other currency shows go_noVipShop
        // instead.
        if (ConfigsData.cfg_shopData[shopItem.Id].moneyType == 1002)
        {
            go_vipShop.SetActive(true);
            go_noVipShop.SetActive(false);
        }
        else
        {
            go_noVipShop.SetActive(true);
            go_vipShop.SetActive(false);
            lb_vip.text = string.Empty;
        }

        // Flag 1 collapses go_sellAll to zero scale and hides it. Any other flag shows it and
        // plays its tween forward.
        if (shopItem.Flag == 1)
        {
            go_sellAll.gameObject.transform.localScale = Vector3.zero;
            go_sellAll.gameObject.SetActive(false);
        }
        else
        {
            go_sellAll.gameObject.SetActive(true);
            go_sellAll.PlayForward();
        }
    }

    void OnClick()
    {
        // Clicks are ignored when shopItem has Id 0 or when nobody has subscribed.
        if (shopItem.Id != 0 && eventClick != null)
        {
            eventClick(this.shopItem);
        }
    }

    void OnDestroy()
    {
        shopItem = null;
        go_vipShop = null;
        go_noVipShop = null;
        sp_moneyType = null;
        lb_money = null;
        go_sellAll = null;
        lb_vip = null;
        itemMsg = null;
        go_discount = null;
    }
}
