using System.Collections.Generic;
using System.Linq;
using Msg;
using UnityEngine;
using Xunit;

// The shops and prizes of the main city, played by a level-5 VIP-1 player.
public class ShopTests : Play
{
	public ShopTests() : base(5, 1) { }

	/// <summary>
	/// What the player holds of a currency, the player's exp, or an item.
	/// </summary>
	internal static uint Held(uint id)
	{
		PlayerData p = UIGlobal.playerdata;
		return id == 1001 ? p.Silver : id == 1002 ? p.Gold : id == 1006 ? p.Exp : (uint)UIGlobal.itemData.Items.Where(i => i.ItemId == id).Sum(i => i.Num);
	}

	/// <summary>
	/// What the player holds of each of the given ids.
	/// </summary>
	static Dictionary<uint, uint> Holding(IEnumerable<uint> ids)
	{
		return ids.Distinct().ToDictionary(i => i, Held);
	}

	/// <summary>
	/// A tip shown or waiting to be shown.
	/// </summary>
	internal static bool Tipped(string text)
	{
		return UIGlobal.commonTips.Contains(text) || StandIn.Objects.Any(g => g.GetComponents<UILabel>().Any(l => l.text == text));
	}

	[Fact]
	public void TheShopSellsARowForItsPriceAndMarksItSold()
	{
		Click("bt_shop");
		Until(() => UIShop.instance.curShopData != null && UIShop.instance.curShopData.Items.Count == 3, "the silver shop's rows");
		Click("items/slot1");
		ConfigsData.TxtShopData row = ConfigsData.cfg_shopData[UIShop.instance.curShopItem.Id];
		uint silver = UIGlobal.playerdata.Silver, held = Held(row.itemId);
		Click("Shop(Clone)/bt_buy");
		Until(() => UIShop.instance.itemList[0].go_sellAll.gameObject.activeSelf, "the row sold");
		Assert.Equal(silver - row.moneyValue, UIGlobal.playerdata.Silver);
		Assert.Equal(held + row.itemValue, Held(row.itemId));
		Assert.Equal(UIMethod.SetNum(UIGlobal.playerdata.Silver), Text("Shop(Clone)/lb_silver"));
	}

	// The refresh costs the gold of cfg_shopFresh's row of its number; a row dearer than the gold held opens the pay box.
	[Fact]
	public void TheShopRefreshesForGoldAndSendsThePoorToThePayBox()
	{
		Click("bt_shop");
		Until(() => UIGlobal.shop.Data.Count == 3, "the three shops");
		Click("bt_goldShop");
		Until(() => UIShop.instance.curShopData != null && UIShop.instance.curShopData.Id == 1009 && UIShop.instance.curShopData.Items.Count == 3, "the gold shop's rows");
		Click("bt_goToRefresh");
		Click("bt_refreshConfirm");
		Until(() => UIShop.instance.curShopData.Fresh == 2, "the refresh");
		Assert.Equal(100 - ConfigsData.cfg_shopFresh[1].goldShop, UIGlobal.playerdata.Gold);
		UIShopItemMsg dear = UIShop.instance.itemList.First(c => c.shopItem.Id != 0 && ConfigsData.cfg_shopData[c.shopItem.Id].moneyValue > UIGlobal.playerdata.Gold);
		Click("items/" + dear.name);
		Click("Shop(Clone)/bt_buy", 1);
		Assert.NotNull(GameObject.Find("go_payGlod(Clone)"));
		Assert.Equal(100 - ConfigsData.cfg_shopFresh[1].goldShop, UIGlobal.playerdata.Gold);
		Assert.False(dear.go_sellAll.gameObject.activeSelf);
	}

	// Power: 50 for the gold of cfg_consumeTime's row of the purchase's number, as many times a day as cfg_vip allows.
	[Fact]
	public void PowerIsBoughtForTheGoldOfItsNumber()
	{
		uint power = UIGlobal.playerdata.Power;
		Click("UIAddPower/bt_buy");
		Assert.Equal(ConfigsData.cfg_vip[1].buyPowerTime, UIGlobal.playerdata.Vip.Power);
		Click("go_conmonBuy(Clone)/bt_buy");
		Until(() => UIGlobal.playerdata.Vip.Power == ConfigsData.cfg_vip[1].buyPowerTime - 1, "the purchase");
		Assert.Equal(power + 50, UIGlobal.playerdata.Power);
		Assert.Equal(100 - ConfigsData.cfg_consumeTime[1].power, UIGlobal.playerdata.Gold);
		Assert.Equal(UIGlobal.playerdata.Power.ToString(), UIMainMessage.instance.lb_power.text.Split('/')[0]);
	}

