/*
 * Drives a hero level-up screen. init and TestInit fill the exp bar and the current and next-level
 * stat columns, ShowItem lays the player's exp items out in a grid, and SetHeroModel loads the
 * hero's model. Clicking a slot sends one item use to the server, while the auto-use button runs
 * Test, which consumes copied items locally one at a time with a fly animation and then reports
 * the total used through SEND_CG_REQ_ADD_EXP. UpdataLv and UpdataExp write a new level or exp into
 * CHeroData and redraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIHeroLvUp : UIBase 
{
	public static UIHeroLvUp instance;
	public UISlider sl_exp;
	public UILabel lb_BfLvUp;
	public UILabel lb_AfLvUp;
	public UIButton bt_auUse;
	public UILabel lb_auUseLabel;
	public UIHeroCardBase heroCard;
	public uint curHeroCid = 0;
	public UISprite sp_heroBg;
	public GameObject lvItem;
	public UIGrid grid;
	public UIButton bt_nextHero;
	public UIButton bt_backHero;
	public ParticleSystem lvEff;//升级特效
	/// <summary>
	/// False while a hero model loads and true once SetHeroModel finishes; OnBack and OnNext do
	/// nothing while it is false.
	/// </summary>
	bool next = false;

	List<Msg.Item> expItem = new List<Msg.Item>();	//经验道具
	List<GameObject> itemList = new List<GameObject>();
	GameObject go_heroModel;
	List<UILvUPMsg> itemStList = new List<UILvUPMsg>();
	
	public GameObject item_fly;
	public GameObject item_fly_parent;

	/// <summary>
	/// Working copies of expItem for auto-use; each Msg.Item here is new, so counting Num down
	/// leaves expItem intact for CompareItem.
	/// </summary>
	private List<Msg.Item> tempItemList = new List<Msg.Item>();
	/// <summary>
	/// Simulated level and in-level exp during auto-use; they are not written back to the hero, as
	/// UpdataLv and UpdataExp set the real values.
	/// </summary>
	private uint tempLv = 0;
	private uint tempExp = 0;
	/// <summary>
	/// True means the auto-use button starts a run; false means its next press asks the running one
	/// to stop.
	/// </summary>
	private bool isUse = true;
	private uint playLv = 0;//玩家等级
	private bool stopLvUp;//停止升级
	private bool testRunning;//一键使用协程进行中
	void Awake()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);
	}
	// Use this for initialization
	protected override void Start () 
	{
		base.Start();		
		EventDelegate.Add(bt_auUse.onClick,OnAuUse);
		EventDelegate.Add(bt_backHero.onClick,OnBack);
		EventDelegate.Add(bt_nextHero.onClick,OnNext);
	}

	void init()
	{

		HeroProperty hero = new HeroProperty();
		if(recUI == UIGlobal.UI.TEAM)
		{
			hero = CHeroData.GetHeroPro(curHeroCid);
		}
		else
		{
			hero = CHeroData.heros[curHeroCid];
		}
		// The bar fill is exp within the level over that level's cfg_Exp requirement; at exp 0 the
		// foreground is hidden as well.
		sl_exp.value = (float)hero.hero.Exp/ConfigsData.cfg_Exp[hero.hero.Lv].heroExp;
		if(hero.hero.Exp == 0)
			sl_exp.foregroundWidget.alpha = 0;
		else
			sl_exp.foregroundWidget.alpha = 1;
		string bf = string.Empty;
		string af = string.Empty;
		bf += hero.hero.Lv.ToString() + "\n";
		bf += hero.con.ToString("0") + "\n";
		bf += hero.attack.ToString("0") + "\n";
		bf += hero.phydef.ToString("0") + "\n";
		bf += hero.magdef.ToString("0") + "\n";

		if(hero.hero.Lv < UIConstValue.MaxLv)
		{
			af += (hero.hero.Lv + 1).ToString() + "\n";
			// Each next-level stat keeps the part of the current stat that the level formula does
			// not give. Example: con 500, with UIMethod.Con 300 at this level and 320 at the next,
			// shows 520.
			af += (hero.con - UIMethod.Con(hero.hero.Lv,hero.hero.ActorId) + UIMethod.Con(hero.hero.Lv + 1,hero.hero.ActorId)).ToString("0") + "\n";
			af += (hero.attack - UIMethod.Attack(hero.hero.Lv,hero.hero.ActorId) + UIMethod.Attack(hero.hero.Lv + 1,hero.hero.ActorId)).ToString("0") + "\n";
			af += (hero.phydef - UIMethod.Phydef(hero.hero.Lv,hero.hero.ActorId) + UIMethod.Phydef(hero.hero.Lv + 1,hero.hero.ActorId)).ToString("0") + "\n";
			af += (hero.magdef - UIMethod.Magdef(hero.hero.Lv,hero.hero.ActorId) + UIMethod.Magdef(hero.hero.Lv + 1,hero.hero.ActorId)).ToString("0") + "\n";
		}
		else
		{
			// At the maximum level the after column stays empty.
			UIBoxManager.instance.CommonTips(12088);
		}
		lb_BfLvUp.text = bf;
		lb_AfLvUp.text = af;
		heroCard.Init(hero.hero.ActorId);
	}
	public override void OnEnter ()
	{
		init ();
		ShowItem();
		// Blocks hero switching until the model coroutine started next sets it back to true.
		next = false;
		StartCoroutine(SetHeroModel());
	}
	public override void OnExit ()
	{
		lvEff.Stop();
		Debuger.Log(UIGlobal.currentUI);
		foreach(GameObject go in itemList)
		Destroy(go);
		itemList.Clear ();
		expItem.Clear();
		itemStList.Clear();
		if(go_heroModel!=null)
		{
			Destroy(go_heroModel);
			go_heroModel = null;
		}
	}
	// Hiding the screen stops the auto-use coroutine, so its run is over too.
	void OnDisable()
	{
		testRunning = false;
	}
	
	IEnumerator SetHeroModel()
	{
		sp_heroBg.spriteName = UIMethod.SetHeroModelBg(CHeroData.heros[curHeroCid].color);
		// Removes the previous hero's model before the new one is built.
		if(go_heroModel != null)
		{
			Destroy(go_heroModel);
		}
		WWW www = new WWW(L_wwwLoad.WGetReadPath(CHeroData.heros[curHeroCid].cardName,Mes.LoadType.HERO_MODE));
		yield return www;
		GameObject go;
		// Any WWW error falls back to UIMethod.InsHeroModel for the model prefab.
		if(string.IsNullOrEmpty(www.error))
			go = www.assetBundle.mainAsset as GameObject;
		else
			go = UIMethod.InsHeroModel(CHeroData.heros[curHeroCid].hero.ActorId);
		go_heroModel = Instantiate(go) as GameObject;
		go_heroModel.transform.parent = sp_heroBg.gameObject.transform;
		go_heroModel.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
		go_heroModel.transform.localPosition = new Vector3(0,-80,0);
		go_heroModel.AddComponent<UISetModelQueue>();
		go =null;
		if(string.IsNullOrEmpty(www.error))
		{
			// Unload(false) frees the bundle but keeps the instantiated model alive.
			www.assetBundle.Unload(false);
			www = null;
		}
		next = true;
	}

	public void ShowItem()
	{
		foreach(GameObject go in itemList)
		Destroy(go);
		itemList.Clear();
		expItem.Clear();
		itemStList.Clear();
		foreach(Msg.Item it in UIGlobal.stuffData)
		{
			// Only items with Type 2, Stype 2 and Sstype 1007 count as exp items.
			if(ConfigsData.GetItemData(it.ItemId).Type ==2&&ConfigsData.GetItemData(it.ItemId).Stype == 2 && ConfigsData.GetItemData(it.ItemId).Sstype == 1007)
			{
				expItem.Add(it);
			}
		}
		// Sorting by ItemId fixes the slot order; auto-use always consumes from the first slot.
		expItem.Sort(delegate(Msg.Item it1, Msg.Item it2) { return it1.ItemId.CompareTo(it2.ItemId); });
		// Builds count/4 + 1 rows of four slots, so there is always a spare row. Example: 5 items
		// give 2 rows (8 slots), 4 items also give 8 slots, and 0 items give 4 empty slots.
		int count1 = expItem.Count/4;
		for(int j = 0 ;j < count1+1; j++)
		{
			for(int i = 0;i <4;i++)
			{
				GameObject clone = Instantiate(lvItem) as GameObject;
				clone.transform.parent = grid.transform;
				clone.transform.localScale = Vector3.one;
				clone.transform.localPosition = Vector3.zero;
				itemList.Add(clone);
				UILvUPMsg itemSt = itemList[j].GetComponent<UILvUPMsg>();
				itemStList.Add(itemSt);
			}
		}
		for(int i = 0 ;i<expItem.Count;i++)
		{
			// Each filled slot takes the UILvUPMsg of its own clone before getting its item and
			// click handler; slots past expItem.Count stay unfilled.
			itemStList[i] = itemList[i].GetComponent<UILvUPMsg>();
			itemStList[i].item = expItem[i];
			itemStList[i].Init();
			itemStList[i].eventClick += EventClick;
		}
		grid.repositionNow = true;
		// Auto-use is offered only when there is at least one exp item.
		if(expItem.Count == 0)
		{
			bt_auUse.isEnabled = false;
		}
		else
		{
			bt_auUse.isEnabled = true;
		}
	}

	void EventClick(Msg.Item it,GameObject go)
	{
		HeroProperty hero = CHeroData.heros[curHeroCid];
		if(it!=null)
		{	
			// One use is allowed when the hero's level is not above the player's and its exp is
			// below the requirement at the player's level, or whenever the hero is below level 10.
			if((UIGlobal.playerdata.Lv >= hero.hero.Lv && hero.hero.Exp < ConfigsData.cfg_Exp[UIGlobal.playerdata.Lv].heroExp) || hero.hero.Lv <10)
			{
				// Sends one unit of the item for this hero; the shown level and exp change only
				// when UpdataLv or UpdataExp is called.
				NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(it.NetId,1,hero.hero.Cid);
				GameObject clone = NGUITools.AddChild(item_fly_parent,item_fly);
				clone.transform.position = go.transform.position;
				UISprite sp = clone.GetComponent<UISprite>();
				sp.atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas,ConfigsData.GetItemData(it.ItemId).Icon);
				sp.spriteName = ConfigsData.GetItemData(it.ItemId).Icon;
				// An icon copy flies from the clicked slot to the hero card while shrinking to
				// half size over 0.5 s; the tween calls OnComplete by name on the copy.
				iTween.MoveTo(clone,iTween.Hash("position",heroCard.transform.position,"time",0.5f,"oncomplete","OnComplete"));
				iTween.ScaleTo(clone,new Vector3(0.5f,0.5f,0.5f),0.5f);
			}
			else
			{
				UIBoxManager.instance.CommonTips(12089);
			}
		}		
	}

	public void UpdataLv(uint _lv)
	{
		CHeroData.heros[curHeroCid].hero.Lv = _lv;
		init();
		lvEff.Play();
	}
	public void UpdataExp(uint _exp)
	{
		HeroProperty hero = CHeroData.heros[curHeroCid];
		hero.hero.Exp =_exp;
		sl_exp.value = (float)hero.hero.Exp/(float)ConfigsData.cfg_Exp[hero.hero.Lv].heroExp;
		if(hero.hero.Exp == 0)
			sl_exp.foregroundWidget.alpha = 0;
		else
			sl_exp.foregroundWidget.alpha = 1;
	}
	//一键使用
	void OnAuUse()
	{
		if(isUse)
		{
			// A second run cannot start while one is active.
			if(testRunning)
				return;
			if(expItem.Count !=0)
			{
				HeroProperty hero = CHeroData.heros[curHeroCid];
				CopyItemList(expItem,tempItemList);
				tempLv = hero.hero.Lv;
				tempExp = hero.hero.Exp;
				// The cap is the player's level, but never below level 10.
				playLv = tempLv<10?10:(UIGlobal.playerdata.Lv>10?UIGlobal.playerdata.Lv:10);
				// A run starts only if the hero's exp is below the requirement at the cap level;
				// otherwise a tip is shown.
				if(tempExp < ConfigsData.cfg_Exp[playLv].heroExp)
				{
					stopLvUp = false;
					testRunning = true;
					StartCoroutine(Test());
					lb_auUseLabel.text = UIMethod.LoadUIText(52027);
					// The exit button stays disabled for the run and is re-enabled wherever the
					// run ends or stop is pressed.
					bt_exit.isEnabled = false;
					isUse = false;
				}
				else
				{
					UIBoxManager.instance.CommonTips(12090);
				}
			}
			else
			{
				UIBoxManager.instance.CommonTips(12091);
			}
		}
		else//停止使用
		{
			// Stop only sets a flag; the running coroutine finishes its current item, then sends
			// the consumed items on its next pass.
			stopLvUp = true;
			lb_auUseLabel.text = UIMethod.LoadUIText(20050);
			bt_exit.isEnabled = true;
			isUse = true;
		}
	}

	/// <summary>
	/// Each pass consumes one item from the first slot and then starts a fresh Test, so a run is a
	/// chain of coroutines. The run ends on a stop request, when exp reaches the requirement at the
	/// cap level, or when no items are left. Each of these endings sends the hero cid and
	/// CompareItem's list, then resets the button state.
	/// </summary>
	IEnumerator Test()
	{
		//等级达到大于玩家等级 或 点击按钮停止
		if(!stopLvUp)
		{
			playLv = tempLv<10 ? 10:(UIGlobal.playerdata.Lv>10?UIGlobal.playerdata.Lv:10);
			if(tempExp < ConfigsData.cfg_Exp[playLv].heroExp)
			{
				if(tempItemList.Count !=0 )
				{
					GameObject clone = NGUITools.AddChild(item_fly_parent,item_fly);
					clone.transform.position = itemList[0].transform.position;
					UISprite sp = clone.GetComponent<UISprite>();
					sp.atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas,ConfigsData.GetItemData(tempItemList[0].ItemId).Icon);
					sp.spriteName = ConfigsData.GetItemData(tempItemList[0].ItemId).Icon;
					iTween.MoveTo(clone,iTween.Hash("position",heroCard.transform.position,"time",0.5f,"oncomplete","OnComplete"));
					iTween.ScaleTo(clone,new Vector3(0.5f,0.5f,0.5f),0.5f);
					// Local count and exp change only after the 0.5 s fly animation.
					yield return new WaitForSeconds(0.5f);
					tempItemList[0].Num--;
					// The item config's Value is the exp one unit grants.
					tempExp += ConfigsData.GetItemData(tempItemList[0].ItemId).Value;
					TestLvUp();
					// When the first stack runs out, it is removed and every slot is blanked; the
					// loop below refills slots from what is left, shifting items forward.
					if(tempItemList[0].Num == 0)//此编号的道具用完则去除
					{
						UILvUPMsg itemSt = itemList[0].GetComponent<UILvUPMsg>();
						itemSt.item = null;
						itemSt.BeEmpty();
						tempItemList.RemoveAt(0);
						foreach(UILvUPMsg it in itemStList)
						{
							it.item = null;
							it.BeEmpty();
						}
						
					}
					// Rewrites the leading slots so their shown counts match tempItemList.
					for(int i= 0 ;i<tempItemList.Count;i++)
					{
						UILvUPMsg itemSt = itemList[i].GetComponent<UILvUPMsg>();
						itemSt.item = tempItemList[i];
						itemSt.Init();
					}
					grid.repositionNow = true;
					StartCoroutine(Test());
				}
				else//没有物品可以使用则发送服务器进行升级
				{
					Debuger.Log(tempItemList.Count);
					Debuger.Log("sendMsg");
					NetworkMgr.m_pSend.SEND_CG_REQ_ADD_EXP(curHeroCid,CompareItem());
					stopLvUp = true;
					lb_auUseLabel.text = UIMethod.LoadUIText(20050);
					bt_exit.isEnabled = true;
					isUse = true;
					testRunning = false;
					yield break;
				}
			}
			else
			{
				Debuger.Log("sendMsg");
				NetworkMgr.m_pSend.SEND_CG_REQ_ADD_EXP(curHeroCid,CompareItem());
				stopLvUp = true;
				lb_auUseLabel.text = UIMethod.LoadUIText(20050);
				bt_exit.isEnabled = true;
				isUse = true;
				testRunning = false;
				yield break;
			}
		}
		else//点击停止则发送服务器进行升级
		{
			Debuger.Log("sendMsg");
			NetworkMgr.m_pSend.SEND_CG_REQ_ADD_EXP(curHeroCid,CompareItem());
			stopLvUp = true;
			lb_auUseLabel.text = UIMethod.LoadUIText(20050);
			bt_exit.isEnabled = true;
			isUse = true;
			testRunning = false;
			yield break;
		}
	}
	/// <summary>
	/// Spends tempExp on level-ups while it is above the current level's requirement and the level
	/// is below the cap; exp equal to the requirement does not level. Example: level 12 needs 100,
	/// exp is 250, cap is 20 and level 13 needs 120, so 250 becomes 150 at 13, then 30 at 14. At
	/// the cap, exp is clamped to the cap level's full requirement, so Test's check ends the run.
	/// </summary>
	void TestLvUp()//测试指定物品是否能进行升级
	{
		playLv = tempLv<10?10:(UIGlobal.playerdata.Lv>10?UIGlobal.playerdata.Lv:10);
		if(tempExp > ConfigsData.cfg_Exp[tempLv].heroExp)
		{
			if(tempLv<playLv)
			{
				tempExp -= ConfigsData.cfg_Exp[tempLv].heroExp;
				tempLv +=1;
				TestLvUp();
				// The effect plays once per level gained, after the deeper call has redrawn the
				// labels.
				lvEff.Play();
			}
			else
			{
				tempLv = playLv;
				tempExp = ConfigsData.cfg_Exp[tempLv].heroExp;
				TestInit();
				return;
			}
		}
		else
		{
			TestInit();
			return;
		}
	}
	void TestInit()
	{
		Debuger.Log("TestInit");
		Msg.Hero hero = CHeroData.heros[curHeroCid].hero;
		// The preview uses the simulated level and exp.
		sl_exp.value = (float)tempExp/ConfigsData.cfg_Exp[tempLv].heroExp;
		if(tempExp == 0)
			sl_exp.foregroundWidget.alpha = 0;
		else
			sl_exp.foregroundWidget.alpha = 1;
		string bf = string.Empty;
		string af = string.Empty;
		bf += tempLv.ToString() + "\n";
		// Unlike init, both columns show only UIMethod's level-based stats for the ActorId, not
		// the hero's other stat parts.
		bf += (UIMethod.Con(tempLv,hero.ActorId)).ToString("0") + "\n";
		bf += UIMethod.Attack(tempLv,hero.ActorId).ToString("0") + "\n";
		bf += UIMethod.Phydef(tempLv,hero.ActorId).ToString("0") + "\n";
		bf += UIMethod.Magdef(tempLv,hero.ActorId).ToString("0") + "\n";
		if(tempLv < UIConstValue.MaxLv)
		{
			af += (tempLv + 1).ToString() + "\n";
			af += (UIMethod.Con(tempLv+1,hero.ActorId)).ToString("0") + "\n";
			af += UIMethod.Attack(tempLv+1,hero.ActorId).ToString("0") + "\n";
			af += UIMethod.Phydef(tempLv+1,hero.ActorId).ToString("0") + "\n";
			af += UIMethod.Magdef(tempLv+1,hero.ActorId).ToString("0") + "\n";
		}

		lb_BfLvUp.text = bf;
		lb_AfLvUp.text = af;
	}
	/// <summary>
	/// 比较两个道具列表取服务器端处理所需的passItem list
	/// </summary>
	/// <returns>The item.</returns>
	List<Msg.ItemList> CompareItem()
	{
		// Builds the consumed list for the server by comparing original counts with what is left.
		// Example: 5 of an item with 2 left gives Num 3, a stack removed entirely counts all 5,
		// and an unchanged stack adds no entry.
		List<Msg.ItemList> passItem = new List<Msg.ItemList>();
		Debuger.Log(expItem.Count);
		foreach(Msg.Item it1 in expItem)
		{	
			bool isCompare =false;
			foreach(Msg.Item it2 in tempItemList)
			{
				Debuger.Log(it1.Num);
				if(it1.ItemId == it2.ItemId)
				{
					isCompare = true;
					if(it1.Num != it2.Num)
					{
						Msg.ItemList itList = new Msg.ItemList();
						itList.Num = it1.Num - it2.Num;
						itList.Id = it1.ItemId;
						passItem.Add(itList);
						break;
					}
				}
			}
			if(!isCompare)
			{
				Msg.ItemList itList = new Msg.ItemList();
				itList.Id = it1.ItemId;
				itList.Num = it1.Num;
				passItem.Add(itList);
			}
		}

		foreach(Msg.ItemList itList in passItem)
		{
			Debuger.Log(itList.Id + ":" + itList.Num);
		}
		return passItem;
	}

	/// <summary>
	/// 复制道具列表
	/// </summary>
	/// <param name="form">Form.</param>
	/// <param name="to">To.</param>
	void CopyItemList(List<Msg.Item> form,List<Msg.Item> to)
	{
		// Copies carry only ItemId and Num; NetId and other fields keep their defaults.
		to.Clear();
		foreach(Msg.Item it in form)
		{
			Msg.Item item = new Msg.Item();
			item.ItemId = it.ItemId;
			item.Num = it.Num;
			to.Add(item);
		}
	}
	
	void OnBack()
	{
		// Switching is ignored while a model loads or auto-use runs.
		if(next == false || testRunning)
		return;
		int id = 0;
		// The last matching index wins, and an unknown cid leaves id at 0.
		for(int i = 0; i <UIGlobal.heroData.Hero.Count;i++)
		{
			if(curHeroCid == UIGlobal.heroData.Hero[i].Cid)
			{
				id = i;
			}
		}
		// Wraps around. Example: with 3 heroes, going back from index 0 moves to index 2.
		if(id!=0)
		{
			curHeroCid = UIGlobal.heroData.Hero[id-1].Cid;
		}
		else
		{
			curHeroCid = UIGlobal.heroData.Hero[UIGlobal.heroData.Hero.Count-1].Cid;
		}
		init();
		next = false;
		StartCoroutine(SetHeroModel());
	}

	void OnNext()
	{
		if(next == false || testRunning)
		return;
		int id = 0;
		for(int i = 0; i <UIGlobal.heroData.Hero.Count;i++)
		{
			if(curHeroCid == UIGlobal.heroData.Hero[i].Cid)
			{
				id = i;
			}
		}
		// From the last hero, next wraps to index 0.
		if(id!=UIGlobal.heroData.Hero.Count-1)
		{
			curHeroCid = UIGlobal.heroData.Hero[id+1].Cid;
		}
		else
		{
			curHeroCid = UIGlobal.heroData.Hero[0].Cid;
		}
		init();
		next = false;
		StartCoroutine(SetHeroModel());
	}
	private void SetNull()
	{
		sl_exp = null;
		lb_BfLvUp = null;
		lb_AfLvUp = null;
		bt_auUse = null;
		lb_auUseLabel = null;
		heroCard = null;
		sp_heroBg = null;
		lvItem = null;
		grid = null;
		expItem = null;
		itemList = null;
		bt_nextHero = null;
		bt_backHero = null;
		go_heroModel = null;
		itemStList = null;
		item_fly = null;
		item_fly_parent = null;

		tempItemList = null;
		lvEff = null;
	}
	void OnDestroy()
	{
		// UIManager is checked before unregistering, since it may already be gone during teardown.
		if(UIManager.instance!=null)
		{
			UIManager.instance.UnRegisterUI(this.GetType().Name);
		}
		instance = null;
		SetNull();
	}

}
