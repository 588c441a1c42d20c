/*
 * Runs the gem inlay popup. Init fills one slot per quality with the gems of one type, showing
 * placeholders in black and owned gems in white, then lists where the current item can be
 * obtained. Slot clicks reach EventClick, which remembers curSlot, shows its stats through
 * SetGemInfo and enables inlay only for owned stock. OnInlay and OnDel send equip or removal
 * requests for the team slot in UITeamManager and close through OnExit. When closeAnim raises
 * eventFinish, the slot of the highest owned quality is selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInlayUI : MonoBehaviour
{
    public UIButton bt_inlay;
    public UIButton bt_del;
    public UILabel lb_inlay;
    public GameObject go_ui;
    public UIInlaySlot itemInlay;
    /// <summary>
    /// Indexed by quality minus one, so it needs as many entries as the highest quality in the gem
    /// table.
    /// </summary>
    public List<UIInlaySlot> items = new List<UIInlaySlot>();
    public UIToggle to_empty;
    public UIInlaySlot curSlot;

    public List<UIButton> bt_exit;
    public UIWindowAnimation2 closeAnim;

    /// <summary>
    /// Highest quality among owned gems of the last Init type. A value of 0 means none, and
    /// SelectMaxQuality then selects nothing.
    /// </summary>
    private int maxQuality = 0;
    
    //guide
    public GameObject go_links;
    public UIGrid guide_grid;
    public GameObject go_guideMsg;
    /// <summary>
    /// Guide rows created by ShowItemInfo; each call destroys the previous rows first.
    /// </summary>
    private List<GameObject> gudeList = new List<GameObject>();
    private List<GameObject> infoIcon = new List<GameObject>();
    private bool hasGem = false;

    //property
    public List<UIJewelInlayProperty> propertyList = new List<UIJewelInlayProperty>();


    void Start()
    {
        EventDelegate.Add(bt_inlay.onClick, OnInlay);
        EventDelegate.Add(bt_del.onClick, OnDel);

        foreach (UIInlaySlot itr in items)
        {
            itr.eventClick += EventClick;
        }
        foreach (UIButton itr in bt_exit)
        {
            EventDelegate.Add(itr.onClick, OnExit);
        }
        closeAnim.eventFinish += SelectMaxQuality;
    }

    public void Init(uint type)
    {
        // Shows the gem in UIJewelInlay's current slot, or a blank slot when its Id is 0.
        if (UIJewelInlay.instance.curSlot.Id != 0)
        {
            itemInlay.itemId = UIJewelInlay.instance.curSlot.Id;
            itemInlay.Init();
            SetGemInfo(UIJewelInlay.instance.curSlot.Id);
        }
        else
        {
            itemInlay.Empty();
        }

        List<KeyValuePair<uint, ConfigsData.ItemDateTxt>> list = new List<KeyValuePair<uint, ConfigsData.ItemDateTxt>>();
        foreach (KeyValuePair<uint, ConfigsData.ItemDateTxt> kvp in ConfigsData.cfg_ItemData)
        {
            // First pass: each table item with Stype 5 and the requested Sstype fills its quality
            // slot as a black placeholder, with count and net id set to 0.
            if (kvp.Value.Sstype == type && kvp.Value.Stype == 5)
            {
                list.Add(kvp);
            }
        }
        foreach (KeyValuePair<uint, ConfigsData.ItemDateTxt> itr in list)
        {
            items[(int)itr.Value.Quality - 1].itemId = itr.Key;
            items[(int)itr.Value.Quality - 1].itemNum = 0;
            items[(int)itr.Value.Quality - 1].itemNetId = 0;
            items[(int)itr.Value.Quality - 1].Init();
            items[(int)itr.Value.Quality - 1].sp_icon.color = Color.black;
            items[(int)itr.Value.Quality - 1].sp_color.spriteName = UIMethod.SetItemColorIcon(1);
            items[(int)itr.Value.Quality - 1].sp_lv.spriteName = UIMethod.SetItemColorIcon(1) + "_t";
        }

        // Reset on every Init, so a type with no owned gems leaves nothing to select.
        maxQuality = 0;

        // Second pass: owned gems of the same Sstype are laid over their quality slots with their
        // real count and net id. If two owned entries share a quality, the later one stays.
        foreach (Msg.Item itr in UIGlobal.gemData)
        {
            ConfigsData.ItemDateTxt d = ConfigsData.GetItemData(itr.ItemId);
            if (d.Sstype == type)
            {
                items[(int)d.Quality - 1].itemId = itr.ItemId;
                items[(int)d.Quality - 1].itemNum = itr.Num;
                items[(int)d.Quality - 1].itemNetId = itr.NetId;
                items[(int)d.Quality - 1].Init();
                items[(int)d.Quality - 1].sp_icon.color = Color.white;

                if ((int)d.Quality > maxQuality)
                {
                    maxQuality = (int)d.Quality;
                }
            }
        }
        ShowItemInfo(UIJewelInlay.instance.curItemId);
    }

    void SelectMaxQuality()
    {
        // Selects slot maxQuality - 1 through EventClick and turns its toggle on; a best owned
        // quality of 3 selects items[2].
        if (maxQuality != 0)
        {
            EventClick(items[maxQuality-1]);
            items[maxQuality - 1].toggle.value = true;
        }
    }
    
    void OnInlay()
    {
        // Placeholders carry net id 0, so only a slot filled from gemData with a nonzero net id
        // can be inlaid.
        if (curSlot && curSlot.itemNetId != 0)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_EQUIPT_JEWEL(UITeamManager.instance.currentTeamData.Slot, curSlot.itemNetId);
            OnExit();
        }
        else
        {
            UIBoxManager.instance.CommonTips(12103);
        }
    }
    void OnDel()
    {
        // Removal needs a gem in UIJewelInlay's current slot; that slot's Slot is sent with the
        // team slot.
        if (UIJewelInlay.instance.curSlot.Id != 0)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_CANCEL_JEWEL(UITeamManager.instance.currentTeamData.Slot, UIJewelInlay.instance.curSlot.Slot);
            OnExit();
        }
        else
        {
            UIBoxManager.instance.CommonTips(12104);
        }
    }

    void EventClick(UIInlaySlot slot)
    {
        curSlot = slot;
        SetGemInfo(slot.itemId);

        // Inlay stays disabled for slots with no stock, which covers every placeholder.
        if (slot.itemNum <= 0)
        {
            bt_inlay.isEnabled = false;
        }
        else
        {
            bt_inlay.isEnabled = true;
        }
    }

    void ShowItemInfo(uint curItemId)
    {
        ConfigsData.ItemDateTxt info = ConfigsData.GetItemData(curItemId);

        foreach (GameObject itr in infoIcon)
        {
            Destroy(itr);
        }
        infoIcon.Clear();

        foreach (GameObject itr in gudeList)
        {
            Destroy(itr);
        }
        gudeList.Clear();

        // Adds one system guide row for each guide entry whose item list contains the item.
        foreach (KeyValuePair<uint, ConfigsData.TxtItemSystemGuide> kvp in ConfigsData.cfg_itemSystemGuide)
        {
            if (kvp.Value.itemId.Contains(curItemId))
            {


                GameObject go = NGUITools.AddChild(guide_grid.gameObject, go_guideMsg);
                go.GetComponent<UIGetItemGuide>().InitSystem(kvp.Key);
                gudeList.Add(go);
            }
        }

        //宝石
        if (ConfigsData.cfg_itemGuide.ContainsKey(curItemId))
        {
                // go_links shows only when the item has a chapter guide entry, with one row per
                // chapter id.
                go_links.SetActive(true);

                for (int i = 0; i < ConfigsData.cfg_itemGuide[curItemId].chapterId.Count; i++)
                {
                    GameObject go = NGUITools.AddChild(guide_grid.gameObject, go_guideMsg);
                    gudeList.Add(go);

                    //guide
                    UIGetItemGuide guide = go.GetComponent<UIGetItemGuide>();
                    if (guide != null)
                    {
                        guide.Init(ConfigsData.cfg_itemGuide[curItemId].chapterId[i]);
                    }
                }
        }
        else
        {
            go_links.SetActive(false);
        }
        // Rows were removed and added above, so the grid is flagged to lay them out again.
        guide_grid.repositionNow = true;
    }

    void SetGemInfo(uint itemId)
    {
        // All rows are cleared first, so rows beyond the new stat count are left empty.
        foreach (UIJewelInlayProperty itr in propertyList)
        {
            itr.Empty();
        }

        ConfigsData.ItemDateTxt item = ConfigsData.GetItemData(itemId);

        // Nonzero stats fill rows from the top in a fixed order with codes 1 to 11. A gem with
        // only Attack and Hit puts code 2 in row 0 and code 5 in row 1. propertyList needs a row
        // for each nonzero stat, up to 11.
        int i = 0;

        if (item.Con != 0)
        {
            propertyList[i].Init(1, item.Con);
            i++;
        }
        if (item.Attack != 0)
        {
            propertyList[i].Init(2, item.Attack);
            i++;
        }
        if (item.Phydef != 0)
        {
            propertyList[i].Init(3, item.Phydef);
            i++;
        }
        if (item.Magdef != 0)
        {
            propertyList[i].Init(4, item.Magdef);
            i++;
        }
        if (item.Hit != 0)
        {
            propertyList[i].Init(5, item.Hit);
            i++;
        }
        if (item.Rat != 0)
        {
            propertyList[i].Init(6, item.Rat);
            i++;
        }
        if (item.Cri != 0)
        {
            propertyList[i].Init(7, item.Cri);
            i++;
        }
        if (item.Criadd != 0)
        {
            propertyList[i].Init(8, item.Criadd);
            i++;
        }
        if (item.Res != 0)
        {
            propertyList[i].Init(9, item.Res);
            i++;
        }
        if (item.Blo != 0)
        {
            propertyList[i].Init(10, item.Blo);
            i++;
        }
        if (item.Pen != 0)
        {
            propertyList[i].Init(11, item.Pen);
            i++;
        }
     }

    void OnExit()
    {
        // to_empty is switched on and the stat rows are emptied before the close animation starts.
        to_empty.value = true;
        foreach (UIJewelInlayProperty itr in propertyList)
        {
            itr.Empty();
        }
        closeAnim.OnClose();
    }

    void SetNull()
    {
        bt_inlay = null;                 //镶嵌按钮
        bt_del = null;                   //摘除按钮
        lb_inlay = null;                 //按钮上的文本
        go_ui = null;
        itemInlay = null;
        items = null;

        curSlot = null;

        //guide
        go_links = null;
        guide_grid = null;
        go_guideMsg = null;
        gudeList = null;
        infoIcon = null;

        //property
        propertyList = null;

        bt_exit = null;
        closeAnim = null;
    }

    void OnDestroy()
    {
        SetNull();
    }
}
