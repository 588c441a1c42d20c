using System.Collections.Generic;
using System.Linq;
using Msg;
using UnityEngine;
using Xunit;

// The daily and event screens of the main city, on the answers of the server stand-in, for a player of
// level 20 and VIP 3 (the gates of the quiz, the monthly check-in and the growth plan passed).
public class DailyTests : Play
{
	public DailyTests() : base(20, 3)
	{
	}

	static PlayerData Player { get { return UIGlobal.playerdata; } }

	/// <summary>
	/// Adds up Num over every bag entry with the id, so an item held in several entries is counted
	/// in total; the result is 0 when none is held.
	/// </summary>
	static uint Items(uint id)
	{
		return (uint)UIGlobal.itemData.Items.Where(i => i.ItemId == id).Sum(i => i.Num);
	}

	static Msg.Task Task(uint id)
	{
		// Returns null when the task is not in the list, which is how the tests see a claimed task
		// removed, such as 1004 after its prize.
		return UIGlobal.taskData.Tasks.FirstOrDefault(t => t.TaskId == id);
	}

	/// <summary>
	/// The tips the game shows or is about to show with this text.
	/// </summary>
	internal static int Tips(string text)
	{
		// Counts the texts still queued in UIGlobal.commonTips plus the tip labels already placed
		// in the scene, so a tip is found whether or not it has appeared yet; an exact count lets
		// tests assert it came once.
		return UIGlobal.commonTips.Count(t => t == text) + StandIn.Objects.Count(g => g.name == "commonTips(Clone)" && g.GetComponent<UILabel>().text == text);
	}

	/// <summary>
	/// The first online prize (due at once) claimed, which finishes the online task 1004.
	/// </summary>
	static void FinishTheOnlineTask()
	{
		Click("bt_onlineRewards");
		Click("OnlineRewards(Clone)/grid/go_rewards(Clone)/bt_get");
		// Waits for the task's progress, not the silver, so callers that also check the prize must
		// wait for that separately.
		Until(() => Task(1004).Num == 1, "online task counted");
	}

	/// <summary>
	/// The liveness screen's row of an event type (UILivenessMsg's shortcut) clicked.
	/// </summary>
	internal static void ClickLiveness(uint eventType)
	{
		Click("bt_liveness");
		StandIn.Objects.Select(g => g.GetComponent<UILivenessMsg>()).First(m => m != null && m.localInfo.Value.eventType == eventType).SendMessage("OnClick");
		StandIn.Run(0.5f);
	}

	static void CheckIn()
	{
		Click("bt_openSerActivity");
		Click("tg_checkIn");
		Click("ui_checkIn/day1/bt_checkIn");
		// Bit 0 of Sign is the first day's check-in; the achievement and growth tests need it set.
		Until(() => (Player.Sign & 1) == 1, "checked in");
	}

	[Fact]
	public void TheQuizCountsTheRightAnswersAndGivesTheirReward()
	{
		uint gold = Player.Gold;
		Click("bt_dailyQuiz");
		for (int i = 0; i < 3; i++)
		{
			List<UILabel> shown = UIDailyQuiz.instance.lb_anseers;
			// The config question whose answer list contains every shown label is the one on
			// screen, and its answer[0] is taken as the right one; the loop repeats this for three
			// questions.
			string right = ConfigsData.cfg_dailyQuiz.Values.First(q => shown.All(l => q.answer.Contains(l.text))).answer[0];
			Click("answers/" + shown.First(l => l.text == right).name, 2.1f);
		}
		// Three right answers pay cfg_dailyQuizRewards[3], and Answer == 1 marks the day's quiz as
		// done, so the liveness shortcut must then answer with its tip exactly once.
		Until(() => Player.Answer == 1 && Player.Gold == gold + ConfigsData.cfg_dailyQuizRewards[3].num, "quiz answered");
		Assert.Equal(ConfigsData.cfg_dailyQuizRewards[3].num.ToString(), Text("DailyQuiz(Clone)/lb_curScore"));
		ClickLiveness(GameServer.LIVENESS_QUIZ);
		Assert.Equal(1, Tips("当天答题活动已完成，请明天再来！"));
	}

