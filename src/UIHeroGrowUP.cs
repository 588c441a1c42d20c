/*
 * Shows the hero growth task screen: a hero card and title from task 6001's config, plus a row of
 * UIHeroGrowUpMsg entries. OnEnter finds the player's first task of type HeroGrowUp, which may be
 * null, and hands it to every entry. UpdateMsgState later has each entry look the task up again
 * and redraw its state.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroGrowUp : UIBase
{
    public static UIHeroGrowUp instance;
    public UITexture tx_hero;

    public List<UIHeroGrowUpMsg> msgs;

    /// <summary>
    /// Config row used for the card and title; its icon field holds the hero id.
    /// </summary>
    const uint taskId = 6001;

    public UILabel lb_title;

    private void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }
    private void Init()
    {
        Task task = null;
        foreach (Task t in UIGlobal.taskData.Tasks)
        {
            if (t.Type == (uint)TaskConfig.HeroGrowUp)
            {
                task = t;
                break;
            }
        }

        // uint.Parse throws if the icon field is not a number.
        uint heroId = uint.Parse(ConfigsData.cfg_task[taskId].icon);
        DownLoadManager.instance.SetHeroCard(tx_hero, heroId);
        tx_hero.transform.localPosition = ConfigsData.cfg_hero[heroId].pos;
        lb_title.text = ConfigsData.cfg_task[taskId].name;

        foreach (var item in msgs)
        {
            item.Init(task);
        }
    }

    public override void OnEnter()
    {
        Init();
    }

    public override void OnExit()
    {
    }

    public void UpdateMsgState()
    {
        foreach(var item in msgs)
        {
            item.UpdateTask();
            item.SetState();
        }
    }

    void SetNull()
    {
        tx_hero = null;
    }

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