	// The VIP gift of a level is given once; the gold shop sells its rows for gold.
	[Fact]
	public void TheVipScreenGivesItsGiftOnceAndSellsForGold()
	{
		Click("bt_vipShop");
		Click("Vip(Clone)/bt_getGift");
		Until(() => UIGlobal.playerdata.Vip.LvPrize == 1, "the VIP gift");
		Assert.Equal(150u, UIGlobal.playerdata.Gold);
		Assert.True(UIVipShop.instance.go_hasGetGift.activeSelf);
		NetworkMgr.m_pSend.SEND_CG_REQ_VIP_PRIZE(2, 1);
		Until(() => Tipped(ConfigsData.cfg_boxTip[12119].cncontent), "taken before");
		Click("Vip(Clone)/bt_shop");
		Until(() => UIVipShop.instance.shopGrid.transform.childCount > 0, "the gold shop");
		Click("shopGrid/shopMsg(Clone)");
		Click("Vip(Clone)/bt_buy");
		Until(() => Held(124001) == 10, "the purchase");
		Assert.Equal(0u, UIGlobal.playerdata.Gold);
		Assert.Equal("0", Text("Vip(Clone)/lb_gold"));
	}

	// A recharge gets a bill for the payment SDK, which never pays: no gold, and no first-pay gift.
	[Fact]
	public void ARechargeGetsABillButNoGoldNorTheFirstPayGift()
	{
		List<MsgId> got = new List<MsgId>();
		NetworkMgr.instance.AddDelegatePacketProc((id, body) => got.Add((MsgId)id));
		Click("bt_vipShop");
		Click("Vip(Clone)/bt_pay");
		Until(() => UIVipShop.instance.payItemList[1].lb_name.text != "", "the recharge page");
		Click("go_pay/pay2");
		Click("confirmTips/bt_confirm");
		Until(() => got.Contains(MsgId.ID_BuyBill), "the bill");
		NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GetFirstGift);
		StandIn.Run(1);
		Assert.Equal(100u, UIGlobal.playerdata.Gold);
		Assert.Equal(0u, UIGlobal.playerdata.FirstGift);
		Assert.False(UIVipShop.instance.bt_frist.gameObject.activeSelf);
	}

	// A free common recruit gives a soul stone; the free advanced one a hero, as the stones of its type (the player holds
	// every type of the altar's heroes, of one quality or another); then the free common one waits and the advanced one
	// costs more gold than the player has: the pay box, nothing taken.
	[Fact]
	public void TheAltarRecruitsFreeOnceThenForGold()
	{
		Click("bt_altar");
		Click("bt_commonRecruit");
		Until(() => UIAltar.instance.itemInfo.itemId != 0, "the common recruit");
		Assert.Equal(1u, Held(UIAltar.instance.itemInfo.itemId));
		Assert.Equal(1u, UIGlobal.altar.FreeNum);
		Assert.False(UIAltar.instance.heroCard.gameObject.activeSelf);
		int heroes = UIGlobal.heroData.Hero.Count;
		uint stones = Held(124001) + Held(124002);
		Click("bt_confirm");
		Click("bt_advancedRecruit");
		Until(() => !UIAltar.instance.itemInfo.gameObject.activeSelf && Held(124001) + Held(124002) > stones, "the advanced recruit");
		Assert.Equal(heroes, UIGlobal.heroData.Hero.Count);
		Assert.Equal(2u, UIGlobal.altar.HighState);
		Click("bt_goOn", 1);
		Assert.NotNull(GameObject.Find("go_payGlod(Clone)"));
		Assert.Equal(100u, UIGlobal.playerdata.Gold);
	}

	// A turn takes one of the VIP level's turns and gives the row the wheel then stops on; without turns, the tip.
	[Fact]
	public void TheLuckyWheelStopsOnThePrizeItGave()
	{
		uint got = 0;
		NetworkMgr.instance.AddDelegatePacketProc((id, body) => got = (MsgId)id == MsgId.ID_Roulette ? Roulette.Deserialize(body).Id : got);
		Dictionary<uint, uint> before = Holding(ConfigsData.cfg_luckyRoller.Values.Select(r => r.itemId));
		Click("bt_luckRoller");
		Click("bt_begin");
		Until(() => got != 0, "the turn");
		ConfigsData.TxtLuckyRoller row = ConfigsData.cfg_luckyRoller[got];
		StandIn.Run(1);
		Click("bt_begin");
		Until(() => Tipped(UIConstValue.Greed + UIMethod.LoadUIText(50039) + ConfigsData.GetItemData(row.itemId).Name + "×" + row.itemNum), "the prize's tip");
		Assert.Equal(before[row.itemId] + row.itemNum, Held(row.itemId));
		Assert.Equal("剩余次数：0", Text("LuckyRoller(Clone)/lb_num"));
		Click("bt_begin");
		Assert.True(Tipped(ConfigsData.cfg_boxTip[12129].cncontent));
	}

	// A roll moves the piece as the dial shows and gives the prize of the square it lands on; each of the board's squares
	// has one, and the event's schedule its last day.
	[Fact]
	public void TheCheckerboardMovesThePieceAndGivesTheSquaresPrize()
	{
		Dictionary<uint, uint> before = Holding(ConfigsData.cfg_checkerboard.Values.Select(r => r.itemId));
		Click("bt_checkerboard");
		Assert.Equal("文本50058 " + UIConstValue.Greed + 6, Text("Checkerboard(Clone)/lb_endDat"));
		Assert.All(UICheckerboard.instance.GetComponentsInChildren<UICheckerboardMsg>(), m => Assert.True(m.item.gameObject.activeSelf));
		Click("bt_random");
		Until(() => UIGlobal.CheckerboardData.Num == 4, "the roll");
		uint post = UIGlobal.CheckerboardData.Post;
		ConfigsData.TxtCheckerboard square = ConfigsData.cfg_checkerboard[post];
		Assert.InRange(post, 1u, 6u);
		Assert.Equal(post, UICheckerboard.instance.RecCnt);
		UIShowGetItems popup = UIPopupManager.instance.ui_showGetItems;
		Until(() => popup.gameObject.activeSelf && popup.grid.transform.childCount == 1, "the prize shown");
		Assert.Equal(square.itemId, popup.grid.transform.Cast<Transform>().Single().GetComponent<UIItemBase>().itemId);
		Assert.Equal(before[square.itemId] + square.itemNum, Held(square.itemId));
	}

	// Silver between the tree level's least and most for the gold of the purchase's number; growth raises the tree.
	[Fact]
	public void TheSilverTreeSellsSilverForGold()
	{
		Click("bt_silverTree");
		uint silver = UIGlobal.playerdata.Silver;
		Click("SilverTree(Clone)/bt_buy");
		Until(() => UIGlobal.playerdata.Vip.Silver == ConfigsData.cfg_vip[1].buySilverTime - 1, "the purchase");
		Assert.Equal(100 - ConfigsData.cfg_consumeTime[1].silver, UIGlobal.playerdata.Gold);
		Assert.InRange(UIGlobal.playerdata.Silver - silver, ConfigsData.cfg_Exp[1].treeMinSilver, ConfigsData.cfg_Exp[1].treeMaxSilver);
		Assert.True(UIGlobal.playerdata.SilverLv > 1);
		Assert.Equal("剩余次数：" + UIConstValue.Greed + "3/4", Text("SilverTree(Clone)/lb_num"));
	}

	// The test panel grants what was typed but gold, which a payment buys; empty fields send nothing.
	[Fact]
	public void TheTestPanelGrantsTheTypedItemAndHero()
	{
		Click("UITestAdd/bt_add", 1);
		Assert.Equal(0u, Held(125003));
		Type("UITestAdd/itemId", "1002");
		Type("UITestAdd/itemNum", "100");
		Click("UITestAdd/bt_add");
		Type("UITestAdd/itemId", "125003");
		Type("UITestAdd/itemNum", "3");
		Type("UITestAdd/heroId", "203602");
		Click("UITestAdd/bt_add");
		Until(() => UIGlobal.heroData.Hero.Any(h => h.ActorId == 203602) && Held(125003) == 3, "the grant");
		Assert.Equal(4, UIGlobal.heroData.Hero.Count);
		Assert.Equal(100u, UIGlobal.playerdata.Gold);
		Assert.Equal(125003u, UIPopupManager.instance.ui_showGetItems.grid.transform.Cast<Transform>().Single().GetComponent<UIItemBase>().itemId);
	}
}

