/*
 * Draws one backpack grid cell and reports clicks on it. Init paints the quality frame, count,
 * icon and debris marker of item from its config data; NoItem empties the cell and disables its
 * toggle so it cannot be selected. OnClick raises eventClick with item, which is null for an empty
 * cell; UIBackSackManager hooks OnItemChange there.
 */
using UnityEngine;

public class UIBackSackSlot : MonoBehaviour
{
    public Msg.Item item;
    public UISprite sp_icon;
    public GameObject go_debris;
    public UILabel lb_lv;
    public UISprite sp_quatily;
    public UILabel lb_num;
    public UIToggle tg_toggle;
    public UISprite sp_currentSp;

    public delegate void clickDelegate(Msg.Item it);

    public event clickDelegate eventClick;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        // Does nothing when item is null; SetValue assigns item before calling this.
        if (item != null)
        {
            sp_quatily.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(item.ItemId).Color);

            // Count text is left blank for config Type 1 items.
            if (ConfigsData.GetItemData(item.ItemId).Type != 1)
            {
                lb_num.text = item.Num.ToString();
            }
            else
            {
                lb_num.text = string.Empty;
            }
            tg_toggle.enabled = true;

            // Falls back to the first sprite of the current atlas when the icon is in no item
            // atlas.
            UIAtlas itemAtlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas, ConfigsData.GetItemData(item.ItemId).Icon);
            if (itemAtlas != null)
            {
                sp_icon.atlas = itemAtlas;
                sp_icon.spriteName = ConfigsData.GetItemData(item.ItemId).Icon;
            }
            else
				sp_icon.spriteName = sp_icon.atlas.spriteList[0].name;

            // go_debris is optional; the marker shows only when hasDebrisIcon is 1.
            if (go_debris != null)
            {
                if (ConfigsData.GetItemData(item.ItemId).hasDebrisIcon == 1)
                {
                    go_debris.SetActive(true);
                }
                else
                {
                    go_debris.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Resets the cell to empty; item becomes null, so later clicks pass null to eventClick
    /// listeners.
    /// </summary>
    public void NoItem()
    {
        item = null;
        sp_icon.spriteName = string.Empty;
        sp_quatily.spriteName = UIMethod.SetItemColorIcon(0);
        lb_num.text = string.Empty;
        tg_toggle.enabled = false;
        sp_currentSp.alpha = 0;
        if (go_debris != null)
            go_debris.SetActive(false);
    }

    /// <summary>
    /// Sent by NGUI when the cell is clicked; with no listeners the click is ignored.
    /// </summary>
    void OnClick()
    {
        if (eventClick != null)
        {
            eventClick(item);
        }
    }

    void SetNull()
    {
        item = null;
        sp_icon = null;
        go_debris = null;
        lb_lv = null;
        sp_quatily = null;
        lb_num = null;
        tg_toggle = null;
        sp_currentSp = null;
    }
    void OnDestroy()
    {
        SetNull();
    }
}
