/*
 * Shows one step of the hero growth task chain, chosen by taskId: its description, up to four
 * reward items and the claim state. Init stores the player's current chain task and calls
 * SetState, which compares that task's id with taskId to show the step as claimable, in progress,
 * not reached or claimed. Online-time steps refresh a countdown every second through UpdateOnLine
 * until it runs out. OnGet asks the server to finish the current task.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroGrowUpMsg : MonoBehaviour 
{
	public List<UIItemBase> items;
	public UILabel lb_desc;
	public UIButton bt_get;
    public UILabel lb_get;
	public UISprite sp_hasGet;
	public UISprite sp_star;
	public UISprite sp_color;
	public UISprite sp_heroIcon;
    public UISprite sp_advaceLv;
	/// <summary>
	/// Not assigned in this class; it picks this step's row in cfg_task.
	/// </summary>
	public int taskId;

	/// <summary>
	/// The player's current task in the chain, or null when no task of type HeroGrowUp is found.
	/// </summary>
	Task mTask;
	// Use this for initialization
	void Start () {
		EventDelegate.Add(bt_get.onClick,OnGet);
	}
	
	public void Init(Task task)
    {
		mTask = task;
        ConfigsData.TxtTask cfg = ConfigsData.cfg_task[(uint)taskId];
        if (cfg.eventType == (uint)TaskConfig.OnLine)
        {
            // Cancelling before restarting keeps a single countdown when Init runs again.
            CancelInvoke("UpdateOnLine");
            InvokeRepeating("UpdateOnLine", 0, 1);
        }
        else
        {
            lb_desc.text = cfg.desc;
        }

        // Only the first reward id in the config is used.
        List<ConfigsData.TxtReward> rewards = UIMethod.GetReward(cfg.rewards[0].id, UIMethod.RewardType.OTHER);
        for (int i = 0; i < rewards.Count; i++)
        {
            items[i].itemId = rewards[i].itemId;
            items[i].itemNum = rewards[i].num;
            items[i].Init();
        }
        // Hides slots from index 3 down to the reward count, which assumes four slots; e.g. 2
        // rewards hide slots 3 and 2.
        for (int i = 3; i >= rewards.Count; i--) 
        {
            items[i].gameObject.SetActive(false);
        }
        SetState();
	}

    void UpdateOnLine()
    {
        ConfigsData.TxtTask cfg = ConfigsData.cfg_task[(uint)taskId];
        ActControl a = UIMethod.GetActControlsTime(UIConstValue.ActivityEvent.HEROGROWUP);
        // The countdown starts at the later of the activity start and the player's registration
        // time.
        uint startTimer = a.StartTime > UIGlobal.playerdata.RegTime ? a.StartTime : UIGlobal.playerdata.RegTime;
        // E.g. taskTime 7200 and 3661 seconds elapsed leave 3539, shown as 00:58:59.
        int time = (int)(cfg.taskTime - (UITimer.second - startTimer));
        if (time > 0)
        {
            lb_desc.text = cfg.desc + UIConstValue.Greed + " " + (time / 3600).ToString("00") + ":" + (time % 3600 / 60).ToString("00") + ":" + (time % 3600 % 60).ToString("00");
        }
        else
        {
            lb_desc.text = cfg.desc;
            CancelInvoke("UpdateOnLine");
        }
    }

    public void UpdateTask()
    {
        // Null afterwards means the player has no HeroGrowUp task left.
        mTask = null;
        foreach (Task t in UIGlobal.taskData.Tasks)
        {
            if (t.Type == (uint)TaskConfig.HeroGrowUp)
            {
                mTask = t;
                break;
            }
        }
    }

    public void SetState()
    {
        // With no chain task left, the step shows as claimed, with the hero's color, icon, advance
        // level and star.
        if (mTask == null)
        {
            bt_get.gameObject.SetActive(false);
            sp_hasGet.gameObject.SetActive(true);

            uint heroId = uint.Parse(ConfigsData.cfg_task[(uint)taskId].icon);
            ConfigsData.Hero h = ConfigsData.cfg_hero[heroId];
            sp_color.spriteName = SetColor(h.color);
            UIMethod.SetHeroIcon(h.icon, sp_heroIcon);
            sp_advaceLv.spriteName = UIMethod.SetHeroAdvancedLv(h.quality);
            sp_star.spriteName = UIMethod.SetHeroStar(h.quality);
            return;
        }
        ConfigsData.TxtTask cfg = ConfigsData.cfg_task[(uint)taskId];
        if (mTask.TaskId == (uint)taskId)
        {
            // The task's Num is compared with taskTime as the step's target.
            if (mTask.Num >= cfg.taskTime)
            {
                // If the state is neither value, the widgets keep what they showed before.
                if (mTask.State == (int)HeroGrowUp.DoneNoGet)
                {
                    bt_get.gameObject.SetActive(true);
                    bt_get.isEnabled = true;
                    lb_get.text = UIMethod.LoadUIText(52025);
                    sp_hasGet.gameObject.SetActive(false);
                }
                else if (mTask.State == (int)HeroGrowUp.DoneAlreadyGet)
                {
                    bt_get.gameObject.SetActive(false);
                    sp_hasGet.gameObject.SetActive(true);

                    uint heroId = uint.Parse(ConfigsData.cfg_task[(uint)taskId].icon);
                    ConfigsData.Hero h = ConfigsData.cfg_hero[heroId];
                    sp_color.spriteName = SetColor(h.color);
                    sp_advaceLv.spriteName = UIMethod.SetHeroAdvancedLv(h.quality);
                    UIMethod.SetHeroIcon(h.icon, sp_heroIcon);
                }
            }
            else
            {
                bt_get.gameObject.SetActive(true);
                bt_get.isEnabled = false;
                lb_get.text = UIMethod.LoadUIText(52026);
                sp_hasGet.gameObject.SetActive(false);
            }

        }
        else if (mTask.TaskId > (uint)taskId)
        {
            bt_get.gameObject.SetActive(false);
            sp_hasGet.gameObject.SetActive(true);
            uint heroId = uint.Parse(ConfigsData.cfg_task[(uint)taskId].icon);
            ConfigsData.Hero h = ConfigsData.cfg_hero[heroId];
            sp_color.spriteName = SetColor(h.color);
            sp_advaceLv.spriteName = UIMethod.SetHeroAdvancedLv(h.quality);
            UIMethod.SetHeroIcon(h.icon, sp_heroIcon);
            sp_star.spriteName = UIMethod.SetHeroStar(h.quality);
        }
        else
        {
            bt_get.gameObject.SetActive(true);
            bt_get.isEnabled = false;
            lb_get.text = UIMethod.LoadUIText(52026);
            sp_hasGet.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Colors other than Blue and Plus give an empty sprite name.
    /// </summary>
    string SetColor(uint color)
    {
        string sp = string.Empty;
        switch (color)
        {
            case (uint)HeroColor.Blue:
                sp = "ui_shaoycz_lan";
                break;
            case (uint)HeroColor.Plus:
                sp = "ui_shaoycz_zi";
                break;
        }
        return sp;
    }

    void OnGet()
    {
        // The button is enabled only in the DoneNoGet case, where mTask.TaskId equals taskId.
        if(mTask != null)
            NetworkMgr.m_pSend.SEND_CG_REQ_FINISH_TASK(mTask.TaskId);
    }

    void OnDestroy()
    {
        // Stops the repeating countdown so UpdateOnLine no longer runs for this object.
        CancelInvoke("UpdateOnLine");
    }
}
