/*
 * Builds the hero bag screen: a grid of owned heroes sorted by quality, a second grid of heroes
 * not yet owned, and a list of fetter bonuses with an active count. OnEnter runs the steps in a
 * fixed order. OnSort fills heroList, CreateHeroSlot makes one slot per owned hero, and
 * SetHeroValue fills those slots by index and records owned hero types in hasHeros. ShowAllHero
 * then uses hasHeros to skip owned types. OnExit destroys every generated object, so the next
 * OnEnter rebuilds from current data. The class registers with UIManager in Awake and keeps its
 * live instance in a static field.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroBag : UIBase
{
    public UIToggle tg_hero;  //英雄按钮
    public GameObject go_heroMsg;
    public UIGrid heroGrid;
    public UIPanel heroPanel;
    public GameObject ui_moreHeroInfomation;
    public UILabel lb_heroLeaders;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no bag screen exists.
    /// </summary>
    public static UIHeroBag instance;
    public GameObject ui_suit;
    public UILabel lb_suit;

    public GameObject go_label;
    public UILabel lb_heroNum;
    public GameObject go_fetter;
    public UIGrid fetterGrid;
    public UILabel lb_fetterNum;

    public UIHeroMoreInformation moreInfo;

    /// <summary>
    /// Fetter entries built by InitFetter; they are destroyed and rebuilt on each entry.
    /// </summary>
    List<GameObject> fetterLsit = new List<GameObject>();

    /// <summary>
    /// Sorted by OnSort; entry i is shown by hero_msg_list[i], so both lists must keep the same
    /// length and order.
    /// </summary>
    List<Hero> heroList = new List<Hero>();  //英雄列表
    List<GameObject> hero_go_list = new List<GameObject>();  //实例化出来的英雄Go
    public List<UIHeroMsg> hero_msg_list = new List<UIHeroMsg>();  //实例化出来的英雄脚本
    /// <summary>
    /// Hero types already shown: owned types added by SetHeroValue, then unowned types given an
    /// item slot in ShowAllHero's first pass, so that pass makes at most one slot per type.
    /// </summary>
    List<uint> hasHeros = new List<uint>();

    public UIGrid gridNoHero;
    /// <summary>
    /// Slots for unowned heroes, rebuilt by ShowAllHero and destroyed in OnExit.
    /// </summary>
    List<GameObject> noHeroGo = new List<GameObject>();
    public List<UIHeroMsg> noHeroMsg = new List<UIHeroMsg>();

    public GameObject ui_heroBagMain;

    private void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        
    }

    public override void OnEnter()
    {
        // heroList must be sorted before SetHeroValue pairs it with slots by index, and
        // SetHeroValue must fill hasHeros before ShowAllHero filters on it.
        OnSort();
        CreateHeroSlot();
        SetHeroValue();
        ShowAllHero();
        InitFetter();
        SetHeroNum();
    }

    void SetHeroNum()
    {
        int index = 0;
        // Counts summon entries with a nonzero quality as the total; e.g. 12 owned heroes and 40
        // such entries give "12/40".
        foreach (KeyValuePair<uint, ConfigsData.TxtHeroSummon> item in ConfigsData.cfg_heroSummon)
        {
            if (item.Value.quality != 0)
            {
                index++;
            }
        }
        lb_heroNum.text = UIGlobal.heroData.Hero.Count + "/" + index;
    }

    public override void OnExit()
    {
        foreach (GameObject go in hero_go_list)
        {
            Destroy(go);
        }
        hero_go_list.Clear();
        hero_msg_list.Clear();

        foreach (var item in noHeroGo)
        {
            Destroy(item);
        }
        noHeroGo.Clear();
        noHeroMsg.Clear();

        foreach (var item in fetterLsit)
        {
            Destroy(item);
        }
        fetterLsit.Clear();

        // Selects the hero toggle again so it is on when the screen next opens.
        tg_hero.value = true;
    }

    //*** Call 排序
    /// <summary>
    /// 排序
    /// </summary>
    private void OnSort()
    {
        // Copies each owned hero, then sorts by Quality, highest first; List.Sort is not stable,
        // so heroes of equal quality may come in any order.
        heroList.Clear();

        foreach (var item in CHeroData.heros)
        {
            Hero h = item.Value.hero;
            heroList.Add(h);
        }

        heroList.Sort(delegate(Hero h1, Hero h2)
        {
            if (h1.Quality > h2.Quality)
                return -1;
            else if (h1.Quality < h2.Quality)
                return 1;
            return 0;
        }
        );

        // When slots already exist, refills them in the new order; on entry after OnExit the list
        // is empty and this is skipped.
        if (hero_go_list.Count > 0)
            SetHeroValue();
    }

    //*** Call 创建英雄格子
    /// <summary>
    /// 创建英雄格子
    /// </summary>
    void CreateHeroSlot()
    {
        // Resetting the panel position and clip offset scrolls the list back to the top before the
        // slots are rebuilt.
        heroPanel.transform.localPosition = Vector3.zero;
        heroPanel.clipOffset = Vector2.zero;
        for (int i = 0; i < hero_go_list.Count; i++)
        {
            Destroy(hero_go_list[i]);
        }
        hero_go_list.Clear();
        hero_msg_list.Clear();

        for (int i = 0; i < CHeroData.heros.Count; i++)
        {
            GameObject go = NGUITools.AddChild(heroGrid.gameObject, go_heroMsg);
            hero_go_list.Add(go);

            // Integer division gives the row: with maxPerLine 4, slot 5 gives -5/4 = -1, so y is
            // -cellHeight; the grid reposition below lays them out again.
            float y = -i / heroGrid.maxPerLine * heroGrid.cellHeight;
            go.transform.localPosition = new Vector3(0, y, 0);

            hero_msg_list.Add(go.GetComponent<UIHeroMsg>());
            NGUITools.MarkParentAsChanged(go);
        }

        heroGrid.repositionNow = true;

    }

    public void SetHeroValue()  //赋值设置
    {
        uint nowCount = 0;
        Item item;
        hasHeros.Clear();
        // For each slot, the hero's first advanced item id in cfg_hero is looked up. When that id
        // is nonzero, the matching stack in adamWarData gives the count passed to InitShow;
        // otherwise the count is 0.
        for (int i = 0; i < hero_msg_list.Count; i++)
        {
            nowCount = 0;
            for (int it = 0; it < UIGlobal.adamWarData.Count; it++)
            {
                item = UIGlobal.adamWarData[it];
                if (((ConfigsData.cfg_hero[(uint)heroList[i].ActorId].advanced_items[0].itemId) != 0)
                    && (ConfigsData.cfg_hero[heroList[i].ActorId].advanced_items[0].itemId == item.ItemId))
                {
                    nowCount = item.Num;
                    break;
                }
            }

            hero_msg_list[i].InitShow(heroList[i], nowCount);
            hero_msg_list[i].onClickEvent += EventOnClick;

            // Records the owned type so ShowAllHero shows no unowned slot for it.
            hasHeros.Add(ConfigsData.cfg_hero[(uint)heroList[i].ActorId].type);
        }
    }


    void NoHeroSort()
    {
        // Sorts adamWarData in place. Stacks whose Num reaches the item's composeValue come first,
        // and each group is ordered by ascending ItemId; e.g. ids 5 (enough), 3 (short), 8
        // (enough) become 5, 8, 3.
        UIGlobal.adamWarData.Sort((it1,it2)=>{
            ConfigsData.ItemDateTxt item1 = ConfigsData.GetItemData(it1.ItemId);
            ConfigsData.ItemDateTxt item2 = ConfigsData.GetItemData(it2.ItemId);
            bool flag1 = (it1.Num >= item1.composeValue);
            bool flag2 = (it2.Num >= item2.composeValue);
            if (flag1 && flag2) 
            {
                if (it1.ItemId < it2.ItemId)
                    return -1;
                else if (it1.ItemId > it2.ItemId)
                    return 1;
                return 0;
            }
            else if (!flag1 && !flag2) 
            {
                if (it1.ItemId < it2.ItemId)
                    return -1;
                else if (it1.ItemId > it2.ItemId)
                    return 1;
                return 0;
            }
            else if (flag1) 
                return -1;
            else
                return 1;
        });
    }

    void ShowAllHero()
    {
        foreach (var item in noHeroGo)
        {
            Destroy(item);
        }
        noHeroGo.Clear();
        noHeroMsg.Clear();

        uint index = 0;
        // Sorting first places unowned heroes whose item stack already reaches composeValue at the
        // front.
        NoHeroSort();
        // With no owned hero the first slot position (0) stands in for the last owned slot.
        float lastHeroY = hero_go_list.Count > 0 ? hero_go_list[hero_go_list.Count - 1].transform.localPosition.y : 0f;
        // Places the unowned grid below the last owned row; e.g. lastHeroY -300 and cellHeight 150
        // put it 490 below the hero grid's origin.
        gridNoHero.transform.localPosition = heroGrid.transform.localPosition + new Vector3(0, lastHeroY-40-heroGrid.cellHeight);
        // First pass: for each item stack, the first summon entry of an untaken type that uses
        // that item gets a slot showing the stack count and NetId. Adding the type to hasHeros
        // stops a second slot for it.
        foreach (var adamItem in UIGlobal.adamWarData)
        {
            foreach (KeyValuePair<uint, ConfigsData.TxtHeroSummon> pair in ConfigsData.cfg_heroSummon)
            {
                if (!hasHeros.Contains(pair.Value.type))
                {
                    if (adamItem.ItemId == pair.Value.itemId)
                    {
                        GameObject go = NGUITools.AddChild(gridNoHero.gameObject, go_heroMsg);
                        noHeroGo.Add(go);

                        float y = -index / heroGrid.maxPerLine * heroGrid.cellHeight;
                        go.transform.localPosition = new Vector3(0, y, 0);

                        UIHeroMsg heroMsg = go.GetComponent<UIHeroMsg>();
                        heroMsg.InitShow(pair.Key, adamItem.ItemId, adamItem.Num, adamItem.NetId);
                        noHeroMsg.Add(heroMsg);

                        NGUITools.MarkParentAsChanged(go);

                        hasHeros.Add(pair.Value.type);

                        index++;
                        break;
                    }
                }
            }
        }

        // Second pass: each remaining summon entry with nonzero quality gets a slot with zero
        // count; these entries are not added to hasHeros.
        foreach (KeyValuePair<uint, ConfigsData.TxtHeroSummon> pair in ConfigsData.cfg_heroSummon)
        {
            if (!hasHeros.Contains(pair.Value.type))
            {
                if (pair.Value.quality != 0)
                {
                    GameObject go = NGUITools.AddChild(gridNoHero.gameObject, go_heroMsg);
                    noHeroGo.Add(go);

                    float y = -index / heroGrid.maxPerLine * heroGrid.cellHeight;
                    go.transform.localPosition = new Vector3(0, y, 0);

                    UIHeroMsg heroMsg = go.GetComponent<UIHeroMsg>();
                    heroMsg.InitShow(pair.Key, pair.Value.itemId,0,0);
                    noHeroMsg.Add(heroMsg);

                    NGUITools.MarkParentAsChanged(go);

                    index++;
                }
            }
        }
        
        if (noHeroGo.Count>0)
        {
            // Puts the section label above the unowned grid; with lastHeroY -300 and cellHeight
            // 150 it sits at y -315.
            go_label.transform.localPosition = new Vector3(0, lastHeroY + 135 - heroGrid.cellHeight);
            go_label.SetActive(true);

            gridNoHero.repositionNow = true;
        }
        else
        {
            go_label.SetActive(false);
        }
    }

    void EventOnClick(Hero he)
    {
        // curHeroCid is set before moreInfo.Init runs, and the detail view opens only for a
        // non-null hero.
        if (he != null)
        {
            moreInfo.curHeroCid = he.Cid;
            moreInfo.Init();
            ui_moreHeroInfomation.SetActive(true);
        }
    }

    void InitFetter()
    {
        for (int i = 0; i < fetterLsit.Count; i++)
        {
            Destroy(fetterLsit[i]);
        }
        fetterLsit.Clear();

        int index = 0;
        int pos = 0;
        // Each gift with isFetter 1 gets an entry, and its State after Init counts toward the
        // active total; e.g. 3 active of 10 gives "3/10".
        foreach (KeyValuePair<int, ConfigsData.TxtGift> pair in ConfigsData.cfg_Gift)
        {
            if (pair.Value.isFetter == 1)
            {
                GameObject go = NGUITools.AddChild(fetterGrid.gameObject, go_fetter);
                fetterLsit.Add(go);
                UIHeroBagfetterMsg msg = go.GetComponent<UIHeroBagfetterMsg>();
                msg.Init(pair.Key);

                if (msg.State)
                {
                    index++;
                }

                pos++;
            }
        }
        fetterGrid.repositionNow = true;

        lb_fetterNum.text = index + "/" + pos;
    }

    void SetNull()
    {
        tg_hero = null;
        go_heroMsg = null;
        heroGrid = null;
        heroPanel = null;
        ui_moreHeroInfomation = null;
        lb_heroLeaders = null;
        ui_suit = null;
        lb_suit = null;
        heroList = null;
        hero_go_list = null;
        hero_msg_list = null;
        ui_heroBagMain = null;
        gridNoHero = null;
        go_label = null;
    }

    /// <summary>
    /// Unregisters by class name and clears the static instance before dropping the references.
    /// </summary>
    private void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
