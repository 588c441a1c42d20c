/*
 * Expedition screen: five group buttons set a base record id, and SetMaps hands each map a
 * consecutive id from it. A centering scroller picks the current map, and Start enters that map's
 * section when it is unlocked and power allows. OnEnter opens on a section given through
 * SetSectionId, or otherwise on the last entry in exSections. It derives the group, the centered
 * map and the lock overlays from that section. OnExit clears the chosen section and button so the
 * next entry starts from the default.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIExpedition : UIBase
{
    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy.
    /// </summary>
    public static UIExpedition instance;

    public UIButton bt_rune;
    public UIButton bt_cure;
    public UIButton bt_start;
    public UIButton bt_format;
    public UITeamFormat format;
    public UICenterOnChild center;
    public UIExpeditionHeroManager heromanger;
    public UIExpeditionStart ui_begin;
    public UIExpeditionCure ui_cure;

    public List<UIButton> buttons = new List<UIButton>();
    public List<GameObject> go_locks = new List<GameObject>();

    UIButton tempBt;

    /// <summary>
    /// Base id for the shown group; map i is initialized with recId + i.
    /// </summary>
    public int recId = 101;

    public List<UIExpeditionMap> maps = new List<UIExpeditionMap>();
    private List<GameObject> go_heroList = new List<GameObject>();

    /// <summary>
    /// 0 means no section has been chosen, so SetSectionId must run before OnEnter to override the
    /// default.
    /// </summary>
    uint enterSectionId = 0;

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();

        EventDelegate.Add(bt_cure.onClick, OnCure);
        EventDelegate.Add(bt_start.onClick, OnStart);
        EventDelegate.Add(bt_rune.onClick, OnRune);
        EventDelegate.Add(bt_format.onClick, OnFormat);

        for (int i = 0; i < buttons.Count; i++)
        {
            EventDelegate.Add(buttons[i].onClick, OnSelection);
        }
        center.onFinished = OnCenterFinished;
    }

    public override void OnEnter()
    {
        if (enterSectionId == 0)
        {
            // Sections must hold at least one entry here.
            enterSectionId = UIGlobal.exSections.Sections[UIGlobal.exSections.Sections.Count - 1].SectionId;
        }
        Debuger.Log(enterSectionId);
        Init();
    }

    public override void OnExit()
    {
        enterSectionId = 0;
        tempBt = null;
        heromanger.SetToggleEmpty();
    }

    void OnSelection()
    {
        // A repeat click on the same button returns without rebuilding the maps; because OnExit
        // clears tempBt, the first click after re-entry always rebuilds.
        if (tempBt != UIButton.current)
        {
            tempBt = UIButton.current;
        }
        else
        {
            return;
        }
        // Buttons after the fifth leave recId unchanged but still rebuild the maps.
        if (UIButton.current == buttons[0])
        {
            recId = 101;
        }
        else if (UIButton.current == buttons[1])
        {
            recId = 201;
        }
        else if (UIButton.current == buttons[2])
        {
            recId = 301;
        }
        else if (UIButton.current == buttons[3])
        {
            recId = 401;
        }
        else if (UIButton.current == buttons[4])
        {
            recId = 501;
        }

        SetMaps();
    }

    public void SetSectionId(uint secId)
    {
        enterSectionId = secId;
    }

    void Init()
    {
        if (UIGlobal.UIGuideId.Contains(3036))
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3036);
        }
        // Integer division keeps the hundreds: section 203 gives 200, plus 1, so recId is 201.
        recId = (int)(enterSectionId / 100 * 100) + 1;
        heromanger.Init();
        SetMaps();
        Debuger.Log((int)(enterSectionId % 10) - 1);
        // The last digit picks the map: 203 % 10 = 3 centers maps[2], through its grandparent
        // transform, which is the object the scroller centers.
        center.CenterOn(maps[(int)(enterSectionId % 10) - 1].transform.parent.parent);

        // Lock i is hidden when i < groupId of the latest section: a groupId of 2 unlocks the
        // first two overlays.
        int cur = (int)ConfigsData.cfg_expeditionSection[UIGlobal.exSections.Sections[UIGlobal.exSections.Sections.Count - 1].SectionId].groupId;
        for (int i = 0; i < go_locks.Count; i++)
        {
            if (cur > i)
            {
                go_locks[i].SetActive(false);
            }
            else
            {
                go_locks[i].SetActive(true);
            }
        }
    }

    void SetMaps()
    {
        for (int i = 0; i < maps.Count; i++)
        {
            // With recId 201 the maps receive 201, 202, 203 and so on.
            maps[i].Init(recId + i);
        }
    }

    void OnRune()
    {
        StartCoroutine(UIQuickEnter.EnterRune(0.001f));
    }

    void OnFormat()
    {
        format.OnEnter();
    }

    void OnCure()
    {
        ui_cure.Init();
    }

    void OnStart()
    {
        // Uses the map under whatever object the scroller has centered.
        UIExpeditionMap map = center.centeredObject.GetComponentInChildren<UIExpeditionMap>();
        if (!map.isLock)
        {
            // Needs at least 5 power. It resets the cure count to 3, opens the start panel, sends
            // the enter request and records the section's start point.
            if (UIGlobal.playerdata.Power >= 5)
            {
                UIGlobal.expeditionCureNum = 3;
                ui_begin.Init((uint)map.sectionId);
                Debuger.Log(map.sectionId);
                NetworkMgr.m_pSend.SEND_CG_REQ_ENTER_MAP((uint)map.sectionId);
                UIGlobal.exPoint.Add(UIConstValue.ExStartSection[(uint)map.sectionId]);
            }
            else
            {
                Debuger.Log("体力不足");
                UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.POWER);
            }
        }
        else
        {
            Debuger.Log("未解锁");
            UIBoxManager.instance.CommonTips("未解锁");
        }
    }

    GameObject tempCenter;

    void OnCenterFinished()
    {
        // Acts only when the centered object changes. It hides the open descriptions of other maps
        // and rewinds their alpha tween so they fade in again later.
        if (center.centeredObject != tempCenter)
        {
            tempCenter = center.centeredObject;
            for (int i = 0; i < maps.Count; i++)
            {
                if (maps[i].go_desc.activeSelf && center.centeredObject != maps[i].transform.parent.parent.gameObject)
                {
                    maps[i].go_desc.SetActive(false);
                    maps[i].go_desc.GetComponent<TweenAlpha>().ResetToBeginning();
                }
            }
        }
    }

    void OnDestroy()
    {
        // UIManager may already be gone during teardown, hence the check.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
    }
}
