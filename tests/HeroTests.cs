using System.Linq;
using UnityEngine;
using Xunit;

// The hero, team and item screens of a new player in the main city, with the server stand-in's answers.
public class HeroTests : Play
{
	internal static uint Num(uint itemId)
	{
		// Each Num is widened to long before summing, so the total is added up in long and only
		// narrowed to uint at the end; the result is 0 when nothing is held.
		return (uint)UIGlobal.itemData.Items.Where(i => i.ItemId == itemId).Sum(i => (long)i.Num);
	}

	internal static Msg.Hero HeroOf(uint cid)
	{
		// First throws when no hero has that Cid, so a missing hero fails the test right there
		// instead of returning null.
		return UIGlobal.heroData.Hero.First(h => h.Cid == cid);
	}

	/// <summary>
	/// The tips shown so far and those still waiting to be shown.
	/// </summary>
	internal static string[] Tips()
	{
		// Shown labels come first, followed by the queued texts; Assert.Contains then matches a
		// whole text against this array.
		return StandIn.Objects.Where(g => g.name == "commonTips(Clone)").Select(g => g.GetComponent<UILabel>().text).Concat(UIGlobal.commonTips).ToArray();
	}

	/// <summary>
	/// The text of a label below the Nth item of a list (NAME#N).
	/// </summary>
	internal static string Text(string item, string label)
	{
		// The child label is looked up by name only below the found item, so two rows with equally
		// named labels are told apart by the #N in the item path.
		return Find(item).transform.Find(label).GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheHeroListShowsTheHeroesAndTheirDetailsAndSummonsOneFromItsSoulStones()
	{
		Click("bt_hero");
		Assert.Equal("[00ff00]石甲卫[-]", Text("heroGrid/heroMsg(Clone)#2", "lb_name"));
		Click("heroGrid/heroMsg(Clone)#2");
		Assert.Contains("[FFFFFF]坚壁 生命提高5%", Text("heroInfo/lb_info4"));
		// Clicking a hero the player doesn't own yet summons it from soul stones: the hero list
		// grows to 4 and all of item 124003 is used up.
		Click("gridNoHero/heroMsg(Clone)");
		Until(() => UIGlobal.heroData.Hero.Count == 4, "the summoned hero");
		Assert.Equal(204001u, HeroOf(4).ActorId);
		Assert.Equal(0u, Num(124003));
		Assert.Equal("[00ff00]火枪手[-]", Text("UIPopupPanel/heroCard/lb_name"));
		Assert.Equal("[00ff00]火枪手[-]", Text("heroGrid/heroMsg(Clone)#4", "lb_name"));
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void ExpBooksRaiseAHerosExpAndLevelOneByOneOrAllAtOnce()
	{
		Click("bt_hero");
		Click("heroGrid/heroMsg(Clone)#3");
		Click("heroInfo/bt_lvUp");
		Click("expItems/expItem(Clone)");
		// One book raises hero 1 to level 2 with 70 exp left over and leaves 9 books.
		Until(() => HeroOf(1).Lv == 2, "level 2");
		Assert.Equal(70u, HeroOf(1).Exp);
		Assert.Equal(9u, Num(122001));
		Assert.StartsWith("2\n", Text("HeroLvUp(Clone)/lb_BfLvUp"));
		Click("bt_auUse");
		Click("HeroLvUp(Clone)/bt_nextHero", 8);	// not while the books are being used: their exp is this hero's
		// The automatic use spends every book of both kinds (122001 and 122004), which takes the
		// hero to level 6.
		Until(() => HeroOf(1).Lv == 6, "level 6");
		Assert.Equal(0u, Num(122001) + Num(122004));
		Assert.Contains("升级到6级", Tips());
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void ALevelUpRaisesTheHerosFightScoreAndTheTeamsSumInTheMainCity()
	{
		// Both scores come from the same formula with the same actor id, once for level 1 and once
		// for level 6, so they are what the labels should show before and after.
		uint low = (uint)UIMethod.Power(1, HeroOf(1).ActorId), high = (uint)UIMethod.Power(6, HeroOf(1).ActorId);
		int team = int.Parse(Text("UIMainMessage/lb_fightNum"));
		Click("bt_hero");
		Assert.EndsWith(" " + low, Text("heroGrid/heroMsg(Clone)#3", "lb_fight"));
		Click("heroGrid/heroMsg(Clone)#3");
		Click("heroInfo/bt_lvUp");
		Click("bt_auUse", 8);
		Until(() => HeroOf(1).Lv == 6, "level 6");
		Click("HeroLvUp(Clone)/bt_exit");
		Assert.True(high > low);
		Assert.EndsWith(" " + high, Text("heroGrid/heroMsg(Clone)#3", "lb_fight"));
		Click("Hero(Clone)/bt_exit");
		// int plus uint is computed as long in C#, so team + high - low doesn't wrap before being
		// turned into text.
		Assert.Equal((team + high - low).ToString(), Text("UIMainMessage/lb_fightNum"));
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void AHeroFromTheBenchReplacesATeamHeroInItsSlotAndFormationCell()
	{
		Click("bt_hero");
		Click("gridNoHero/heroMsg(Clone)");
		Until(() => UIGlobal.heroData.Hero.Count == 4, "the summoned hero");
		Click("Hero(Clone)/bt_exit");
		Click("Team/bt_enter");
		Click("Team/bt_replace");
		Click("replace/bench/benchHero(Clone)");
		// Placing the bench hero into slot 2 sets Team[1] to hero 4 and swaps the Fight flags;
		// formation cell 1 follows with id 4.
		Click("replace/inTeam2", 1);
		Until(() => UIGlobal.heroTeam.Team[1].HeroId == 4, "hero 4 in slot 2");
		Until(() => HeroOf(2).Fight == 0 && HeroOf(4).Fight == 1, "hero 2 on the bench");
		Assert.Equal(4u, UIGlobal.heroTeam.Formation.Slot[1].Id);
		Assert.Equal("[00ff00]石甲卫[-]", Text("replace/bench/benchHero(Clone)/lb_name"));
		Assert.Equal("[00ff00]火枪手[-]", Text("replace/inTeam2/lb_name"));
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void ARuneSwapsIntoAnEquippedOnesSlotAndTheNextLevelOpensAnotherWithItsPopup()
	{
		Click("Team/bt_enter");
		Click("Team/bt_rune");
		Click("enemy/rune(Clone)");
		Click("inSlot2/rune(Clone)");
		// Dropping the other rune on slot 2 equips rune 10050 there.
		Assert.Contains(UIGlobal.runesData.Rune, r => r.Slot == 2 && r.Id == 10050);
		Assert.Equal("[000000]对单个敌人造成伤害", Text("Rune(Clone)/lb_desc_right"));
		Click("Rune(Clone)/bt_exit");
		Click("Team/bt_exit");
		Click("bt_bag");
		Click("tabs/consume");
		Click("slots/slot(Clone)#2");
		Click("Bag(Clone)/info/bt_use");
		// The second consumable in the bag raises the player to level 2, which opens rune 10060;
		// after 0.5 s its popup shows that rune's sprite.
		Until(() => UIGlobal.runesData.Openrune.Contains(10060), "rune 10060");
		Assert.Equal(2u, UIGlobal.playerdata.Lv);
		StandIn.Run(0.5f);
		Assert.Equal("rune_10060", Find("boxPanel/openRune(Clone)").GetComponent<UISprite>().spriteName);
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void TheBagListsItemsByClassUsesOneAndSellsAnother()
	{
		uint power = UIGlobal.playerdata.Power, silver = UIGlobal.playerdata.Silver;
		Click("bt_bag");
		Click("tabs/consume");
		Assert.Equal("[00ff00]体力药水", Text("Bag(Clone)/info/item/lb_name"));
		Click("Bag(Clone)/info/bt_use");
		// Using the potion adds 60 power and uses up the only 121001.
		Until(() => UIGlobal.playerdata.Power == power + 60, "60 power");
		Assert.Equal(0u, Num(121001));
		Click("tabs/stuff");
		Assert.Equal("[00ff00]经验书", Text("Bag(Clone)/info/item/lb_name"));
		Click("tabs/debris");
		Assert.Equal(UIGlobal.debrisData, UIBackSackManager.instance.curItemList);
		Click("tabs/stuff");
		Click("Bag(Clone)/bt_sell");
		Click("salePopup/bt_add");
		Click("salePopup/bt_sale");
		// Selling one book (bt_add sets the amount) pays 10 silver and leaves 8.
		Until(() => UIGlobal.playerdata.Silver == silver + 10, "10 silver");
		Assert.Equal(8u, Num(122001));
		Assert.Contains("提示1140010", Tips());
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void GemsAndPiecesCompoundIntoWhatCompoundRewardNamesForTheirSilver()
	{
		uint silver = UIGlobal.playerdata.Silver;
		Click("bt_gemCompound");
		// Compounding the gem needs 3 and 4 are held; one compound leaves 1 of 125001, makes one
		// 125011 and costs 1000 silver.
		Assert.Equal("[00ff00]4/3", Text("Compound(Clone)/gem/in1/lb_num"));
		Click("Compound(Clone)/bt_compound");
		Until(() => Num(125011) == 1, "the compounded gem");
		Assert.Equal(1u, Num(125001));
		Assert.Equal(silver - 1000, UIGlobal.playerdata.Silver);
		Assert.Equal("[4e9cfc]高级红宝石×1", Text("got/item/lb_name"));
		Click("Compound(Clone)/bt_compound");
		// With only 1 gem left, the second compound is refused with the tip and the count doesn't
		// change.
		Assert.Contains("提示12076", Tips());
		Assert.Equal(1u, Num(125001));
		Click("Compound(Clone)/bt_exit");
		Click("bt_eqCompound");
		Click("Compound(Clone)/bt_max");	// the first stone's compound costs nothing: the most is 1
		Assert.Equal("1", Text("Compound(Clone)/lb_num"));
		Click("Compound(Clone)/slots/slot(Clone)#2");
		Click("Compound(Clone)/bt_compound");
		// Compounding the second slot's stone brings 122002 to 6 and uses up every 122003.
		Until(() => Num(122002) == 6, "the compounded advance stone");
		Assert.Equal(0u, Num(122003));
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void RefineSlotsOpenForSilverAndRerollTheirUnlockedStats()
	{
		Click("Team/bt_enter");
		Click("Team/bt_equip");
		Click("equip/weapon");
		Click("equip/bt_refine");
		Click("refine/open/bt_openProperty");
		Click("refine/open/bt_openProperty");
		// Each opened slot adds one refine, and opening both takes silver down to 4000.
		Until(() => UIGlobal.heroTeam.Team[0].Eq[0].Eq.Refine1.Count == 2, "two green refines");
		Assert.Equal(4000u, UIGlobal.playerdata.Silver);
		Msg.Refine kept = UIGlobal.heroTeam.Team[0].Eq[0].Eq.Refine1.First(r => r.Slot == 1);
		// Toggling row 0 locks the stat in Slot 1, and the refine that follows costs another 2000
		// silver.
		Click("refine/refines/0/toggle");
		Click("refine/bt_refine");
		if (UIPopupManager.instance.confirmTips.gameObject.activeSelf)
			Click("confirmTips/bt_confirm");	// the unlocked stat rolled its most: the screen asks first
		Until(() => UIGlobal.playerdata.Silver == 2000, "a refine with one lock");
		Msg.Refine now = UIGlobal.heroTeam.Team[0].Eq[0].Eq.Refine1.First(r => r.Slot == 1);
		// The locked stat keeps both its type and its value through the reroll.
		Assert.Equal(new[] { kept.Type, kept.Value }, new[] { now.Type, now.Value });
		Assert.Matches(@"\(\+20\)$| Max$", Text("refine/refines/1/lb_property"));	// its cap, or Max where it drew it
		Assert.Empty(StandIn.Exceptions);
	}

	/// <summary>
	/// Mistakes the screens check: each shows its tip (or the item guide) and sends nothing that changes the player.
	/// </summary>
	[Fact]
	public void TooFewStonesTooLowALevelOrNoItemChosenAreAnsweredWithTheirTipsAndChangeNothing()
	{
		Click("bt_hero");
		Click("gridNoHero/heroMsg(Clone)#2");
		// A hero without soul stones opens the item guide, which shows a count of 0 instead of
		// summoning.
		Assert.Equal("拥有数量 0", Text("ui_itemGuide/lb_num"));
		Click("heroGrid/heroMsg(Clone)#3");
		Click("heroInfo/bt_advanced");
		Assert.Contains("英雄进阶功能5级开放", Tips());
		Click("Hero(Clone)/bt_exit");
		Click("bt_bag");
		Click("tabs/treasure");
		Click("Bag(Clone)/bt_sell");
		Assert.Contains("请先选择物品", Tips());
		// The refused actions leave silver at 10000 and both of item 125002.
		Assert.Equal(10000u, UIGlobal.playerdata.Silver);
		Assert.Equal(2u, Num(125002));
		Assert.Empty(StandIn.Exceptions);
	}
}

// The screens that open from level 3 to 10 on (OpenLv), for a player of level 10.
public class HeroTestsAtLevel10 : Play
{
	/// <summary>
	/// Level 10 opens the advance, awakening, formation and equipment screens used below.
	/// </summary>
	public HeroTestsAtLevel10() : base(10) { }

	[Fact]
	public void AHeroOfTheAdvanceLevelBecomesTheNextQualityOfItsTypeForItsStonesAndSilver()
	{
		Click("bt_hero");
		Click("heroGrid/heroMsg(Clone)#3");
		Click("heroInfo/bt_advanced");
		Click("HeroAdvanced(Clone)/bt_advaced");
		// At level 1 the hero can't advance yet and gets the tip; it has to reach level 6 first.
		Assert.Contains("提示10207", HeroTests.Tips());
		Click("HeroAdvanced(Clone)/bt_exit");
		Click("heroInfo/bt_lvUp");
		Click("bt_auUse", 8);
		Until(() => HeroTests.HeroOf(1).Lv == 6, "level 6");
		Click("HeroLvUp(Clone)/bt_exit");
		Click("heroInfo/bt_advanced");
		Click("HeroAdvanced(Clone)/bt_advaced");
		// Advancing turns hero 1 into actor 203602 of quality 2, uses up every 122002 and leaves
		// 9000 silver.
		Until(() => HeroTests.HeroOf(1).ActorId == 203602, "hero 203602");
		Assert.Equal(2u, HeroTests.HeroOf(1).Quality);
		Assert.Equal(0u, HeroTests.Num(122002));
		Assert.Equal(9000u, UIGlobal.playerdata.Silver);
		Assert.Equal("[808080]黑铁+2", Text("HeroAdvanced(Clone)/lb_l_name"));
		Assert.Equal("[00ff00]风行者[-]", Text("advancedCard/lb_name"));
		Until(() => Shown.Labels("BroadcastLabel(Clone)").Contains("大卫 的英雄进阶为 风行者"), "the advance broadcast");
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void AGemGoesIntoTheAwakeningSlotOfItsTypeAndBackToTheBag()
	{
		Click("Team/bt_enter");
		Click("Team/bt_awake");
		Click("JewelInlay(Clone)/awake3");
		Click("inlay/gems/bt_inlay");
		// The slot awake3 doesn't accept the chosen gem and answers with the tip; awake1 takes the
		// red gem.
		Assert.Contains("提示12103", HeroTests.Tips());
		Click("JewelInlay(Clone)/awake1");
		Click("inlay/gems/gem2");
		Click("inlay/gems/bt_inlay");
		// Inlaying takes one gem out of the bag (4 to 3) and adds its attack; taking it out puts
		// it back and sets attack to 0.
		Until(() => UIGlobal.heroTeam.Team[0].Jewel.Slots[0].Id == 125001, "the red gem inlaid");
		Assert.Equal(3u, HeroTests.Num(125001));
		Assert.Equal("文本50042 [00ff00]+10", Text("properties/property(Clone)/lb_property"));
		Click("JewelInlay(Clone)/awake1");
		Click("inlay/gems/bt_del");
		Until(() => UIGlobal.heroTeam.Team[0].Jewel.Slots[0].Id == 0, "the red gem taken out");
		Assert.Equal(4u, HeroTests.Num(125001));
		Assert.Equal(0u, UIGlobal.heroTeam.Team[0].Jewel.Property.Attack);
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void TeamHeroesSwapSlotsAndFormationCellsTheLeaderMovesAndACellStatLevelsUp()
	{
		Click("Team/bt_enter");
		Click("Team/bt_replace");
		Click("replace/inTeam1");
		Click("replace/inTeam2", 1);
		// Swapping slots 1 and 2 trades Team[0] and Team[1] and their formation cells.
		Until(() => UIGlobal.heroTeam.Team[0].HeroId == 2 && UIGlobal.heroTeam.Team[1].HeroId == 1, "heroes 1 and 2 swapped");
		Assert.Equal("[00ff00]石甲卫[-]", Text("replace/inTeam1/lb_name"));
		Click("replace/bt_close");
		Click("Team/bt_format");
		Drag("cards/card(Clone)", "cards/card(Clone)#2");
		Click("cards/card(Clone)#3");
		Click("format/bt_setLeader");
		// Leader moves to Team[2] and is cleared on Team[0].
		Until(() => UIGlobal.heroTeam.Team[2].Leader == 1 && UIGlobal.heroTeam.Team[0].Leader == 0, "hero 3 leads");
		Click("formatTabs/tg_attack");
		Click("format/bt_intensify");
		Click("format/bt_intensify");
		// the first level's upgrade is free, the second costs 1000 silver (either may be critical: three times the exp)
		Until(() => UIGlobal.playerdata.Silver == 9000 && UIGlobal.heroTeam.Formation.Slot[2].Value[1].Exp >= 20, "two upgrades");
		Assert.Equal(1u, UIGlobal.heroTeam.Formation.Slot[2].Value[1].Lv);
		Assert.Equal("攻击[00ff00]+2%", Text("format/lb_attack"));
		Click("format/bt_close");
		// After the slot swap and the card drag, the first three formation cells hold heroes 2, 1
		// and 3.
		Assert.Equal(new uint[] { 2, 1, 3 }, UIGlobal.heroTeam.Formation.Slot.Take(3).Select(f => f.Id));
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void EquipmentStrengthensUpToThePlayersLevelAndEvolvesThenARefineWantsMoreSilver()
	{
		Click("Team/bt_enter");
		Click("Team/bt_equip");
		Click("equip/weapon");
		Click("evolution/bt_evolve");
		// Evolving before strengthening is refused with the tip.
		Assert.Contains("提示12082", HeroTests.Tips());
		Click("equip/bt_intesify");
		Click("intesify/bt_intesify_ten");
		// Ten strengthenings take the weapon to level 10, the player's level, and leave 1900
		// silver; one more is refused with the tip.
		Until(() => UIGlobal.heroTeam.Team[0].Eq[0].Eq.Lv == 10, "weapon level 10");
		Assert.Equal(1900u, UIGlobal.playerdata.Silver);
		Assert.StartsWith("文本20058 10\n", Text("intesify/lb_left"));
		Click("intesify/bt_intesify");
		Assert.Contains("提示10202", HeroTests.Tips());
		Click("equip/bt_change");
		Click("evolution/bt_evolve");
		// Evolving turns the weapon into 111019 and uses up every 122002.
		Until(() => UIGlobal.heroTeam.Team[0].Eq[0].Eq.Id == 111019, "the weapon evolved");
		Assert.Equal(0u, HeroTests.Num(122002));
		Click("equip/bt_refine");
		Click("refine/open/bt_openProperty", 1);
		// Opening a refine slot with 1900 silver shows the silver purchase instead, so no refine
		// is added and silver stays at 1900.
		Assert.True(Find("go_conmonBuy(Clone)"), "too little silver: the silver purchase");
		Assert.Empty(UIGlobal.heroTeam.Team[0].Eq[0].Eq.Refine1);
		Assert.Equal(1900u, UIGlobal.playerdata.Silver);
		Assert.Empty(StandIn.Exceptions);
	}
}