	[Fact]
	public void AFinishedTaskGivesItsPrizeAndTheNextTask()
	{
		FinishTheOnlineTask();
		uint silver = Player.Silver;
		Click("bt_task");
		Assert.Equal("[00ff00]100%", UITask.instance.taskMasList.First(m => m.task.TaskId == 1004).lb_percent.text);
		Click("Task(Clone)/grid/go_taskMsg(Clone)/bt_get");
		// The claimed task pays 500 silver and is replaced by task 1005, whose row starts at 0% in
		// red.
		Until(() => Task(1005) != null && Player.Silver == silver + 500, "next task");
		Assert.Null(Task(1004));
		Assert.Contains(UITask.instance.taskMasList, m => m.task.TaskId == 1005 && m.lb_percent.text == "[FF0000]0%");
		StandIn.Run(0.5f);
		Click("Task(Clone)/grid/go_taskMsg(Clone)/bt_go");
		Assert.Equal(1, Tips("精英副本还未开启！"));
	}

	[Fact]
	public void AnAchievementReachedIsClaimedOnce()
	{
		// Checking in is what raises achievement 8101 to 1/1; without it the row has no prize to
		// claim.
		CheckIn();
		Click("bt_achievement");
		uint gold = Player.Gold;
		UITaskMsg row = UIAchievement.instance.taskMasList.First(m => m.achievementId == 8101);
		Assert.Equal("初次签到([00ff00]1/1[-])", row.lb_name.text);
		Click("Achievement(Clone)/grid/go_taskMsg(Clone)/bt_get");
		// State 1 marks the achievement as claimed, which hides its button so it can't be taken
		// twice; 8102's count of 1 shows the next achievement was already counting.
		Until(() => Player.Gold == gold + 20 && UIGlobal.achievementData.Aches.First(a => a.AchId == 8101).State == 1, "achievement prize");
		Assert.False(row.bt_get.gameObject.activeSelf);
		Assert.Equal(1u, UIGlobal.achievementData.Aches.First(a => a.AchId == 8102).Num);
	}

	[Fact]
	public void LivenessPointsOpenTheirRewardBox()
	{
		FinishTheOnlineTask();
		Click("bt_task");
		Click("Task(Clone)/grid/go_taskMsg(Clone)/bt_get");
		// Claiming task 1004 gives 20 liveness points, which is enough to unlock box b1 but not
		// the reward at index 1.
		Until(() => UIGlobal.LivenessData.Score == 20, "liveness points");
		Click("bt_liveness");
		uint silver = Player.Silver;
		Assert.False(UILiveness.instance.rewards[1].bt_get.gameObject.activeSelf);
		Click("boxes/b1/bt_get");
		Until(() => UIGlobal.LivenessData.Prize == 1 && Player.Silver == silver + 1000, "box 1");
		Assert.True(Find("boxes/b1/go_hasGet").activeSelf);
		ClickLiveness(GameServer.LIVENESS_QUIZ);
		Assert.Equal(UIGlobal.UI.DAILYQUIZ, UIGlobal.currentUI);
	}

	[Fact]
	public void TheOnlinePrizeIsClaimedWhenDueAndTheNextCountsDown()
	{
		uint silver = Player.Silver;
		FinishTheOnlineTask();
		// Id moving to 2 means the first prize was taken and the second one is now the current
		// one.
		Until(() => Player.Silver == silver + 500 && UIGlobal.onlineData.Id == 2, "first online prize");
		// The last row with a non-empty time label is the next prize, which shows its countdown
		// and has no claim button yet.
		UIOnlineMsg next = StandIn.Objects.Select(g => g.GetComponent<UIOnlineMsg>()).Last(m => m != null && m.lb_time.text != "");
		Assert.StartsWith("文本52051[00ff00]00:00:", next.lb_time.text);
		Assert.False(next.bt_get.gameObject.activeSelf);
	}

