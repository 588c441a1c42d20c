/*
 * Shows or hides the main screen's entry buttons from player level, activity time windows, the
 * quiz answer state, the task list and gentry flags, then has the grid lay out the buttons again.
 * Awake publishes a static instance so other code can call UpdateButton later, and Start runs it
 * once. The gentry method ends with the grid reposition, so it is called last.
 */
using System;
using UnityEngine;

public class UISetMainButton : MonoBehaviour
{
	public UIEnterButton buttons;

    /// <summary>
    /// Set in Awake; if several copies exist, the one woken last is kept.
    /// </summary>
    public static UISetMainButton instance;

	public UIGrid grid;

	void Awake()
	{
        instance = this;
	}

	void Start()
	{
        UpdateButton();
	}

    public void UpdateButton()
    {
        //TownCity
        //Boss
        //Campfight
        
		buttons.bt_city.gameObject.SetActive(CheckLv(UIConstValue.ActionEvent.CITY));
		buttons.bt_boss.gameObject.SetActive(CheckLv(UIConstValue.ActionEvent.BOSS));
		buttons.bt_campFight.gameObject.SetActive(CheckLv(UIConstValue.ActionEvent.CAMPFIGHT));
        
        //CheckerboardActititis
        //HeroGrowUpActivities
        //DailQuiz

		buttons.bt_checkerboard.gameObject.SetActive(UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CHECKERBOARD));
        buttons.bt_heroGrowUp.gameObject.SetActive(UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.HEROGROWUP));

        // The quiz button needs both the opening level and an Answer value of 0; any other value
        // hides it.
        if(CheckLv(UIConstValue.ActionEvent.DAILYQUIZ))
        {
		    if (UIGlobal.playerdata.Answer == 0)
		    {
                buttons.bt_dailyQuiz.gameObject.SetActive(true);
            }
            else
            {
                buttons.bt_dailyQuiz.gameObject.SetActive(false);
            }
        }
        else
        {
            buttons.bt_dailyQuiz.gameObject.SetActive(false);
        }


        HeroGrowUp();
        OpenGentryAddGentryActivity();
    }


    /// <summary>
    /// 英雄培养
    /// </summary>
    void HeroGrowUp()
    {
        Msg.Task currentTask = null;
        foreach (Msg.Task task in UIGlobal.taskData.Tasks)
        {
            // Stops at the first task of type 6; the button shows only if the list holds at least
            // one such task.
            if (task.Type == 6)
            {
                currentTask = task;
                break;
            }
        }

        if (currentTask != null)
        {
            buttons.bt_heroGrowUp.gameObject.SetActive(true);
        }
        else
        {
            buttons.bt_heroGrowUp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 开放小贵族和添加小贵族活动
    /// </summary>
    public void OpenGentryAddGentryActivity()
    {
        if (CheckLv(UIConstValue.ActionEvent.GENTRYACTIVITY))
        {
            if (UIGlobal.activityInfo.Opengentry == 0 && UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.OpenGentry))
            {
                buttons.bt_gentryOpen.gameObject.SetActive(true);
            }
            else
            {
                buttons.bt_gentryOpen.gameObject.SetActive(false);
            }

            if (UIGlobal.activityInfo.Dategentry == 0 && UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.GENTRYACTIVITY))
            {
                buttons.bt_gentryActivity.gameObject.SetActive(true);
            }
            else
            {
                buttons.bt_gentryActivity.gameObject.SetActive(false);
            }
        }
        else
        {
            buttons.bt_gentryOpen.gameObject.SetActive(false);
            buttons.bt_gentryActivity.gameObject.SetActive(false);
        }

        // Makes the UIGrid reposition its children on its next update, after all the buttons above
        // have been toggled.
        grid.repositionNow = true;
    }

    bool CheckLv(UIConstValue.ActionEvent eve)
    {
        // Indexes the opening-level table by the event's numeric value; for example, level 10
        // against a configured 12 returns false, while level 12 returns true.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[(uint)eve].lv)
        {
            return true;
        }

        return false;
    }
}
