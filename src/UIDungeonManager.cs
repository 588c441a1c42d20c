/*
 * Drives the dungeon chapter-select screen. On entry, Init filters the player's chapters by the
 * current difficulty, unlocks one group button per reached group, and simulates a click on the
 * chosen group. That click reaches OnChange, which highlights the button, swaps the map texture,
 * hero and title, then destroys and rebuilds chapter markers from the chapter config for that
 * group and difficulty. The difficulty toggles rewrite UIGlobal.isNormalChapter and rerun Init,
 * and each marker reports clicks back through EventClick. OnExit removes the markers and resets
 * Group, so the next entry falls back to the highest reached group.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIDungeonManager : UIBase
{
	public UIToggle tg_normal;
	public UIToggle tg_hard;
	public List < UIDungeonChapterMsg > chapterList = new List<UIDungeonChapterMsg>();
	public GameObject chapterGroup;
	public GameObject go_chapter;
	/// <summary>
	/// Group requested from outside. 0 means "use the group of the last chapter in curChapters".
	/// OnExit resets it to 0.
	/// </summary>
	public int Group { get; set; }
	public Msg.Chapter currentChapter;
	/// <summary>
	/// The player's chapters from dungeronData whose config type matches the current difficulty, in
	/// server order. The last entry decides how many group buttons unlock.
	/// </summary>
	public List<Msg.Chapter> curChapters = new List<Msg.Chapter>();

	public static UIDungeonManager instance;
	/// <summary>
	/// buttons and buttonCurSp are parallel by index. buttonCurSp[i] is the highlight for
	/// buttons[i], and index i stands for group i+1.
	/// </summary>
	public List < UIButton > buttons = new List<UIButton>();
	public List < GameObject > buttonCurSp = new List<GameObject>();
	public GameObject go_button;
	public UIGrid grid;
	/// <summary>
	/// Zero-based index of the last clicked group button. The group number toggleIndex+1 drives the
	/// map texture name, hero config and chapter filtering.
	/// </summary>
	private int toggleIndex;
	/// <summary>
	/// Marker objects spawned by OnChange. They are destroyed on every rebuild and in OnExit, and
	/// chapterList holds their components in the same order.
	/// </summary>
	private List < GameObject > go_chaptersList = new List<GameObject>();
	public GameObject ui_chater;
	public UITexture tex_map;
	public UILabel lb_name;
	public UIHeroSlotBase hero;
	AudioSource sourec;

	/// <summary>
	/// With Group 0, the group comes from the config entry of the last chapter in curChapters; for
	/// example, a last chapter in group 3 selects button 3. If curChapters is empty, it returns
	/// without touching the buttons.
	/// </summary>
	private void SetToggle()
	{
		if(Group == 0)
		{
			if(curChapters.Count == 0)return;
			
			int count = (int)ConfigsData.cfg_FB_Chapter[curChapters[curChapters.Count-1].ChapterId].group;
			SetToggle(count);
		}
		else
		{
			SetToggle(Group);
		}
		
	}
	
	
	/// <summary>
	/// First locks every button with the lock sprite. It then re-enables the first count buttons,
	/// where count is the group of the last chapter in curChapters whatever the argument is. For
	/// example, with count 2, buttons 0 and 1 get sprites ending 01 and 02 and the rest stay
	/// locked. Finally it sends OnClick to button group-1, which fires that UIButton's onClick list
	/// and so runs OnChange. group must lie in 1..buttons.Count.
	/// </summary>
	public void SetToggle(int group)
	{
		int count = (int)ConfigsData.cfg_FB_Chapter[curChapters[curChapters.Count-1].ChapterId].group;
		for(int i = 0;i < buttons.Count;i ++)
		{
			buttons[i].enabled = false;
			buttons[i].normalSprite = "ui_mlhzj_gqan_lock";
		}
		for(int i = 0;i < count;i ++)
		{
			buttons[i].enabled = true;
			buttons[i].normalSprite = "ui_mlhzj_gqan_0"+(i+1).ToString();
		}
		for(int i = 0;i < buttons.Count;i++) 
		{
			NGUITools.MarkParentAsChanged(buttons[i].gameObject);
		}
		
		Debuger.Log(group-1);
		buttons[group-1].SendMessage("OnClick");
		
	}
	
	/// <summary>
	/// Sets the singleton and registers with UIManager before any Start runs. OnDestroy undoes
	/// both.
	/// </summary>
	void Awake()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);
	}
	
	protected override void Start()
	{
		base.Start();
		// Every group button is hooked to OnChange once here. A button added to the list later
		// would not be hooked.
		foreach(UIButton b in buttons)
		{
			EventDelegate.Add(b.onClick,OnChange);
		}
		
	}
	
	/// <summary>
	/// Finds the clicked button through UIButton.current, so it only selects correctly when run
	/// from a button click. If nothing matches, toggleIndex keeps its previous value.
	/// </summary>
	public void OnChange()
	{
		Debuger.Log("OnChange");
	
    	foreach(GameObject s in buttonCurSp)
    	{
    		s.SetActive(false);
    	}
    	
    	for(int i = 0;i < buttons.Count;i ++)
    	{
    		if(buttons[i] == UIButton.current)
    		{
    			toggleIndex = i;
    			Debuger.Log(i);
    			buttonCurSp[i].SetActive(true);
    			
    			SetName(i+1);
    			break;
    		}
    	}
    	
    	// The path is built from the group number; for example, toggleIndex 1 loads
    	// "Texture/map/map_02".
    	tex_map.mainTexture = Resources.Load("Texture/map/map_0"+(toggleIndex+1).ToString(),typeof(Texture)) as Texture;
    	
    	// cfg_dungeoHero is indexed by the zero-based toggleIndex, not the group number.
    	hero.Init(ConfigsData.cfg_dungeoHero[toggleIndex]);
    	
    	// Old markers go before the rebuild so that switching groups does not stack markers.
    	foreach(GameObject s in go_chaptersList)
    	{
    		Destroy(s);
    	}
    	go_chaptersList.Clear();
    	chapterList.Clear();
    	
    	
    	// Every config chapter whose group equals the selected group and whose type matches the
    	// difficulty gets a marker at its configured pos. The normal branch parents and scales a
    	// plain Instantiate by hand, while the hard branch uses NGUITools.AddChild.
    	foreach(KeyValuePair < uint, ConfigsData.FB_Chapter > kVP in ConfigsData.cfg_FB_Chapter)
		{
			if(UIGlobal.isNormalChapter)
			{
				if(kVP.Value.group == toggleIndex+1 && kVP.Value.type == (uint)ChapterType.CHATPER_TYPE_NORMAL)
				{

					GameObject clone = Instantiate(go_chapter) as GameObject;
					clone.transform.parent = chapterGroup.transform;
					clone.transform.localScale = Vector3.one;
					clone.transform.localPosition = kVP.Value.pos;
					UIDungeonChapterMsg msg = clone.GetComponent<UIDungeonChapterMsg>();
					msg.chapterId = kVP.Key;
					msg.Init();
					msg.eventClick += EventClick;
					chapterList.Add(msg);
					go_chaptersList.Add(clone);


				}
			}
			else
			{
				
				if(kVP.Value.group == toggleIndex+1 && kVP.Value.type == (uint)ChapterType.CHAPTER_TYPE_HARD)
				{
					
					GameObject clone = NGUITools.AddChild(chapterGroup,go_chapter);
					clone.transform.localPosition = kVP.Value.pos;
					UIDungeonChapterMsg msg = clone.GetComponent<UIDungeonChapterMsg>();
					msg.chapterId = kVP.Key;
					msg.Init();
					msg.eventClick += EventClick;
					chapterList.Add(msg);
					go_chaptersList.Add(clone);
				}
			}
		}
    	
	}
	
	/// <summary>
	/// Maps groups 1 to 5 to text ids 51001 to 51005. Any other value leaves the label unchanged.
	/// </summary>
	private void SetName(int level)
	{
		switch(level)
		{
		case 1:lb_name.text = UIMethod.LoadUIText(51001);break;
		case 2:lb_name.text = UIMethod.LoadUIText(51002);break;
		case 3:lb_name.text = UIMethod.LoadUIText(51003);break;
		case 4:lb_name.text = UIMethod.LoadUIText(51004);break;
		case 5:lb_name.text = UIMethod.LoadUIText(51005);break;
		}
	}
	
	/// <summary>
	/// The hard toggle is usable only when UIGlobal.openHardFB is set. curChapters is rebuilt from
	/// scratch each call, then SetToggle triggers OnChange, which rebuilds the markers.
	/// </summary>
	void Init()
	{
		tg_hard.enabled = UIGlobal.openHardFB;
		curChapters.Clear();

		if(UIGlobal.isNormalChapter)
		{
			foreach(Chapter c in UIGlobal.dungeronData.Chapters)
			{
				if(ConfigsData.cfg_FB_Chapter[c.ChapterId].type == (uint)ChapterType.CHATPER_TYPE_NORMAL)
				{
					curChapters.Add(c);
				}
			}
		}
		else
		{
			foreach(Chapter c in UIGlobal.dungeronData.Chapters)
			{
				if(ConfigsData.cfg_FB_Chapter[c.ChapterId].type == (uint)ChapterType.CHAPTER_TYPE_HARD)
				{
					curChapters.Add(c);
				}
			}
		}
		SetToggle();
	}
	
	/// <summary>
	/// The difficulty handlers are added on each entry and removed in OnExit, so they do not pile
	/// up across visits.
	/// </summary>
	public override void OnEnter()
	{
		Init();
		EventDelegate.Add(tg_hard.onChange,OnChangeDifficulty);
		EventDelegate.Add(tg_normal.onChange,OnChangeDifficulty);
	}
	public override void OnExit()
	{
		EventDelegate.Remove(tg_hard.onChange,OnChangeDifficulty);
		EventDelegate.Remove(tg_normal.onChange,OnChangeDifficulty);

		foreach(GameObject obj in go_chaptersList)
		{
			Destroy(obj);
		}
		go_chaptersList.Clear();
		chapterList.Clear();
		// Resetting Group makes the next entry default to the last reached group unless someone
		// sets Group again.
		Group = 0;
	}
	
	/// <summary>
	/// Keeps the clicked chapter so UpdateCurChapter can refresh it later. A null chapter is
	/// ignored.
	/// </summary>
	public void EventClick(Msg.Chapter _chapter)
	{
		if(_chapter == null) return;
		currentChapter = _chapter;
		UIQuickEnter.EnterSection(_chapter);
	}
	
	/// <summary>
	/// UIToggle.current tells which toggle fired. Init reruns on every firing, whichever toggle it
	/// was.
	/// </summary>
	void OnChangeDifficulty()
	{
		Debuger.Log("OnChangeDifficulty");
		if(this.tg_normal == UIToggle.current)
		{
			UIGlobal.isNormalChapter = true;
		}
		else if(this.tg_hard == UIToggle.current)
		{
			UIGlobal.isNormalChapter = false;
		}		
		Init();
	}
	
	/// <summary>
	/// Replaces currentChapter with the object of the same id from dungeronData, or leaves it as is
	/// if no id matches. currentChapter must be non-null.
	/// </summary>
	public void UpdateCurChapter()
	{
		foreach(Msg.Chapter c in UIGlobal.dungeronData.Chapters)
		{
			if(c.ChapterId == currentChapter.ChapterId)
			{
				currentChapter = c;
				break;
			}
		}
	}
	
	/// <summary>
	/// Pushes fresh chapter data into each marker whose chapterId matches and re-inits it. Markers
	/// with no matching chapter keep their old data.
	/// </summary>
	public void updateChapters()
	{
		foreach( Msg.Chapter c in UIGlobal.dungeronData.Chapters)
		{
			foreach(UIDungeonChapterMsg m in chapterList)
			{
				if(c.ChapterId == m.chapterId)
				{
					m.chapter = c;
					m.Init();
					break;
				}
			}
		}
	}

	void SetNull()
	{

		chapterList = null;
		tg_normal = null;
		tg_hard = null;
		chapterGroup = null;
		go_chapter = null;
		currentChapter = null;

		curChapters = null;
		
		buttons = null;
		buttonCurSp = null;
		ui_chater = null;
		tex_map =null;
		go_chaptersList = null;
		sourec = null;
		lb_name = null;
	}

	/// <summary>
	/// Unregisters by type name only while UIManager still exists, then clears the singleton and
	/// drops references.
	/// </summary>
	void OnDestroy()
	{	 
		if(UIManager.instance!=null)
		{
			UIManager.instance.UnRegisterUI(this.GetType().Name);
		}
		instance = null;
		SetNull();
		
	}
}
