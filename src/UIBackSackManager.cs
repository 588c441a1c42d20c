/*
 * Drives the backpack screen. OnEnter hooks each category toggle to OnChange, rebuilds the slot
 * grid, loads the list of the first checked category through ChangeData, fills the slots with
 * SetValue and selects the first item. Later toggle changes go through OnUpdateSlot, which reuses
 * the existing slots. Slot clicks reach OnItemChange, and the sell, use and compound buttons act
 * on curItem. The static instance is shared with UIBackSackSale, which hooks eventSale, reads
 * curItem and writes saleGetMoney; curItemList must be set by ChangeData before SetValue runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIBackSackManager : UIBase
{
    /// <summary>
    /// Item categories; each toggle in toggleList is tagged with one of them, and ChangeData picks
    /// the item list by it.
    /// </summary>
    public enum Type
    {
        ALL, GEM, DEBRIS, ADAMWAR, STUFF, CONSUME, TREASURE
    }

    [SerializeField]
    public Type curType;
    [System.Serializable]
    public class Directory
    {
        public UIToggle toggle;
        public Type type;
    }
    [SerializeField]
    public List<Directory> toggleList;
    /// <summary>
    /// Items of the current category in display order; for every category except ALL it is the same
    /// list object as the matching UIGlobal list, so sorting it reorders that global list.
    /// </summary>
    public List<Msg.Item> curItemList;

    public UILabel lb_backsackSize;
    public UILabel lb_gold;
    public UILabel lb_silver;

    public GameObject go_slot;
    public UIGrid grid;
    public UIPanel itemPanel;
    /// <summary>
    /// slotList and itemList are filled in step, so index i of each refers to the same slot, and
    /// slot i shows curItemList[i].
    /// </summary>
    public List<GameObject> slotList = new List<GameObject>();
    public List<UIBackSackSlot> itemList = new List<UIBackSackSlot>();

    public GameObject go_adamWarSign;
    public GameObject go_debrisSign;



    //info
    public GameObject go_info;
    public UIButton bt_compound;
    public UIButton bt_sell;
    public UIButton bt_use;

    /// <summary>
    /// Selected item shown in the info panel; null hides the panel and makes sell and use show a
    /// tip.
    /// </summary>
    public Msg.Item curItem;

    //sale
    public GameObject go_salePopup;
    public delegate void saleDelegate();
    /// <summary>
    /// Raised by OnSell after the sale popup is activated, so listeners can fill it from curItem.
    /// </summary>
    public event saleDelegate eventSale;
    public uint saleGetMoney;//计算出卖出物品后获得的银币

    public GameObject go_itemCompoundPopup;
    public GameObject go_heroCompoundPopup;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; other components reach this screen through it.
    /// </summary>
    public static UIBackSackManager instance;
    

    public UIBagAnimation anim;

    public UIItemInfoBase itemMsg;
    public UIGrid buttonGrid;
    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    protected override void Start()
    {
        base.Start();
		
        EventDelegate.Add(bt_sell.onClick, OnSell);
        EventDelegate.Add(bt_use.onClick, OnUse);
        EventDelegate.Add(bt_compound.onClick, OnCompound);
    }

    public override void OnEnter()
    {
        //监听tog
        foreach (Directory dir in toggleList)
        {
            // Each category toggle reports its changes to OnChange, which refills the existing
            // slots.
            EventDelegate.Add(dir.toggle.onChange, OnChange);
        }
        // Old slots are removed before the new grid is built, so both slot lists start empty.
        DestroySlot();
        foreach (Directory dir in toggleList)
        {
            // Only the first toggle that is on chooses the category; if none is on, curItemList
            // keeps its earlier contents.
            if (dir.toggle.value)
            {
                ChangeData(dir.type);
                break;
            }
        }
        // The grid is sized from the total item count, not from the chosen category, so SetValue
        // then shows the category items and blanks the rest.
        CreatItemSlot();
        SetValue();

        // Selects the first item of the category and marks its slot; when the category is empty,
        // curItem is left as it was.
        if (curItemList.Count != 0)
        {
            curItem = curItemList[0];
            itemMsg.itemId = curItem.ItemId;
            itemMsg.itemNum = curItem.Num;
            itemMsg.itemCid = curItem.NetId;
            itemList[0].tg_toggle.value = true;
            itemList[0].sp_currentSp.alpha = 1;
        }

        UpdateItemInfo();
        // Currency labels are refreshed on every entry; UpdateBackSackGold and
        // UpdateBackSackSilver refresh them separately.
        lb_silver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
        lb_gold.text = UIMethod.SetNum(UIGlobal.playerdata.Gold);
    }
    public override void OnExit()
    {
        DestroySlot();
    }
    private void DestroySlot()
    {
        // itemList is cleared and the GameObjects in slotList are destroyed, keeping the two lists
        // empty together.
        itemList.Clear();
        foreach (GameObject go in slotList)
        {
            Destroy(go);
        }
        slotList.Clear();
    }

    /// <summary>
    /// 监听toggle值改变
    /// </summary>
    void OnChange()
    {
        // Refills the slots for the newly checked category, then plays the slot animation.
        OnUpdateSlot();
        anim.Animation_Slot();
    }

    /// <summary>
    /// Refreshes slot contents in place without rebuilding the grid; SetValue only adds slots when
    /// the item count needs them.
    /// </summary>
    public void OnUpdateSlot()
    {
        foreach (Directory dir in toggleList)
        {
            if (dir.toggle.value)
            {
                ChangeData(dir.type);
                break;
            }
        }
        SetValue();
        if (itemList.Count != 0)
        {
            // A first slot with an item becomes the selection; an empty first slot means the
            // category has no items, because SetValue fills from index 0, so the selection is
            // cleared and the info animation plays only when something was selected before.
            if (itemList[0].item != null)
            {
                anim.Animation_Info();
                curItem = itemList[0].item;
                itemMsg.itemId = curItem.ItemId;
                itemMsg.itemNum = curItem.Num;
                itemMsg.itemCid = curItem.NetId;
                itemList[0].tg_toggle.value = true;
                itemList[0].sp_currentSp.alpha = 1;
            }
            else
            {
                if (curItem != null)
                {
                    anim.Animation_Info();
                    Debuger.Log("PlayInfoAnimation");
                }
                Debuger.Log("curItem==Null");
                curItem = null;
            }
        }

        // Also runs when itemList is empty, in which case curItem keeps its earlier value.
        UpdateItemInfo();
    }
    /// <summary>
    /// Chooses curItemList for the category and sorts it; CONSUME, DEBRIS and TREASURE keep their
    /// stored order.
    /// </summary>
    public void ChangeData(Type type)
    {
        curType = type;
        if (type == Type.ALL)
        {
            Debuger.Log(type);
            // ALL builds a new list from the gem, debris, stuff, consume and treasure lists;
            // adamWarData is not included.
            curItemList = new List<Msg.Item>();
            curItemList.AddRange(UIGlobal.gemData);
            curItemList.AddRange(UIGlobal.debrisData);
            curItemList.AddRange(UIGlobal.stuffData);
            curItemList.AddRange(UIGlobal.consumeData);
            curItemList.AddRange(UIGlobal.treasureData);
            curItemList.Sort(delegate(Msg.Item it1, Msg.Item it2)
            {
                //排序
                //stype
                ConfigsData.ItemDateTxt data1 = ConfigsData.GetItemData(it1.ItemId);
                ConfigsData.ItemDateTxt data2 = ConfigsData.GetItemData(it2.ItemId);
                // Orders by Stype ascending, then Quality descending: Stype 1 quality 3 comes
                // before Stype 1 quality 2, and both before any Stype 2 item. List.Sort is not
                // stable, so items equal on both keys can appear in any order.
                if (data1.Stype < data2.Stype)
                {
                    return -1;
                }
                if (data1.Stype > data2.Stype)
                {
                    return 1;
                }

                //same stype
                //quality
                if (data1.Quality > data2.Quality)
                {
                    return -1;
                }
                if (data1.Quality < data2.Quality)
                {
                    return 1;
                }

                return 0;
            });
        }
        else if (type == Type.ADAMWAR)
        {
            Debuger.Log(type);
            curItemList = UIGlobal.adamWarData;
            curItemList.Sort(delegate(Msg.Item it1, Msg.Item it2)
            {
                ConfigsData.ItemDateTxt data1 = ConfigsData.GetItemData(it1.ItemId);
                ConfigsData.ItemDateTxt data2 = ConfigsData.GetItemData(it2.ItemId);
                // An item is composable when its count reaches composeValue; composable items come
                // first and each group is ordered by ItemId, so Num 12 with composeValue 10 sorts
                // before Num 5 with composeValue 10 whatever their ids.
                bool isComp1 = it1.Num >= data1.composeValue;
                bool isComp2 = it2.Num >= data2.composeValue;
                if (isComp1 && isComp2)
                {
                    if (it1.ItemId < it2.ItemId)
                    {
                        return -1;
                    }
                    else if (it1.ItemId > it2.ItemId)
                    {
                        return 1;
                    }
                    return 0;
                }
                else if (!isComp1 && !isComp2)
                {
                    if (it1.ItemId < it2.ItemId)
                    {
                        return -1;
                    }
                    else if (it1.ItemId > it2.ItemId)
                    {
                        return 1;
                    }
                    return 0;
                }
                else if (isComp1)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
        }
        else if (type == Type.CONSUME)
        {
            Debuger.Log(type);
            curItemList = UIGlobal.consumeData;
        }
        else if (type == Type.DEBRIS)
        {
            Debuger.Log(type);
            curItemList = UIGlobal.debrisData;
        }
        else if (type == Type.GEM)
        {
            Debuger.Log(type);
            curItemList = UIGlobal.gemData;
            // GEM and STUFF are sorted in place by ItemId ascending.
            curItemList.Sort(delegate(Msg.Item it1, Msg.Item it2)
            {
                return it1.ItemId.CompareTo(it2.ItemId);
            });
        }
        else if (type == Type.STUFF)
        {
            Debuger.Log(type);
            curItemList = UIGlobal.stuffData;
            curItemList.Sort(delegate(Msg.Item it1, Msg.Item it2)
            {
                return it1.ItemId.CompareTo(it2.ItemId);
            });
        }
        else if (type == Type.TREASURE)
        {
            Debuger.Log(type);
            curItemList = UIGlobal.treasureData;
        }
		//修改tog排版
		buttonGrid.repositionNow = true;
    }

    /// <summary>
    /// Builds the first grid with three spare rows of six beyond the rows the total item count
    /// needs, capped at 200 slots: 20 items give 20 / 6 + 3 = 6 rows, 36 slots; 199 items give 36
    /// rows, 216 slots, which exceeds 200, so 200 slots are made.
    /// </summary>
    private void CreatItemSlot()
    {
        // Resets the scroll panel position and clip offset so the new grid is shown from its
        // start.
        itemPanel.transform.localPosition = Vector3.zero;
        itemPanel.clipOffset = Vector2.zero;
        int row = UIGlobal.itemData.Items.Count / 6 + 3;
        if (row * 6 < 200)
        {
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    GameObject slot = NGUITools.AddChild(grid.gameObject, go_slot);
                    slotList.Add(slot);
                    itemList.Add(slot.GetComponent<UIBackSackSlot>());
                }
            }
        }
        else
        {
            for (int i = 0; i < 200; i++)
            {
                GameObject slot = NGUITools.AddChild(grid.gameObject, go_slot);
                slotList.Add(slot);
                itemList.Add(slot.GetComponent<UIBackSackSlot>());
            }
        }
        // Asks the grid to lay out the new children.
        grid.repositionNow = true;
    }
    /// <summary>
    /// Fills slots from curItemList and blanks the rest; if the total item count is above the slot
    /// count, it adds slots and calls itself again until the grid is large enough or holds 200 slots.
    /// </summary>
    public void SetValue()
    {
        // The check uses the total item count across all categories, not the length of
        // curItemList.
        if (UIGlobal.itemData.Items.Count <= slotList.Count || slotList.Count >= 200)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (i < curItemList.Count)
                {
                    // Each filled slot gets its item, redraws itself and sends clicks to
                    // OnItemChange; empty slots drop that handler and clear themselves.
                    itemList[i].item = curItemList[i];
                    itemList[i].Init();
                    itemList[i].eventClick += OnItemChange;
                }
                else
                {
                    itemList[i].eventClick -= OnItemChange;
                    itemList[i].NoItem();
                }
            }
        }
        else
        {
            // Grows by one row of 6 while that stays within 200, otherwise by the gap up to 200
            // slots; for example 197 slots add 3.
            if (UIGlobal.itemData.Items.Count + 6 <= 200)
            {
                // The choice between six and the remaining gap depends on the item count: with 40
                // items and 36 slots, 46 <= 200 adds six slots, and the next call sees 40 <= 42
                // and fills them.
                for (int j = 0; j < 6; j++)
                {
                    GameObject slot = NGUITools.AddChild(grid.gameObject, go_slot);
                    slotList.Add(slot);
                    itemList.Add(slot.GetComponent<UIBackSackSlot>());
                }
            }
            else
            {
                for (int j = 0, n = 200 - slotList.Count; j < n; j++)
                {
                    GameObject slot = NGUITools.AddChild(grid.gameObject, go_slot);
                    slotList.Add(slot);
                    itemList.Add(slot.GetComponent<UIBackSackSlot>());
                }
            }
            // Recurses until the count check passes; each pass adds at least one slot, so it ends.
            SetValue();
        }
    }

    /// <summary>
    /// Ignores clicks on empty slots (null item) and on the item already selected, so the info
    /// animation plays only when the selection changes.
    /// </summary>
    private void OnItemChange(Msg.Item it)
    {
        if (it != null)
        {
            if (it.NetId != curItem.NetId)
            {
                anim.Animation_Info();
                curItem = it;
                itemMsg.itemId = it.ItemId;
                itemMsg.itemNum = it.Num;
                itemMsg.itemCid = it.NetId;
                UpdateItemInfo();
            }
        }
    }
    /// <summary>
    /// The capacity label shows all items against 200 whatever the category. Compound is offered
    /// only for Stype 4 or 5 and use only for Stype 1; the info panel is hidden when nothing is
    /// selected.
    /// </summary>
    public void UpdateItemInfo()
    {
        lb_backsackSize.text = "背包容量 " + UIGlobal.itemData.Items.Count + "/200";
        if (curItem != null)
        {
            itemMsg.Init();
            ConfigsData.ItemDateTxt itemData = ConfigsData.GetItemData(curItem.ItemId);

            if (itemData.Stype == 4 || itemData.Stype == 5)
            {
                bt_compound.gameObject.SetActive(true);
            }
            else
            {
                bt_compound.gameObject.SetActive(false);
            }

            if (itemData.Stype == 1)
                bt_use.gameObject.SetActive(true);
            else 
                bt_use.gameObject.SetActive(false);

            go_info.SetActive(true);
        }
        else
        {
            go_info.SetActive(false);
        }
    }



    /// <summary>
    /// The popup is activated before eventSale fires; without a selection a tip is shown instead.
    /// </summary>
    void OnSell()
    {
        if (curItem != null)
        {
            go_salePopup.SetActive(true);
            if (eventSale != null)
            {
                eventSale();
            }
        }
        else
        {
            UIBoxManager.instance.CommonTips("请先选择物品");
        }
    }

    void OnCompound()
    {
        // Stype 4 opens the ADAM page of the compound screen and any other Stype the GEM page; the
        // button is shown only for Stype 4 or 5, so Stype 5 leads to GEM.
        if (ConfigsData.GetItemData(curItem.ItemId).Stype == 4)
        {
            StartCoroutine(UIQuickEnter.EnterCompound(0.001f, UICompound.UIType.ADAM));
        }
        else
        {
            StartCoroutine(UIQuickEnter.EnterCompound(0.001f, UICompound.UIType.GEM));
        }
    }
    void OnUse()
    {
        if (curItem != null)
        {
            //达到等级就能使用item，否则不能使用
            if (UIGlobal.playerdata.Lv >= ConfigsData.GetItemData(curItem.ItemId).Lv)
            {
                // Player level 10 with an item of Lv 10 sends the request; level 9 shows the tip.
                NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(curItem.NetId, 1, 0);
            }
            else
            {
                UIBoxManager.instance.CommonTips("等级不足");
            }
        }
        else
        {
            UIBoxManager.instance.CommonTips("请先选择物品");
        }
    }

    /// <summary>
    /// Takes the selection from the slot toggles; the loop does not stop at a match, so if several
    /// toggles are on the last one wins, and if none is on curItem is unchanged.
    /// </summary>
    public void UpdataCurItem()
    {
        foreach (UIBackSackSlot itemSlot in itemList)
        {
            if (itemSlot.tg_toggle.value)
            {
                curItem = itemSlot.item;
                itemMsg.itemId = itemSlot.item.ItemId;
                itemMsg.itemNum = itemSlot.item.Num;
                itemMsg.itemCid = itemSlot.item.NetId;
            }
        }
    }

    public void UpdateBackSackGold()
    {
        lb_gold.text = UIMethod.SetNum(UIGlobal.playerdata.Gold);
    }
    public void UpdateBackSackSilver()
    {
        lb_silver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
    }

    //合成后更新物品显示
    void SetToggleValue()
    {
        // Slots holding curItem are turned on with their active sprite shown, empty slots are
        // turned off and hidden, and slots with other items are left as they are; curItem must not
        // be null here.
        foreach (UIBackSackSlot itemSlot in itemList)
        {
            if (itemSlot.item != null)
            {
                if (itemSlot.item.NetId == curItem.NetId)
                {
                    itemSlot.tg_toggle.value = true;
                    itemSlot.tg_toggle.activeSprite.alpha = 1;
                }
            }
            else
            {
                itemSlot.tg_toggle.value = false;
                itemSlot.tg_toggle.activeSprite.alpha = 0;
            }
        }
    }
    /// <summary>
    /// Rebinds curItem to the object with the same NetId in the current item data, so count changes
    /// reach the info panel; with no match curItem stays the old object, and without a selection
    /// nothing happens.
    /// </summary>
    public void UpdateCurItem()
    {
        if (curItem == null)
        {
            return;
        }
        foreach (var itemData in UIGlobal.itemData.Items)
        {
            if (itemData.NetId == curItem.NetId)
            {
                curItem = itemData;
                itemMsg.itemId = itemData.ItemId;
                itemMsg.itemNum = itemData.Num;
                itemMsg.itemCid = itemData.NetId;
                break;
            }
        }
        SetToggleValue();
    }

    void SetNull()
    {
        toggleList = null;
        lb_backsackSize = null;
        lb_gold = null;
        lb_silver = null;
        go_slot = null;
        grid = null;
        itemPanel = null;
        slotList = null;
        itemList = null;
        go_adamWarSign = null;
        go_debrisSign = null;
        go_info = null;
        bt_compound = null;
        bt_sell = null;
        bt_use = null;
        go_salePopup = null;
        go_itemCompoundPopup = null;
        go_heroCompoundPopup = null;
        sp_refine = null;
        anim = null;
        itemMsg = null;
        buttonGrid = null;
    }
    void OnDestroy()
    {
        // Unregisters by type name only while UIManager still exists, then clears the static
        // instance and drops references through SetNull.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
    }
    UISprite sp_refine;
}