	[Fact]
	public void AReachedLevelsPrizeIsClaimed()
	{
		uint books = Items(122001);
		Click("bt_levelUpRewards");
		Click("LevelUpRewards(Clone)/grid/go_msg(Clone)/bt_get");
		// PrizeLv counts the level prizes taken; claiming the first sets it to 1 and adds 5 of
		// item 122001.
		Until(() => Player.PrizeLv == 1 && Items(122001) == books + 5, "level 10 prize");
		List<UILevelUpRewardsMsg> rows = StandIn.Objects.Select(g => g.GetComponent<UILevelUpRewardsMsg>()).Where(m => m != null).ToList();
		Assert.True(rows[0].go_hasGet.activeSelf && rows[1].bt_get.gameObject.activeSelf && rows[2].go_noLv.activeSelf);
	}

	[Fact]
	public void TheMonthlyCheckInSignsOnceADay()
	{
		Click("bt_monCheckIn");
		Click("MonCheckIn(Clone)/bt_checkIn");
		// After one sign, MonSign holds bit 0 for the first day and bit 31, so a second click the
		// same day must be refused with the tip.
		Until(() => Player.MonSign == (1u | 1u << 31), "signed");
		Assert.Equal("文本52048 [00ff00]1 [-]", Text("MonCheckIn(Clone)/lb_time"));
		Click("MonCheckIn(Clone)/bt_checkIn");
		Assert.Equal(1, Tips("提示12106"));
	}

	[Fact]
	public void TheGrowthPlanIsBoughtThenEachLevelsPrize()
	{
		Click("bt_growUp");
		Click("GrowUp(Clone)/bt_buy");
		// Bit 15 of Growup marks the plan as bought, and the purchase leaves 50 gold; bit 0 then
		// marks the first level's prize, worth 100 gold (50 to 150).
		Until(() => Player.Growup == 1u << 15 && Player.Gold == 50, "plan bought");
		Click("GrowUp(Clone)/grid/go_msg(Clone)/bt_get");
		Until(() => Player.Gold == 150 && Player.Growup == (1u << 15 | 1u), "level 10 prize");
		Click("GrowUp(Clone)/bt_buy");
		Assert.Equal(1, Tips("提示12085"));
	}

	[Fact]
	public void OpenServiceTabsOpenInTheirWindowsAndTheCheckInSigns()
	{
		uint silver = Player.Silver;
		CheckIn();
		// Day 1's prize sets bit 7 of Sign next to bit 0 and pays 2000 silver.
		Until(() => Player.Sign == (1u | 1u << 7) && Player.Silver == silver + 2000, "day 1 prize");
		UIOpenServiceActivity screen = UIOpenServiceActivity.instance;
		Assert.False(screen.tg_loopPay.isEnabled);
		Assert.True(screen.tg_checkIn.isEnabled && screen.tg_cornucopia.isEnabled && screen.tg_ctsConsume.isEnabled);
		Assert.StartsWith("文本52066[00ff00]06[-]", screen.lb_openTime.text);
		Assert.True(screen.ui_checkIn.msgList[0].go_haschecked.activeSelf);
		uint books = Items(122001);
		Click("tg_limitedLvUp");
		Click("ui_limLvUp/grid/go_msg(Clone)/bt_get");
		Until(() => UIGlobal.activityInfo.LvPrize[0].State == 2 && Items(122001) == books + 5, "limited level-up prize");
	}

	[Fact]
	public void AHeroGrowthTaskDoneGivesItsRewardAndTheNextStep()
	{
		CheckIn();
		uint books = Items(122001);
		Click("bt_heroGrowUp");
		Click("step1/bt_get");
		Until(() => Task(6001) == null && Task(6002) != null && Items(122001) == books + 5, "growth step 1");
		Assert.True(Find("step1/sp_hasGet").activeSelf);
		Assert.False(UIHeroGrowUp.instance.msgs[1].bt_get.isEnabled);
	}

