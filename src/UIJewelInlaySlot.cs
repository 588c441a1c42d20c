/*
 * Shows one jewel slot and reports clicks on it. SetState chooses between an inlaid gem icon, an
 * add marker and nothing by comparing the slot with the gems in UIGlobal.gemData. OnClick passes
 * the bound Msg.JewelSlot to every eventClick subscriber. The slot field must be set before Init,
 * as UIJewelInlay.Init does.
 */
using UnityEngine;

public class UIJewelInlaySlot : MonoBehaviour
{
    public Msg.JewelSlot slot;
    
    public GameObject go_icon;
    public GameObject go_add;
    public UISprite sp_icon;
    public GameObject go_redIcon;

    public delegate void clickDelegate(Msg.JewelSlot sl);
    public event clickDelegate eventClick;
    
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void Init()
    {
        SetState();
    }
    private void SetState()
    {
        // A nonzero Id means a gem is inlaid; its icon comes from the gem atlas and falls back to
        // a fixed sprite name when the atlas lacks it.
        if (slot.Id != 0)
        {
            go_add.SetActive(false);
            go_icon.SetActive(true);
            go_redIcon.SetActive(false);
            sp_icon.atlas = UIAtlasManager.instance.item_gem;
            if(UIMethod.SearchAtlas(sp_icon.atlas,ConfigsData.GetItemData(slot.Id).Icon))
            {
                sp_icon.spriteName = ConfigsData.GetItemData(slot.Id).Icon;
            }
            else
            {
                sp_icon.spriteName = "item_111001";
            }
            //是否显示红色提示
            foreach (Msg.Item i in UIGlobal.gemData)
            {
                // The red hint shows if any owned gem fits this slot (its Sstype equals the slot
                // number) and has a higher Quality than the inlaid gem.
                if (ConfigsData.GetItemData(i.ItemId).Sstype == slot.Slot
                && ConfigsData.GetItemData(i.ItemId).Quality > ConfigsData.GetItemData(slot.Id).Quality)
                    go_redIcon.SetActive(true);
            }
        }
        else
        {
            // For an empty slot, the add marker shows only if some owned gem fits this slot; the
            // first match is enough to stop the search.
            go_add.SetActive(false);
            go_icon.SetActive(false);
            go_redIcon.SetActive(false);
            foreach (Msg.Item i in UIGlobal.gemData)
            {
                if (ConfigsData.GetItemData(i.ItemId).Sstype == slot.Slot)
                {
                    go_add.SetActive(true);//显示加号
                    go_icon.SetActive(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// NGUI sends OnClick to the object with the collider; with no subscribers the click is
    /// ignored.
    /// </summary>
    void OnClick()
    {
        if (eventClick != null)
        {
            eventClick(slot);
        }
    }

    void OnDestroy()
    {
        slot = null;
        go_icon = null;
        go_add = null;
        sp_icon = null;
        go_redIcon = null;
        eventClick = null;
    }
}
