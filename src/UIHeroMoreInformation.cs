/*
 * Shows a detail panel for one hero: a card, four text labels and buttons to level up, advance, or
 * step to the previous or next hero. The labels hold class, level and fight power; the skill text;
 * the combat stats; and the gift list. Init() reads an owned hero by curHeroCid, while Init(uint)
 * builds a level-1 preview from config tables. Both paths fill a HeroProperty and pass it to the
 * same Info1, Info3 and Info4 formatters. Back and next move curHeroCid by its position in
 * UIGlobal.heroData.Hero and call Init() again, so curHeroCid must name an owned hero before those
 * buttons are used.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
public class UIHeroMoreInformation : MonoBehaviour
{
	/// <summary>
	/// Id of the owned hero being shown. Init(), OnLvUp and OnAdvanced use it as a key into
	/// CHeroData.heros, and OnBack and OnNext change it.
	/// </summary>
	public uint curHeroCid;
	
	//ui_self
	//bt backheros
	//bt next heros
	//bt 升级按钮
	//bt 升阶按钮
	public UIHeroCardBase heroCard;
	public UIButton bt_lvUp;
	public UIButton bt_advanced;
	public UILabel lb_info1;
	public UILabel lb_info2;
	public UILabel lb_info3;
	public UILabel lb_info4;
	public GameObject ui_self;
	public UIButton bt_nextHero;
	public UIButton bt_backHero;
	public UISetPanelDepth setPnael;

	/// <summary>
	/// Hooks each button to its handler only when that button reference is assigned, so a panel
	/// without some buttons still starts.
	/// </summary>
	void Start ()
	{
		if (bt_lvUp) {
			EventDelegate.Add (bt_lvUp.onClick, OnLvUp);
		}
		if (bt_advanced) {
			EventDelegate.Add (bt_advanced.onClick, OnAdvanced);
		}
		if (bt_backHero) {
			EventDelegate.Add (bt_backHero.onClick, OnBack);
		}
		if (bt_nextHero) {
			EventDelegate.Add (bt_nextHero.onClick, OnNext);
		}
	}

	void OnExit ()
	{
	}

	void OnLvUp ()
	{
		// Below the level cap this starts a coroutine that opens the level-up screen for this
		// hero, passing 0.2. At the cap it shows a tip by text id instead.
		if (CHeroData.heros [curHeroCid].hero.Lv < UIConstValue.MaxLv) {
			StartCoroutine (UIQuickEnter.EnterHeroLvUp (curHeroCid, 0.2f));
		} else {
			UIBoxManager.instance.CommonTips (12092);
		}
		
	}

	void OnAdvanced ()
	{
		// Same pattern as OnLvUp, checked against the quality cap and passing 0.02.
		if (CHeroData.heros [curHeroCid].hero.Quality < UIConstValue.MaxQuality) {
			StartCoroutine (UIQuickEnter.EnterHeroAdvanced (curHeroCid, 0.02f));
		} else {
			UIBoxManager.instance.CommonTips (12093);
		}
	}
	
	public void  Init ()
	{
		// The new object is replaced in both branches. With the team UI open the data comes from
		// CHeroData.GetHeroPro, otherwise straight from CHeroData.heros. Both need curHeroCid to
		// exist.
		HeroProperty hp = new HeroProperty ();
		if (UIGlobal.openUI.Contains (UIGlobal.UI.TEAM)) {
			hp = CHeroData.GetHeroPro (curHeroCid);
		} else {
			hp = CHeroData.heros [curHeroCid];
		}
		heroCard.Init (hp.hero.ActorId);
		lb_info1.text = Info1 (hp);
		lb_info2.text = hp.skillDesc;
		lb_info3.text = Info3 (hp);
		lb_info4.text = Info4 (hp);
		
	}

	public void  Init (uint heroId)
	{
		// Builds a preview of a hero that need not be owned. Level-1 stats come from UIMethod and
		// the rest is copied from cfg_hero; then gifts are added and fight power is computed from
		// the filled property. curHeroCid is left unchanged, so back and next still move from the
		// last owned hero.
		HeroProperty hp = new HeroProperty ();
		hp.hero = new Hero ();
		hp.hero.ActorId = heroId;
		hp.hero.Lv = 1;
		ConfigsData.Hero _hero = ConfigsData.cfg_hero [heroId];
		hp.con = UIMethod.Con (1, heroId);
		hp.attack = UIMethod.Attack (1, heroId);
		hp.phydef = UIMethod.Phydef (1, heroId);
		hp.magdef = UIMethod.Magdef (1, heroId);
		hp.str = UIMethod.Str (1, heroId);
		hp.dex = UIMethod.Dex (1, heroId);
		hp.inte = UIMethod.Int (1, heroId);
		hp.needLeader = _hero.leader;
		hp.hit = _hero.hit;
		hp.rat = _hero.rat;
		hp.cri = _hero.cri;
		hp.criadd = _hero.criadd;
		hp.res = _hero.res;
		hp.blo = _hero.blo;
		hp.pen = _hero.pen;
		hp.cardName = _hero.card;
		hp.iconName = _hero.icon;
		hp.desc = _hero.feature;
		hp.name = _hero.name;
		hp.stype = _hero.stype;
		hp.id_Skill = _hero.id_Skill;
		hp.id_Pugong = _hero.id_Pugong;
		hp.AttackType = _hero.AttackType;
		hp.color = _hero.color;
		// Skill text is the colored hero prefix, the skill name, a colon and the '[-]' color-close
		// tag, then the skill description.
		hp.skillDesc = UIMethod.SetHeroNameColor (heroId) + ConfigsData.cfg_HeroSkill [_hero.id_Skill].name + "：[-]" + ConfigsData.cfg_HeroSkill [_hero.id_Skill].shuoming;
		hp.shouji_soundname = _hero.shouji_soundname;
		hp.sound_Dead = _hero.sound_Dead;
		hp.GiftID = _hero.Gift;
		hp.camp = _hero.camp;
		hp.sex = _hero.sex;
		CHeroData.AddGift (hp);
		hp.hero.FightCapability = (uint)UIMethod.HeroFight (hp);
		
		heroCard.Init (heroId);
		lb_info1.text = Info1 (hp);
		lb_info2.text = hp.skillDesc;
		lb_info3.text = Info3 (hp);
		lb_info4.text = Info4 (hp);
		
	}
	
	//heroinformation
	string Info1 (HeroProperty _hp)
	{
		string inf = string.Empty;
		// Three lines, each a text-id label, four spaces and a value: class, level, fight
		// capability.
		inf += UIMethod.LoadUIText (52028) + "    " + setStypeLabel (_hp) + "\n" + UIMethod.LoadUIText (20058) + "    " + _hp.hero.Lv + "\n" + UIMethod.LoadUIText (52029) + "    " + _hp.hero.FightCapability;
		return inf;
	}

	string Info3 (HeroProperty _hp)
	{
		string inf = string.Empty;
		inf += UIMethod.LoadUIText (50041) + "    " + _hp.con.ToString ("0") + "\n";
		// Heroes with stype 3 get a different attack label for the same attack field.
		// ToString("0") prints every stat with no decimals.
		if (ConfigsData.cfg_hero [_hp.hero.ActorId].stype == 3)
		{
			inf += UIMethod.LoadUIText (52031) + "    " + _hp.attack.ToString ("0") + "\n";
		} else
		{
			inf += UIMethod.LoadUIText (52030) + "    " + _hp.attack.ToString ("0") + "\n";
		}
		
		inf += UIMethod.LoadUIText (50043) + "    " + _hp.phydef.ToString ("0") + "\n" +
			UIMethod.LoadUIText (50044) + "    " + _hp.magdef.ToString ("0") + "\n" +
				UIMethod.LoadUIText (50048) + "    " + _hp.hit.ToString ("0") + "\n" + 
				UIMethod.LoadUIText (50050) + "    " + _hp.rat.ToString ("0") + "\n" + UIMethod.LoadUIText (50046) + "    " + _hp.cri.ToString ("0") + "\n" + 
				UIMethod.LoadUIText (52032) + "    " + _hp.criadd.ToString ("0") + "\n" +
				UIMethod.LoadUIText (50051) + "    " + _hp.res.ToString ("0") + "\n" + 
				UIMethod.LoadUIText (50045) + "    " + _hp.blo.ToString ("0") + "\n" + 
				UIMethod.LoadUIText (50049) + "    " + _hp.pen.ToString ("0");
		
		return inf;
		
	}

	string Info4 (HeroProperty _hp)
	{
		string inf = string.Empty;
		// Looks up the hero's gift group by GiftID. Entries whose Gift_id is 0 are skipped
		// entirely.
		List<ConfigsData.GiftTeam> g_t = ConfigsData.cfg_Giftlist [_hp.GiftID].Giftteam;
		
		
		for (int i = 0; i < g_t.Count; i++) {
			if(g_t[i].Gift_id != 0)
			{
				string color = string.Empty;
				// An entry unlocked by quality is colored by its position: index 0 depends on the
				// team, 1 to 4 have fixed colors, and any later index keeps an empty color. Locked
				// entries are gray.
				if (_hp.hero.Quality >= g_t[i].Juexing_LV)
				{
					switch (i) {
					case 0:
						// Index 0 is white only when every fetter type in the list matches the
						// type of some non-empty member of the current team. One unmatched type
						// makes it gray; for example, fetters [3, 5] with a team holding types 3
						// and 7 give gray.
						List<int> list = ConfigsData.cfg_Gift[g_t[i].Gift_id].fetterId;
						bool isHave = true;
						for (int l = 0; l < list.Count; l++) {
							bool have = false;
							foreach (TeamData td in UIGlobal.heroTeam.Team) {
								if(td.HeroId != 0)
								{
									if(ConfigsData.cfg_hero[CHeroData.heros[td.HeroId].hero.ActorId].type == list[l])
									{
										have = true;
										break;
									}
								}
							}
							if(!have)
							{
								isHave = false;	
								break;
							}
						}
						if(isHave)
						{
							color = UIConstValue.White;
						}else 
						{
							color = UIConstValue.Gray;	
						}
						break;
					case 1:
						color =  UIConstValue.Greed;
						break;
					case 2:
						color = UIConstValue.Blue;
						break;
					case 3:
						color =  UIConstValue.Purple;
						break;
					case 4:
						color = UIConstValue.Orange;
						break;
						
					}
				}else
				{
					color = UIConstValue.Gray;
				}
				// Each entry is color, gift name, a space and the description. '[-]\n' closes the
				// color and starts a new line after every entry except the one at the last index.
				inf += color + ConfigsData.GetTxtGift(g_t[i].Gift_id).name + " " + ConfigsData.GetTxtGift(g_t[i].Gift_id).describe;
				if(i != g_t.Count - 1)
				{
					inf += "[-]\n";
				}
			}
		}
		
		return inf;
	}




	//职业筛选
	string setStypeLabel (HeroProperty _hp)
	{
		// Maps stype 1, 2 and 3 to their class texts; any other value falls back to the stype 1
		// text.
		switch (ConfigsData.cfg_hero [_hp.hero.ActorId].stype)
		{
		case 1:
			return UIMethod.LoadUIText (52033);
		case 2:
			return UIMethod.LoadUIText (52034);
		case 3:
			return UIMethod.LoadUIText (52035);
		}
		return UIMethod.LoadUIText (52033);
	}

	//back hero
	void OnBack ()
	{
		// Finds the current hero's index. The loop keeps the last match, and an id not in the list
		// leaves index 0. Moving back from index 0 wraps to the last hero; with 3 heroes, index 0
		// goes to index 2.
		int curP = 0;
		for (int i = 0; i < UIGlobal.heroData.Hero.Count; i++) {
			if (curHeroCid == UIGlobal.heroData.Hero [i].Cid) {
				curP = i;
			}
		}
		curHeroCid = curP > 0 ? UIGlobal.heroData.Hero [curP - 1].Cid : UIGlobal.heroData.Hero [UIGlobal.heroData.Hero.Count - 1].Cid;
		Init ();
	}
	//next Hero
	void OnNext ()
	{
		// Same lookup as OnBack; moving forward from the last index wraps to index 0.
		int curP = 0;
		for (int i = 0; i < UIGlobal.heroData.Hero.Count; i++) {
			if (curHeroCid == UIGlobal.heroData.Hero [i].Cid) {
				curP = i;
			}
		}
		curHeroCid = curP < (UIGlobal.heroData.Hero.Count - 1) ? UIGlobal.heroData.Hero [curP + 1].Cid : UIGlobal.heroData.Hero [0].Cid;
		Init ();
	}




	/// <summary>
	/// Drops the inspector references when the object is destroyed.
	/// </summary>
	void SetNull ()
	{
		heroCard = null;
		bt_lvUp = null;
		bt_advanced = null;
		lb_info1 = null;
		lb_info2 = null;
		lb_info3 = null;
		lb_info4 = null;
		ui_self = null;
		bt_nextHero = null;
		bt_backHero = null;
	}

	void OnDestroy ()
	{
		SetNull ();
	}
	
}
