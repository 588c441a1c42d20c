using System.Linq;
using UnityEngine;
using Xunit;

// The campaign from the main city (dungeon map, sections, star box, sweep, fight-ready, the battle with a
// dragged rune, the result screen) for a player of level 3 (the sweep's level) and the server stand-in's tables.
public class CampaignTests : Play
{
	public CampaignTests() : base(3) { }

	static Msg.Section Section(uint id)
	{
		return UIGlobal.dungeronData.Sections.FirstOrDefault(s => s.SectionId == id);
	}

	internal static string LastTip()
	{
		return StandIn.Objects.Last(g => g.name == "commonTips(Clone)").GetComponent<UILabel>().text;
	}

	internal static UICommonShop PurchaseBox()
	{
		return Find("go_conmonBuy(Clone)").GetComponent<UICommonShop>();
	}

	/// <summary>
	/// Fight-ready of the n-th section of the first chapter (newest first), from the main city or the section screen.
	/// </summary>
	internal static void Ready(int n = 1)
	{
		if (UIDungeonSection.instance == null || !UIDungeonSection.instance.ui_cur.activeSelf)
		{
			Click("bt_dungeon");
			Click("go_chapter(Clone)");
		}
		Click("go_section(Clone)#" + n);
	}

	/// <summary>
	/// Fight-ready's fight: the battle (its dialogue clicked on, runes left to the player) until the result screen shows the server's answer.
	/// </summary>
	internal static UIClosing Fight(System.Action inWar = null, string start = "bt_challenge")
	{
		Click(start);
		Until(() => HolyManager._instance != null && HolyManager._instance.warstate == Mes.WarState.War, "the battle");
		if (inWar != null)
			inWar();
		UIClosing closing = null;
		Until(() =>
		{
			if (HolyManager._instance.mainui.GethasDialogue())
				Click("button", 0.1f);
			closing = HolyManager._instance.mainui.Object_Fail ? HolyManager._instance.mainui.Object_Fail.GetComponent<UIClosing>() : null;
			return closing != null && (closing.go_buttons.activeSelf || closing.go_passPassChallengeFB.activeSelf);
		}, "the result");
		return closing;
	}

	/// <summary>
	/// A rune of the bar as the example names it: the bar's runes share a name.
	/// </summary>
	static string Name(WarFuwenBase rune)
	{
		return "m_Fuwen(Clone)#" + (StandIn.Objects.Where(g => g.name == rune.name && g.activeSelf).ToList().IndexOf(rune.gameObject) + 1);
	}

	/// <summary>
	/// The result screen's back: the main city, which reopens the section screen.
	/// </summary>
	static void Back()
	{
		Click("bt_goon");
		Until(() => UIDungeonSection.instance != null && UIDungeonSection.instance.ui_cur.activeSelf, "the section screen");
	}

	[Fact]
	public void TheDungeonListsTheOpenedSectionsAndAChaptersStarBoxPaysOnceItsStarsSuffice()
	{
		Ready();
		Assert.Equal("林间初战", Text("go_section(Clone)/lb_name"));
		Fight();
		Back();

		Assert.Equal(new[] { "狼群", "林间初战" }, UIDungeonSection.instance.sectionMsgList.Select(m => m.lb_name.text));
		Assert.True(UIDungeonSection.instance.sectionMsgList[1].go_star3.activeSelf);
		uint silver = UIGlobal.playerdata.Silver;
		Click("bt_box1");
		Assert.True(UIDungeonSection.instance.bt_getReward.isEnabled);
		Click("bt_getReward");
		Until(() => UIGlobal.dungeronData.Chapters[0].Reward == 1, "the box's bit");
		Assert.Equal(silver + 1000, UIGlobal.playerdata.Silver);
		Assert.False(UIDungeonSection.instance.bt_getReward.isEnabled);
		Click("bt_box2");
		Assert.EndsWith("6", Text("ui_getReward/lb_desc"));
		Assert.False(UIDungeonSection.instance.bt_getReward.isEnabled);
	}

	// The dungeon left and opened again from the main city (its screen kept, entered inside the button's click, which
	// clicks the chapters' region) lists its chapters again.
	[Fact]
	public void TheDungeonOpenedAgainListsItsChapters()
	{
		Click("bt_dungeon");
		Click("Dungeon(Clone)/bt_exit");
		Click("bt_dungeon");
		Assert.Equal(new[] { "第一章 林间小路", "第二章 荒原古道" }, UIDungeonManager.instance.chapterList.Select(c => c.lb_name.text));
	}

	[Fact]
	public void FightReadyShowsTheSectionsEnemiesAndTheFormationAndFightTakesThePower()
	{
		Ready();
		UIFightReady ready = UIFightReady.instance;
		Assert.Equal(new[] { false, true, false }, ready.enemys.Take(3).Select(e => e.unknow.activeSelf || e.icon.spriteName == ""));
		Assert.True(ready.enemys[0].leader.activeSelf);
		Assert.Equal(new[] { "20", "200" }, new[] { ready.lb_exp.text, ready.lb_money.text });
		Assert.Equal(UIGlobal.heroData.Hero.Count, ready.myFormat.formHeroList.Count);
		uint power = UIGlobal.playerdata.Power;
		Click("bt_challenge");
		Until(() => UIGlobal.LoadMap == "MainGame", "the battle");
		Assert.Equal(power - 6, UIGlobal.playerdata.Power);
		Assert.Equal(Mes.WarType.Chapter, UIGlobal.warType);
	}

