/*
 * Runs the chapter detail screen: section rows, power, chapter name, minimap, rune icon and three
 * score-gated reward boxes. OnEnter calls Init(Chapter) directly, or Init(Section) when curSection
 * is set. Init(Section) finds the owning chapter in dungeronData, builds it, and marks that
 * section with a guide object, scrolling it into view after 0.4s. Box state comes from bits of
 * curChapter.Reward and from the chapter score compared with config thresholds. ShowRewards fills
 * the popup for the clicked box, and OnGetReward sends the claim. Update methods let other code
 * push fresh server data into the open screen.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIDungeonSection : UIBase 
{
	public static UIDungeonSection instance;
	//副本界面
	public UILabel lb_chapterName;
	public UITexture tex_nimiMap;

	public GameObject ui_section;
	public GameObject go_guide;
	public UILabel lb_power;
	public UIButton bt_team;
	public UIButton bt_task;

	public GameObject go_teamIcon;
	public GameObject go_taskIcon;

	public UIGrid grid;
	public GameObject go_section;

	/// <summary>
	/// Set from outside to open the screen on a section. Init(Section) consumes it and clears it.
	/// </summary>
	public Msg.Section curSection;
	public Msg.Chapter curChapter;

	public UIPanel sectionPanel;

	public UIButton bt_box1;
	public UISprite sp_box1;
	public GameObject go_box1Anim;
	public UILabel lb_needScore1;

	public UIButton bt_box2;
	public UISprite sp_box2;
	public GameObject go_box2Anim;
	public UILabel lb_needScore2;

	public UIButton bt_box3;
	public UISprite sp_box3;
	public GameObject go_box3Anim;
	public UILabel lb_needScore3;

	public UILabel lb_allScores;
	public UILabel lb_curScores;

	public GameObject ui_getReward;
	public UIButton bt_getReward;
	public UIGrid rewardGrid;
	public GameObject go_rewardItem;
	public UIButton bt_exitReward;

	public UILabel lb_desc;

	public GameObject go_rune;
	public UISprite sp_rune;

	/// <summary>
	/// Row components, kept parallel to sectionGoList; both are emptied by Del.
	/// </summary>
	[HideInInspector]
	public List<UISectionMsg> sectionMsgList = new List<UISectionMsg>();
	List<GameObject> sectionGoList = new List<GameObject>();

	List<GameObject> rewardItems = new List<GameObject>();

	/// <summary>
	/// Box 1 to 3 last opened in ShowRewards. OnGetReward sends it, and needScore is its score
	/// threshold.
	/// </summary>
	uint boxIndex = 1;
	uint needScore;

	/// <summary>
	/// The section row holding the guide object, read later by the delayed SetGuidePanel.
	/// </summary>
	UISectionMsg guideSectionMsg;
	
	void Awake()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);

	}
	
	// Use this for initialization
	protected override void Start () 
	{
		// The three box buttons all call ShowRewards, which tells them apart through
		// UIButton.current. bt_exit is hooked as well as the local buttons.
		base.Start();
		EventDelegate.Add(bt_exit.onClick,OnExit);
		EventDelegate.Add(bt_task.onClick,OnTask);
		EventDelegate.Add(bt_team.onClick,OnTeam);
		EventDelegate.Add(bt_box1.onClick,ShowRewards);
		EventDelegate.Add(bt_box2.onClick,ShowRewards);
		EventDelegate.Add(bt_box3.onClick,ShowRewards);

		EventDelegate.Add(bt_exitReward.onClick,OnExitReward);
		EventDelegate.Add(bt_getReward.onClick,OnGetReward);

	}

	void ShowInfo()
	{

	}



	/// <summary>
	/// A pending curSection takes priority; otherwise the screen rebuilds for curChapter.
	/// </summary>
	public override void OnEnter ()
	{
		if(curSection == null)
		{
			Init(curChapter);
		}
		else
		{
			Init(curSection);
		}
		
	}

	/// <summary>
	/// curChapter must be assigned first, because CreatedSectionMsg, ShowBox, the score labels and
	/// SearchRune all read it. The panel is reset to the top so that scroll from a previous chapter
	/// does not carry over.
	/// </summary>
	public void Init(Msg.Chapter ch)
	{
		curChapter = ch;
		
		UpdatePower();
		sectionPanel.transform.localPosition = Vector3.zero;
		sectionPanel.clipOffset = Vector2.zero;
		CreatedSectionMsg();
		
		lb_chapterName.text = ConfigsData.cfg_FB_Chapter[curChapter.ChapterId].name;
		tex_nimiMap.mainTexture = UIMethod.SearchChapterMiniMapTexture(curChapter.ChapterId);
		
		SetTeamSign();
		SetTaskSign();
		
		ShowBox();

		lb_allScores.text = UIMethod.ChapterAllScores(curChapter.ChapterId).ToString();
		lb_curScores.text = UIMethod.CurChapterAllScore(curChapter.ChapterId).ToString();

		SearchRune(ch);
	}
	
	/// <summary>
	/// Matches the section's config id_Chapter against the player's chapters. If none matches,
	/// nothing is rebuilt and only a log is written. curSection is cleared in every case, so the
	/// next OnEnter goes by chapter.
	/// </summary>
	public void Init(Msg.Section se)
	{
		UIModelManager.instance.Hide();
		bool isFind = false;
		foreach(Chapter c in UIGlobal.dungeronData.Chapters)
		{
			if(ConfigsData.cfg_FB_Section[se.SectionId].id_Chapter == c.ChapterId)
			{
				curChapter = c;
				isFind = true;
				break;
			}
		}
		if(isFind)
		{
			Init(curChapter);
			foreach(UISectionMsg m in sectionMsgList)
			{
				if(m.section.SectionId == se.SectionId)
				{
					NGUITools.AddChild(m.gameObject,instance.go_guide);
					guideSectionMsg = m;
					// The delay lets the grid, flagged with repositionNow, lay the rows out before
					// SetGuidePanel reads the row's position.
					Invoke("SetGuidePanel",0.4f);
					break;
				}
			}
		}
		else
		{
			Debuger.Log("此section没开通");
		}


		curSection = null;
	}

	/// <summary>
	/// If the guided row sits at or below -375, the panel scrolls so that the row appears at -375.
	/// For example, row y -600 gives panel y 225 and clip offset -225. Rows higher up leave the
	/// panel untouched.
	/// </summary>
	void SetGuidePanel()
	{
		if(guideSectionMsg.transform.localPosition.y <= -375)
		{
			sectionPanel.transform.localPosition = new Vector3(0,-375-guideSectionMsg.transform.localPosition.y,0);
			sectionPanel.clipOffset = new Vector2(0,guideSectionMsg.transform.localPosition.y+375);
		}
		
	}

	/// <summary>
	/// Keys of cfg_openRune are section ids. The first key whose section belongs to this chapter
	/// shows that rune's icon; otherwise the rune object is hidden.
	/// </summary>
	void SearchRune(Msg.Chapter ch)
	{

		foreach(KeyValuePair<uint ,ConfigsData.TxtOpenRune> kvp in ConfigsData.cfg_openRune)
		{
			if(ConfigsData.cfg_FB_Section[kvp.Key].id_Chapter == ch.ChapterId)
			{
				go_rune.SetActive(true);
				sp_rune.spriteName = ConfigsData.cfg_runeSkill[kvp.Value.runeId].icon;
				return;
			}
		}
		go_rune.SetActive(false);
	}

	/// <summary>
	/// Destroys the section rows and hides the rune and all three boxes. ShowBox later reactivates
	/// the boxes that have rewards.
	/// </summary>
	private void Del()
	{
		foreach(GameObject go in sectionGoList)
		{
			Destroy(go);
		}
		sectionMsgList.Clear();
		sectionGoList.Clear();
		go_rune.SetActive(false);

		bt_box1.gameObject.SetActive(false);
		bt_box2.gameObject.SetActive(false);
		bt_box3.gameObject.SetActive(false);
	}

	public override void OnExit ()
	{
		Del();

		UIModelManager.instance.Show();
	}

	/// <summary>
	/// Collects this chapter's sections from dungeronData in server order, then spawns rows in
	/// reverse, so the last listed section is the first child in the grid. Each row's config entry
	/// is found by scanning cfg_FB_Section for the matching key.
	/// </summary>
	private void CreatedSectionMsg()
	{
		Del();

		List<Msg.Section> curSections = new List<Msg.Section>();
		foreach(Msg.Section se in UIGlobal.dungeronData.Sections)
		{

			if(curChapter.ChapterId == ConfigsData.cfg_FB_Section[se.SectionId].id_Chapter)
			{
				curSections.Add(se);
			}
		}
		for(int i = curSections.Count -1;i>=0 ;i --)
		{
			GameObject clone = NGUITools.AddChild(grid.gameObject,go_section);
			sectionGoList.Add(clone);
			UISectionMsg m = clone.GetComponent<UISectionMsg>();
			sectionMsgList.Add(m);
			m.section = curSections[i];
			foreach(KeyValuePair < uint ,ConfigsData.FB_Section > kvp in ConfigsData.cfg_FB_Section)
			{
				if(kvp.Key == curSections[i].SectionId)
				{
					m.localSection = kvp;
					m.SetLocalInfo();
				}
			}
			m.Init();
		}
		
		grid.repositionNow = true;
	}
	
	/// <summary>
	/// A nonzero GetBinary bit for box n selects the second sprite name, and CanGetReward treats
	/// the same bit as blocking a claim. A box is shown only when its config reward id is nonzero,
	/// and its animation marks it as claimable. All three threshold labels are written even for
	/// hidden boxes.
	/// </summary>
	public void ShowBox()
	{
		sp_box1.spriteName = UIMethod.GetBinary(curChapter.Reward,1) == 0 ?  "ui_fbzml_mbx_gb" : "ui_fbzml_mbx_dk";
		sp_box2.spriteName = UIMethod.GetBinary(curChapter.Reward,2) == 0 ?  "ui_fbzml_ybx_gb" : "ui_fbzml_ybx_dk";
		sp_box3.spriteName = UIMethod.GetBinary(curChapter.Reward,3) == 0 ?  "ui_fbzml_jbx_gb" : "ui_fbzml_jbx_dk";
		
		ConfigsData.FB_Chapter cpt = ConfigsData.cfg_FB_Chapter[curChapter.ChapterId];
		
		if(cpt.rewards10 != 0)
		{
			bt_box1.gameObject.SetActive(true);
			go_box1Anim.SetActive(CanGetReward(1));
		}
		else
		{
			bt_box1.gameObject.SetActive(false);
		}
		
		
		if(cpt.rewards20 != 0)
		{
			bt_box2.gameObject.SetActive(true);
			go_box2Anim.gameObject.SetActive(CanGetReward(2));
		}
		else
		{
			bt_box2.gameObject.SetActive(false);
		}
		
		
		if(cpt.rewards30 != 0)
		{
			bt_box3.gameObject.SetActive(true);
			go_box3Anim.gameObject.SetActive(CanGetReward(3));
		}
		else
		{
			bt_box3.gameObject.SetActive(false);
		}
		
		
		lb_needScore1.text = cpt.demand10.ToString();
		lb_needScore2.text = cpt.demand20.ToString();
		lb_needScore3.text = cpt.demand30.ToString();
	}

	/// <summary>
	/// Clears the previous popup items first. The box is chosen by UIButton.current; if no box
	/// button matches, boxIndex and needScore keep their last values. The claim button is enabled
	/// only when CanGetReward passes.
	/// </summary>
	public void ShowRewards()
	{
		OnExitReward();

		ConfigsData.FB_Chapter cpt = ConfigsData.cfg_FB_Chapter[curChapter.ChapterId];

		List<ConfigsData.TxtReward> rewards = new List<ConfigsData.TxtReward>();

		if(UIButton.current == bt_box1)
		{
			boxIndex = 1;
			needScore = cpt.demand10;
		}
		else if(UIButton.current == bt_box2)
		{
			boxIndex = 2;
			needScore = cpt.demand20;
		}
		else if(UIButton.current == bt_box3)
		{
			boxIndex = 3;
			needScore = cpt.demand30;
		}
		
		lb_desc.text = UIConstValue.Orange+ UIMethod.LoadUIText(52005,"[-]"+UIConstValue.Greed+needScore);

		if(boxIndex == 1)
		{
			rewards = UIMethod.GetReward(cpt.rewards10, UIMethod.RewardType.OTHER); 
		}
		else if(boxIndex == 2)
		{
			rewards = UIMethod.GetReward(cpt.rewards20, UIMethod.RewardType.OTHER); 
		}
		else if(boxIndex == 3)
		{
			rewards = UIMethod.GetReward(cpt.rewards30, UIMethod.RewardType.OTHER); 
		}
		
		bt_getReward.isEnabled = CanGetReward((int)(boxIndex)) ? true : false;

		foreach(ConfigsData.TxtReward i in rewards)
		{
			GameObject clone = NGUITools.AddChild(rewardGrid.gameObject,go_rewardItem);
			UIDropItem msg = clone.GetComponent<UIDropItem>();
			msg.itemId = i.itemId;
			msg.itemNum = i.num;

			msg.Init();
			rewardItems.Add(clone);
		}

		rewardGrid.repositionNow = true;
		ui_getReward.SetActive(true);
	}

	/// <summary>
	/// Sends the chapter id and the box last opened in ShowRewards.
	/// </summary>
	void OnGetReward()
	{
		Debuger.Log(boxIndex);
		NetworkMgr.m_pSend.SEND_CG_REQ_CHAPTER_BOX_REWARD(curChapter.ChapterId,boxIndex);
	}
	
	/// <summary>
	/// Returns false if the box's bit in curChapter.Reward is set, or if the chapter's current
	/// score is below the threshold. For example, demand20 of 30 with score 25 fails for box 2. An
	/// index outside 1 to 3 is only checked against the bit.
	/// </summary>
	bool CanGetReward(int boxIndex)
	{
		if(UIMethod.GetBinary(curChapter.Reward,boxIndex) != 0)
		{
			return false;
		}
		ConfigsData.FB_Chapter cpt = ConfigsData.cfg_FB_Chapter[curChapter.ChapterId];
		uint allScores = UIMethod.CurChapterAllScore(curChapter.ChapterId);
		if(boxIndex == 1)
		{
			if( allScores < cpt.demand10 )
			{
				return false;
			}
		}
		else if(boxIndex == 2)
		{
			if(allScores < cpt.demand20)
			{
				return false;
			}
		}
		else if(boxIndex == 3)
		{
			if(allScores < cpt.demand30)
			{
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Destroys the popup's item objects but leaves ui_getReward itself active.
	/// </summary>
	void OnExitReward()
	{
		foreach(GameObject go in rewardItems)
		{
			Destroy(go);
		}
		rewardItems.Clear();
	}

	void OnTask()
	{
		// The coroutine runs on this object, so Unity stops it if the object is disabled or
		// destroyed.
		StartCoroutine( UIQuickEnter.EnterTask(0.02f));
	}

	void OnTeam()
	{
		StartCoroutine(UIQuickEnter.EnterTeam(0.02f));
	}

	public void SetTeamSign()
	{
		go_teamIcon.SetActive(UIMethod.TeamSign());
	}

	public void SetTaskSign()
	{
		go_taskIcon.SetActive(UIMethod.HasTask());
	}

	public void UpdatePower()
	{
		lb_power.text = UIGlobal.playerdata.Power.ToString();
	}
	
	/// <summary>
	/// Swaps in the fresh section data for each matching row and re-inits it.
	/// </summary>
	public void UpdateUISectionMsg(Msg.Section se)
	{
		foreach(UISectionMsg m in sectionMsgList)
		{
			if(se.SectionId == m.section.SectionId)
			{
				m.section = se;
				m.Init();
			}
		}
	}
	
	/// <summary>
	/// Only refreshes the curChapter reference; the boxes and score labels change only when ShowBox
	/// or Init runs again.
	/// </summary>
	public void UpdateChapter()
	{
		for(int i = 0;i < UIGlobal.dungeronData.Chapters.Count ;i ++)
		{
			if(curChapter.ChapterId == UIGlobal.dungeronData.Chapters[i].ChapterId)
			{
				curChapter = UIGlobal.dungeronData.Chapters[i];
				break;
			}
		}
	}


	void SetNull()
	{
		lb_chapterName = null;
		tex_nimiMap = null;

		ui_section = null;
		go_guide = null;
		lb_power = null;
		bt_team = null;
		bt_task = null;
		
		go_teamIcon = null;
		go_taskIcon = null;

		grid = null;
		go_section = null;
		
		sectionGoList = null;
		sectionMsgList = null;
		
		curSection = null;
		curChapter = null;
		
		sectionPanel = null;

		
		bt_box1 = null;
		sp_box1 = null;
		go_box1Anim = null;
		lb_needScore1 = null;
		
		bt_box2 = null;
		sp_box2 = null;
		go_box2Anim = null;
		lb_needScore2 = null;

		bt_box3 = null;
		sp_box3 = null;
		go_box3Anim = null;
		lb_needScore3 = null;

		lb_allScores = null;
		lb_curScores = null;

		ui_getReward = null;
		bt_getReward = null;
		rewardGrid = null;
		go_rewardItem = null;
		bt_exitReward = null;
		rewardItems = null;

		lb_desc = null;

		go_rune = null;
		sp_rune = null;
		guideSectionMsg = null;
	}

	/// <summary>
	/// Clears the singleton and drops all references.
	/// </summary>
	void OnDestroy () 
	{
		instance = null;
		SetNull();
	}
}
