/*
 * Drives a compose panel: it fills a grid of slots with items from global data according to the
 * chosen mode, lets the player pick one, shows the parts used and the result, and sends a compose
 * or use request. OnEnter rebuilds the slots, then SetButtonSelect sorts the item list, SetValue
 * binds items to slots and SelecFrist selects the first entry through OnItemChange. The fields
 * curItem and num carry the selection and the amount between OnItemChange, SetCompoundNum and
 * OnCompound. UseColourfulGemAmin, a coroutine given the received items, plays a marker animation
 * or shows a reward popup, then rebinds the slots and refreshes the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Msg;
using UnityEngine;

/// <summary>
/// 合成系统
/// </summary>
public class UICompound : UIBase
{
    /// <summary>
    /// 当前选择类型
    /// </summary>
    public enum UIType
    {
        /// <summary>
        /// In this mode the slots show the colourful gem list first, followed by the sorted gem
        /// list.
        /// </summary>
        GEM,
        /// <summary>
        /// 升阶的
        /// </summary>
        ADAM,
        /// <summary>
        /// 一般道具材料的
        /// </summary>
        STUFF,
    } 
    
    /// <summary>
    /// 单一实例
    /// </summary>
	public static UICompound instance;
    /// <summary>
    /// 当前所选条目
    /// </summary>
    public Item curItem;
    /// <summary>
    /// 当前条目列表
    /// </summary>
    private List<Msg.Item> curItemsData = new List<Item>();
    /// <summary>
    /// 表格父节点
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 格子预制
    /// </summary>
	public GameObject go_slot;
    /// <summary>
    /// 格子列表
    /// </summary>
    private List<GameObject> slotList = new List<GameObject>();
    /// <summary>
    /// 条目列表
    /// </summary>
    public List<UIBackSackSlot> itemList = new List<UIBackSackSlot>();
	/// <summary>
	/// 合成前条目
	/// </summary>
	public List<UICompoundItem> item_bf;
	/// <summary>
	/// 合成后条目
	/// </summary>
	public UICompoundItem item_af;
    /// <summary>
    /// 升星石头合成前
    /// </summary>
    public UICompoundItem item_stuff_bf;
    /// <summary>
    /// 升星石头合成后
    /// </summary>
    public UICompoundItem item_stuff_af;
    /// <summary>
    /// 特效列表
    /// </summary>
    public List<GameObject> compSlot;
    /// <summary>
    /// 当前合成数量
    /// </summary>
    private int num = 1;
    /// <summary>
    /// 合成宝石的界面
    /// </summary>
    public GameObject go_gem;
    /// <summary>
    /// 普通组的界面
    /// </summary>
    public GameObject go_stuff;
    /// <summary>
    /// 合成按钮背景
    /// </summary>
    public UIButton bt_compound;
    /// <summary>
    /// 合成按钮文本
    /// </summary>
    public UILabel lb_compound;
    /// <summary>
    /// 数量减少
    /// </summary>
    public UIButton bt_sub;
    /// <summary>
    /// 数量增加
    /// </summary>
    public UIButton bt_add;
    /// <summary>
    /// 数量最大
    /// </summary>
    public UIButton bt_max;
    /// <summary>
    /// 当前合成数量
    /// </summary>
    public UILabel lb_num;
    /// <summary>
    /// 合成所需银币总数
    /// </summary>
    public UILabel lb_money;
    /// <summary>
    /// 银币
    /// </summary>
    public UILabel lb_silver;
    /// <summary>
    /// 金币
    /// </summary>
    public UILabel lb_gold;
    /// <summary>
    /// 当前界面类型
    /// </summary>
    public UIType curType = UIType.GEM;

    /// <summary>
    /// 当前选择按钮
    /// </summary>
    private UIButton curButton;

    /// <summary>
    /// 合成弹出得到道具界面
    /// </summary>
    public UICompoundPopupInfo compInfo;

    /// <summary>
    /// 动画播放序号
    /// </summary>
    private int aminIdex = 0;

    /// <summary>
    /// 虹灵珠动画移动对象
    /// </summary>
    public GameObject moveAmin;

    /// <summary>
    /// 动画播放时间
    /// </summary>
    private float aminSpend = 0.01f;

    /// <summary>
    /// 循环次数
    /// </summary>
    private int loop = 2;

    /// <summary>
    /// 动画碰撞体
    /// </summary>
    public GameObject aminCollider;
    /// <summary>
    /// 注册实例
    /// </summary>
    private void Awake()
    {
        // The static instance is cleared again in OnDestroy, so other code must check it before
        // use.
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Start()
    {
        base.Start();
        // All three quantity buttons share SetCompoundNum, which tells them apart through
        // UIButton.current.
        EventDelegate.Add(bt_compound.onClick,OnCompound);
        EventDelegate.Add(bt_sub.onClick, SetCompoundNum);
        EventDelegate.Add(bt_add.onClick, SetCompoundNum);
        EventDelegate.Add(bt_max.onClick, SetCompoundNum);
    }


    /// <summary>
    /// 界面开启
    /// </summary>
    public override void OnEnter()
    {
        // Old slots are destroyed first so that repeated openings do not stack new slots on top of
        // earlier ones.
        DestroySlot();
        // Slots must exist before SetButtonSelect, because SelecFrist writes to itemList[0].
        CreatSlot();
        SetButtonSelect();
        UpdateGold();
        UpdateSilver();
    }
    /// <summary>
    /// 界面关闭
    /// </summary>
    public override void OnExit()
    {
        // Only the slot objects are released here; curItem and num keep their values until the
        // next OnEnter reselects.
        DestroySlot();

    }

    /// <summary>
    /// 根据选择类型设置背包
    /// </summary>
    private void SetButtonSelect()
    {
        if (curType == UIType.GEM)
        {
            // curItemsData refers to the global list itself, so the sort below reorders UIGlobal's
            // list in place.
            curItemsData = UIGlobal.gemData;
        }
        else if (curType == UIType.STUFF)
        {
            curItemsData = UIGlobal.compStuffData;
        }
	    Debuger.Log(UIGlobal.colourfulGemDate.Count);
        // Any mode re-enables the quantity buttons here, whether or not there is an item to
        // select.
        bt_add.isEnabled = true;
        bt_sub.isEnabled = true;
        bt_max.isEnabled = true;
        // Items whose stock reaches their compose cost sort ahead of those that don't, and within
        // each group the lower item id comes first. Entries with equal ids in the same group
        // compare as equal.
        curItemsData.Sort((Item it1, Item it2) =>
        {
            ConfigsData.ItemDateTxt it1_data = ConfigsData.GetItemData(it1.ItemId);
            ConfigsData.ItemDateTxt it2_data = ConfigsData.GetItemData(it2.ItemId);

            bool numEnough_1 = it1.Num >= it1_data.composeValue;
            bool numEnough_2 = it2.Num >= it2_data.composeValue;

            if (numEnough_1 && numEnough_2)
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
            else if(!numEnough_1 && !numEnough_2)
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
            else if (numEnough_1)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        // Binding runs after the sort so that slot order follows the sorted order, and selection
        // runs last because it reads the bound slot 0.
        SetValue();
        SelecFrist();
    }

    /// <summary>
    /// 创建格子
    /// </summary>
    private void CreatSlot()
    {
        int num = 0;
        if (curType == UIType.GEM)
        {
            // The slot count is the number of rows times six, with two rows beyond the entry
            // count. For example, 2 colourful gems and 13 gems give 15 / 6 + 2 = 4 rows, which is
            // 24 slots. The two extra rows mean there are at least 12 slots.
            num = (UIGlobal.colourfulGemDate.Count + UIGlobal.gemData.Count)/6 + 2;
        }
        else if (curType == UIType.STUFF)
        {
            num = UIGlobal.compStuffData.Count / 6 + 2;
        }
        // At 200 slots or more the row rule is dropped and exactly 200 slots are made.
        if (num * 6 < 200)
        {
            for (int i = 0; i < num; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    GameObject go = NGUITools.AddChild(grid.gameObject, go_slot);
                    slotList.Add(go);
                    itemList.Add(go.GetComponent<UIBackSackSlot>());
                }
            }
        }
        else
        {
			for (int i = 0; i < 200; i++)
			{
				GameObject go = NGUITools.AddChild(grid.gameObject, go_slot);
				slotList.Add(go);
				itemList.Add(go.GetComponent<UIBackSackSlot>());
			}
        }	
        // Asks the grid to lay out the new children again.
        grid.repositionNow = true;
    }

    /// <summary>
    /// 设置条目
    /// </summary>
    public void SetValue()
    {
        int z = 0;
        if (curType == UIType.GEM)
        {
            z = UIGlobal.gemData.Count + UIGlobal.colourfulGemDate.Count;
        }
        else if (curType == UIType.STUFF)
        {
            z = UIGlobal.stuffData.Count;
        }
        // When there are more entries than slots, six more slots are added (or enough to reach 200
        // in total), and then the method calls itself again. The recursion ends when the slot
        // count covers z or no slot can be added.
        if (z <= slotList.Count || UIGlobal.itemData.Items.Count >= 200)
        {
            // Every slot is visited: slots holding an item get it bound and the click handler
            // attached, and the remaining slots are emptied and have the handler removed.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (curType == UIType.GEM)
                {

                    // GEM layout: with 2 colourful gems and 5 gems, slots 0 and 1 hold colourful
                    // gems, slots 2 to 6 hold curItemsData[0] to [4], and slot 7 onward is empty.
                    if (i < UIGlobal.colourfulGemDate.Count)
                    {
                        itemList[i].item = UIGlobal.colourfulGemDate[i];
                        itemList[i].Init();
                        itemList[i].eventClick += OnItemChange;
                    }
                    else if (i < curItemsData.Count + UIGlobal.colourfulGemDate.Count)
                    {
                        itemList[i].item = curItemsData[i - UIGlobal.colourfulGemDate.Count];
                        itemList[i].Init();
                        itemList[i].eventClick += OnItemChange;
                    }
                    else
                    {
                        itemList[i].eventClick -= OnItemChange;
                        itemList[i].NoItem();
                    }
                }
                else if (curType == UIType.STUFF)
                {
                    if (i < UIGlobal.compStuffData.Count)
                    {
                            itemList[i].item = UIGlobal.compStuffData[i];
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
        }
        else
        {
            // At most six slots are added per call, and fewer when the item count is near 200.
            if (UIGlobal.itemData.Items.Count + 6 <= 200)
            {
                for (int i = 0; i < 6;i++ )
                {
                    GameObject go = NGUITools.AddChild(grid.gameObject, go_slot);
                    slotList.Add(go);
                    itemList.Add(go.GetComponent<UIBackSackSlot>());
                }
            }
            else
            {
                for (int i = 0; i < 200 - UIGlobal.itemData.Items.Count; i++)
                {
                    GameObject go = NGUITools.AddChild(grid.gameObject, go_slot);
                    slotList.Add(go);
                    itemList.Add(go.GetComponent<UIBackSackSlot>());
                }
            }
            
            SetValue();
        }
    }

	/// <summary>
	/// 合成
	/// </summary>
	private void OnCompound()
	{
	    // Checks run in this order: a selection must exist, and then items of Sstype 1016 take the
	    // use path; other items must pass the hero check in ADAM mode, the stock check and the
	    // silver check.
	    if (curItem == null)
	    {
	        UIBoxManager.instance.CommonTips(12073);
	        return;
	    }
	    ConfigsData.ItemDateTxt data = ConfigsData.GetItemData(curItem.ItemId);
	    if (data.Sstype != 1016)
	    {
	        if (curType == UIType.ADAM)
	        {
                //检测同类型佣兵是否已存在
	            foreach (Hero hero in UIGlobal.heroData.Hero)
	            {
	                // In ADAM mode the compose is refused when any owned hero's configured type
	                // equals the item's Sstype.
	                if (ConfigsData.cfg_hero[hero.ActorId].type == data.Sstype)
	                {
	                    UIBoxManager.instance.CommonTips(12074);
	                    return;
	                }
	            }
	        }
            
	        // Both totals scale with num. For example, composeValue 5 and num 3 need 15 items, and
	        // composeMoney 200 with num 3 needs 600 silver.
	        if (curItem.Num >= data.composeValue * num)
	        {
	            if (UIGlobal.playerdata.Silver >= data.composeMoney * num)
	            {
                    NetworkMgr.m_pSend.SEND_CG_REQ_COMPOUND_ITEM(curItem.NetId, (uint)num);
	            }
	            else
	            {
	                UIBoxManager.instance.CommonTips(12075);
	            }
	        }
	        else
	        {
	            UIBoxManager.instance.CommonTips(12076);
	        }
	    }
	    else
	    {
            // Items of Sstype 1016 are not composed; a use request for num of them is sent without
            // a stock or silver check here.
            NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(curItem.NetId, (uint)num, 0);
	    }
	}


    /// <summary>
    /// 销毁格子
    /// </summary>
    private void DestroySlot()
    {
        // Clearing itemList as well keeps it parallel to slotList, which SetValue and SelecFrist
        // depend on.
        itemList.Clear();
        foreach (GameObject go in slotList)
        {
            Destroy(go);
        }
        slotList.Clear();
    }

    /// <summary>
    /// 点击条目切换
    /// </summary>
    /// <param name="it">点击条目</param>
	public void OnItemChange(Item it)
	{
	    // A null item is ignored, so callers such as the coroutine can pass a cleared curItem.
	    if (it == null)
	    {
	        return;
	    }
		curItem = it;
		ConfigsData.ItemDateTxt data = ConfigsData.GetItemData(it.ItemId);
		if (curType == UIType.GEM)
		{
            go_gem.SetActive(true);
            go_stuff.SetActive(false);
			// This layout uses compSlot and item_bf at indices 0 to 5. The odd indices are hidden,
			// and SetBf fills the even ones with copies of the selected item.
			if (data.Sstype != 1016)
			{
                compSlot[1].SetActive(false);
                compSlot[3].SetActive(false);
                compSlot[5].SetActive(false);
                item_bf[1].gameObject.SetActive(false);
                item_bf[3].gameObject.SetActive(false);
                item_bf[5].gameObject.SetActive(false);
                lb_compound.text = UIMethod.LoadUIText(40050);
                //设置条目显示
                SetBf(it);

			    // The result preview shows the first compose reward. It is hidden when the item
			    // has no compose entry or the entry yields no item.
			    if (data.compose != 0)
			    {
			        List<ConfigsData.TxtReward> reward = UIMethod.GetReward(data.compose,
                        UIMethod.RewardType.COMPOUND);
			        if (reward.Count != 0 && reward[0].itemId != 0)
			        {
			            item_af.Init(reward[0].itemId, 0);
                        item_af.gameObject.SetActive(true);
			        }
			        else
			        {
			            Debuger.Log("最高级了");
			            item_af.gameObject.SetActive(false);
			        }
			    }
			    else
			    {
			        Debuger.Log("最高级了");
			        item_af.gameObject.SetActive(false);
			    }

			    // Any new selection resets the amount to 1. SetCompoundNum then refreshes the
			    // amount and cost labels; when none of the quantity buttons is UIButton.current,
			    // it changes nothing else.
			    num = 1;
			    //设置条目数量
			    SetCompoundNum();
			}
			else
			{
			    // Items of Sstype 1016 show every effect slot and preview; item_bf must have at
			    // least as many entries as compSlot.
			    for (int i = 0; i < compSlot.Count; i++)
                {
                    compSlot[i].SetActive(true);
                    item_bf[i].gameObject.SetActive(true);
                }
                lb_compound.text = UIMethod.LoadUIText(50096);
                SetColourfulGem(it);
                // The result preview here shows the selected item itself with its own stock.
                item_af.Init(it.ItemId, it.Num);
                num = 1;
                //设置条目数量
                SetCompoundNum();
			}
			
		}
		else if (curType == UIType.STUFF)
		{
            go_gem.SetActive(false);
            go_stuff.SetActive(true);
            lb_compound.text = UIMethod.LoadUIText(40050);
            item_stuff_bf.Init(it.ItemId, it.Num);
            if (data.compose != 0)
            {
                List<ConfigsData.TxtReward> reward = UIMethod.GetReward(data.compose,
                        UIMethod.RewardType.COMPOUND);
                if (reward.Count != 0 && reward[0].itemId != 0)
                {
                    item_stuff_af.Init(reward[0].itemId, 0);
                    item_stuff_af.gameObject.SetActive(true);
                }
                else
                {
                    Debuger.Log("最高级了");
                    item_stuff_af.gameObject.SetActive(false);
                }
            }
			else
			{
				Debuger.Log("最高级了");
			    item_stuff_af.gameObject.SetActive(false);		
			}

            num = 1;
            //设置条目数量
            SetCompoundNum();
		}
	}

    /// <summary>
    /// 设置合成后的虹晶石
    /// </summary>
    private void SetColourfulGem(Item it)
    {
        // Fills the previews from the rewards listed in the item's Value field. The reward list
        // must not be longer than item_bf.
        List<ConfigsData.TxtReward> rewards = UIMethod.GetReward(
            ConfigsData.GetItemData(it.ItemId).Value,
            UIMethod.RewardType.OTHER);
        for (int i = 0; i < rewards.Count; i++)
        {
            item_bf[i].Init(rewards[i].itemId, rewards[i].num);
        }
    }

    /// <summary>
    /// 初始化合成前的数量显示
    /// </summary>
    /// <param name="it"></param>
	private void SetBf(Item it)
	{
		// Up to three copies of the item are shown by stock: 1 shows index 0 only, 2 shows indices
		// 0 and 2, and 3 or more show 0, 2 and 4. Index 0 is shown even at stock 0. Every copy
		// shows the full stock against composeValue.
		item_bf[0].Init(it.ItemId, it.Num);
		item_bf[0].gameObject.SetActive(true);
		if (it.Num >= 2)
		{
			item_bf[2].Init(it.ItemId, it.Num);
			item_bf[2].gameObject.SetActive(true);
			if (it.Num >= 3)
			{
				item_bf[4].Init(it.ItemId, it.Num);
				item_bf[4].gameObject.SetActive(true);
			}
			else
			{
				item_bf[4].gameObject.SetActive(false);
			}
		}
		else
		{
			item_bf[2].gameObject.SetActive(false);
			item_bf[4].gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// 默认选择第一个条目
    /// </summary>
    private void SelecFrist()
    {
	    // In GEM mode slot 0 holds the first colourful gem when there is one, matching the
	    // SetValue layout, so highlighting slot 0 marks the chosen entry.
	    if (UIGlobal.colourfulGemDate.Count != 0 && curType == UIType.GEM)
	    {
	        curItem = UIGlobal.colourfulGemDate[0];
            itemList[0].sp_currentSp.alpha = 1f;
	        itemList[0].tg_toggle.value = true;
	        OnItemChange(curItem);
	    }
	    else if (curItemsData.Count != 0)
	    {
	        curItem = curItemsData[0];
            itemList[0].sp_currentSp.alpha = 1f;
            itemList[0].tg_toggle.value = true;
	        OnItemChange(curItem);
        }
        else
        {
            // With nothing to select, every toggle is cleared and all previews are hidden, so
            // OnCompound and SetCompoundNum will return early.
            foreach (UIBackSackSlot slot in itemList)
            {
                slot.tg_toggle.value = false;
            }
            curItem = null;
            foreach (UICompoundItem comp in item_bf)
            {
                comp.gameObject.SetActive(false);
            }
            item_af.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// 增减合成数量
	/// </summary>
	public void SetCompoundNum()
	{
		if (curItem == null)
		{
            return;
		}
		else
		{
		    ConfigsData.ItemDateTxt data = ConfigsData.GetItemData(curItem.ItemId);
		    if (data.Sstype != 1016)
		    {
		        // Adding has no upper bound here; OnCompound checks stock and silver before
		        // sending the request.
		        if (UIButton.current == bt_add)
		        {
		            num ++;
		        }
		        else if (UIButton.current == bt_max)
		        {
		            // The maximum is the smaller of the stock-limited and coin-limited amounts,
		            // and never less than 1. For example, 17 items at cost 5 with 900 silver at
		            // cost 200 gives min(3, 4) = 3. A composeMoney or composeValue of 0 here
		            // places no limit on that side; with both 0 the maximum is 1.
		            int d_1 = data.composeValue == 0 ? int.MaxValue : (int) curItem.Num/(int) data.composeValue;
		            int d_2 = data.composeMoney == 0 ? int.MaxValue : (int) UIGlobal.playerdata.Silver/(int) data.composeMoney;
		            num = d_1 > d_2 ? d_2 : d_1;
		            if (num == 0 || num == int.MaxValue)
		            {
		                num = 1;
		            }
		        }
		        else if (UIButton.current == bt_sub)
                    if (num >= 2)
                    {
                        num --;
                    }
		        lb_num.text = num.ToString();
		        // The cost label shows composeMoney times num, for example 200 × 3 = 600.
		        lb_money.text = (data.composeMoney*num).ToString();
		    }
		    else
		    {
                
		        if (UIButton.current == bt_add)
		        {
                    // For Sstype 1016 items the amount is capped at the stock, Max sets it to the
                    // full stock, and the cost label is always 0.
                    if (num < curItem.Num)
                    {
                        num ++;
                    }
		        }
                else if (UIButton.current == bt_max)
                {
                    num = (int)curItem.Num;
                }
                else if (UIButton.current == bt_sub)
                    if (num >= 2)
                    {
                        num --;
                    }
		        lb_num.text = num.ToString();
                lb_money.text = "0";
		    }
		}
	}


    /// <summary>
    /// 更新银币
    /// </summary>
    public void UpdateSilver()
    {
        lb_silver.text = UIMethod.SetNum(UIGlobal.playerdata.Silver);
    }

    /// <summary>
    /// 更新金币
    /// </summary>
    public void UpdateGold()
    {
        lb_gold.text = UIMethod.SetNum(UIGlobal.playerdata.Gold);
    }

    public void UpdateCurItem()
    {
        if (curItem == null)
        {
            return;
        }
	    bool isHave = false;
		// The selection is matched by NetId, so curItem is replaced by the current Item object
		// with its updated count; if it is no longer owned, the first entry is selected again.
		foreach (Item item in UIGlobal.itemData.Items)
		{
		    if (item.NetId == curItem.NetId)
		    {
		        isHave = true;
                curItem = item;
		        break;
		    }
		}
	    if (!isHave)
	    {
	        SelecFrist();
	    }
    }

    private void NotItem()
    {
        bt_add.isEnabled = false;
        bt_sub.isEnabled = false;
        bt_max.isEnabled = false;
    }

    /// <summary>
    /// 收到要弹出英雄获得界面的消息
    /// </summary>
    /// <param name="he"></param>
    public void GetHero(Hero he)
    {
        compInfo.SetCompoundPopupInfo(he);
        NGUITools.PlaySound(UISoundEffectManager.S_getHero);
    }
    /// <summary>
    /// 收到要弹出道具获得界面的消息
    /// </summary>
    public void GetItem(Item it)
    {
        // Any exception from the popup is caught and logged, so the caller still continues.
        try
        {
            compInfo.SetCompoundPopupInfo(it,it.Num);
        }
        catch
        {
            Debuger.Log("!!!!Err");
        }
    }

    /// <summary>
    /// 虹灵珠使用动画
    /// </summary>
    /// <param name="its"></param>
    /// <returns></returns>
    public IEnumerator UseColourfulGemAmin(List<Item> its)
    {
        // The animation runs only for a single received item with a count of 1. Any other result
        // goes straight to the item popup.
        if (its.Count == 1 && its[0].Num == 1)
        {
            aminCollider.SetActive(true);
            // RestAmin sets the step delay to 0.1 s before the loops, so each fast step waits 0.1
            // s and each final step 0.2 s.
            RestAmin();
            uint id = ConfigsData.GetItemData(its[0].ItemId).Sstype;
            // Trace with 6 slots, loop 2 and id 3: twelve fast steps that end back at index 0,
            // then three steps over slots 0 to 2, then six slower steps over slots 3, 4, 5, 0, 1
            // and 2.
            for (int j = 0; j < loop; j++)
            {
                for (int i = 0; i < compSlot.Count; i++)
                {
                    moveAmin.transform.position = compSlot[aminIdex].transform.position;
                    yield return new WaitForSeconds(aminSpend);
                    aminIdex++;
                    if (aminIdex >= compSlot.Count)
                    {
                        aminIdex = 0;
                    }
                }
            }
            for (int i = 0; i < compSlot.Count; i++)
            {
                // The id is the received item's Sstype, used as a step count; the loop stops early
                // once i reaches it.
                if (i == id)
                {
                    break;
                }
                moveAmin.transform.position = compSlot[aminIdex].transform.position;
                yield return new WaitForSeconds(aminSpend);
                aminIdex++;
                if (aminIdex >= compSlot.Count)
                {
                    aminIdex = 0;
                }
            }
            for (int i = 0; i < compSlot.Count; i++)
            {
                moveAmin.transform.position = compSlot[aminIdex].transform.position;
                yield return new WaitForSeconds(aminSpend * 2);
                aminIdex++;
                if (aminIdex >= compSlot.Count)
                {
                    aminIdex = 0;
                }
            }
            // The marker is moved away again one second later, after the popup has opened.
            Invoke("RestAmin", 1);
            GetItem(its[0]);
            aminCollider.SetActive(false);
        }
        else
        {
            UIPopupManager.instance.ShowGetItems(its);
        }
        // Both paths rebind the slots and refresh the selection, so the new counts show in the
        // grid and previews.
        SetValue();
        UpdateCurItem();
        OnItemChange(curItem);
        
    }

    /// <summary>
    /// Puts the animation back to its starting state: index 0, a 0.1 s step, and the marker placed
    /// at local (4000, 4000) away from the slots.
    /// </summary>
    private void RestAmin()
    {
        aminIdex = 0;
        aminSpend = 0.1f;
        moveAmin.transform.localPosition = new Vector3(4000,4000,0);
    }

    /// <summary>
    /// Drops all references held by the panel once it is destroyed.
    /// </summary>
    private void SetNull()
    {
        curItemsData = null;
        curItem = null;
        grid = null;
        go_slot = null;
        item_bf = null;
        item_af = null;
        bt_compound = null;
        lb_compound = null;
        bt_sub = null;
        bt_add = null;
        bt_max = null;
        lb_num = null;
        lb_money = null;
        lb_silver = null;
        lb_gold = null;
        curButton = null;
        slotList = null;
        itemList = null;
        compInfo = null;
        aminCollider = null;
        moveAmin = null;
        item_stuff_bf = null;
        item_stuff_af = null;
        go_gem = null;
        go_stuff = null;
    }

    private void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            // The panel is unregistered under its type name.
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
	}
}
