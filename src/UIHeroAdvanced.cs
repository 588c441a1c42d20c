/*
 * Runs the hero advancement screen. The left side shows the current hero's stats and grade; the
 * right side shows the stat gain from advancing and the next grade. OnEnter calls ShowInfo and
 * NeedItem and starts InitHeroModel. OnBack and OnNext move curHeroCid through the hero list, call
 * Init to repeat the first two steps and restart the model coroutine. NeedItem fills slotList, and
 * OnAdvanced checks the slots' isEnough flags with level and silver before sending the advance
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Msg;
using DALDANOR.BQ;

public class UIHeroAdvanced : UIBase {
	#region var
	//单例
	public static UIHeroAdvanced instance;
	//需求等级
	public UILabel lb_needLv;
	public UIButton bt_advaced;
	//所需材料
	public List<UIHeroAdvancedSlot> slotList = new List<UIHeroAdvancedSlot>();
	/// <summary>
	/// Key into CHeroData.heros and matched against heroData Cid. Every step looks the hero up by
	/// it, so it must be set before OnEnter.
	/// </summary>
	public uint curHeroCid;
	public UILabel lb_l_name;
	public UISprite sp_l_nameColor;
	public UILabel lb_l_con;
	public UILabel lb_l_attack;
	public UILabel lb_l_phydef;
	public UILabel lb_l_magdef;
	public UIHeroCardBase heroCard_left;
	public UISprite sp_l_star;
	public UISprite sp_l_advancedLv;
	public UILabel lb_r_name;
	public UISprite sp_r_nameColor;
	public UILabel lb_r_con;
	public UILabel lb_r_attack;
	public UILabel lb_r_phydef;
	public UILabel lb_r_magdef;
	public UISprite sp_r_star;
	public UISprite sp_r_advancedLv;
	public UIButton bt_nextHero;
	public UIButton bt_backHero;
	public UISprite sp_heroBg_left;
	public UISprite sp_heroBg_right;
	public List<UILabel> lb_gift = new List<UILabel>();
	//引导蓝色边框
	public GameObject go_guide_giftBg;
	//ui上建两个模型
	private GameObject go_heroModel_L;
	private GameObject go_heroModel_R;
	//动画卡牌
	public UIHeroCardBase anim_heroCard;
	#endregion

	#region unity
	// Use this for initialization
	void Awake () {
		instance = this;
		UIManager.instance.RegisterUI(this);
	}
	
	protected override void Start ()
	{
		base.Start ();
		EventDelegate.Add(bt_advaced.onClick,OnAdvanced);
		EventDelegate.Add(bt_backHero.onClick,OnBack);
		EventDelegate.Add(bt_nextHero.onClick,OnNext);
	}

	#endregion


	#region 按钮按下
	//进阶
	private void OnAdvanced()
	{
		// Checks run in order: level against advanced_Lv, then slots 0 to 2 being enough, then
		// silver against advanced_money. The first failure shows its tip or the silver shop and
		// sends nothing. When NeedItem puts money in slot 0 to 2, a silver shortfall already fails
		// the material check. Money in slot 3 is covered only by the direct silver test.
		HeroProperty hero = CHeroData.heros[curHeroCid];
		//强化等级是否大于等于
		if(hero.hero.Lv >= ConfigsData.cfg_hero[hero.hero.ActorId].advanced_Lv)
		{
			//材料是否材料
			if(slotList[0].isEnough&&slotList[1].isEnough&&slotList[2].isEnough)
			{
				//第四个格子是钱
				if(UIGlobal.playerdata.Silver >= ConfigsData.cfg_hero[hero.hero.ActorId].advanced_money)
				{
					NetworkMgr.m_pSend.SEND_CG_REQ_HERO_ADVANCE(curHeroCid);
				}
				else
				{
					//钱不够
					UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.SILVER);
				}
			}
			else
			{
				//弹出提示进阶材料不足
				UIBoxManager.instance.CommonTips(12086);
			}
		}
		else
		{
			//弹出提示 强化等级不够 请强化英雄
			UIBoxManager.instance.CommonTips(10207);
		}
	}

	#endregion

	#region 初始化
	//显示属性，属性有强化，从两个地方来，一个是队伍一个是英雄库
	private void ShowInfo()
	{
		// From the team screen (recUI TEAM), stats come from CHeroData.GetHeroPro; elsewhere they
		// come from the stored entry. The left background color is always read from
		// CHeroData.heros.
		HeroProperty hero = new HeroProperty();
		if(recUI == UIGlobal.UI.TEAM)
		{
			//强化影响加成情况
			hero = CHeroData.GetHeroPro(curHeroCid);
		}
		else
		{
			hero = CHeroData.heros[curHeroCid];
		}
		//右侧卡牌
		lb_l_con.text = hero.con.ToString("0");
		lb_l_attack.text = hero.attack.ToString("0");
		lb_l_phydef.text = hero.phydef.ToString("0");
		lb_l_magdef.text = hero.magdef.ToString("0");
		//标题
		lb_l_name.text = UIMethod.SetHeroAdvancedLvName(hero.hero.Quality);
		//星级
		sp_l_star.spriteName = UIMethod.SetHeroStar(hero.hero.Quality);
		//阶级
		sp_l_advancedLv.spriteName = UIMethod.SetHeroAdvancedLv(hero.hero.Quality);
		//卡牌
		heroCard_left.Init(hero.hero.ActorId);
		//模型背景
		sp_heroBg_left.spriteName = UIMethod.SetHeroModelBg(CHeroData.heros[curHeroCid].color);
		//福利
		uint curLv = hero.hero.Lv;
		uint cid = hero.hero.ActorId;
		//计算文字有的话已解锁
		List<ConfigsData.GiftTeam> giftTeam = ConfigsData.cfg_Giftlist[hero.GiftID].Giftteam;
		// Gift labels are indexed by position, so lb_gift needs at least as many labels as the
		// gift team has entries. An entry with Gift_id 0 clears its label.
		for(int i = 0 ; i < giftTeam.Count ; i++)
		{
			if(giftTeam[i].Gift_id != 0)
			{
				string color = string.Empty;
				//设置颜色
				if((uint)i < UIMethod.GetHeroGiftLv(hero.hero.Quality))
				{
					// Slot i is unlocked while i is below the gift level for the hero's quality.
					// With gift level 2, slots 0 and 1 get colors and the rest are gray. Slots 1
					// to 4 have fixed colors; slot 0 depends on the team.
					switch(i)
					{
						case 0:
							List<int> fetter = ConfigsData.cfg_Gift[giftTeam[i].Gift_id].fetterId;
							// Slot 0 is white only if every fetter type matches the config type of
							// some hero in the team. An empty fetter list leaves it white; one
							// missing type turns it gray.
							bool isFetter = true;
							for(int j = 0 ; j < fetter.Count ; j++)
							{
								bool isInHeroTeam = false;
								foreach(var item in UIGlobal.heroTeam.Team)
								{
									if(item.HeroId != 0)
									{
										if(ConfigsData.cfg_hero[CHeroData.heros[item.HeroId].hero.ActorId].type == fetter[j])
										{
											isInHeroTeam = true;
											break;
										}
									}
								}
								//不在队里去除之前白的
								if(!isInHeroTeam)
								{
									isFetter = false;
									break;
								}
							}
							if(isFetter)
								color = UIConstValue.White;
							else
								color = UIConstValue.Gray;
							break;
						case 1:
							color = UIConstValue.Greed;
							break;
						case 2:
							color = UIConstValue.Blue;
							break;
						case 3:
							color = UIConstValue.Purple;
							break;
						case 4:
							color = UIConstValue.Orange;
							break;
					}
				}
				else
				{
					color = UIConstValue.Gray;
				}
				lb_gift[i].text = color +ConfigsData.GetTxtGift(giftTeam[i].Gift_id).name + " " +ConfigsData.GetTxtGift(giftTeam[i].Gift_id).describe;
			}
			else
			{
				lb_gift[i].text = string.Empty;
			}
		}
		//左侧属性
		if(ConfigsData.cfg_hero[cid].quality < UIConstValue.MaxQuality)
		{
			// Below max quality, each right-side stat is the gain at the current level, Stat(lv,
			// cid+1) minus Stat(lv, cid). For example, 1200 against 1000 shows 200. ActorId + 1 is
			// treated as the next grade's config.
			lb_r_con.text = (UIMethod.Con(curLv,cid+1) - UIMethod.Con(curLv,cid)).ToString("0");
			lb_r_attack.text = (UIMethod.Attack(curLv,cid+1) - UIMethod.Attack(curLv,cid)).ToString("0");
			lb_r_phydef.text = (UIMethod.Phydef(curLv,cid+1) - UIMethod.Phydef(curLv,cid)).ToString("0");
			lb_r_magdef.text = (UIMethod.Magdef(curLv,cid+1) - UIMethod.Magdef(curLv,cid)).ToString("0");
			//标题
			lb_r_name.text = UIMethod.SetHeroAdvancedLvName(hero.hero.Quality + 1);
			//星级
			sp_r_star.spriteName = UIMethod.SetHeroStar(hero.hero.Quality + 1);
			//阶级
			sp_r_advancedLv.spriteName = UIMethod.SetHeroAdvancedLv(hero.hero.Quality + 1);
			//需求等级
			if(hero.hero.Lv >= ConfigsData.cfg_hero[hero.hero.ActorId].advanced_Lv)
			{
				lb_needLv.text = UIConstValue.Greed + UIMethod.LoadUIText(52024,ConfigsData.cfg_hero[hero.hero.ActorId].advanced_Lv.ToString());
			}
			else
			{
				lb_needLv.text = UIConstValue.Red + UIMethod.LoadUIText(52024,ConfigsData.cfg_hero[hero.hero.ActorId].advanced_Lv.ToString());
			}
			//模型背景
			sp_heroBg_right.spriteName = UIMethod.SetHeroModelBg(ConfigsData.cfg_hero[hero.hero.ActorId+1].color);
		}
		else
		{
			// At max quality, the right side repeats the current grade with blank stats. The tip
			// appears every time ShowInfo runs, including after OnBack and OnNext.
			lb_r_con.text = string.Empty;
			lb_r_attack.text = string.Empty;
			lb_r_phydef.text = string.Empty;
			lb_r_magdef.text = string.Empty;
			lb_r_name.text = UIMethod.SetHeroAdvancedLvName(hero.hero.Quality);
			sp_r_star.spriteName = UIMethod.SetHeroStar(hero.hero.Quality);
			sp_r_advancedLv.spriteName = UIMethod.SetHeroAdvancedLv(hero.hero.Quality);
			lb_needLv.text = string.Empty;
			sp_heroBg_right.spriteName = sp_heroBg_left.spriteName;
			//已经是最高级
			UIBoxManager.instance.CommonTips(12087);
		}
	}

	//需要道具
	private void NeedItem()
	{
		// Each slot gets a fresh Item, so GetItem's writes for silver or a missing item cannot
		// touch a player item the slot referenced before.
		foreach(var item in slotList)
		{
			item.itemId = 0;
			item.item = new Item();
		}
		//材料和钱 item 材料可能是2个
		bool hasMoney = false;
		HeroProperty hero = CHeroData.heros[curHeroCid];
		List<ConfigsData.TxtAdvanced_item> items = ConfigsData.cfg_hero[hero.hero.ActorId].advanced_items;
		// Config entries fill slots by position. The first entry with itemId 0 becomes the silver
		// slot, item 1001 needing advanced_money; later zero entries stay empty. For example,
		// entries {A×2, 0, 0} give slot 0 = A×2, slot 1 = silver, slot 2 empty.
		for(int i = 0 ; i < items.Count ; i++)
		{
			//第0个道具 钱
			if(items[i].itemId != 0)
			{
				slotList[i].itemId = items[i].itemId;
				slotList[i].needNum = items[i].itemNum;
			}
			else
			{
				if(hasMoney == false)
				{
					slotList[i].itemId = 1001;
					slotList[i].needNum = ConfigsData.cfg_hero[hero.hero.ActorId].advanced_money;
					hasMoney = true;
				}
				else
				{
					slotList[i].itemId = 0;
				}
			}
		}
		// With no zero entry, silver goes into slot 3, so slotList needs at least four slots.
		if(hasMoney == false)
		{
			slotList[3].itemId = 1001;
			slotList[3].needNum = ConfigsData.cfg_hero[hero.hero.ActorId].advanced_money;
		}
		//ui
		foreach(var item in slotList)
		{
			item.Init();
		}
	}

	public override void OnEnter ()
	{
		//界面显示
		ShowInfo();
		NeedItem();
		//and set model
		StartCoroutine(InitHeroModel());
	}

	public void Init()
	{
		ShowInfo();
		NeedItem();
	}

	//sethero模型
	private void SetHeroModel()
	{
		//左右都要换卡牌
		if(go_heroModel_L != null)
		{
			UIModelManager.instance.DelModel(go_heroModel_L);
			GameObject.Destroy(go_heroModel_L);
		}
		// Both sides clone the same local prefab, scaled to 0.85 at y -65 inside their background
		// sprite and registered with UIModelManager.
		go_heroModel_L = GameObject.Instantiate(UIMethod.InsHeroModel(CHeroData.heros[curHeroCid].hero.ActorId)) as GameObject;
		Resources.UnloadUnusedAssets();
		go_heroModel_L.transform.parent = sp_heroBg_left.gameObject.transform;
		go_heroModel_L.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
		go_heroModel_L.AddComponent<UISetModelQueue>().SetReset(3,true);
		go_heroModel_L.transform.localPosition = new Vector3(0,-65,0);
		UIModelManager.instance.AddModel(go_heroModel_L);

		if(go_heroModel_R != null)
		{
			UIModelManager.instance.DelModel(go_heroModel_R);
			GameObject.Destroy(go_heroModel_R);
		}
		go_heroModel_R = GameObject.Instantiate(UIMethod.InsHeroModel(CHeroData.heros[curHeroCid].hero.ActorId)) as GameObject;
		go_heroModel_R.transform.parent = sp_heroBg_right.gameObject.transform;
		go_heroModel_R.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
		go_heroModel_R.transform.localPosition = new Vector3(0,-65,0);
		go_heroModel_R.AddComponent<UISetModelQueue>().SetReset(3,true);
		UIModelManager.instance.AddModel(go_heroModel_R);
	}

	private IEnumerator InitHeroModel()
	{
		//左右都要换卡牌
		if(go_heroModel_L != null)
		{
			// The left model is removed before the download and again after the yield. OnBack or
			// OnNext can start another run that finishes and places a model while this one waits.
			UIModelManager.instance.DelModel(go_heroModel_L);
			GameObject.Destroy(go_heroModel_L);
		}
		WWW www = new WWW(L_wwwLoad.WGetReadPath(CHeroData.heros[curHeroCid].cardName,Mes.LoadType.HERO_MODE));
		yield return www;
		if(go_heroModel_L != null)
		{
			UIModelManager.instance.DelModel(go_heroModel_L);
			GameObject.Destroy(go_heroModel_L);
		}
		GameObject go;
		// On a download error, the local prefab from UIMethod.InsHeroModel is used instead; both
		// sides clone the same object.
		if(string.IsNullOrEmpty(www.error))
		{
			go = www.assetBundle.mainAsset as GameObject;
		}
		else
		{
			go = UIMethod.InsHeroModel(CHeroData.heros[curHeroCid].hero.ActorId);
		}
		go_heroModel_L = GameObject.Instantiate(go) as GameObject;
		go_heroModel_L.transform.parent = sp_heroBg_left.gameObject.transform;
		go_heroModel_L.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
		go_heroModel_L.AddComponent<UISetModelQueue>().SetReset(3,true);
		go_heroModel_L.transform.localPosition = new Vector3(0,-65,0);
		UIModelManager.instance.AddModel(go_heroModel_L);

		if(go_heroModel_R != null)
		{
			UIModelManager.instance.DelModel(go_heroModel_R);
			GameObject.Destroy(go_heroModel_R);
		}
		go_heroModel_R = GameObject.Instantiate(go) as GameObject;
		go_heroModel_R.transform.parent = sp_heroBg_right.gameObject.transform;
		go_heroModel_R.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
		go_heroModel_R.transform.localPosition = new Vector3(0,-65,0);
		go_heroModel_R.AddComponent<UISetModelQueue>().SetReset(3,true);
		UIModelManager.instance.AddModel(go_heroModel_R);
		go = null;
		// Only a successful download has a bundle. Unload(false) frees the bundle while the clones
		// already made stay alive.
		if(string.IsNullOrEmpty(www.error))
		{
			www.assetBundle.Unload(false);
			www = null;
		}
	}

	public override void OnExit ()
	{
		if(go_heroModel_L != null)
		{
			UIModelManager.instance.DelModel(go_heroModel_L);
			GameObject.Destroy(go_heroModel_L);
			go_heroModel_L = null;
		}
		if(go_heroModel_R != null)
		{
			UIModelManager.instance.DelModel(go_heroModel_R);
			GameObject.Destroy(go_heroModel_R);
			go_heroModel_R = null;
		}
	}

	public void PlayAnim()
	{
		HeroProperty hero = CHeroData.heros[curHeroCid];
		//animCard
		anim_heroCard.gameObject.SetActive(true);
		anim_heroCard.Init(hero.hero.ActorId);
	}

	private void OnBack()
	{
		// Finds the current position (the last match if duplicated) and steps back with
		// wrap-around. For example, index 0 of 5 heroes goes to 4. A Cid not in the list counts as
		// index 0.
		int index = 0;
		for(int i = 0 ; i < UIGlobal.heroData.Hero.Count ; i++)
		{
			if(curHeroCid == UIGlobal.heroData.Hero[i].Cid)
			{
				index = i;
			}
		}
		if(index == 0)
		{
			curHeroCid = UIGlobal.heroData.Hero[UIGlobal.heroData.Hero.Count-1].Cid;
		}
		else
		{
			curHeroCid = UIGlobal.heroData.Hero[index-1].Cid;
		}
		Init();
		StartCoroutine(InitHeroModel());
	}

	private void OnNext()
	{
		// Steps forward with wrap-around, so the last index goes to 0. A Cid not in the list
		// counts as index 0 and moves to index 1.
		int index = 0;
		for(int i = 0 ; i < UIGlobal.heroData.Hero.Count ; i++)
		{
			if(curHeroCid == UIGlobal.heroData.Hero[i].Cid)
			{
				index = i;
			}
		}
		if(index == UIGlobal.heroData.Hero.Count-1)
		{
			curHeroCid = UIGlobal.heroData.Hero[0].Cid;
		}
		else
		{
			curHeroCid = UIGlobal.heroData.Hero[index+1].Cid;
		}
		Init();
		StartCoroutine(InitHeroModel());
	}

	#endregion

	#region setNull
	private void SetNull()
	{
		lb_needLv = null;
		bt_advaced = null;
		lb_l_name = null;
		lb_l_con = null;
		lb_l_attack = null;
		lb_l_phydef = null;
		lb_l_magdef = null;
		heroCard_left = null;
		sp_l_advancedLv = null;
		lb_r_name = null;
		lb_r_con = null;
		lb_r_attack = null;
		lb_r_phydef = null;
		lb_r_magdef = null;
		sp_r_advancedLv = null;
		bt_nextHero = null;
		bt_backHero = null;
		sp_heroBg_left = null;
		sp_heroBg_right = null;
		slotList = null;
		go_heroModel_L = null;
		go_heroModel_R = null;
		anim_heroCard = null;
		lb_gift = null;
		sp_l_nameColor = null;
		sp_r_nameColor = null;
		sp_l_star = null;
		sp_r_star = null;
		go_guide_giftBg = null;
	}
	#endregion

	#region ondestroy
	void OnDestroy () {
		if(UIManager.instance != null)
			UIManager.instance.UnRegisterUI(this.GetType().Name);
		instance = null;
		SetNull();
	}
	#endregion
}