	[Fact]
	public void TheSectionsBattleTakesADraggedRuneAndEndsInAWin()
	{
		Ready();
		HolyManager holy = null;
		UIClosing closing = Fight(() =>
		{
			holy = HolyManager._instance;
			Assert.Equal(CHeroData.GetFormatHeros().Select(h => h.id_Skill).OrderBy(i => i), holy.HolyTeamLeft.heroteam.Values.Select(h => h.IDSkill).OrderBy(i => i));
			Assert.Equal(new uint[] { 3001, 3001 }, holy.HolyTeamRight.heroteam.Values.Select(h => h.IDSkill));
			Until(() => holy.mainui.m_UI_fuwen.gameObject.activeSelf && holy.mainui.m_ObjectFuwenRight.Any(r => r.m_ObjectFuwen2.Count > 0), "a rune");
			WarFuwenBase rune = holy.mainui.m_ObjectFuwenRight.First(r => r.m_ObjectFuwen2.Count > 0);
			Drag(Name(rune), "R1");
			StandIn.Frame();
			Assert.False(rune);
		});
		Assert.Equal(Mes.WarState.Win, holy.warstate);
		Assert.True(closing.go_pass.activeSelf);
	}

	[Fact]
	public void AWinPaysItsExpSilverDropAndStarsAndBackReopensTheSectionsWithTheNextOne()
	{
		Ready();
		uint silver = UIGlobal.playerdata.Silver;
		UIClosing closing = Fight();
		uint stars = (uint)closing.stars.Count(s => s.activeSelf);
		Assert.InRange(stars, 1u, 3u);
		Assert.Equal(stars, Section(10001).Score);
		Assert.Equal(20u, UIGlobal.playerdata.Exp);
		Assert.Equal(silver + 200, UIGlobal.playerdata.Silver);
		UIDropItem drop = closing.itemGrid.GetComponentsInChildren<UIDropItem>().Last();
		Assert.Contains(drop.itemId, new uint[] { 122001, 123001 });
		Assert.Contains(UIGlobal.itemData.Items, i => i.ItemId == drop.itemId);
		Assert.All(CHeroData.GetFormatHeros(), h => Assert.Equal(30u, h.hero.Exp));
		Assert.NotNull(Section(10002));
		Assert.Equal(1u, UIGlobal.taskData.Tasks.First(t => t.TaskId == 1001).Num);

		Back();
		Assert.NotNull(UIMainMessage.instance);
		Assert.Equal(2, UIDungeonSection.instance.sectionMsgList.Count);
	}

	// Again starts the same section anew; a lost battle gives nothing.
	[Fact]
	public void AgainFightsTheSectionAnewAndALossGivesNoPrize()
	{
		Ready();
		Fight();
		uint silver = UIGlobal.playerdata.Silver, exp = UIGlobal.playerdata.Exp;
		int items = UIGlobal.itemData.Items.Sum(i => (int)i.Num);
		UIClosing closing = Fight(() =>
		{
			foreach (HolyHero h in HolyManager._instance.HolyTeamLeft.heroteam.Values)
				h.OnHurtHp(-100000, null, 1);
		}, "bt_again");
		Assert.True(closing.go_fail.activeSelf);
		Assert.Equal(new[] { silver, exp }, new[] { UIGlobal.playerdata.Silver, UIGlobal.playerdata.Exp });
		Assert.Equal(items, UIGlobal.itemData.Items.Sum(i => (int)i.Num));
		Assert.Equal(2u, Section(10001).Time);
	}

	// A sweep needs the section's three stars and the power of all its runs; fight needs the section's power.
	[Fact]
	public void SweepingNeedsThreeStarsAndThePowerOfAllRunsAndFightingNeedsTheSectionsPower()
	{
		Ready();
		Fight();
		Back();
		Ready(1);
		Click("bt_mop_up");
		Assert.Equal("提示12083", LastTip());
		Click("FightReady(Clone)/bt_exit");
		Ready(2);
		Click("bt_mop_up");
		Click("ui_mop_up/bt_mop_up");
		Until(() => StandIn.Objects.Any(g => g.name == "go_conmonBuy(Clone)"), "the power purchase");
		Assert.Equal(UICommonShop.ShopType.POWER, PurchaseBox().shopType);
		Assert.Equal(57u, UIGlobal.playerdata.Power);

		Click("ui_mop_up/bt_subtract");
		Click("ui_mop_up/bt_mop_up");
		Until(() => UIDungeonMop_Up.instance.grid.transform.childCount == 9, "nine sweeps");
		Assert.Equal(3u, UIGlobal.playerdata.Power);
		Assert.Equal(10u, Section(10001).Time);
		Assert.Equal(20u * 10, UIGlobal.playerdata.Exp);

		Click("FightReady(Clone)/bt_exit");
		Destroy(Find("go_conmonBuy(Clone)"));
		Ready(1);
		Click("bt_challenge");
		Until(() => StandIn.Objects.Any(g => g.name == "go_conmonBuy(Clone)"), "the power purchase");
		Assert.Equal("MainUI", UIGlobal.LoadMap);
		Assert.Equal(3u, UIGlobal.playerdata.Power);
	}