	[Fact]
	public void GoldSpentCountsForTheStreakAndTheRank()
	{
		Click("bt_openSerActivity");
		Click("tg_cornucopia");
		Click("ui_cornucopia/bt_add");
		// One horn sets CollectNum to 9 and adds CollectGold to the player's gold, so CollectGold
		// plus 90 equals the new balance; the amount drawn is 12, 15 or 20.
		Until(() => UIGlobal.activityInfo.CollectNum == 9, "horn 1");
		Assert.Equal(UIGlobal.activityInfo.CollectGold, Player.Gold - 90);
		Assert.Contains(UIGlobal.activityInfo.CollectGold, new uint[] { 12, 15, 20 });
		Click("tg_luckyRoller");
		for (int i = 0; i < 2; i++)
		{
			Click("ui_luckyRoller/bt_begin");
			// The condition is checked within the same pass, so i is the current spin's index: the
			// first spin waits for CycleNum 1, the second for 2.
			Until(() => UIGlobal.activityInfo.CycleNum == i + 1, "spin");
			StandIn.Run(1);
			Click("ui_luckyRoller/bt_begin", 2.5f);
		}
		// The horn and the two spins together count as 110 gold spent on day 1, both for the
		// streak and for the day's total.
		Until(() => UIGlobal.activityInfo.SerialPrize[0].Gold == 110 && UIGlobal.activityInfo.DateGold == 110, "gold spent");
		Click("tg_ctsConsume");
		Click("ui_ctsConsume/day1/bt_get");
		Until(() => UIGlobal.activityInfo.SerialPrize[0].Prize != 0, "streak prize");
		Click("tg_conRank");
		Until(() => Text("ui_conRank/rank1/lb_name") == "大卫\n", "rank");
		Click("ui_luckyRoller/bt_get");
		// The tip's text is "提示12107" with 8 appended to it.
		Assert.Equal(1, Tips("提示12107" + 8));
		Assert.Empty(StandIn.Exceptions);	// the horn's gold piles, 3.5 s after it
	}

	[Fact]
	public void PrizesNotYetWonAreRefusedWithATip()
	{
		FinishTheOnlineTask();
		Until(() => UIGlobal.onlineData.Id == 2, "first online prize");
		uint gold = Player.Gold, silver = Player.Silver;
		NetworkSendHandler.SendHandler send = NetworkMgr.m_pSend;
		send.SEND_CG_REQ_MSGID(MsgId.ID_OnLinePrize);
		send.SEND_CG_REQ_LV_PRIZE(30);
		send.SEND_CG_REQ_FINISH_TASK(1001);
		send.SEND_CG_REQ_REQ_FINISH_ACHIEVEMENT(8001);
		send.SEND_CG_REQ_REQ_GET_LIVENESS_PRIZE(20);
		send.SEND_CG_REQ_REQ_GET_GROW_UP_PRIZE(1);
		send.SEND_CG_REQ_REQ_GET_SERIAL_PRIZE(1);
		send.SEND_CG_REQ_GET_TIMERMB_PRIZE(1);
		send.SEND_CG_REQ_REQ_GET_ACTIVITY_PRIZE(1, 1);
		send.SEND_CG_REQ_MSGID(MsgId.ID_GetGoldRoulette);
		Until(() => Tips("提示12120") == 9 && Tips("提示1210710") == 1, "refusals");
		Assert.Equal(gold, Player.Gold);
		Assert.Equal(silver, Player.Silver);
		// The OR is 0 only when all three fields are 0, so none of the refused prizes was
		// recorded.
		Assert.Equal(0u, Player.PrizeLv | Player.Growup | UIGlobal.LivenessData.Prize);
	}
}

// The gates of the daily screens for a new player of level 1 without VIP.
public class DailyGateTests : Play
{
	[Fact]
	public void LowLevelsAndVipAreToldTheirGate()
	{
		// Without the level and VIP of DailyTests, each of these clicks reaches a gate and shows a
		// tip instead of its screen.
		DailyTests.ClickLiveness(GameServer.LIVENESS_QUIZ);
		Click("bt_monCheckIn");
		Click("bt_growUp");
		Click("GrowUp(Clone)/bt_buy");
		Assert.Equal(1, DailyTests.Tips("每日答题" + ConfigsData.cfg_openLv[13].lv + "级开放"));
		Assert.Equal(1, DailyTests.Tips("月签功能" + ConfigsData.cfg_openLv[26].lv + "级开放"));
		Assert.Equal(1, DailyTests.Tips("提示12044"));
		Assert.Null(UIDailyQuiz.instance);
		// The refused purchase leaves Growup at 0, and the quiz screen never opens, so its
		// instance stays null.
		Assert.Equal(0u, UIGlobal.playerdata.Growup);
	}
}
