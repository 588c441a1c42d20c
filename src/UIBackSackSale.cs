/*
 * Fills and runs the sale popup for the backpack's selected item. Start wires the four buttons and
 * hooks Init to UIBackSackManager.eventSale, so each OnSell resets the popup from curItem. OnAdd
 * and OnSubtract keep num between 1 and curItem.Num, OnMax sets it to curItem.Num, and each change
 * writes SalePrice * num to the manager's saleGetMoney and the total label. OnSale sends the sale
 * request for curItem's NetId with num. It relies on UIBackSackManager.instance, which the manager
 * sets in Awake.
 */
using UnityEngine;

public class UIBackSackSale : MonoBehaviour
{
    public UISprite sp_color;
    public UISprite sp_icon;
    public UILabel lb_name;
    public UILabel lb_price;
    public UILabel lb_num;
    public UILabel lb_quality;

    public UIButton bt_sale;
    public UIButton bt_add;
    public UIButton bt_subtract;
    public UIButton bt_max;

    /// <summary>
    /// Quantity to sell; reset to 1 by each Init.
    /// </summary>
    private uint num = 1;
    public UILabel lb_salePrice;
    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(bt_sale.onClick, OnSale);
        EventDelegate.Add(bt_add.onClick, OnAdd);
        EventDelegate.Add(bt_max.onClick, OnMax);
        EventDelegate.Add(bt_subtract.onClick, OnSubtract);

        UIBackSackManager.instance.eventSale += Init;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnSale()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_SALE_ITEM(UIBackSackManager.instance.curItem.NetId, num);
    }

    //显示要出售的物品信息
    void Init()
    {
        // Quantity starts at 1, so the shown total equals one unit price until the quantity
        // changes.
        num = 1;
        lb_num.text = num + "/" + UIBackSackManager.instance.curItem.Num;

        sp_color.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Color);

        UIAtlas itemAtlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas, ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Icon);
        // If the icon is in no item atlas, the sprite keeps its current atlas and shows that
        // atlas's first sprite.
        if (itemAtlas != null)
        {
            sp_icon.atlas = itemAtlas;
            sp_icon.spriteName = ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Icon;
        }
        else
            sp_icon.spriteName = sp_icon.atlas.spriteList[0].name;

        lb_name.text = ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Name;

        lb_price.text = "单价银币 " + ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).SalePrice.ToString();
        UIBackSackManager.instance.saleGetMoney = ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).SalePrice;
        lb_salePrice.text = "获得银币 " + ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).SalePrice;

        lb_quality.text = "品质：" + ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Quality;
        // For config Type 1 a part line is appended from Stype 1 to 6; other Stype values leave
        // the line with no part name.
        if (ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Type == 1)
        {
            lb_quality.text += "\n部件：";
            switch (ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).Stype)
            {
                case 1:
                    lb_quality.text += "武器";
                    break;
                case 2:
                    lb_quality.text += "铠甲";
                    break;
                case 3:
                    lb_quality.text += "项链";
                    break;
                case 4:
                    lb_quality.text += "靴子";
                    break;
                case 5:
                    lb_quality.text += "翅膀";
                    break;
                case 6:
                    lb_quality.text += "坐骑";
                    break;
            }
        }
    }

    void OnAdd()
    {
        // num rises by one only while below the owned count; with SalePrice 50, going from 2 to 3
        // sets saleGetMoney to 150.
        if (num < UIBackSackManager.instance.curItem.Num)
        {
            num += 1;
        }
        lb_num.text = num + "/" + UIBackSackManager.instance.curItem.Num;
        UIBackSackManager.instance.saleGetMoney = ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).SalePrice * num;
        lb_salePrice.text = "获得银币 " + UIBackSackManager.instance.saleGetMoney;
    }
    void OnSubtract()
    {
        // num never drops below 1 here, so pressing subtract at 1 only recomputes the labels.
        if (num > 1)
        {
            num -= 1;
        }
        lb_num.text = num + "/" + UIBackSackManager.instance.curItem.Num;
        UIBackSackManager.instance.saleGetMoney = ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).SalePrice * num;
        lb_salePrice.text = "获得银币 " + UIBackSackManager.instance.saleGetMoney;
    }
    void OnMax()
    {
        // Jumps to the full owned count: 8 owned at SalePrice 50 gives 400.
        num = UIBackSackManager.instance.curItem.Num;
        lb_num.text = num + "/" + UIBackSackManager.instance.curItem.Num;
        UIBackSackManager.instance.saleGetMoney = ConfigsData.GetItemData(UIBackSackManager.instance.curItem.ItemId).SalePrice * num;
        lb_salePrice.text = "获得银币 " + UIBackSackManager.instance.saleGetMoney;
    }
    void SetNull()
    {
        sp_color = null;
        sp_icon = null;
        lb_name = null;
        lb_price = null;
        lb_num = null;
        lb_quality = null;
        bt_sale = null;
        bt_add = null;
        bt_subtract = null;
        bt_max = null;
        lb_salePrice = null;
    }

    void OnDestroy()
    {
        // Removes Init from eventSale only while the manager instance still exists.
        if (UIBackSackManager.instance != null)
            UIBackSackManager.instance.eventSale -= Init;
        SetNull();
    }
}
