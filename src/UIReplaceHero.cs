/*
 * Runs the hero-replacement screen for a team. OnEnter sets an initial pick and rebuilds a grid of
 * reserve rows for heroes with Fight 0 or 2, beside fixed battle-slot entries. HeroSort orders
 * every hero and SetValue writes them into both sets of entries. Clicks on any entry reach
 * EventReplace, which pairs a first pick (oldRepHero) with a second (curRepHero) and calls
 * ReplaceSucceed for an allowed pair. That method tweens copies of the two entries into each
 * other's places, and after the same delay ReplaceData swaps the shown data and sends the fight
 * request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIReplaceHero : MonoBehaviour {

	public static UIReplaceHero instance;
	public UIButton bt_enter;
	public UIButton bt_exit;
	public UIToggle tg_empty;

	/// <summary>
	/// Every hero from CHeroData.heros in the current sort order; SetValue maps its Fight 0 and 2
	/// members onto heroMsgList in that order.
	/// </summary>
	private List<Msg.Hero> heroList=new List<Msg.Hero>();
	/// <summary>
	/// Grid rows created by Init; OnExit destroys them and ReplaceData removes one when its hero
	/// fills an empty slot.
	/// </summary>
	private List<GameObject> heroGoList=new List<GameObject>();

	[HideInInspector]
	public List<UIReplaceHeroMsg> heroMsgList=new List<UIReplaceHeroMsg>();
	/// <summary>
	/// Indexed by team slot minus 1, so slot 1 is element 0; these entries persist across visits,
	/// unlike the grid rows.
	/// </summary>
	public List<UIReplaceHeroMsg> battleHeroMsgList=new List<UIReplaceHeroMsg>();
	public GameObject go_heroMsg;
	public UIGrid grid;
	public GameObject go_battleHeroMsg;

	[HideInInspector]
	public bool isReplace=true;

	public Msg.Hero currentHero;

	public GameObject ui_self;

	public UIButton bt_sort;
	public UILabel lb_sort;
	public UIButton bt_format;

	public Msg.TeamData recTeamData;

	private uint slot;
	/// <summary>
	/// Picks the comparer for the next HeroSort, which flips it afterwards, so each sort click
	/// alternates the order.
	/// </summary>
	private bool lvSort=false;
	/// <summary>
	/// First pick of a pair; EventReplace clears both picks once a pair is complete.
	/// </summary>
	public UIReplaceHeroMsg oldRepHero=null;
	public UIReplaceHeroMsg curRepHero=null;

	/// <summary>
	/// Set by EventReplace when both picks are battle heroes (Fight 1); ReplaceSucceed and
	/// ReplaceData then do a plain two-way swap.
	/// </summary>
	private bool bothBattle=false;

	public UIPanel animPanel;
	public GameObject go_animCollider;

	/// <summary>
	/// Tween time in seconds; ReplaceData is invoked after the same delay so the data changes when
	/// the copies arrive.
	/// </summary>
	private float speed=0.5f;
	private iTween.EaseType easeType = iTween.EaseType.easeInOutQuad;
	
	/// <summary>
	/// Set when a two-battle-hero animation starts so ReplaceSucceed does not start it again;
	/// EventReplace clears it for each new such pair.
	/// </summary>
	private bool isReplacing;

	private int state;//1.下阵换上阵(上阵空) 2.上阵换下阵(下阵空) 3.上阵换上阵 4.下阵换下阵

	void Start () {
		instance = this;
		EventDelegate.Add (bt_enter.onClick, OnEnter);
		EventDelegate.Add (bt_exit.onClick, OnExit);
		EventDelegate.Add (bt_sort.onClick, HeroSort);
		EventDelegate.Add (bt_format.onClick,OnFormat);
	}

	//战斗进入英雄替换UI
	public void OnEnter(){
		// HeroId 0 marks the current team slot as empty: that slot's entry becomes the first pick
		// with its toggle on, so a later click on a reserve hero can fill it.
		if (UITeamManager.instance.currentTeamData.HeroId == 0) {
			oldRepHero=battleHeroMsgList[(int)UITeamManager.instance.currentTeamData.Slot-1];
			oldRepHero.toggle.value=true;

		}else{
			oldRepHero=null;
			SetRepMsgCur();
		}
		// Init rebuilds the rows after the pick is set; a battle-slot pick survives because Init
		// never destroys battle entries.
		Init ();
	}

	void OnExit(){
		foreach(GameObject go in heroGoList){
			Destroy(go);
		}
		// Battle entries outlive each visit, so their handler is removed here and added again in
		// Init; otherwise each reopening would add one more EventReplace call per click.
		foreach(UIReplaceHeroMsg msg in battleHeroMsgList){
			msg.onClickEvent-=EventReplace;
		}
		heroMsgList.Clear ();
		heroGoList.Clear ();
		curRepHero = null;
		// recTeamData is not assigned in this class; it is copied back only when the current slot
		// was empty.
		if (UITeamManager.instance.currentTeamData.HeroId == 0) {
			UITeamManager.instance.currentTeamData=recTeamData;
		}

		lvSort=false;
	}

	void Init(){
		// OnExit runs first so old rows and handlers are gone before new ones are added, and the
		// level sort flag is reset.
		OnExit ();
		for(int i=0;i<CHeroData.heros.Count;i++){
			// Only Fight 0 and Fight 2 heroes get a row; SetValue fills rows with the same Fight
			// filter over heroList.
			if(UIGlobal.heroData.Hero[i].Fight==0||UIGlobal.heroData.Hero[i].Fight==2){
			GameObject obj=NGUITools.AddChild(grid.gameObject,go_heroMsg);
			UIReplaceHeroMsg msg=obj.GetComponent<UIReplaceHeroMsg>();
			msg.onClickEvent+=EventReplace;
			heroGoList.Add(obj);
			heroMsgList.Add(msg);
			}
		}
		foreach(UIReplaceHeroMsg msg in battleHeroMsgList){
			msg.onClickEvent+=EventReplace;
		}

		HeroSort ();
		// Asks the grid to lay out the newly added rows.
		grid.repositionNow = true;
	}

	public void SetValue()
	{
	
		// n counts only reserve heroes, e.g. sorted heroes with Fight 1, 0, 2 put the second into
		// row 0 and the third into row 1.
		int n=0;
		for(int i=0;i<heroList.Count;i++){
			if(heroList[i].Fight==0||heroList[i].Fight==2){
				heroMsgList[n].InitShow(heroList[i],0u);
				n++;
			}
		}

		// Each team entry is placed by its Slot. A hero fills it; an empty slot is cleared with
		// the list position plus one as slot. Lock 1 keeps its collider and button enabled so it
		// can be clicked, any other Lock disables both.
		for (int i=0;i<UIGlobal.heroTeam.Team.Count;i++) {
			if(UIGlobal.heroTeam.Team[i].HeroId!=0){
				battleHeroMsgList[(int)UIGlobal.heroTeam.Team[i].Slot-1].InitShow(CHeroData.heros[UIGlobal.heroTeam.Team[i].HeroId].hero,UIGlobal.heroTeam.Team[i].Slot);
			}else{
				battleHeroMsgList[(int)UIGlobal.heroTeam.Team[i].Slot-1].Empty((uint)(i+1));
				if(UIGlobal.heroTeam.Team[i].Lock==1){
					battleHeroMsgList[(int)UIGlobal.heroTeam.Team[i].Slot-1].GetComponent<BoxCollider>().enabled=true;
					battleHeroMsgList[(int)UIGlobal.heroTeam.Team[i].Slot-1].GetComponent<UIButton>().enabled=true;
				}else{
					battleHeroMsgList[(int)UIGlobal.heroTeam.Team[i].Slot-1].GetComponent<UIButton>().enabled=false;
					battleHeroMsgList[(int)UIGlobal.heroTeam.Team[i].Slot-1].GetComponent<BoxCollider>().enabled=false;
				}

			}
		}
	}
	//英雄排序
	void HeroSort(){
	    // A first pick that is a reserve row is dropped and tg_empty set, since rows receive
	    // different heroes after the re-sort.
	    foreach(UIReplaceHeroMsg msg in heroMsgList){
			if(oldRepHero==msg){
				oldRepHero=null;
				SetRepMsgCur();
				break;
			}
		}
		heroList.Clear ();
		foreach(KeyValuePair<uint,HeroProperty> hero in CHeroData.heros){
			Msg.Hero heroMsg=hero.Value.hero;
			heroList.Add(heroMsg);
		}
		if (lvSort) {
			lb_sort.text = UIMethod.LoadUIText(52090);
			// Descending by level, then quality, then fight capability; returning 1 when h1 is
			// lower places h1 after h2.
			heroList.Sort(delegate(Msg.Hero h1,Msg.Hero h2) {
				if(h1.Lv<h2.Lv) {
					return 1;
				} else if(h1.Lv>h2.Lv) {
					return -1;
				}else if(h1.Quality<h2.Quality) {
					return 1;
				} else if(h1.Quality>h2.Quality) {
					return -1;
				}else if(h1.FightCapability<h2.FightCapability) {
					return 1;
				} else if(h1.FightCapability>h2.FightCapability) {
					return -1;
				}else{
					return 0;
				}
			});
		} else {
			lb_sort.text = UIMethod.LoadUIText(52091);
			// Descending by quality, then fight capability, then level.
			heroList.Sort(delegate(Msg.Hero h1,Msg.Hero h2) {
				if(h1.Quality<h2.Quality) {
					return 1;
				} else if(h1.Quality>h2.Quality) {
					return -1;
				}else if(h1.FightCapability<h2.FightCapability) {
					return 1;
				} else if(h1.FightCapability>h2.FightCapability) {
					return -1;
				}else if(h1.Lv<h2.Lv) {
					return 1;
				} else if(h1.Lv>h2.Lv) {
					return -1;
				}else{
					return 0;
				}
			});
	
		}
		// Since OnExit resets the flag to false, the first sort after opening is by quality and
		// the next click sorts by level.
		lvSort = !lvSort;
		SetValue ();
	}

	void OnFormat(){
		UITeamManager.instance.format.OnEnter ();
	}

	private void EventReplace(UIReplaceHeroMsg msg){
		bothBattle = false;

		// A pair finished by the previous click is discarded, so this click starts a new pair.
		if(oldRepHero!=null&&curRepHero!=null){
			oldRepHero=null;
			curRepHero=null;
		}
		// The first click is stored. Clicking the same entry, two heroes with the same non-battle
		// Fight, or two empty slots only replaces the first pick. Two battle heroes set
		// bothBattle; any other mix becomes the second pick.
		if(oldRepHero==null){
			oldRepHero = msg;
		}else if(oldRepHero!=msg){
			if(oldRepHero.hero!=null&&msg.hero!=null){

				if(oldRepHero.hero.Fight==msg.hero.Fight){
					if(oldRepHero.hero.Fight==1){
						bothBattle=true;
						isReplacing=false;
						curRepHero=msg;
					}else{
						oldRepHero = msg;
						return;
					}
				}else{
					curRepHero=msg;
				}
			}else{
				if(oldRepHero.hero==null&&msg.hero==null){
					oldRepHero = msg;
					return;
				}else{
					curRepHero=msg;
				}

			}
		}else{
			oldRepHero = msg;
			return;
		}

		// With one side empty, only a Fight 0 hero may fill it, e.g. a Fight 2 hero is refused and
		// becomes the new first pick.
		if(curRepHero && oldRepHero){
			if(oldRepHero.hero==null||curRepHero.hero==null){

				Debuger.Log("英雄上阵");
				if(oldRepHero.hero==null&&curRepHero.hero.Fight==0){
					ReplaceSucceed();
				}else if(curRepHero.hero==null&&oldRepHero.hero.Fight==0){
					ReplaceSucceed();
				}else{
					oldRepHero = msg;
					curRepHero=null;
				}

				return;
			}
		}


		// Different Fight values swap only if the pick that is not Fight 0 has its Cid in the
		// team; a pair with no Fight 0 hero, such as Fight 2 with Fight 1, does nothing.
		if(curRepHero && oldRepHero && oldRepHero.hero.Fight!=curRepHero.hero.Fight){

			if(oldRepHero.hero.Fight==0){
				foreach(Msg.TeamData td in UIGlobal.heroTeam.Team){

					if(td.HeroId==curRepHero.hero.Cid){
						ReplaceSucceed();
						break;
					}
				}
			}else if(curRepHero.hero.Fight==0){
				foreach(Msg.TeamData td in UIGlobal.heroTeam.Team){
					if(td.HeroId==oldRepHero.hero.Cid){
						ReplaceSucceed();
						break;
					}
				}
			}
		}else if(curRepHero && oldRepHero && oldRepHero.hero.Fight==1 && curRepHero.hero.Fight==1){
			foreach(Msg.TeamData td in UIGlobal.heroTeam.Team){
				if(td.HeroId==curRepHero.hero.Cid){
					ReplaceSucceed();
					break;
				}
			}
		}
	}


	/// <summary>
	/// Sets tg_empty on; ReplaceSucceed calls it at the start, again after 0.1 s, and ReplaceData
	/// calls it once more.
	/// </summary>
	private void SetRepMsgCur(){
		Debuger.Log("SetRepMsgCur");
		tg_empty.value=true;
	}

	//替换动画
	public void ReplaceSucceed(){
		SetRepMsgCur ();
		if (bothBattle) {
			if(!isReplacing){
				isReplacing=true;
				GameObject curTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, curRepHero.gameObject);
				curTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);
				curTween.transform.position = curRepHero.transform.position;

				GameObject oldTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, oldRepHero.gameObject);
				oldTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);
				oldTween.transform.position=oldRepHero.transform.position;


				go_animCollider.SetActive(true);

				iTween.MoveTo(curTween, iTween.Hash("position", oldRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
				iTween.MoveTo(oldTween, iTween.Hash("position", curRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
				// Hides both picks' markers so only the moving copies show until OnComplete
				// restores them.
				SetRep(false);
				Invoke("ReplaceData",speed);
			}
		} else {
			// One side empty: only the hero's copy moves onto the empty entry; state 1 when the
			// first pick was empty, 2 when the second was.
			if(oldRepHero.hero==null||curRepHero.hero==null) {
				if(oldRepHero.hero==null){
					state=1;
					GameObject curTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, curRepHero.gameObject);
					curTween.transform.position=curRepHero.transform.position;
					curTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);
					go_animCollider.SetActive(true);
					iTween.MoveTo(curTween, iTween.Hash("position", oldRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
				}else{
					state=2;
					GameObject oldTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, oldRepHero.gameObject);
					oldTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);
					oldTween.transform.position=oldRepHero.transform.position;
					go_animCollider.SetActive(true);
					iTween.MoveTo(oldTween, iTween.Hash("position", curRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
				}

			}else{
				// Both have heroes: state 3 when the first pick's ActorId is among the battle
				// entries, state 4 when the second pick's is; both copies cross over.
				foreach(UIReplaceHeroMsg msg in battleHeroMsgList){
					Debuger.Log(oldRepHero.hero.ActorId);
					if(msg.hero!=null&&msg.hero.ActorId==oldRepHero.hero.ActorId){
						state=3;
						GameObject curTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, curRepHero.gameObject);
						curTween.transform.position=curRepHero.transform.position;
						curTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);

						GameObject oldTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, oldRepHero.gameObject);
						oldTween.transform.position=oldRepHero.transform.position;
						oldTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);

						go_animCollider.SetActive(true);

						iTween.MoveTo(curTween, iTween.Hash("position", oldRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
						iTween.MoveTo(oldTween, iTween.Hash("position", curRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
						break;
					}else if(msg.hero!=null&&msg.hero.ActorId==curRepHero.hero.ActorId){
						state=4;
						GameObject curTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, curRepHero.gameObject);
						curTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);
						curTween.transform.position=curRepHero.transform.position;

						GameObject oldTween = (GameObject)NGUITools.AddChild(animPanel.gameObject, oldRepHero.gameObject);
						oldTween.GetComponent<UIReplaceHeroMsg>().go_bg.SetActive(false);
						oldTween.transform.position=oldRepHero.transform.position;
						go_animCollider.SetActive(true);
						iTween.MoveTo(curTween, iTween.Hash("position", oldRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
						iTween.MoveTo(oldTween, iTween.Hash("position", curRepHero.transform.position, "time", speed,"oncomplete", "OnComplete", "easetype", easeType));
						break;
					}

				
				}


			}
			SetRep(false);
			// ReplaceData fires after speed seconds, as the tweens end.
			Invoke("ReplaceData",speed);
		}
		Invoke("SetRepMsgCur",0.1f);
	}

	//替换完成移动英雄界面
	private void ReplaceData(){

		SetRepMsgCur ();
		Debuger.Log("ReplayceDate");
		// After the swap curRepHero holds the first pick's hero, so the request names that hero
		// with the second pick's slot.
		if (bothBattle) {

				Msg.Hero heroDate = new Msg.Hero();
				// Keeps the first pick's hero before InitShow overwrites it.
				heroDate=oldRepHero.hero;
				oldRepHero.InitShow(curRepHero.hero,oldRepHero.slot);
				curRepHero.InitShow(heroDate,curRepHero.slot);
				NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT (curRepHero.hero.Cid, curRepHero.slot);
		} else {
			Msg.Hero heroData=new Msg.Hero();
			uint lastSlot=0;
			// One side empty: the battle entry at the empty slot shows the reserve hero, the
			// server is told, and the reserve row is destroyed and removed from both lists.
			if(oldRepHero.hero==null||curRepHero.hero==null) {
				UIReplaceHeroMsg oldMsg = null;
				if(oldRepHero.hero==null){
					state=1;
					oldMsg=curRepHero;
					battleHeroMsgList[(int)oldRepHero.slot-1].InitShow(curRepHero.hero,oldRepHero.slot);
					NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT (curRepHero.hero.Cid, oldRepHero.slot);
				}else{
					state=2;
					oldMsg=oldRepHero;
					battleHeroMsgList[(int)curRepHero.slot-1].InitShow(oldRepHero.hero,curRepHero.slot);
					NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT (oldRepHero.hero.Cid, curRepHero.slot);
				}

				Destroy(oldMsg.gameObject);
				heroGoList.Remove(oldMsg.gameObject);
				heroMsgList.Remove(oldMsg);
				grid.repositionNow = true;

			}else{
				// A battle hero with a reserve hero: the matching battle entry takes the reserve
				// hero and keeps its slot, while heroData keeps the hero moved out.
				foreach(UIReplaceHeroMsg msg in battleHeroMsgList){
					if(msg.hero!=null&&msg.hero.ActorId==oldRepHero.hero.ActorId){
						state=3;
						heroData=oldRepHero.hero;
						lastSlot=oldRepHero.slot;
						msg.InitShow(curRepHero.hero,msg.slot);
						NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT (curRepHero.hero.Cid, oldRepHero.slot);
						break;
					}else if(msg.hero!=null&&msg.hero.ActorId==curRepHero.hero.ActorId){
						state=4;
						heroData=curRepHero.hero;
						lastSlot=curRepHero.slot;
						msg.InitShow(oldRepHero.hero,msg.slot);	
						NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT (oldRepHero.hero.Cid,curRepHero.slot);
						break;
					}
					
					
				}
				
				// The first reserve row matching either pick by ActorId then shows heroData, the
				// hero taken out of battle.
				foreach(UIReplaceHeroMsg msg in heroMsgList){
					if(msg.hero!=null&&msg.hero.ActorId==oldRepHero.hero.ActorId){

						msg.InitShow(heroData,msg.slot);
						break;
					}else if(msg.hero!=null&&msg.hero.ActorId==curRepHero.hero.ActorId){
						msg.InitShow(heroData,msg.slot);		
						break;
					}
				}
			}
			
		}
	}


	/// <summary>
	/// Either pick may be null, so each is checked before its marker is toggled.
	/// </summary>
	public void SetRep(bool show){

		if(curRepHero)
			curRepHero.sp_heroColor.gameObject.SetActive(show);
		if(oldRepHero)
			oldRepHero.sp_heroColor.gameObject.SetActive(show);
	}



	private void SetNull(){
		bt_enter = null;
		bt_exit = null;
		heroList = null;
		heroGoList = null;
		heroMsgList = null;
		go_heroMsg = null;
		grid = null;
		currentHero = null;
		animPanel = null;
		bt_sort = null;
		lb_sort = null;
		bt_format = null;
		go_animCollider = null;
		tg_empty = null;
	}
	
	void OnDestroy() {
		SetNull ();
	}
}
