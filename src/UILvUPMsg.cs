/*
 * Shows one item: its count, a color frame chosen from the item's Color value, and its icon from
 * the item_other atlas. A click is reported through eventClick with the item and this GameObject.
 * Init must run after item is set, and BeEmpty blanks the slot.
 */
using Msg;
using UnityEngine;

public class UILvUPMsg : MonoBehaviour
{

    public UILabel lb_num;
    public UISprite sp_icon;
    public UISprite sp_color;

    public Item item;
    public delegate void DelegateClick(Msg.Item item, GameObject go);

    public event DelegateClick eventClick;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnClick()
    {
        if (eventClick != null)
        {   
            eventClick(item, gameObject);
        }
    }

    public void Init()
    {
        lb_num.text = item.Num.ToString();
        sp_color.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(item.ItemId).Color);
        sp_icon.atlas = UIAtlasManager.instance.item_other;
        // If the atlas lacks the item's icon name, a fixed fallback sprite is shown instead.
        if (UIMethod.SearchAtlas(sp_icon.atlas, ConfigsData.GetItemData(item.ItemId).Icon))
        {
            sp_icon.spriteName = ConfigsData.GetItemData(item.ItemId).Icon;
        }
        else
        {
            sp_icon.spriteName = "item_111001";
        }
    }

    public void BeEmpty()
    {
        lb_num.text = string.Empty;
        sp_color.spriteName = UIMethod.SetItemColorIcon(0);
        sp_icon.spriteName = string.Empty;
    }

    void OnDestroy()
    {
        lb_num = null;
        sp_icon = null;
        sp_color = null;
        item = null;
    }

}
