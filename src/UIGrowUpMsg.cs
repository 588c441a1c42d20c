/*
 * Draws one reward row and lets the player claim it. Init stores the config id, fills the icon,
 * the amount text and the level needed from that entry, then calls SetGet. SetGet decides from the
 * Growup bits and the player level whether the claim button or the claimed marker shows, and OnGet
 * sends a claim request for the stored id.
 */
using UnityEngine;

public class UIGrowUpMsg : MonoBehaviour
{
    public UIButton bt_get;
    public UISprite sp_icon;
    public UILabel lb_num;
    public UILabel lb_need;
    public GameObject go_hasGet;

    uint id;

    void Start()
    {
        EventDelegate.Add(bt_get.onClick, OnGet);
    }

    public void Init(uint id)
    {
        this.id = id;
        ConfigsData.TxtGrowUp data = ConfigsData.cfg_growUp[id];
        sp_icon.atlas = UIAtlasManager.instance.item_other;
        sp_icon.spriteName = ConfigsData.GetItemData(data.itemId).Icon;
        lb_num.text = data.itemNum + ConfigsData.GetItemData(data.itemId).Name;
        // Builds the requirement text from a UI text entry, passing the needed level with a colour
        // prefix and a closing tag.
        lb_need.text = UIMethod.LoadUIText(52023, new string[] { " " + UIConstValue.Greed + data.lv, "[-] " });
        SetGet();
    }

    public void SetGet()
    {
        ConfigsData.TxtGrowUp data = ConfigsData.cfg_growUp[id];
        // Example: with bit 16 set, bit id clear, data.lv 20 and player level 25, the claim button
        // shows; at level 15 neither shows; with bit id set only the claimed marker shows.
        if (UIMethod.GetBinary(UIGlobal.playerdata.Growup, 16) == 1)
        {
            // The config key itself is used as the bit index into Growup.
            if (UIMethod.GetBinary(UIGlobal.playerdata.Growup, (int)id) == 0)
            {
                if (UIGlobal.playerdata.Lv >= data.lv)
                {
                    bt_get.gameObject.SetActive(true);
                }
                else
                {
                    bt_get.gameObject.SetActive(false);
                }
                go_hasGet.SetActive(false);
            }
            else
            {
                go_hasGet.gameObject.SetActive(true);
                bt_get.gameObject.SetActive(false);
            }
        }
        else
        {
            go_hasGet.SetActive(false);
            bt_get.gameObject.SetActive(false);
        }
    }

    void OnGet()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_GROW_UP_PRIZE(id);
    }
}
