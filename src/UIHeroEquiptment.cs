/*
 * Builds the equipment bag grid in pages of 15 slots and fills them from UIGlobal.equipData. Init
 * destroys the old slots, creates enough pages for the current count and calls SetSlotValue.
 * SetSlotValue resets every slot and adds pages when the data outgrows them. itemList holds the
 * slot objects and itemStList their UIHeroItemSlot components in the same order, and OnExit clears
 * both together.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroEquiptment : MonoBehaviour
{
    public static UIHeroEquiptment instance;
    public List<GameObject> itemList = new List<GameObject>();
    public List<UIHeroItemSlot> itemStList = new List<UIHeroItemSlot>();
    public GameObject go_item;
    public UIGrid grid;
    public UIButton bt_enter;
    public UIButton bt_exit;
    public List<UIHeroSlot> slotList = new List<UIHeroSlot>();
    public Item eqItem;

    public GameObject go_equitp;  //替换装备对话框
    public UISprite sp_color;
    public UISprite sp_icon;
    public UILabel lb_label1;
    public UILabel lb_label2;
    public UILabel lb_label3;
    public UILabel lb_name;
    public EqSlot currentEqSlot;
    public UIToggle toggle;

    // Use this for initialization
    void Start()
    {
        instance = this;
        // The enter button rebuilds the grid through OnEnter; the exit button destroys the slots.
        EventDelegate.Add(bt_enter.onClick, OnEnter);
        EventDelegate.Add(bt_exit.onClick, OnExit);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        // Clearing first keeps repeated calls from leaving old slots behind.
        OnExit();
        CreateSlot();
        SetSlotValue();
    }

    //*** Call 创建装备格子
    /// <summary>
    /// 创建装备格子
    /// </summary>
    private void CreateSlot()
    {
        // Always one page more than the whole pages needed: 31 items give 31/15+1 = 3 pages (45
        // slots), and 30 items also give 3.
        int num = (UIGlobal.equipData.Count / 15) + 1;
        for (int j = 0; j < num; j++)
        {
            for (int i = 0; i < 15; i++)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, go_item);
                itemList.Add(go);
                itemStList.Add(go.GetComponent<UIHeroItemSlot>());
            }
        }

        grid.repositionNow = true;
        // Reposition lays the grid out at once; repositionNow asks for another layout on the
        // grid's next update.
        grid.Reposition();
    }

    public void SetSlotValue()
    {
        //先清空
        foreach (var item in itemStList)
        {
            item.item = new Item();
        }
        // After CreateSlot there are always more slots than items, so a call from Init ends here.
        // The page-adding path below runs only when equipData has grown since.
        if (itemList.Count >= UIGlobal.equipData.Count)
        {
            foreach (var item in itemStList)
            {
                item.Init();
            }                
                
            return;
        }
        for (int i = 0; i < 15; i++)  //检测原有的格子够不够，不够增加格子
        {
            // These added slots are also put into itemStList, so Init and CompareItem reach
            // them.
            GameObject go = NGUITools.AddChild(grid.gameObject, go_item);
            itemList.Add(go);
            itemStList.Add(go.GetComponent<UIHeroItemSlot>());
        }
        grid.repositionNow = true;
        grid.Reposition();
        // Recurses until the slots cover equipData, adding one 15-slot page per pass; each pass
        // resets all slots again.
        SetSlotValue();

    }

    public void UpdateHeroSlot()
    {
        foreach (UIHeroSlot item in slotList)
        {
            item.Init();
        }
    }

    public void OnEnter()
    {
        Debuger.Log("UIHeroEquiptment");

        Init();
        UpdateHeroSlot();
    }

    void OnExit()
    {
        foreach (GameObject go in itemList)
        {
            Destroy(go);
        }
        itemList.Clear();
        itemStList.Clear();
    }

    public void UpdataCompareItem()
    {
        foreach(var item in itemStList)
        {
            item.CompareItem();
        }
    }

    public void HideReplaceUI()
    {
        go_equitp.SetActive(false);
    }

    void SetNull()
    {
        itemList = null;
        itemStList = null;
        go_item = null;
        grid = null;
        bt_enter = null;
        bt_exit = null;
        slotList = null;
        eqItem = null;
        go_equitp = null;
        sp_color = null;
        sp_icon = null;
        lb_label1 = null;
        lb_label2 = null;
        lb_label3 = null;
        lb_name = null;
        currentEqSlot = null;
        toggle = null;
    }

    private void OnDestroy()
    {
        instance = null;
        SetNull();
    }
}
