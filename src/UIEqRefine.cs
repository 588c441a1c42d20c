/*
 * Drives the equipment refine panel. A caller first passes the equipment's slot ids, item id,
 * level and three refine lists (one per tier) to SetStartValue. OnEnter then picks the current
 * tier's list, builds one UIRefineProperty row per refine and refreshes the money labels. The tier
 * buttons switch curType and rebuild through SetButtonCur and Init, and the row toggles lock
 * properties, whose count sets the silver cost read from cfg_refine. Refine, OnGoldInstead and
 * OnOpen send requests to the server, AnsNetWork handles the result packets, and UpdateRefine lets
 * other code replace the three lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

//精炼面板

public class UIEqRefine : UIBase
{
    /// <summary>
    /// The enum values match item Color values, so casting curType lets the code compare it with
    /// Color and index the cfg_refine table by tier.
    /// </summary>
    public enum RefineType
    {
        GREEN = 2,
        BLUE = 3,
        PURPLE = 4,
    }

    public UIButton bt_green;
    public GameObject go_green;
    public UIButton bt_blue;
    public GameObject go_blue;
    public UIButton bt_purple;
    public GameObject go_purple;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is only valid while the panel exists.
    /// </summary>
    public static UIEqRefine instance;
    public UIGrid grid;
    public GameObject go_eqProperty;
    public UIButton bt_refine;
    public UIButton bt_openProperty;
    public UILabel lb_opneMoney;
    public UILabel lb_refineMoney;
    public UILabel lb_hasGold;
    public UILabel lb_hasSilver;
    public UILabel lb_hasRefineStone;
    public GameObject go_iconGreen;
    public GameObject go_iconBlue;
    public GameObject go_iconPurple;
    public GameObject go_tip;
    private uint itemId;
    private uint itemLv;
    private uint slot;
    private uint eqSlot;
    public UILabel lb_tips;
    public GameObject ui_goldInstead;
    public UIButton bt_instead;
    public UIToggle tg_auto;
    private RefineType curType = RefineType.GREEN;
    /// <summary>
    /// Holds a reference to one of the lists in refines, not a copy, so sorting it in
    /// SetPropertyValue also reorders that list inside refines.
    /// </summary>
    private List<Msg.Refine> curRefines = new List<Msg.Refine>();
    private List<List<Msg.Refine>> refines = new List<List<Msg.Refine>>();
    /// <summary>
    /// propGo and propMsg are parallel: index i in both is the same row. CreatProperty fills them
    /// and ClearProperty empties them.
    /// </summary>
    private List<GameObject> propGo = new List<GameObject>();
    public List<UIRefineProperty> propMsg = new List<UIRefineProperty>();
    /// <summary>
    /// Number of checked row toggles. It is capped at 2 when used as an index into the cost table.
    /// </summary>
    private int lockNum = 0;
    /// <summary>
    /// The last tier button pressed. Pressing the same button again does nothing.
    /// </summary>
    private UIButton curButton;

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(bt_refine.onClick, OnRefine);
        EventDelegate.Add(bt_openProperty.onClick, OnOpen);
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        EventDelegate.Add(bt_blue.onClick, OnChange);
        EventDelegate.Add(bt_green.onClick, OnChange);
        EventDelegate.Add(bt_purple.onClick, OnChange);
        EventDelegate.Add(tg_auto.onChange, OnAutoUse);
        EventDelegate.Add(bt_instead.onClick, OnGoldInstead);
    }

    void OnChange()
    {
        // UIButton.current is the NGUI button whose click is being handled, so one handler serves
        // all three tier buttons.
        if (curButton == UIButton.current)
        {
            return;
        }
        else
        {
            curButton = UIButton.current;
            // Any button other than green or blue falls through to purple.
            if (curButton == bt_green)
            {
                curType = RefineType.GREEN;
            }
            else if (curButton == bt_blue)
            {
                curType = RefineType.BLUE;
            }
            else
            {
                curType = RefineType.PURPLE;
                curRefines = refines[2];
            }
            // Unchecks every lock before the rows are refilled with another tier's refines.
            foreach (var prop in propMsg)
            {
                prop.toggle.value = false;
            }
            SetButtonCur();
            Init();
        }
    }
    /// <summary>
    /// 设置当前值对应的状态
    /// </summary>
    void SetButtonCur()
    {
        // Index 0, 1 and 2 of refines map to green, blue and purple, so refines must hold at least
        // three lists.
        switch (curType)
        {
            case RefineType.GREEN:
                go_blue.SetActive(false);
                go_green.SetActive(true);
                go_purple.SetActive(false);
                curRefines = refines[0];
                break;
            case RefineType.BLUE:
                go_blue.SetActive(true);
                go_green.SetActive(false);
                go_purple.SetActive(false);
                curRefines = refines[1];
                break;
            case RefineType.PURPLE:
                go_blue.SetActive(false);
                go_green.SetActive(false);
                go_purple.SetActive(true);
                curRefines = refines[2];
                break;
        }
    }
    /// <summary>
    /// Must be called before OnEnter, because Init reads itemId and SetButtonCur indexes into
    /// refines.
    /// </summary>
    public void SetStartValue(uint _slot, uint _eqslot, uint _eqId, uint _eqLv, List<List<Msg.Refine>> _refine)
    {
        slot = _slot;
        eqSlot = _eqslot;
        itemId = _eqId;
        itemLv = _eqLv;
        refines = _refine;
    }
    public override void OnEnter()
    {
        // SetButtonCur runs first so curRefines is already chosen when Init compares its count
        // with the existing rows.
        SetButtonCur();
        Init();
        bt_refine.enabled = true;
    }
    public override void OnExit()
    {
        ClearProperty();
        go_tip.gameObject.SetActive(false);
    }
    public void Init()
    {
        // Enables the tier buttons up to the item's Color. For example, Color 3 enables green and
        // blue. Color 1 and any value not listed leave the buttons as they were.
        switch (ConfigsData.GetItemData(itemId).Color)
        {
            case 1:
                break;
            case 2:
                bt_green.enabled = true;
                bt_blue.enabled = false;
                bt_purple.enabled = false;
                break;
            case 3:
                bt_green.enabled = true;
                bt_blue.enabled = true;
                bt_purple.enabled = false;
                break;
            case 4:
                bt_green.enabled = true;
                bt_blue.enabled = true;
                bt_purple.enabled = true;
                break;
        }
        SetOpenNum();
        // Rows are rebuilt only when the count differs. If the counts are equal, the existing rows
        // are reused and only their values are refilled.
        if (curRefines.Count != propGo.Count)
        {
            CreatProperty();
        }
        SetPropertyValue();
        UpdateGold();
        UpdateSilver();
        SetToggle();
        uint num = ConfigsData.GetItemData(itemId).Color >= 2 ? ConfigsData.GetItemData(itemId).Color : 2;
        UpdateRefineMoney();
        UpdateIcon();

    }
    /// <summary>
    /// Replaces all three lists and points curRefines at the current tier's new list, but only
    /// refreshes the cost label. The rows are not redrawn here.
    /// </summary>
    public void UpdateRefine(List<Msg.Refine> _refine1, List<Msg.Refine> _refine2, List<Msg.Refine> _refine3)
    {
        refines[0] = _refine1;
        refines[1] = _refine2;
        refines[2] = _refine3;
        switch (curType)
        {
            case RefineType.GREEN:
                curRefines = _refine1;
                break;
            case RefineType.BLUE:
                curRefines = _refine2;
                break;
            case RefineType.PURPLE:
                curRefines = _refine3;
                break;
        }
        uint num = ConfigsData.GetItemData(itemId).Color >= 2 ? ConfigsData.GetItemData(itemId).Color : 2;
        UpdateRefineMoney();
    }
    /// <summary>
    /// 创建属性列表
    /// </summary>
    void CreatProperty()
    {
        ClearProperty();
        for (int i = 0; i < curRefines.Count; i++)
        {
            // Instantiates the row prefab as a child of the grid.
            GameObject go = NGUITools.AddChild(grid.gameObject, go_eqProperty);
            UIRefineProperty prop = go.GetComponent<UIRefineProperty>();
            // Names the row's GameObject after its index.
            prop.name = i.ToString();
            propGo.Add(go);
            propMsg.Add(prop);
            // Every lock toggle change recounts the locks and refreshes the cost.
            EventDelegate.Add(prop.toggle.onChange, SetToggle);
        }
        grid.repositionNow = true;
    }
    /// <summary>
    /// 设置属性值
    /// </summary>
    void SetPropertyValue()
    {
        // Sorts by Slot in ascending order so row i shows the i-th slot. Refine and OnGoldInstead
        // read each row's Slot back from this order.
        curRefines.Sort((Msg.Refine r1, Msg.Refine r2) =>
            {
                if (r1.Slot < r2.Slot)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
        for (int i = 0; i < curRefines.Count; i++)
        {
            // Assumes propMsg has at least as many rows as curRefines. Init's count check rebuilds
            // the rows when the counts differ.
            propMsg[i].curRefine = curRefines[i];
            propMsg[i].itemColor = (uint)curType;
            propMsg[i].Init();
        }
        grid.repositionNow = true;
    }
    /// <summary>
    /// 清空列表
    /// </summary>
    void ClearProperty()
    {
        foreach (var go in propGo)
        {
            // Destroy takes effect later in the frame, but both lists are cleared at once, so new
            // rows can be added straight away.
            GameObject.Destroy(go);
        }
        propMsg.Clear();
        propGo.Clear();
    }
    /// <summary>
    /// 判断是否有锁定属性
    /// </summary>
    void SetToggle()
    {
        Debuger.Log("SetLockNum");
        lockNum = 0;
        foreach (var prop in propMsg)
        {
            if (prop.toggle.value)
            {
                lockNum++;
            }
        }
        // When all but one row are locked, the unchecked toggles are disabled so one property
        // always stays unlocked. Example: with 3 rows and 2 checked, lockNum 2 equals 3-1, so the
        // third toggle is disabled. With no rows, Count-1 is -1, so the else branch runs.
        if (lockNum == propMsg.Count - 1)
        {
            foreach (var prop in propMsg)
            {
                lockNum = propMsg.Count - 1;
                if (!prop.toggle.value)
                {
                    prop.toggle.enabled = false;
                }
            }
        }
        else
        {
            foreach (var prop in propMsg)
            {
                prop.toggle.enabled = true;
            }
        }
        UpdateRefineMoney();
    }
    /// <summary>
    /// 开启控制
    /// </summary>
    void SetOpenNum()
    {
        int num = 0;
        ConfigsData.ItemDateTxt item = ConfigsData.GetItemData(itemId);
        // num is how many refine slots the item may have. Color 1 gives 0, Colors 2 to 5 give 3,
        // and any other value stays 0.
        switch (item.Color)
        {
            case 1:
                num = 0;
                break;
            case 2:
                num = 3;
                break;
            case 3:
                num = 3;
                break;
            case 4:
                num = 3;
                break;
            case 5:
                num = 3;
                break;
        }
        // When every allowed slot is already open, the open button is hidden. The tip is shown
        // only when the item allows no slots at all.
        if (curRefines.Count >= num)
        {
            bt_openProperty.transform.parent.gameObject.SetActive(false);
            if (num == 0)
            {
                go_tip.gameObject.SetActive(true);
            }
            else
            {
                go_tip.gameObject.SetActive(false);
            }
        }
        else if (item.Color >= (uint)curType)
        {
            bt_openProperty.transform.parent.gameObject.SetActive(true);
            go_tip.gameObject.SetActive(false);
        }
        else
        {
            bt_openProperty.transform.parent.gameObject.SetActive(false);
            go_tip.gameObject.SetActive(true);
        }
        // The opening price is indexed by item Color, then by the number of slots already open.
        // Example: with 1 slot open it reads silver[1].
        if (curRefines.Count < 3 && item.Color >= 2)
        {
            lb_opneMoney.text = ConfigsData.cfg_openRefineProperty[item.Color].silver[curRefines.Count] + "银币开启";
        }

    }

    /// <summary>
    /// 修改拥有银币的颜色和修改精炼一次需要的银币
    /// </summary>
    public bool UpdateRefineMoney()
    {
        // Free refines take priority and return true without checking silver.
        if (UIGlobal.playerdata.FreeRefine > 0)
        {
            UpdateFree(UIGlobal.playerdata.FreeRefine);
            lb_tips.gameObject.SetActive(true);
            lb_refineMoney.gameObject.SetActive(false);
            return true;
        }
        else
        {
            lb_refineMoney.gameObject.SetActive(true);
            lb_tips.gameObject.SetActive(false);
            uint curMoney = UIGlobal.playerdata.Silver;
            // Caps the index at 2 so it stays within the lockNum cost array. This also writes the
            // capped value back to the field.
            if (lockNum > 2)
            {
                lockNum = 2;
            }
            string str = string.Empty;
            // The cost is looked up by tier, then by lock count. Example: BLUE with 1 lock reads
            // cfg_refine[3].lockNum[1]. The label is colored by whether the player's silver covers
            // the cost, and the return value reports the same thing.
            if (curMoney >= ConfigsData.cfg_refine[(uint)curType].lockNum[lockNum])
            {
                str = UIConstValue.Greed;
                lb_refineMoney.text = str + ConfigsData.cfg_refine[(uint)curType].lockNum[lockNum];
                return true;
            }
            else
            {
                str = UIConstValue.Red;
                lb_refineMoney.text = str + ConfigsData.cfg_refine[(uint)curType].lockNum[lockNum];
                return false;
            }
        }

    }
    void OnOpen()
    {
        if (ConfigsData.GetItemData(itemId).Color >= 2)
        {
            Debuger.Log("slot" + slot + "eqslot" + eqSlot + "refines" + curRefines.Count);
            // Asks for slot number count+1, which is the next slot. Example: with 2 slots open it
            // requests slot 3.
            NetworkMgr.m_pSend.SEND_CG_REQ_OPEN_REFINE(slot, eqSlot, (uint)(curRefines.Count + 1), (uint)curType);
        }
        else
        {
            UIBoxManager.instance.CommonTips(11806);
        }
    }
    void OnRefine()
    {
        bool IsMax = false;
        // If any row flagged isMax is left unlocked, a confirmation prompt is shown instead of
        // refining.
        foreach (var item in propMsg)
        {
            if (item.isMax && !item.toggle.value)
            {
                IsMax = true;
                break;
            }
        }
        if (IsMax)
        {
            UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.EQREFINE, UIMethod.LoadUIText(20051), UIMethod.LoadUIText(52015));
            bt_refine.enabled = true;
            return;
        }
        else
        {
            Refine();
        }

    }
    public void Refine()
    {
        if (ConfigsData.GetItemData(itemId).Color >= 2)
        {
            if (curRefines.Count != 0)
            {
                // The refine button stays disabled until the ID_SlotRefine answer in AnsNetWork
                // re-enables it. The failure paths below also re-enable it.
                bt_refine.enabled = false;
                List<uint> lockProp = new List<uint>();
                for (int i = 0; i < curRefines.Count; i++)
                {
                    if (propMsg[i].toggle.value)
                    {
                        // Sends the locked rows' Slot values, not their row indices.
                        lockProp.Add(propMsg[i].curRefine.Slot);
                    }
                }
                foreach (var item in lockProp)
                {
                    Debuger.Log("lock" + item);
                }
                // UpdateRefineMoney also refreshes the cost label. It returns true when free
                // refines remain or the player's silver covers the cost.
                if (UpdateRefineMoney())
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_REFINE_PROPERTY(slot, eqSlot, lockProp, (uint)curType);
                }
                else
                {
                    UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.SILVER);
                    bt_refine.enabled = true;
                }
            }
            else
            {
                UIBoxManager.instance.CommonTips(11803);
            }

        }
        else
        {
            UIBoxManager.instance.CommonTips(11806);
        }

    }
    void OnAutoUse()
    {
        // The stored flag is the opposite of the toggle: when the toggle is checked,
        // eqRefineUseGold is false.
        UIState.eqRefineUseGold = !tg_auto.value;
    }
    void OnGoldInstead()
    {
        // Sends the same request as Refine, but without the money check and without disabling the
        // refine button.
        List<uint> lockProp = new List<uint>();
        for (int i = 0; i < curRefines.Count; i++)
        {
            if (propMsg[i].toggle.value)
            {
                lockProp.Add(propMsg[i].curRefine.Slot);
            }
        }
        foreach (var item in lockProp)
        {
            Debuger.Log("lock" + item);
        }
        NetworkMgr.m_pSend.SEND_CG_REQ_REFINE_PROPERTY(slot, eqSlot, lockProp, (uint)curType);

    }
    /// <summary>
    /// Each tier's icon shows only if the item's Color reaches that tier and HasRefineOpen returns
    /// true for that tier's list.
    /// </summary>
    public void UpdateIcon()
    {
        if (ConfigsData.GetItemData(itemId).Color >= 2)
        {
            go_iconGreen.gameObject.SetActive(UIMethod.HasRefineOpen(refines[0], itemId));
        }
        else
        {
            go_iconGreen.gameObject.SetActive(false);
        }
        if (ConfigsData.GetItemData(itemId).Color >= 3)
        {
            go_iconBlue.gameObject.SetActive(UIMethod.HasRefineOpen(refines[1], itemId));
        }
        else
        {
            go_iconBlue.gameObject.SetActive(false);
        }
        if (ConfigsData.GetItemData(itemId).Color >= 4)
        {
            go_iconPurple.gameObject.SetActive(UIMethod.HasRefineOpen(refines[2], itemId));
        }
        else
        {
            go_iconPurple.gameObject.SetActive(false);
        }
    }
    public void UpdateGold()
    {
        lb_hasGold.text = UIGlobal.playerdata.Gold.ToString();
    }
    public void UpdateSilver()
    {
        lb_hasSilver.text = UIGlobal.playerdata.Silver.ToString();
    }
    public void UpdateFree(uint num)
    {
        // Shows the remaining free refines out of a fixed 3.
        lb_tips.text = UIMethod.LoadUIText(52016, UIConstValue.Greed + num + "/3[-]");
    }
    /// <summary>
    /// For both packet types, Result 0 is only logged, 1 shows a tip and 2 opens the silver shop.
    /// Other results show nothing. Only the ID_SlotRefine answer re-enables the refine button.
    /// </summary>
    void AnsNetWork(int id, Stream body)
    {
        switch (id)
        {
            case (int)Msg.MsgId.ID_SlotRefine:
                Debuger.Log("SlotRefine");
                Msg.SlotRefine slotRefine = new Msg.SlotRefine();
                Msg.SlotRefine.Deserialize(body, slotRefine);
                if (slotRefine.Result == 0)
                {
                    Debuger.Log("成功");
                }
                else if (slotRefine.Result == 1)
                {
                    UIBoxManager.instance.CommonTips(UIMethod.LoadUIText(52017));
                }
                else if (slotRefine.Result == 2)
                {
                    UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.SILVER);
                }
                bt_refine.enabled = true;
                break;
            case (int)Msg.MsgId.ID_OpenSlotRefine:
                Msg.OpenSlotRefine openSlotRefine = new Msg.OpenSlotRefine();
                Msg.OpenSlotRefine.Deserialize(body, openSlotRefine);
                if (openSlotRefine.Result == 0)
                {
                    Debuger.Log("成功");
                }
                else if (openSlotRefine.Result == 1)
                {
                    UIBoxManager.instance.CommonTips(UIMethod.LoadUIText(52017));
                }
                else if (openSlotRefine.Result == 2)
                {
                    UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.SILVER);
                }
                break;
        }
    }
    /// <summary>
    /// Drops every reference held by the panel once it is being destroyed.
    /// </summary>
    void SetNull()
    {
        bt_green = null;
        go_green = null;
        bt_blue = null;
        go_blue = null;
        bt_purple = null;
        go_purple = null;
        grid = null;
        go_eqProperty = null;
        bt_refine = null;
        bt_openProperty = null;
        lb_opneMoney = null;
        lb_refineMoney = null;
        lb_hasGold = null;
        lb_hasSilver = null;
        lb_hasRefineStone = null;
        lb_tips = null;
        curRefines = null;
        refines = null;
        curButton = null;
        propGo = null;
        propMsg = null;
        go_iconBlue = null;
        go_iconGreen = null;
        go_iconPurple = null;
        go_tip = null;
    }

    void OnDestroy()
    {
        // Both managers are null-checked, so teardown still runs if either is already gone.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        instance = null;

        SetNull();
    }
}
