/*
 * Builds a scrolling list of achievement rows from the achievement config and merges in the
 * player's progress from UIGlobal.achievementData. Init destroys any rows from an earlier visit,
 * then creates one UITaskMsg per config entry in sorted order. It keeps both the row objects and
 * their components, so UpdateAchievement can refresh a single row in place and OnExit can tear the
 * rows down.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAchievement : UIBase
{
	public UIPanel panel;

	public UIGrid grid;

	public GameObject go_taskMsg;

	public static UIAchievement instance;

	private List<GameObject> go_msg = new List<GameObject>();
	public List<UITaskMsg> taskMasList = new List<UITaskMsg>();

	private void Awake()
	{
		// A second instance only logs an error; the newer one still replaces the static reference.
		if (instance != null)
		{
			Debuger.LogError(GetType().ToString() + " more than one! at GameObject:" + base.gameObject);
		}
		instance = this;
		UIManager.instance.RegisterUI(this);
	}

	protected override void Start()
	{
		base.Start();
	}

	public override void OnEnter()
	{
		Init();
	}

	public override void OnExit()
	{
		foreach (GameObject t in go_msg)
		{
			Destroy(t);
		}
		go_msg.Clear();
		taskMasList.Clear();
	}

	public void Init()
	{
		foreach (GameObject t in go_msg)
		{
			Destroy(t);
		}
		go_msg.Clear();
		taskMasList.Clear();
		List<Msg.Achievement> list = new List<Msg.Achievement>();
		foreach (KeyValuePair<uint, ConfigsData.TxtTask> item in ConfigsData.cfg_achievement)
		{
			// A config entry with no server record gets zero progress and state 0. Server records
			// whose id is not in the config are never shown, and with no break the last matching
			// record wins.
			bool flag = false;
			Msg.Achievement achievement = new Msg.Achievement();
			foreach (Msg.Achievement aDataAche in UIGlobal.achievementData.Aches)
			{
				if (item.Key == aDataAche.AchId)
				{
					achievement = aDataAche;
					flag = true;
				}
			}
			if (!flag)
			{
				achievement.AchId = item.Key;
				achievement.Num = 0u;
				achievement.State = 0u;
			}
			list.Add(achievement);
		}
		// Sorts by State ascending. Within one state, entries whose Num has reached taskTime come
		// first: Num 5 of taskTime 5 sorts before Num 2 of taskTime 5.
		list.Sort((Msg.Achievement a, Msg.Achievement b) =>
	{
	if (a.State > b.State)
	{
	return 1;
	}
	if (a.State < b.State)
	{
	return -1;
	}
	int num = ConfigsData.cfg_achievement[a.AchId].taskTime <= a.Num ? 1 : 0;
	int num2 = ConfigsData.cfg_achievement[b.AchId].taskTime <= b.Num ? 1 : 0;
	if (num > num2)
	{
	return -1;
	}
	if (num < num2)
	{
	return 1;
	}
	return 0;
	}
	);
		foreach (Msg.Achievement item2 in list)
		{
			GameObject gameObject = NGUITools.AddChild(grid.gameObject, go_taskMsg);
			UITaskMsg component = gameObject.GetComponent<UITaskMsg>();
			component.Init(item2.AchId, item2.Num, item2.State);
			taskMasList.Add(component);
			go_msg.Add(gameObject);
		}
		// Moves the clipped panel back to its origin so a rebuilt list does not keep the old
		// scroll offset.
		panel.clipOffset = Vector2.zero;
		panel.transform.localPosition = Vector3.zero;
		grid.repositionNow = true;
	}

	public void UpdateAchievement(Msg.Achievement ach)
	{
		foreach (UITaskMsg tasMas in taskMasList)
		{
			// Only the first row with the matching id is refreshed; an unknown id changes nothing.
			if (tasMas.achievementId == ach.AchId)
			{
				tasMas.Init(ach.AchId, ach.Num, ach.State);
				break;
			}
		}
	}

	private void SetNull()
	{
		panel = null;
		grid = null;
		go_taskMsg = null;
		go_msg = null;
		taskMasList = null;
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
