/*
 * Task list panel with four tab buttons. Each tab filters UIGlobal.taskData.Tasks by type into
 * curTask, sorts it, and creates one UITaskMsg row for each task the player's level allows.
 * OnChange maps the clicked button to stateType, and SetButtonCur rebuilds curTask and runs Init,
 * which replaces every row. UpdateTask, ChangeTask and FinishTask patch single rows by task id.
 * ClickNewTask does a full rebuild when a task's level matches the player's level. go_msg holds
 * the row objects and taskMasList their components, and both are cleared together.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UITask : UIBase
{
    public UIPanel panel;
    public UIGrid grid;
    public GameObject go_taskMsg;

    public static UITask instance;

    public UIButton bt_all;
    public UIButton bt_main;
    public UIButton bt_day;
    public UIButton bt_week;

    public UIToggle tg_all;
    public UIToggle tg_main;
    public UIToggle tg_day;
    public UIToggle tg_week;

    /// <summary>
    /// Selected tab: 1 is every task except type 6, 2 is type 4, 3 is type 1 and 4 is type 5.
    /// </summary>
    private int stateType = 1;

    private UIButton curButton;
    private List<Task> curTask = new List<Task>();
    private List<GameObject> go_msg = new List<GameObject>();

    public List<UITaskMsg> taskMasList = new List<UITaskMsg>();

    void Awake()
    {
        // A second instance is only logged. The newest one replaces the static reference.
        if (instance != null)
        {
            Debuger.LogError(GetType().ToString() + " more than one! at GameObject:" + this.gameObject);
        }
        instance = this;
        UIManager.instance.RegisterUI(this);

    }
    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(bt_all.onClick, OnChange);
        EventDelegate.Add(bt_main.onClick, OnChange);
        EventDelegate.Add(bt_day.onClick, OnChange);
        EventDelegate.Add(bt_week.onClick, OnChange);

    }

    public override void OnEnter()
    {
        SetButtonCur();
    }

    public override void OnExit()
    {
        // Resetting here means the next OnEnter opens on the "all" tab with matching toggles and
        // no leftover rows.
        stateType = 1;
        curButton = bt_all;
        tg_all.value = true;
        tg_day.value = false;
        tg_main.value = false;
        tg_week.value = false;
        foreach (GameObject obj in go_msg)
        {
            Destroy(obj);
        }
        go_msg.Clear();
        taskMasList.Clear();
    }

    void OnChange()
    {
        // Clicking the tab that is already selected does nothing. curButton starts null, so the
        // first click always rebuilds.
        if (curButton == UIButton.current) return;
        curButton = UIButton.current;
        if (UIButton.current == bt_all)
        {
            stateType = 1;
        }
        else if (UIButton.current == bt_main)
        {
            stateType = 2;
        }
        else if (UIButton.current == bt_day)
        {
            stateType = 3;
        }
        else if (UIButton.current == bt_week)
        {
            stateType = 4;
        }
        SetButtonCur();
    }

    public void SetButtonCur()
    {
        curTask.Clear();
        curTask.AddRange(SetCurTask(stateType));
        Init();
    }

    List<Task> SetCurTask(int type)
    {
        List<Task> re = new List<Task>();

        // Any other type value yields an empty list.
        switch (type)
        {
            case 1:
                foreach (Task t in UIGlobal.taskData.Tasks)
                {
                    if (t.Type == 6)
                    {
                        continue;
                    }
                    else
                    {
                        re.Add(t);
                    }
                }
                break;
            case 2:
                foreach (Task t in UIGlobal.taskData.Tasks)
                {
                    if (t.Type == 4)
                    {
                        re.Add(t);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            case 3:
                foreach (Task t in UIGlobal.taskData.Tasks)
                {
                    if (t.Type == 1)
                    {
                        re.Add(t);
                        continue;
                    }
                }
                break;
            case 4:
                foreach (Task t in UIGlobal.taskData.Tasks)
                {
                    if (t.Type == 5)
                    {
                        re.Add(t);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
        }

        return re;
    }

    void Init()
    {
        foreach (GameObject obj in go_msg)
        {
            Destroy(obj);
        }
        go_msg.Clear();
        taskMasList.Clear();
        // Type 4 tasks sort first. Within type 4, and among all other types, tasks sort by
        // descending progress Num / taskTime. For example, 3 of 5 (0.6) comes before 1 of 2 (0.5).
        // Ties among non-type-4 tasks fall back to ascending Type.
        curTask.Sort((Task t1, Task t2) =>
        {
            if (t1.Type == 4 && t2.Type == 4)
            {
                return ((float)t2.Num / (float)ConfigsData.cfg_task[t2.TaskId].taskTime).CompareTo((float)t1.Num / (float)ConfigsData.cfg_task[t1.TaskId].taskTime);
            }
            else if (t1.Type == 4 || t2.Type == 4)
            {
                return t1.Type == 4 ? -1 : 1;
            }
            else
            {
                if (((float)t2.Num / (float)ConfigsData.cfg_task[t2.TaskId].taskTime).CompareTo((float)t1.Num / (float)ConfigsData.cfg_task[t1.TaskId].taskTime) == 0)
                {
                    return t1.Type.CompareTo(t2.Type);
                }
                return ((float)t2.Num / (float)ConfigsData.cfg_task[t2.TaskId].taskTime).CompareTo((float)t1.Num / (float)ConfigsData.cfg_task[t1.TaskId].taskTime);
            }
        });
        foreach (Task task in curTask)
        {
            // Tasks above the player's level get no row, so later UpdateTask or FinishTask calls
            // for them find nothing.
            if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_task[task.TaskId].lv)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, go_taskMsg);
                UITaskMsg msg = go.GetComponent<UITaskMsg>();
                msg.Init(task);
                taskMasList.Add(msg);
                go_msg.Add(go);
            }
        }
        // Resets the scroll position to the top of the list after a rebuild.
        panel.clipOffset = Vector2.zero;
        panel.transform.localPosition = Vector3.zero;
        grid.repositionNow = true;
    }

    public void UpdateTask(Task task)
    {
        // Refreshes the first row with the same task id. If there is no matching row, nothing
        // happens.
        foreach (UITaskMsg tMsg in taskMasList)
        {
            if (tMsg.task.TaskId == task.TaskId)
            {
                tMsg.Init(task);
                break;
            }
        }
    }

    public void ChangeTask(Task task)
    {
        // Type 4 tasks are skipped. For other tasks, the row showing this task's Pretask is
        // switched over to the new task.
        if (task.Type == 4)
            return;
        foreach (UITaskMsg tMsg in taskMasList)
        {
            if (task.Pretask == tMsg.task.TaskId)
            {
                tMsg.task = task;
                tMsg.Init(task);
                break;
            }
        }
    }

    public void FinishTask(Task task)
    {
        foreach (UITaskMsg tMsg in taskMasList)
        {
            if (tMsg.task.TaskId == task.TaskId)
            {
                // The break after removing matters, because changing taskMasList while a foreach
                // is still running over it throws InvalidOperationException.
                go_msg.Remove(tMsg.gameObject);
                Destroy(tMsg.gameObject);
                taskMasList.Remove(tMsg);
                break;
            }
        }
        grid.repositionNow = true;
    }

    public void ClickNewTask()
    {
        foreach (Task t in curTask)
        {
            // Only an exact level match triggers the rebuild, which brings in tasks that unlock at
            // the level just reached.
            if (UIGlobal.playerdata.Lv == ConfigsData.cfg_task[t.TaskId].lv)
            {
                SetButtonCur();
                return;
            }
        }

    }


    void SetNull()
    {
        panel = null;
        grid = null;
        go_taskMsg = null;
    }

    void OnDestroy()
    {
        if (UIManager.instance != null)
            UIManager.instance.UnRegisterUI(this.GetType().Name);

        instance = null;
        SetNull();
    }
}
