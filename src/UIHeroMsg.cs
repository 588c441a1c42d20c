/*
 * Fills one hero entry in a list and decides what a click on it does. InitShow(Hero, uint) shows
 * an owned hero with level, fight power, advance progress and a battle marker, and sets state 0.
 * InitShow with ids shows an unowned hero's fragment progress and sets state 1, or 2 once enough
 * fragments are held. OnClick then raises onClickEvent with the hero, opens an item guide, or
 * sends a compound request, depending on that state.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroMsg : MonoBehaviour
{
	public UILabel lb_lv;
	public UILabel lb_name;
	public UILabel lb_fight;

	public UISprite sp_icon;
	
	public UISprite sp_heroColor;
	public UISprite sp_advanceLv;
	public 

	UITweener go_fight;

	public UILabel lb_value;
	public UISlider sl_value;

	public Hero hero = new Hero ();
	public List<GameObject> stars = new List<GameObject>();

	public delegate void clickDelegate (Hero he);
	public event clickDelegate onClickEvent;

	/// <summary>
	/// 0 after the owned-hero InitShow, 1 or 2 after the fragment InitShow; OnClick branches on it.
	/// </summary>
	int state;
	Item item = new Item ();

	public void InitShow (Hero he, uint num)
	{
		hero = he;
		state = 0;
		lb_fight.gameObject.SetActive (true);
		lb_lv.gameObject.SetActive (true);
		lb_lv.text = hero.Lv.ToString ();
		ConfigsData.Hero _hero = ConfigsData.cfg_hero [he.ActorId];
		lb_name.text = UIMethod.SetHeroNameAndColor (hero.ActorId);
		lb_fight.text = UIMethod.LoadUIText (52029) + " " + hero.FightCapability.ToString();
		sp_advanceLv.spriteName = UIMethod.SetHeroAdvancedLv(he.Quality);
		// The bar tracks num against the first advance item's required count; 15 of 30 gives 0.5
		// and '15/30'. With no advance item the bar is full and a fixed text shows.
		if (_hero.advanced_items [0].itemId != 0)
		{
			sl_value.value = (float)num / (float)_hero.advanced_items [0].itemNum;
			lb_value.text = num + "/" + _hero.advanced_items [0].itemNum;
		}else
		{
			sl_value.value = 1;
			lb_value.text = UIMethod.LoadUIText (52036);
		}
		ShowFight ();
		sp_heroColor.spriteName = UIMethod.SetHeroColorIcon(_hero.color);
		sp_icon.atlas = UIAtlasManager.instance.heroAtlas;

		// Uses a fixed fallback sprite name when the config icon is not in the hero atlas.
		sp_icon.spriteName = UIMethod.SearchAtlas (UIAtlasManager.instance.heroAtlas, _hero.icon) ? _hero.icon : "item_hero_nvjing_09";
		// Star count is quality mod 3, with 0 read as 3, so quality 4 shows 1 star and quality 6
		// shows 3. Stars below that count are shown and the rest up to index 2 hidden, so the list
		// needs at least three entries.
		uint num2 = _hero.quality % 3;
		if (num2 == 0)
		{
			num2 = 3;
		}
		for (int i = 0; i < num2; i++) {
			stars[i].gameObject.SetActive(true);
		}
		
		for (int j = 2; j > num2 -1; j--) {
			stars[j].gameObject.SetActive(false);
		}

	}

	public void InitShow (uint heroId, uint itemId, uint itemNum, uint netId)
	{
		state = 1;
		item.ItemId = itemId;
		item.Num = itemNum;
		item.NetId = netId;
		ConfigsData.Hero _hero = ConfigsData.cfg_hero [heroId];
		lb_name.text = UIMethod.SetHeroNameAndColor (heroId);
		lb_fight.gameObject.SetActive (false);
		lb_lv.gameObject.SetActive (false);
		go_fight.gameObject.SetActive (false);
		if (_hero.advanced_items [0].itemId != 0)
		{
			// Holding at least the summon value switches to state 2 with a full bar. Otherwise the
			// bar shows held/needed.
			if (item.Num >= ConfigsData.cfg_heroSummon [heroId].value)
			{
				state = 2;
				lb_value.text = UIMethod.LoadUIText (52037);
				sl_value.value = 1;
			}else
			{
				lb_value.text = item.Num + "/" + ConfigsData.cfg_heroSummon [heroId].value;
				sl_value.value = (float)item.Num / (float)ConfigsData.cfg_heroSummon [heroId].value;
			}
			
		}else
		{
			lb_value.text = UIMethod.LoadUIText (52036);
			sl_value.value = 1;
		}
		sp_heroColor.spriteName = UIMethod.SetHeroColorIcon();
		sp_icon.atlas = UIAtlasManager.instance.heroAtlas_bing;
		sp_icon.spriteName = _hero.icon;
		uint num2 = _hero.quality % 3;
		if (num2 == 0)
		{
			num2 = 3;
		}
		for (int i = 0; i < num2; i++) {
			stars[i].gameObject.SetActive(true);
		}
		
		for (int j = 2; j > num2 - 1; j--) {
			stars[j].gameObject.SetActive(false);
		}
	}

	void OnClick ()
	{
		if(state == 0)
		{
			if (onClickEvent != null) {
				onClickEvent (hero);
			}
		}else if (state == 1)
		{
			if(item.ItemId != 0)
				UIPopupManager.instance.ShowItemGuide(item.ItemId);
		}else if (state == 2)
		{
			// Sends a compound request for one item using the stored net id, then raises
			// onClickEvent with null rather than a hero.
			NetworkMgr.m_pSend.SEND_CG_REQ_COMPOUND_ITEM( item.NetId, 1);
			if (onClickEvent != null) {
				onClickEvent (null);
			}
		}
	}

	void ShowFight()
	{
		// The battle marker is shown only when hero.Fight is 1.
		if (hero.Fight == 1) {
			go_fight.gameObject.SetActive (true);
		} else {
			go_fight.gameObject.SetActive (false);
		}
	}

	void OnDestroy ()
	{
		hero = null;
		lb_lv = null;
		lb_name = null;
		lb_fight = null;
		sp_icon = null;
		
		sp_advanceLv = null;
		go_fight = null;
		lb_value = null;
		sl_value = null;
		sp_heroColor = null;
		stars = null;
	}
}
