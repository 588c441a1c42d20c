/*
 * Plays each main-city mode through clicks on named UI objects, for the player that Play's
 * constructor creates at level 20, then checks client state such as UIGlobal, HolyManager and the
 * screens' fields once the server has answered. A battle is settled from inside it: Win or Lose
 * deals 100000 damage to every hero on one side, and Fight, BossFight and CampaignTests.Fight take
 * the test from the click to the result screen. Opened and Until advance StandIn frames until a
 * screen or a value shows up. Helpers such as Orders, Arena and Expedition set up what later
 * clicks need. ModeGateTests uses Play's default level 1 and checks that each mode button gives
 * its level tip.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// The game modes from the main city (arena, world boss, city siege, heroes' road, expedition, wanted),
// each with its battle played to its result, for a level-20 player (every mode's level) and the server stand-in.
public class ModeTests : Play
{
	public ModeTests() : base(20) { }

	/// <summary>
	/// Ends the battle in the player's favour: OnHurtHp takes damage as a negative amount, so
	/// -100000 kills every hero on the right (enemy) team. It is internal so other test classes can
	/// use it.
	/// </summary>
	internal static void Win()
	{
		foreach (HolyHero h in HolyManager._instance.HolyTeamRight.heroteam.Values)
			h.OnHurtHp(-100000, null, 1);
	}

	static void Lose()
	{
		// Kills the player's own left-side team in the same way, which gives the lose result
		// (go_lose in the arena test).
		foreach (HolyHero h in HolyManager._instance.HolyTeamLeft.heroteam.Values)
			h.OnHurtHp(-100000, null, 1);
	}

	/// <summary>
	/// Waits for a screen that a server's answer opens, then lets its scripts start.
	/// </summary>
	static void Opened(System.Func<bool> open, string what)
	{
		Until(open, what);
		// Half a second of frames lets the new screen's Start and coroutines run before the test
		// reads or clicks anything in it.
		StandIn.Run(0.5f);
	}

	/// <summary>
	/// The battle of the fight-ready screen that a click opened, played to its result screen.
	/// </summary>
	static UIClosing Fight(string click, System.Action inWar)
	{
		Click(click);
		// The button is clicked first; then the test waits for the fight-ready panel (ui_cur),
		// which the server's answer opens.
		Opened(() => UIFightReady.instance != null && UIFightReady.instance.ui_cur.activeSelf, "fight-ready");
		// inWar runs while the battle is on and must settle it, or CampaignTests.Fight never
		// reaches a result screen.
		return CampaignTests.Fight(inWar, "FightReady(Clone)/bt_challenge");
	}

	static void Orders()
	{
		// Item 122012 is what a city attack consumes: the attack test without it gets a tip, and
		// the win test checks that none is left.
		Type("UITestAdd/itemId", "122012");
		Type("UITestAdd/itemNum", "3");
		Click("UITestAdd/bt_add");
		// The item counts as added only when the client's stuffData holds it, which means the
		// server has answered.
		Until(() => UIGlobal.stuffData.Any(i => i.ItemId == 122012), "the city orders");
	}

	/// <summary>
	/// The arena of the player now signed in, its six rows (the five slots above and its own) shown.
	/// </summary>
	static void Arena()
	{
		Click("bt_arena");
		// Six rows means the server's arena list has arrived and been drawn.
		Opened(() => UIArena.instance.arenaMsgs.Count == 6, "the arena's rows");
	}

	[Fact]
	public void ChallengingAnotherAccountFightsItsTeamAndAWinTakesItsSlot()
	{
		Arena();
		// This first account is the only player on the server, at rank 1001.
		Assert.Equal("1001", Text("Arena(Clone)/lb_rank"));
		// A second account is made on the same server without restarting it, so the first player
		// is now an opponent in the arena.
		NetworkTests.Fresh();
		NetworkTests.EnterMainCity(server, "erin", "艾琳");
		Arena();
		// The newcomer comes in one place below, at 1002.
		Assert.Equal("1002", Text("Arena(Clone)/lb_rank"));
		// Keeps rows 0, 4 and 5 out of the six (i == 0 || i > 3): the top row, the first account's
		// row and the player's own.
		Assert.Equal(new[] { "竞技者997", "大卫", "艾琳" }, UIArena.instance.arenaMsgs.Where((m, i) => i == 0 || i > 3).Select(m => m.lb_name.text));
		// The #5 suffix picks the fifth active challenge button, the one in row index 4, which
		// belongs to the first account.
		UIClosing closing = Fight("arenaGrid/go_arena(Clone)/bt_challenge#5", () =>
		{
			// A real player's team comes from the server as exactly one FightData: the player's
			// name, then its three heroes' names.
			UIGlobal.FightData dave = Assert.Single(UIGlobal.enemyData);
			Assert.Equal(new[] { "大卫", "风行者", "石甲卫", "灵术师" }, new[] { dave.Playername }.Concat(dave.hero.Select(h => h.name)));
			Assert.Equal(3, HolyManager._instance.HolyTeamRight.heroteam.Count);
			Win();
		});
		Assert.True(closing.go_win.activeSelf);
		// A win swaps the places, so the result screen shows the rank the player takes over, 1001.
		Assert.EndsWith("1001", closing.lb_rank.text);
		Assert.Equal("3", closing.lb_cardNum.text);
		// The back button stays disabled until the reward cards have turned over.
		Until(() => closing.bt_backMain.isEnabled, "the cards turned");
		Assert.Equal(1u, UIGlobal.playerdata.ArenaNum);
		Click("bt_backMain");
		Until(() => UIArena.instance != null && UIArena.instance.arenaMsgs.Count == 6, "the arena again");
		Assert.Equal("1001", Text("Arena(Clone)/lb_rank"));
		// The newest entry of the arena data holds the record of this challenge.
		Msg.ArenaRecord record = UIGlobal.arenaData.Arena.Last().Record[0];
		Assert.Equal(new object[] { 1u, 1u, "大卫" }, new object[] { record.Type, record.Result, record.Name });
		// One challenge was used, leaving 4.
		Assert.Equal(4u, UIGlobal.playerdata.ArenaChallenge);
	}

	// A computer opponent's team is made by the client from its slot (four heroes past slot 500); a loss keeps the slot;
	// with no challenge left the challenge's purchase opens, and its gold buys one.
	[Fact]
	public void ArenaComputerOpponentsComeFromTheirSlotALossKeepsTheSlotAndAChallengeIsBought()
	{
		Arena();
		// Without a #N suffix, the first challenge button is used: the row of a computer opponent.
		UIClosing closing = Fight("arenaGrid/go_arena(Clone)/bt_challenge", () =>
		{
			Assert.Equal(4, HolyManager._instance.HolyTeamRight.heroteam.Count);
			Lose();
		});
		Assert.True(closing.go_lose.activeSelf);
		Assert.EndsWith("1001", closing.lb_rank.text);
		Until(() => closing.bt_backMain.isEnabled, "the cards turned");
		Click("bt_backMain");
		Opened(() => UIArena.instance != null && UIArena.instance.arenaMsgs.Count == 6, "the arena again");
		Assert.Equal("1001", Text("Arena(Clone)/lb_rank"));
		// The count is zeroed only on the client, so the next click takes the no-challenge branch
		// and opens the purchase box instead of a fight.
		UIGlobal.playerdata.ArenaChallenge = 0;
		Click("arenaGrid/go_arena(Clone)/bt_challenge");
		Assert.Equal(UICommonShop.ShopType.ARENA_CHALLENGE, CampaignTests.PurchaseBox().shopType);
		uint gold = UIGlobal.playerdata.Gold;
		Click("go_conmonBuy(Clone)/bt_buy");
		// The server's answer after the purchase sets the count to 5.
		Until(() => UIGlobal.playerdata.ArenaChallenge == 5, "a challenge bought");
		// One challenge cost 10 gold.
		Assert.Equal(gold - 10, UIGlobal.playerdata.Gold);
	}

	/// <summary>
	/// A boss fight from the boss screen: a blow of damage (counted as the battle counts its hits), then the team lost,
	/// or with kill the boss too; the result screen.
	/// </summary>
	static UIClosing BossFight(int damage, bool kill = false)
	{
		Click("ui_fight/bt_attack");
		// Damage can be dealt only once the battle has reached WarState.War.
		Until(() => HolyManager._instance != null && HolyManager._instance.warstate == Mes.WarState.War, "the boss battle");
		HolyManager._instance.BossHolyHero.BossHolyHero.OnHurtHp(-damage, null, 1);
		// The boss's HP and the damage counter bossdamage are raised separately, so both are kept
		// in step here.
		HolyManager._instance.BossHolyHero.bossdamage += (uint)damage;
		if (kill)
			Win();
		else
			Lose();
		// The boss result is shown on the Object_Fail screen for both a kill and a loss, so the
		// test always waits on it.
		Until(() => HolyManager._instance.mainui.Object_Fail && HolyManager._instance.mainui.Object_Fail.GetComponent<UIClosing>().ui_bossResult.activeSelf, "the damage");
		return HolyManager._instance.mainui.Object_Fail.GetComponent<UIClosing>();
	}

	static void BackToBoss()
	{
		Click("bt_boss_back");
		// Back on the boss screen, ui_fight must be active again before its labels are read.
		Opened(() => UIBoss.instance != null && UIBoss.instance.ui_fight.activeSelf, "the boss again");
	}

	[Fact]
	public void ABossFightLowersTheBossHpByItsDamageAndRanksThePlayer()
	{
		Click("bt_boss");
		Opened(() => UIBoss.instance.ui_fight.activeSelf, "the boss");
		Assert.Equal("8000/8000", Text("ui_fight/lb_bossHP"));
		uint silver = UIGlobal.playerdata.Silver;
		// The boss result shows the 1000 damage that was dealt.
		Assert.EndsWith("1000", BossFight(1000).lb_boss_hurt.text);
		BackToBoss();
		Assert.Equal("7000/8000", Text("ui_fight/lb_bossHP"));
		Assert.Equal(new[] { "1000", "1" }, new[] { Text("ui_fight/lb_myHurt"), Text("ui_fight/lb_myRank") });
		// The fight pays silver at 1 per 20 damage: 1000 / 20 = 50.
		Assert.Equal(silver + 1000 / 20, UIGlobal.playerdata.Silver);
		// The attack button stays disabled after a fight until the wait is paid (next test) or its
		// time runs out.
		Assert.False(UIBoss.instance.bt_attack.isEnabled);
	}

	// After a fight the player waits or pays to fight again; the blow that kills the boss ends it with the rank rewards.
	[Fact]
	public void TheWaitToFightTheBossAgainIsPaidAndItsKillingBlowPaysTheRankRewards()
	{
		Click("bt_boss");
		Opened(() => UIBoss.instance.ui_fight.activeSelf, "the boss");
		BossFight(1000);
		BackToBoss();
		Click("ui_fight/bt_revive");
		Click("ui_revive/bt_confirmRevive");
		// Paying for the revive leaves 90 gold, so the new player must start with 100.
		Until(() => UIGlobal.playerdata.Gold == 90, "the revive's gold");
		Until(() => UIBoss.instance.bt_attack.isEnabled, "the fight again");
		// 8000 damage is dealt, but only 7000 HP was left, and the hurt label ends in 7000.
		Assert.EndsWith("7000", BossFight(8000, true).lb_boss_hurt.text);
		Until(() => StandIn.Objects.Any(g => g.name == "BossFinish(Clone)"), "the boss's end");
		Assert.Contains("元宝   200", Find("BossFinish(Clone)").GetComponent<UIBossFinish>().lb_rewards.text);
		// The reward of 200 gold on top of the 90 left gives 290.
		Until(() => UIGlobal.playerdata.Gold == 290, "the first's reward");
	}

	[Fact]
	public void ACityWonIsOccupiedByTheWinnerAndProducesSilver()
	{
		// Without these orders, the attack below would only give a tip (see the next test).
		Orders();
		Click("bt_city");
		Opened(() => UIGlobal.cityData.ShowCity != null && UIGlobal.cityData.ShowCity.Count == 3, "the cities");
		Click("cities/city1");
		// The city is taken before the fight so its CityId can find its configured silver
		// afterwards.
		Msg.City city = UICity.instance.cityAttack.curCity;
		uint silver = UIGlobal.playerdata.Silver;
		UIClosing closing = Fight("bt_at_attack", Win);
		Assert.True(closing.go_pass.activeSelf);
		Assert.Equal(silver + ConfigsData.cfg_city[city.CityId].silver, UIGlobal.playerdata.Silver);
		// Winning used up all the orders that Orders added.
		Assert.DoesNotContain(UIGlobal.stuffData, i => i.ItemId == 122012);
		Click("bt_goon");
		Opened(() => UICity.instance != null && UICity.instance.cityAttack.bt_at_occupy.gameObject.activeSelf, "the occupy view");
		Click("bt_at_occupy");
		// The occupation counts once the server's answer sets OwnCity to this city.
		Until(() => UIGlobal.cityData.OwnCity != null && UIGlobal.cityData.OwnCity.Id == city.Id, "the city held");
		Assert.Equal("大卫", UIGlobal.cityData.ShowCity.First(c => c.Id == city.Id).Owner.Name);
		// Real time passes here, not StandIn frames, so the city has produce to collect.
		Thread.Sleep(5100);
		Click("City(Clone)/bt_exit");
		Click("bt_city");
		Opened(() => UICity.instance.bt_getSilver.gameObject.activeSelf, "the produce");
		silver = UIGlobal.playerdata.Silver;
		Click("City(Clone)/bt_getSilver");
		Until(() => UIGlobal.playerdata.Silver > silver, "the produce collected");
		// Whatever the elapsed time, the silver collected must be a whole multiple of the city's
		// configured silver; for example, 300 collected with a configured 100 gives remainder 0.
		Assert.Equal(0u, (UIGlobal.playerdata.Silver - silver) % ConfigsData.cfg_city[city.CityId].silver);
	}

	// An attack needs the city's orders (the client's tip); a refresh is free once, then asks for 20 gold until its time.
	[Fact]
	public void ACityAttackNeedsItsOrdersAndARefreshBeforeItsTimeAsksForGold()
	{
		Click("bt_city");
		Opened(() => UIGlobal.cityData.ShowCity != null && UIGlobal.cityData.ShowCity.Count == 3, "the cities");
		Click("cities/city1");
		// No Orders call has run, so the attack is refused.
		Click("bt_at_attack");
		Assert.Equal("提示12072", CampaignTests.LastTip());
		// The refusal opens no fight-ready screen.
		Assert.Null(UIFightReady.instance);
		uint time = UIGlobal.cityData.Time;
		Click("City(Clone)/bt_refresh");
		// The first refresh is free, and the server moves Time forward.
		Until(() => UIGlobal.cityData.Time > time, "the free refresh");
		// A second of frames passes before the next refresh, which comes before its time and so
		// asks for gold.
		StandIn.Run(1);
		Click("City(Clone)/bt_refresh");
		Assert.Equal("是否花费20金币刷新城池？", UIPopupManager.instance.confirmTips.lb_content.text);
	}

	[Fact]
	public void AFloorWonMovesTheRoadOnAndAfterAResetASweepPaysTheFloorsAgain()
	{
		Click("bt_herosArms");
		Click("level1/bt_level");
		// The heroes' road is entered at level1; its first floor is labelled in ui_section.
		Assert.Equal("第1层", Text("ui_section/floor1/lb_name"));
		uint silver = UIGlobal.playerdata.Silver;
		UIClosing closing = Fight("ui_section/floor1", Win);
		Assert.True(closing.go_pass.activeSelf);
		// The win moves the current floor to 2 and records 1 as the highest floor cleared.
		Assert.Equal(new[] { 2u, 1u }, new[] { UIGlobal.herosRoad.CurFloor, UIGlobal.herosRoad.MaxFloor });
		// Floor 1 pays 300 silver.
		Assert.Equal(silver + 300, UIGlobal.playerdata.Silver);
		Click("bt_goon");
		Opened(() => UIHerosArms.instance != null && UIHerosArms.instance.ui_section.activeSelf, "the floors");
		Assert.True(Find("ui_section/floor1/go_pass").activeSelf);
		Click("Hero'sArms(Clone)/bt_reset");
		// The reset returns the current floor to 1 while the cleared maximum stays.
		Until(() => UIGlobal.herosRoad.CurFloor == 1, "the reset");
		Click("level1/bt_level");
		Click("ui_section/bt_mop_up");
		// The sweep's State goes 1 (running), then 2 (finished), then 0 once the prize is taken.
		Until(() => UIGlobal.herosRoad.State == 1, "the sweep");
		Until(() => UIGlobal.herosRoad.State == 2, "the sweep over");
		StandIn.Run(0.5f);
		Click("ui_section/bt_get");
		Until(() => UIGlobal.herosRoad.State == 0, "its prize");
		// The sweep pays floor 1's 300 silver a second time, 600 in all since the start.
		Assert.Equal(silver + 600, UIGlobal.playerdata.Silver);
		Assert.Equal(2u, UIGlobal.herosRoad.CurFloor);
		// The reset has been used, so its button is now disabled.
		Assert.False(UIHerosArms.instance.bt_reset.isEnabled);
	}

	/// <summary>
	/// The expedition's first section entered, to its first battle's fight-ready screen.
	/// </summary>
	static void Expedition()
	{
		Click("bt_expedition");
		Click("Expedition(Clone)/bt_start");
		Opened(() => UIFightReady.instance != null && UIFightReady.instance.ui_cur.activeSelf, "the first battle");
	}

	/// <summary>
	/// The lives of the team's heroes, as the client knows them.
	/// </summary>
	static float[] Lives()
	{
		// Skips empty team slots (HeroId 0). CurLife is a fraction where 1 means full, as the
		// asserts with < 1 and == 1 show.
		return UIGlobal.heroTeam.Team.Where(t => t.HeroId != 0).Select(t => CHeroData.heros[t.HeroId].hero.CurLife).ToArray();
	}

	[Fact]
	public void AnExpeditionRunKeepsTheHeroesLivesAndItsBossOpensTheNextSection()
	{
		Expedition();
		UIClosing closing = CampaignTests.Fight(() =>
		{
			// The first hero takes 200 damage before the win, so the expedition must carry the
			// lost life out of the battle.
			HolyManager._instance.HolyTeamLeft.heroteam.Values.First().OnHurtHp(-200, null, 1);
			Win();
		}, "FightReady(Clone)/bt_challenge");
		Assert.True(closing.go_pass.activeSelf);
		// The client learns the lowered life from the server only after the result, so this polls.
		Until(() => Lives().Min() < 1, "a hero hurt");
		Click("bt_goon");
		Opened(() => UIExpedition.instance != null && UIExpedition.instance.ui_begin.go_goOrBack.activeSelf, "the camp");
		Click("go_goOrBack/bt_go");
		UIExpeditionMapConditionMsg[] routes = UIExpedition.instance.ui_begin.condition.ToArray();
		// The run picks its own route; the wait is for the second route to be named and marked
		// taken (right shown, wrong hidden).
		Until(() => routes[1].lb_name.text != "" && routes[1].right.activeSelf && !routes[1].wrong.activeSelf, "the second route taken");
		Assert.Equal(new[] { "宝藏", "泉水" }, new[] { routes[0].lb_name.text, routes[1].lb_name.text });
		Assert.True(routes[0].wrong.activeSelf);
		Opened(() => UIExpedition.instance.ui_begin.ui_dialogue.gameObject.activeSelf, "the spring");
		// The spring's dialogue shows a +30 heal, and afterwards every hero is back at full life.
		Assert.Equal("[00ff00]+30", Text("dialogue/lb_bloom"));
		Until(() => Lives().All(l => l == 1), "the lives healed");
		Click("dialogue/bt_next");
		Click("go_goOrBack/bt_go");
		// Going on from the spring leads to the section's boss battle.
		Opened(() => UIFightReady.instance != null && UIFightReady.instance.ui_cur.activeSelf, "the boss");
		CampaignTests.Fight(Win, "FightReady(Clone)/bt_challenge");
		// Beating the boss opens section 102 after 101.
		Assert.Equal(new uint[] { 101, 102 }, UIGlobal.exSections.Sections.Select(s => s.SectionId));
		// The first section records the points passed on this run.
		Assert.Equal(new uint[] { 1101, 1103, 1104 }, UIGlobal.exSections.Sections[0].Points);
		Click("bt_goon");
		Opened(() => UIExpedition.instance != null && UIExpedition.instance.ui_begin.ui_dialogue.gameObject.activeSelf, "the run's end");
		Click("dialogue/bt_next");
		// The run's end closes the expedition's begin view.
		Assert.False(UIExpedition.instance.ui_begin.ui.activeSelf);
	}

	// A hurt hero benched goes to a healing pool, whose speed-up costs gold by the time left; a locked pool is bought.
	[Fact]
	public void AHurtHeroOnTheBenchHealsInAPoolForGoldToSpeedUpAndPoolsAreUnlocked()
	{
		Expedition();
		CampaignTests.Fight(() =>
		{
			// The last hero takes 300 damage; the test reads it back below as team slot 3
			// (Team[2], button h3).
			HolyManager._instance.HolyTeamLeft.heroteam.Values.Last().OnHurtHp(-300, null, 1);
			Win();
		}, "FightReady(Clone)/bt_challenge");
		Click("bt_goon");
		Opened(() => UIExpedition.instance != null && UIExpedition.instance.ui_begin.go_goOrBack.activeSelf, "the camp");
		// The pools can only be used outside the run, so the test leaves the camp.
		Click("begin/bt_exit");
		Msg.Hero hurt = CHeroData.heros[UIGlobal.heroTeam.Team[2].HeroId].hero;
		Assert.True(hurt.CurLife < 1);
		Click("heroes/team/h3/bt_down");
		// Fight == 0 means the hero has left the team and can go into a pool.
		Until(() => hurt.Fight == 0, "the hero benched");
		Click("Expedition(Clone)/bt_cure");
		Click("heroes/heroGrid/go_hero(Clone)");
		// The first pool's Id becomes the hero's Cid once the server has put the hero in.
		Until(() => UIGlobal.bloodPools.Pool[0].Id == hurt.Cid, "the hero in the pool");
		StandIn.Run(0.5f);
		Click("pool1/bt_quicken");
		// Expected gold after the speed-up, from the 100 the player starts with: the cost is 30
		// gold per 18000 seconds left, truncated; for example, 9000 seconds left gives 100 - 15 =
		// 85.
		uint gold = 100 - (uint)(30 * (UIGlobal.bloodPools.Pool[0].Time - UITimer.second) / 18000);
		Click("confirmTips/bt_confirm");
		Until(() => UIGlobal.playerdata.Gold < 100, "the speed-up's gold");
		// One gold either way is allowed, since UITimer.second can move between this sum and the
		// server's charge.
		Assert.InRange(UIGlobal.playerdata.Gold, gold - 1, gold + 1);
		Click("cure/ui_cure/pool1");
		Until(() => UIGlobal.bloodPools.Pool[0].Id == 0, "the hero out");
		// Once it leaves the pool, the hero is at full life.
		Assert.Equal(1f, hurt.CurLife);
		uint silver = UIGlobal.playerdata.Silver;
		// The second pool is locked; clicking it asks to unlock it.
		Click("cure/ui_cure/pool2");
		Click("confirmTips/bt_confirm");
		Until(() => UIGlobal.bloodPools.Pool[1].State == 1, "the second pool");
		// Unlocking it cost 5000 silver.
		Assert.Equal(silver - 5000, UIGlobal.playerdata.Silver);
	}

	[Fact]
	public void AWantedMonsterBeatenWaitsForItsPrizeWhichIsThenTaken()
	{
		Click("bt_wanted");
		// Three monsters means the server's wanted list has arrived.
		Until(() => UIGlobal.wantedData.Data != null && UIGlobal.wantedData.Data.Count == 3, "the wanted monsters");
		Click("wanted1");
		// Two attempts are left out of two.
		Assert.Equal("[00ff00]2/2", Text("wanted1/lb_num"));
		// The rewards of the three monsters in the list.
		Assert.Equal(new[] { "×500", "×1000", "×1500" }, UIWanted.instance.msgs.Select(m => m.lb_itemNum.text));
		UIClosing closing = CampaignTests.Fight(Win, "mon1/bt_goTo");
		// The battle ran as a wanted fight, not a campaign fight.
		Assert.Equal(Mes.WarType.Wanted, HolyManager._instance.wartype);
		Assert.True(closing.go_pass.activeSelf);
		Click("bt_goon");
		// A beaten monster's prize waits behind a get button, which the test clicks below.
		Opened(() => UIWanted.instance != null && UIWanted.instance.msgs[0].bt_get.gameObject.activeSelf, "the prize to take");
		Assert.Equal("[00ff00]1/2", Text("wanted1/lb_num"));
		uint silver = UIGlobal.playerdata.Silver;
		Click("mon1/bt_get");
		Until(() => UIWanted.instance.msgs[0].go_kill.activeSelf, "the monster killed");
		// The first monster's prize is its ×500 silver.
		Assert.Equal(silver + 500, UIGlobal.playerdata.Silver);
	}

	// With no attempt left the attempts' purchase opens at the first purchase's price (VipInfo counts them); a refresh is
	// free once, then asks to be confirmed.
	[Fact]
	public void WantedAttemptsAreBoughtAndARefreshBeforeItsTimeAsksForConfirmation()
	{
		Click("bt_wanted");
		Until(() => UIGlobal.wantedData.Data != null && UIGlobal.wantedData.Data.Count == 3, "the wanted monsters");
		Click("wanted1");
		// Zeroing attempts on the client makes the go button open the purchase box instead of a
		// battle.
		UIWanted.instance.curWanted.Num = 0;
		Click("mon1/bt_goTo");
		UICommonShop box = CampaignTests.PurchaseBox();
		Assert.Equal(UICommonShop.ShopType.WANTED, box.shopType);
		// The buy text ends with the cost of the first purchase, read from row 1 of
		// cfg_consumeTime.
		Assert.Equal("文本50077" + ConfigsData.cfg_consumeTime[1].wanted, box.lb_buyInfo.text);
		Click("go_conmonBuy(Clone)/bt_buy");
		Until(() => UIWanted.instance.curWanted.Num > 0, "an attempt bought");
		Click("ui_main/bt_refresh");
		// After the free refresh, the monster's Time lies in the future; the refresh after it
		// comes before that time.
		Until(() => UIWanted.instance.curWanted.Time > UITimer.second, "the free refresh");
		StandIn.Run(1);
		Click("ui_main/bt_refresh");
		Assert.Equal("文本54089", UIPopupManager.instance.confirmTips.lb_content.text);
	}
}

// The modes' and the activity dungeons' level gates (OpenLv): a level-1 player gets their tips.
public class ModeGateTests : Play
{
	[Fact]
	public void TheModesOpenAtTheirLevels()
	{
		// Each button is paired by index with the tip it gives a level-1 player.
		string[] buttons = { "bt_arena", "bt_boss", "bt_city", "bt_herosArms", "bt_expedition", "bt_wanted", "bt_activityFB" },
			tips = { "竞技场功能5级开放", "世界Boss挑战功能15级开放", "夺城功能12级开放", "英雄之路功能8级开放", "英雄远征20级开放", "通缉令10级开放", "副本试炼6级开放" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each click gives its tip and opens nothing, so the main UI stays current after all
			// seven clicks (asserted below).
			Click(buttons[i]);
			Assert.True(ShopTests.Tipped(tips[i]), tips[i]);
		}
		Assert.Equal(UIGlobal.UI.MAIN, UIGlobal.currentUI);
	}
}