// The gentry pack opens by itself after login at its level (cfg_openLv 29), for a VIP-0 player.
public class GentryTests : Play
{
	public GentryTests() : base(30, 0) { }

	[Fact]
	public void TheGentryPackOpensAtItsLevelAndIsBoughtOnce()
	{
		StandIn.Run(1);
		Assert.Equal(UIGlobal.UI.GENTRYACTIVITY, UIGlobal.currentUI);
		Click("GentryActivity(Clone)/bt_buy");
		Until(() => UIPopupManager.instance.ui_showGetItems.grid.transform.childCount == 2, "the pack's items shown");
		Assert.Equal(100 - 98 + 100u, UIGlobal.playerdata.Gold);
		Assert.Equal(1u, ShopTests.Held(126001));
		Assert.Equal(1u, UIGlobal.activityInfo.Opengentry);
		Assert.False(UIGentryActivity.instance.bt_buy.isEnabled);
	}

	// Short of gold, the tip and nothing bought; the daily pack is refused below its VIP level.
	[Fact]
	public void ThePacksAreRefusedToThePoorAndBelowTheirVipLevel()
	{
		StandIn.Run(1);
		Click("bt_silverTree");
		Click("SilverTree(Clone)/bt_buy");
		uint gold = 100 - ConfigsData.cfg_consumeTime[1].silver;
		Until(() => UIGlobal.playerdata.Gold == gold, "the silver tree");
		Click("bt_gentryOpen");
		Click("GentryActivity(Clone)/bt_buy");
		Until(() => ShopTests.Tipped("金币不足"), "the gold tip");
		NetworkMgr.m_pSend.SEND_CG_BUY_GENTRY_SHOP(2);
		StandIn.Run(1);
		Assert.Equal(gold, UIGlobal.playerdata.Gold);
		Assert.Equal(0u, UIGlobal.activityInfo.Opengentry + UIGlobal.activityInfo.Dategentry);
	}
}
