/*
 * Displays one row of the task or achievement list, with its icon, text, progress, type badge and
 * reward items, and routes its two buttons. One of two Init overloads fills the row, either from a
 * Task and its cfg_task entry or from an achievement id, count and state read against
 * cfg_achievement. Both overloads end by rebuilding the reward items through CreatItem. The go
 * button turns the config event type into a jump through UIQuickEnter or a tip, using the section
 * matched in Init for dungeon jumps. The claim button sends a finish request for whichever mode
 * the row is in.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

/// <summary>
/// Row used for both tasks and achievements; task is null in achievement mode, and OnGoUI and OnGet
/// branch on that.
/// </summary>
public class UITaskMsg : MonoBehaviour
{

    public UISprite sp_icon;
    public UISprite sp_colorBg;
    public UILabel lb_content;
    public UILabel lb_name;
    public UIButton bt_go;
    public UIButton bt_get;
    /// <summary>
    /// UITask matches rows by this field's TaskId in UpdateTask and FinishTask, and ChangeTask
    /// overwrites it when a follow-up task replaces this one.
    /// </summary>
    public Task task;
    /// <summary>
    /// Key into cfg_achievement, read by OnGoUI and OnGet when task is null.
    /// </summary>
    public uint achievementId;

    public UISprite sp_type;
    public UILabel lb_type;

    public GameObject go_item;
    public UIGrid itemGrid;
    public UISprite sp_msg;
    public UILabel lb_percent;

    /// <summary>
    /// Section found in Init for event types 2 and 3; OnGoUI hands it to the dungeon section
    /// screen.
    /// </summary>
    private Section targe_section;

    /// <summary>
    /// Spawned reward objects, destroyed and rebuilt by each CreatItem call; msgList holds their
    /// UIItemBase components in the same order.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();
    private List<UIItemBase> msgList = new List<UIItemBase>();

    /// <summary>
    /// UITask calls Init right after creating the row, before this runs, so Init must not depend on
    /// these handlers being registered.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(bt_go.onClick, OnGoUI);
        EventDelegate.Add(bt_get.onClick, OnGet);
    }

    /// <summary>
    /// 任务专用
    /// </summary>
    /// <param name="mTask"></param>
    public void Init(Task mTask)
    {
        task = mTask;
        ConfigsData.TxtTask tTask = ConfigsData.cfg_task[mTask.TaskId];
        sp_icon.spriteName = tTask.icon;
        lb_content.text = tTask.desc;
        lb_name.text = tTask.name;
        //==============设置进度和领取状态================
        if (tTask.taskTime <= mTask.Num)
        {
            // A count at or above taskTime switches the row to claim and shows 100% without
            // computing a ratio, so Num 7 against taskTime 5 still reads 100%.
            bt_get.gameObject.SetActive(true);
            bt_go.gameObject.SetActive(false);
            lb_percent.text = UIConstValue.Greed + "100%";
        }
        else
        {
            bt_go.gameObject.SetActive(true);
            bt_get.gameObject.SetActive(false);
            // Progress percent rounded to a whole number, e.g. 3 of 8 shows 38%.
            lb_percent.text = UIConstValue.Red + ((float)mTask.Num / (float)tTask.taskTime * 100).ToString("0") + "%";
        }
        // A non-zero State only disables go and leaves claim visible, unlike the achievement
        // overload.
        if (mTask.State == 0)
        {
            bt_go.isEnabled = true;
        }
        else
        {
            bt_go.isEnabled = false;
        }
        // Types other than 4, 1 and 5 set no badge, so a reused row keeps the badge from its
        // previous Init.
        if (task.Type == 4)
        {
            sp_type.spriteName = "ui_ty_qz_z";
            sp_colorBg.spriteName = UIMethod.SetItemColorIcon(4);
            lb_type.text = UIMethod.LoadUIText(40147);
        }
        else if (task.Type == 1)
        {
            sp_type.spriteName = "ui_ty_qz_lv";
            sp_colorBg.spriteName = UIMethod.SetItemColorIcon(2);
            lb_type.text = UIMethod.LoadUIText(40148);
        }
        else if (task.Type == 5)
        {
            sp_type.spriteName = "ui_ty_qz_lan";
            sp_colorBg.spriteName = UIMethod.SetItemColorIcon(3);
            lb_type.text = UIMethod.LoadUIText(40149);
        }
        // Event types 2 and 3 with a target need that section to be among the player's known sections;
        // otherwise the go button is disabled.
        if (tTask.target != 0 && (tTask.eventType == 2 || tTask.eventType == 3))
        {
            // The result replaces the State-based setting above: a matching section enables go
            // even when State is non-zero, and no match disables it.
            bool able = false;
            foreach (Section s in UIGlobal.dungeronData.Sections)
            {
                if (s.SectionId == tTask.target)
                {
                    targe_section = s;
                    able = true;
                    break;
                }
            }
            bt_go.isEnabled = able;
        }
        // Rewards are rebuilt on each call, so repeated Init calls from UITask.UpdateTask or
        // ChangeTask do not stack items.
        CreatItem(tTask.rewards);
    }

    /// <summary>
    /// 成就专用
    /// </summary>
    public void Init(uint achId, uint num, uint state)
    {
        achievementId = achId;
        ConfigsData.TxtTask tTask = ConfigsData.cfg_achievement[achId];
        sp_icon.spriteName = tTask.icon;
        lb_content.text = tTask.desc;
        lb_name.text = tTask.name;
        //==============设置进度和领取状态================
        if (tTask.taskTime <= num)
        {
            bt_get.gameObject.SetActive(true);
            bt_go.gameObject.SetActive(false);
            // A finished achievement shows taskTime over taskTime instead of the real count, so 7
            // of 5 displays 5/5.
            lb_name.text += "(" + UIConstValue.Greed + tTask.taskTime + "/" + tTask.taskTime + "[-])";
        }
        else
        {
            bt_go.gameObject.SetActive(true);
            bt_get.gameObject.SetActive(false);
            lb_name.text += "(" + UIConstValue.Red + num + "/" + tTask.taskTime + "[-])";
        }
        // A non-zero state also hides claim, so a claimed achievement shows neither claim nor go.
        if (state == 0)
        {
            bt_go.isEnabled = true;
        }
        else
        {
            bt_go.isEnabled = false;
            bt_get.gameObject.SetActive(false);
        }
        // Cleared first so a section matched for an earlier achievement does not carry into one
        // without a section target.
        targe_section = null;
        if (tTask.target != 0 && (tTask.eventType == 2 || tTask.eventType == 3))
        {
            // List.Find gives null when no section matches, which is what disables go below.
            targe_section = UIGlobal.dungeronData.Sections.Find(s => s.SectionId == tTask.target);
            if (targe_section == null)
                bt_go.isEnabled = false;
        }
        CreatItem(tTask.rewards);
    }

    /// <summary>
    /// Old items are destroyed before new ones are spawned, one per reward entry; an empty list
    /// leaves the row with no items.
    /// </summary>
    void CreatItem(List<ConfigsData.TxtTaskRewards> res)
    {
        foreach (GameObject obj in goList)
        {
            Destroy(obj);
        }
        goList.Clear();
        msgList.Clear();
        foreach (ConfigsData.TxtTaskRewards r in res)
        {
            GameObject go = NGUITools.AddChild(itemGrid.gameObject, go_item);
            goList.Add(go);
            UIItemBase itemBase = go.GetComponent<UIItemBase>();
            msgList.Add(itemBase);
            itemBase.itemId = r.id;
            itemBase.itemNum = r.value;
            itemBase.Init();
            // Set after Init so the count label reads as a multiplier, e.g. ×5, whatever
            // UIItemBase.Init wrote there.
            itemBase.lb_num.text = "×" + r.value;
        }
        // Items are placed manually 120 units apart rather than through the grid's layout.
        for (int i = 0; i < goList.Count; i++)
        {
            // Three rewards, for example, sit at x 0, 120 and 240 in itemGrid's local space.
            goList[i].transform.localPosition = new Vector3(i * 120, 0, 0);
        }
    }

    void OnGoUI()
    {
        uint eventType = 0;
        uint target = 0;
        // The same eventType and target fields are read from whichever table matches the row's
        // mode.
        if (task != null)
        {
            eventType = ConfigsData.cfg_task[task.TaskId].eventType;
            target = ConfigsData.cfg_task[task.TaskId].target;
        }
        else
        {
            eventType = ConfigsData.cfg_achievement[achievementId].eventType;
            target = ConfigsData.cfg_achievement[achievementId].target;
        }
        // Event type picks the screen to jump to; types 11 and any above 21 do nothing.
        switch (eventType)
        {
            case 1: StartCoroutine(UIQuickEnter.EnterAltar(0.02f));//祈愿
                break;
            case 2:
                // Uses the section found in Init; if none matched, the go button is disabled.
                if (target != 0)
                {
                    // If the section screen is already open, it is reused by closing the task
                    // screen and reinitialising the section screen with the matched section.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                    {
                        // When the section screen is already open, this one closes and that screen
                        // is reinitialised instead of opening a new one.
                        UIManager.mUIScript[UITask.instance.GetType().Name].Exit();
                        UIDungeonSection.instance.Init(targe_section);
                    }
                    else
                        UIQuickEnter.EnterDungeonSection(targe_section);
                }
                else
                    StartCoroutine(UIQuickEnter.EnterDungeon(0.001f, true));//普通副本
                break;
            case 3:
                // Elite dungeons need openHardFB; otherwise only a tip is shown and no screen
                // opens.
                if (UIGlobal.openHardFB)
                {
                    if (target != 0)
                    {
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                        {
                            UIManager.mUIScript[UITask.instance.GetType().Name].Exit();
                            UIDungeonSection.instance.Init(targe_section);
                        }
                        else
                            UIQuickEnter.EnterDungeonSection(targe_section);
                    }
                    else
                        StartCoroutine(UIQuickEnter.EnterDungeon(0.001f, false));//精英副本
                }
                else
                {
                    UIBoxManager.instance.CommonTips("精英副本还未开启！");
                }
                break;
            // Types 4 and 7 both open the arena, and 6 and 18 both open the city.
            case 4: StartCoroutine(UIQuickEnter.EnterArena(0.001f));
                break;
            case 5: StartCoroutine(UIQuickEnter.EnterActivityFB(0.001f));//活动副本
                break;
            case 6: StartCoroutine(UIQuickEnter.EnterCity(0.001f));
                break;
            case 7: StartCoroutine(UIQuickEnter.EnterArena(0.001f));
                break;
            case 8: StartCoroutine(UIQuickEnter.EnterHerosArms(0.001f));
                break;
            case 9: StartCoroutine(UIQuickEnter.EnterHero(0.001f));
                break;
            case 10: StartCoroutine(UIQuickEnter.EnterHero(0.001f));
                break;
            case 11:
                break;
            case 12: StartCoroutine(UIQuickEnter.EnterBoss(0.001f));
                break;
            case 13: StartCoroutine(UIQuickEnter.EnterBoss(0.001f));
                break;
            case 14:
                // These cases only show a numbered text tip instead of navigating.
                UIBoxManager.instance.CommonTips(12113);
                break;
            case 15:
                UIBoxManager.instance.CommonTips(12114);
                break;
            case 16:
                UIBoxManager.instance.CommonTips(12114);
                break;
            case 17:
                UIQuickEnter.EnterEqIntesify();
                break;
            case 18:
                StartCoroutine(UIQuickEnter.EnterCity(0.001f));
                break;
            case 19:
                UIBoxManager.instance.CommonTips(12115);
                break;
            case 20:
                StartCoroutine(UIQuickEnter.EnterHerosArms(0.001f));
                break;
            case 21:
                StartCoroutine(UIQuickEnter.EnterTeamPvp(0.001f, false));
                break;
        }
    }

    void OnGet()
    {
        if (task != null)
        {
            // Only the request is sent here; UITask.FinishTask removes the row by TaskId.
            NetworkMgr.m_pSend.SEND_CG_REQ_FINISH_TASK(task.TaskId);
        }
        else
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_ACHIEVEMENT(achievementId);
        }
    }


    /// <summary>
    /// References are nulled so the destroyed row holds nothing; goList is null afterwards, so
    /// CreatItem must not run on this object again.
    /// </summary>
    void OnDestroy()
    {
        sp_icon = null;
        lb_content = null;
        lb_name = null;
        bt_go = null;
        bt_get = null;
        task = null;
        sp_type = null;
        go_item = null;
        itemGrid = null;
        sp_msg = null;
        lb_type = null;
        goList = null;
        msgList = null;
        targe_section = null;
        lb_percent = null;
    }
}
