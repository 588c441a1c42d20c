/*
 * Shows the jewel inlay screen for the team held by UITeamManager. Each UIJewelInlaySlot in
 * slotList is bound to the matching server slot, and a UIJewelInlayProperty row is built under
 * rewardsGrid for every nonzero jewel stat. OnEnter rebuilds everything through Init, and OnExit
 * destroys the stat rows, so the rows exist only while the screen is open. A slot click raises its
 * eventClick into EventClick, which records the slot, picks the gem item id for it and opens
 * ui_inlay. The hero buttons step curHeroCid through UIGlobal.heroData.Hero and redraw. The static
 * instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJewelInlay : UIBase
{
    public UIGrid rewardsGrid;
    public GameObject go_heroProperty;
    public UIButton bt_awake;
    public GameObject go_awake;
    public List<UIJewelInlaySlot> slotList = new List<UIJewelInlaySlot>();
    /// <summary>
    /// Slot last clicked and the item id EventClick looked up for it; both keep their values until
    /// the next click.
    /// </summary>
    public Msg.JewelSlot curSlot;
    public uint curItemId = 0;
    public uint curItemNetId = 0;
    public GameObject go_itemInfo;
    public UIGrid infoGrid;
    public UILabel lb_inlay;
    public UISprite sp_itemIcon;
    public UILabel lb_quality;

    /// <summary>
    /// Cid of the hero being paged; OnBack and OnNext move it to a neighbour in
    /// UIGlobal.heroData.Hero, wrapping at both ends.
    /// </summary>
    public uint curHeroCid;
    public UIHeroCardBase heroCard;
    public UIButton bt_nextHero;
    public UIButton bt_backHero;

    /// <summary>
    /// Stat rows built by Init, kept so that Init and OnExit can destroy them before rebuilding or
    /// closing.
    /// </summary>
    private List<GameObject> propertyList = new List<GameObject>();

    public UIHeroAwakeCompound ui_compound;
    public UIInlayUI ui_inlay;

    public static UIJewelInlay instance;
    /// <summary>
    /// Publishes this as the static instance and registers it with UIManager, which OnDestroy
    /// undoes.
    /// </summary>
    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    protected override void Start()
    {
        base.Start();
        // bt_exit is inherited from UIBase; pressing it runs OnExit here.
        EventDelegate.Add(bt_awake.onClick, OnInlay);
        EventDelegate.Add(bt_exit.onClick, OnExit);
        // Every slot reports clicks through its own eventClick, so all slots share EventClick;
        // slots added to slotList after Start are not hooked.
        foreach (UIJewelInlaySlot us in slotList)
        {
            us.eventClick += EventClick;
        }
        EventDelegate.Add(bt_backHero.onClick, OnBack);
        EventDelegate.Add(bt_nextHero.onClick, OnNext);
    }
    /// <summary>
    /// Redraws the slots and stat rows from UITeamManager.instance.currentTeamData.Jewel; it runs
    /// on every OnEnter and after each hero page turn.
    /// </summary>
    public void Init()
    {
        // Slots are matched by position, so Jewel.Slots needs at least as many entries as
        // slotList.
        for (int i = 0; i < slotList.Count; i++)
        {
            slotList[i].slot = UITeamManager.instance.currentTeamData.Jewel.Slots[i];
            slotList[i].Init();
        }
        // Old rows are destroyed first so that repeated calls do not stack duplicates in the grid.
        foreach (GameObject g in propertyList)
        {
            Destroy(g);
        }
        propertyList.Clear();
        Msg.Property property = UITeamManager.instance.currentTeamData.Jewel.Property;
        // Each nonzero stat gets one row with a type code from 1 to 11, which
        // UIJewelInlayProperty.Init turns into an icon and a label; a stat of zero gets no row, so
        // with all stats zero the grid stays empty.
        if (property.Con != 0)
        {
            GameObject g01 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui01 = g01.GetComponent<UIJewelInlayProperty>();
            ui01.Init(1,property.Con);
            propertyList.Add(g01);
        }
        if (property.Attack != 0)
        {
            GameObject g02 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui02 = g02.GetComponent<UIJewelInlayProperty>();
            ui02.Init(2, property.Attack);
            propertyList.Add(g02);
        }
        if (property.Phydef != 0)
        {
            GameObject g03 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui03 = g03.GetComponent<UIJewelInlayProperty>();
            ui03.Init(3, property.Phydef);
            propertyList.Add(g03);
        }
        if (property.Magdef != 0)
        {
            GameObject g04 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui04 = g04.GetComponent<UIJewelInlayProperty>();
            ui04.Init(4, property.Magdef);
            propertyList.Add(g04);
        }
        if (property.Hit != 0)
        {
            GameObject g05 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui05 = g05.GetComponent<UIJewelInlayProperty>();
            ui05.Init(5, property.Hit);
            propertyList.Add(g05);
        }
        if (property.Rat != 0)
        {
            GameObject g06 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui06 = g06.GetComponent<UIJewelInlayProperty>();
            ui06.Init(6, property.Rat);
            propertyList.Add(g06);
        }
        if (property.Cri != 0)
        {
            GameObject g07 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui07 = g07.GetComponent<UIJewelInlayProperty>();
            ui07.Init(7, property.Cri);
            propertyList.Add(g07);
        }
        if (property.Criadd != 0)
        {
            GameObject g08 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui08 = g08.GetComponent<UIJewelInlayProperty>();
            ui08.Init(8, property.Criadd);
            propertyList.Add(g08);
        }
        if (property.Res != 0)
        {
            GameObject g09 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui09 = g09.GetComponent<UIJewelInlayProperty>();
            ui09.Init(9, property.Res);
            propertyList.Add(g09);
        }
        if (property.Blo != 0)
        {
            GameObject g10 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui10 = g10.GetComponent<UIJewelInlayProperty>();
            ui10.Init(10, property.Blo);
            propertyList.Add(g10);
        }
        if (property.Pen != 0)
        {
            GameObject g11 = NGUITools.AddChild(rewardsGrid.gameObject, go_heroProperty);
            UIJewelInlayProperty ui11 = g11.GetComponent<UIJewelInlayProperty>();
            ui11.Init(11, property.Pen);
            propertyList.Add(g11);
        }
        // Asks the NGUI grid to lay out the new children on its next update.
        rewardsGrid.repositionNow = true;
    }
    /// <summary>
    /// bt_awake opens the compound screen on its gem tab through a UIQuickEnter coroutine after
    /// 0.02 seconds.
    /// </summary>
    private void OnInlay()
    {
        StartCoroutine(UIQuickEnter.EnterCompound(0.02f,UICompound.UIType.GEM));
    }
    public override void OnEnter()
    {
        Init();
    }
    /// <summary>
    /// Destroys the stat rows and hides go_awake; the slot widgets, curSlot and curHeroCid keep
    /// their state.
    /// </summary>
    public override void OnExit()
    {
        foreach (GameObject g in propertyList)
        {
            Destroy(g);
        }
        propertyList.Clear();
        go_awake.SetActive(false);
    }

    /// <summary>
    /// Slot numbers 1 to 6 choose item1 to item6 of the awake-item config entry with key 1, so a
    /// click on slot 3 sets curItemId to item3. Any other slot number leaves curItemId as it was.
    /// ui_inlay is then shown and given the slot number.
    /// </summary>
    private void EventClick(Msg.JewelSlot asl)
    {
        curSlot = asl;
        switch (asl.Slot)
        {
            case 1:
                curItemId = ConfigsData.cfg_HeroAwakeItem[1].item1;
                break;
            case 2:
                curItemId = ConfigsData.cfg_HeroAwakeItem[1].item2;
                break;
            case 3:
                curItemId = ConfigsData.cfg_HeroAwakeItem[1].item3;
                break;
            case 4:
                curItemId = ConfigsData.cfg_HeroAwakeItem[1].item4;
                break;
            case 5:
                curItemId = ConfigsData.cfg_HeroAwakeItem[1].item5;
                break;
            case 6:
                curItemId = ConfigsData.cfg_HeroAwakeItem[1].item6;
                break;
        }
        ui_inlay.go_ui.SetActive(true);
        ui_inlay.Init(asl.Slot);
    }
    
    //-------------------------------英雄翻页-----------------------------------
    private void OnBack()
    {
        // Finds the index of curHeroCid in the hero list, where the last match wins, and moves one
        // back with wrap-around: with three heroes, index 0 goes to index 2. If the cid is absent,
        // the index stays 0, so the result also jumps to the last hero.
        int index = 0;
        for (int i = 0; i < UIGlobal.heroData.Hero.Count; i++)
        {
            if (curHeroCid == UIGlobal.heroData.Hero[i].Cid)
            {
                index = i;
            }
        }
        if(index == 0)
        {
            curHeroCid = UIGlobal.heroData.Hero[UIGlobal.heroData.Hero.Count - 1].Cid;
        }
        else
        {
            curHeroCid = UIGlobal.heroData.Hero[index - 1].Cid;
        }
        Init();
    }
    private void OnNext()
    {
        // Uses the same search as OnBack but moves forward: with three heroes, index 2 wraps to 0.
        // An absent cid counts as index 0 and moves to index 1. An empty list throws at the index
        // read.
        int index = 0;
        for (int i = 0; i < UIGlobal.heroData.Hero.Count; i++)
        {
            if (curHeroCid == UIGlobal.heroData.Hero[i].Cid)
            {
                index = i;
            }
        }
        if (index == UIGlobal.heroData.Hero.Count - 1)
        {
            curHeroCid = UIGlobal.heroData.Hero[0].Cid;
        }
        else
        {
            curHeroCid = UIGlobal.heroData.Hero[index + 1].Cid;
        }
        Init();
    }

    /// <summary>
    /// Drops references to scene objects and lists so that a destroyed screen holds none of them;
    /// only OnDestroy calls it.
    /// </summary>
    void SetNull()
    {
        rewardsGrid = null;
        bt_awake = null;
        curSlot = null;
        slotList = null;
        go_itemInfo = null;
        infoGrid = null;
        lb_inlay = null;
        sp_itemIcon = null;
        lb_quality = null;
        heroCard = null;
        bt_nextHero = null;
        bt_backHero = null;
        ui_compound = null;
        propertyList = null;
    }

    /// <summary>
    /// UIManager may already be gone during teardown, so it is checked before unregistering by type
    /// name.
    /// </summary>
    void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