	// The story's replay waits at each guided rune, the only one unlocked, with the hand on its cell; the guide's
	// scripted effect of the step lands before the replay goes on: the last one's 60000 fell the wolf king.
	[Fact]
	public void TheTutorialWaitsForEachGuidedRuneAndItsScriptedEffectLandsFirst()
	{
		UIGlobal.OnLoade2("GuideGame");
		Until(() => HolyManager._instance is HolyManager2 && LocalData.instance.LoadRun, "the tutorial");
		Click("bt_selectcamp");
		HolyManager2 holy = (HolyManager2)HolyManager._instance;
		CUIGuide guide = holy.cuiGuide;
		System.Collections.Generic.List<string> drags = new System.Collections.Generic.List<string>();
		Until(() =>
		{
			if (GameTime.cell_pos != 0 && holy.mainui.m_UI_fuwen.gameObject.activeSelf)
			{
				WarFuwenBase rune = Assert.Single(holy.mainui.m_ObjectFuwenLeft.Concat(holy.mainui.m_ObjectFuwenRight), r => r.can_use);
				FuwenCell cell = holy.m_GuidCell.GetComponent<FuwenCell>();
				Assert.Equal(Vector3.one, holy.Guidelines.uishouzhi.transform.localScale);
				drags.Add(rune.ID + (cell.TeamID == 1 ? " L" : " R") + cell.ID);
				Drag(Name(rune), (cell.TeamID == 1 ? "L" : "R") + cell.ID);
				Assert.Equal(0, GameTime.cell_pos);
				if (drags.Count == 4)
					Until(() => holy.HolyTeamRight.heroteam[5].Cur_lift <= 0, "the last rune's blow");
			}
			else if (holy.mainui.GethasDialogue())
				Click("button", 0.1f);
			else
				StandIn.Frame();
			return guide.setName.activeSelf;
		}, "the name");
		Assert.Equal(new[] { "10040 L2", "10030 R5", "10090 R5", "10111 R5" }, drags);
		Assert.Equal(2, holy.HolyTeamLeft.heroteam[2].c_buffmanager.Carrier.Count);
	}

	static void Destroy(GameObject g)
	{
		Object.Destroy(g);
		StandIn.Frame();
	}
}

// The activity dungeons for a player of level 6 (their level).
public class ActivityDungeonTests : Play
{
	public ActivityDungeonTests() : base(6) { }

	[Fact]
	public void AnActivityDungeonTakesAnAttemptAndItsWinPaysItsRewardAndItsTurnedCards()
	{
		Click("bt_activityFB");
		Click("bt_exp");
		Assert.Equal("文本500016/6", Text("lb_time"));
		Click("bt_Lv1");
		Assert.Equal(UIFightReady.FightType.CHALLENGE, UIFightReady.instance.fightType);
		uint silver = UIGlobal.playerdata.Silver;
		UIClosing closing = CampaignTests.Fight();
		Assert.Equal(Mes.WarType.ChapterMode, HolyManager._instance.wartype);
		Assert.Equal(5u, UIGlobal.playerdata.SoulFb);
		Until(() => closing.bt_backMain.isEnabled, "the turned cards");
		Assert.Equal(closing.lb_cardNum.text, closing.recCard.Count.ToString());
		Assert.All(closing.recCard.Where(c => c.item.itemId > 1002), c => Assert.Contains(UIGlobal.itemData.Items, i => i.ItemId == c.item.itemId));
		Assert.True(UIGlobal.playerdata.Silver >= silver + 500);
		Assert.Contains(UIGlobal.itemData.Items, i => i.ItemId == 122001);

		Click("bt_backMain");
		Until(() => UIActivityFB.instance != null && UIActivityFB.instance.ui_cur.activeSelf, "the activity dungeons");
		Assert.Equal("文本500015/6", Text("lb_time"));
	}

	// Each dungeon has its level; with no attempt left (as after the day's six) its purchase opens instead.
	[Fact]
	public void AnActivityDungeonNeedsItsLevelAndAnAttemptLeft()
	{
		Click("bt_activityFB");
		Click("bt_silver");
		Assert.Equal("文本500048", CampaignTests.LastTip());
		Assert.False(UIActivityFB.instance.ui_selectLv.activeSelf);
		UIGlobal.playerdata.SoulFb = 0;
		Click("bt_exp");
		Click("bt_Lv1");
		Assert.Equal(UICommonShop.ShopType.CHALLENGE, CampaignTests.PurchaseBox().shopType);
		Assert.Null(UIFightReady.instance);
	}
}
