/*
 * Turns clicks on the main-screen entry buttons into navigation. Start registers one private
 * handler on each wired button's NGUI onClick list, and each handler starts a UIQuickEnter
 * coroutine on this component. The handlers keep no state of their own. The only shared state they
 * touch is UIGlobal.isEnterCampFight, which is set just before the camp-fight coroutine starts.
 * Because the coroutines run on this MonoBehaviour, deactivating or destroying its GameObject
 * stops any that are still running. OnDestroy drops the button references through SetNull.
 */
using UnityEngine;

public class UIEnterButton : MonoBehaviour {
	/// <summary>
	/// These are scene-assigned references, and the trailing notes give each entry's in-game name.
	/// Start reads them once, so assigning a different button later does not move the click handler
	/// to it.
	/// </summary>
	public UIButton bt_bag;				//背包
	public UIButton bt_hero;				//英雄
	public UIButton bt_boss;				//世界boss
	public UIButton bt_arena;				//竞技场
	public UIButton bt_altar;				//祭坛
	public UIButton bt_city;				//城前广场
	public UIButton bt_dungeon;			//本中本
	public UIButton bt_activityFB;		//活动本
	public UIButton bt_hallOfFame;			//名人堂
	public UIButton bt_task;				//日常任务
	public UIButton bt_mail;				//邮件
	public UIButton bt_herosArms;			//英雄武装
	public UIButton bt_shop;				//商店
	public UIButton bt_vipShop;			//VIP商店
	public UIButton bt_achievement;		//成就
	public UIButton bt_activityUI;		//活动
	public UIButton bt_friend;			//好友
	public UIButton bt_compound;			//合成
	public UIButton bt_campFight;			//阵营战
	public UIButton bt_teamPvp;			//跨服讨伐
	public UIButton bt_levelUpRewards;	//升级奖励
	public UIButton bt_gemCompound;		//宝石合成
	public UIButton bt_eqCompound;		//装备合成
	public UIButton bt_luckRoller;		//幸运抽奖
	public UIButton bt_activity;			//活动日历
	public UIButton bt_wanted;			//通缉令
	public UIButton bt_dailyQuiz;			//每日答题
	public UIButton bt_liveness;			//活动
	public UIButton bt_onlineRewards;		//在线奖励
	public UIButton bt_monCheckIn;		//每月签到
	public UIButton bt_growUp;			//成长计划
	public UIButton bt_openSerActivity;	//开服活动
	public UIButton bt_checkerboard;		//开服活动里的大棋盘
	public UIButton bt_heroGrowUp;		//英雄成长
	public UIButton bt_expedition;		//英雄试炼
	public UIButton bt_silverTree;		//摇钱树
	public UIButton bt_gentryOpen;		//贵族开放
	public UIButton bt_gentryActivity;	//贵族活动

	/// <summary>
	/// Every button listed here must be assigned in the scene, or Start throws at that line and the
	/// buttons after it stay unwired. bt_activityUI, bt_compound and bt_activity get no handler
	/// here, so clicking them does nothing from this script.
	/// </summary>
	private void Start(){
		EventDelegate.Add(bt_bag.onClick,EnterBag);
		EventDelegate.Add(bt_achievement.onClick,EnterAchievement);
		EventDelegate.Add(bt_boss.onClick,EnterBoss);
		EventDelegate.Add(bt_arena.onClick,EnterArena);
		EventDelegate.Add(bt_altar.onClick,EnterAltar);
		EventDelegate.Add(bt_city.onClick,EnterCity);
        EventDelegate.Add(bt_hero.onClick,EnterHero);
        EventDelegate.Add(bt_dungeon.onClick,EnterDungeon);
		EventDelegate.Add(bt_activityFB.onClick,EnterActivityFB);
		EventDelegate.Add(bt_hallOfFame.onClick,EnterHallOfFame);
		EventDelegate.Add(bt_task.onClick,EnterTask);
		EventDelegate.Add(bt_mail.onClick,EnterMail);
		EventDelegate.Add(bt_herosArms.onClick,EnterHerosArms);
		EventDelegate.Add(bt_shop.onClick,EnterShop);
		EventDelegate.Add(bt_vipShop.onClick,EnterVipShop);
		EventDelegate.Add(bt_friend.onClick,EnterFriend);
		EventDelegate.Add(bt_campFight.onClick,EnterCampFight);
		// bt_teamPvp is wired to EnterTeamPve, which opens UIQuickEnter.EnterTeamPvp.
		EventDelegate.Add(bt_teamPvp.onClick,EnterTeamPve);
		EventDelegate.Add(bt_levelUpRewards.onClick,EnterLevelUpRewards);
		EventDelegate.Add(bt_luckRoller.onClick,EnterLuckyRoller);
		EventDelegate.Add(bt_wanted.onClick,EnterWanted);
		EventDelegate.Add(bt_dailyQuiz.onClick,EnterDailyQuiz);
		EventDelegate.Add(bt_liveness.onClick,EnterLiveness);
		EventDelegate.Add(bt_onlineRewards.onClick,EnterOnlineRewards);
		EventDelegate.Add(bt_monCheckIn.onClick,EnterMonCheckIn);
		EventDelegate.Add(bt_growUp.onClick,EnterGrowUp);
		EventDelegate.Add(bt_openSerActivity.onClick,EnterOpenSerActivity);
		EventDelegate.Add(bt_checkerboard.onClick,EnterCheckerboard);
		EventDelegate.Add(bt_heroGrowUp.onClick,EnterHeroGrowUp);
		// The gem and equipment compound buttons share UIQuickEnter.EnterCompound and differ only
		// in the UICompound.UIType they pass.
		EventDelegate.Add(bt_gemCompound.onClick,EnterGemCompound);
		EventDelegate.Add(bt_eqCompound.onClick,EnterEqCompound);
		EventDelegate.Add(bt_expedition.onClick,EnterExpedition);
		EventDelegate.Add(bt_silverTree.onClick,EnterSilverTree);
		EventDelegate.Add(bt_gentryOpen.onClick,EnterGentryOpen);
		EventDelegate.Add(bt_gentryActivity.onClick,EnterGentryActivity);
    }

	/// <summary>
	/// OnDestroy calls this to clear the listed button references once the component is being
	/// destroyed.
	/// </summary>
	private void SetNull(){
		bt_bag = null;
		bt_hero = null;
		bt_boss = null;
		bt_arena = null;
		bt_altar = null;
		bt_city = null;
		bt_dungeon = null;
		bt_activityFB = null;
		bt_hallOfFame = null;
		bt_task = null;
		bt_mail = null;
		bt_herosArms = null;
		bt_shop = null;
		bt_vipShop = null;
		bt_achievement = null;
		bt_activityUI = null;
		bt_friend = null;
		bt_compound = null;
		bt_campFight = null;
		bt_teamPvp = null;
		bt_levelUpRewards = null;
		bt_activity = null;
		bt_wanted = null;
		bt_monCheckIn = null;
		bt_growUp = null;
		bt_gemCompound = null;
		bt_eqCompound = null;
		bt_gentryActivity = null;
		bt_gentryOpen = null;
	}

	private void EnterBag(){										//进入背包
		// Each Enter handler has the same shape. The UIQuickEnter method returns an IEnumerator,
		// and StartCoroutine runs it on this component so its steps can span several frames. The
		// 0.001f argument is passed unchanged by most handlers.
		StartCoroutine(UIQuickEnter.EnterBag(0.001f));
	}

	private void EnterBoss(){											//进入世界boss
		StartCoroutine(UIQuickEnter.EnterBoss(0.001f));
	}

	private void EnterArena(){										//进入竞技场
		StartCoroutine(UIQuickEnter.EnterArena(0.001f));
	}

	private void EnterAltar(){										//进入祭坛
		StartCoroutine(UIQuickEnter.EnterAltar(0.001f));
	}

	private void EnterHero(){											//进入英雄信息
		StartCoroutine(UIQuickEnter.EnterHero(0.001f));
	}

	private void EnterCity(){											//进入中州城
		StartCoroutine(UIQuickEnter.EnterCity(0.001f));
	}

	private void EnterDungeon(){										//进入副本
		// The extra true argument is specific to this entry; EnterTeamPve passes false to its own
		// method.
		StartCoroutine(UIQuickEnter.EnterDungeon(0.001f,true));
	}

	private void EnterActivityFB(){									//进入当前副本
		StartCoroutine(UIQuickEnter.EnterActivityFB(0.001f));
	}

	private void EnterHallOfFame(){									//进入排行榜
		StartCoroutine(UIQuickEnter.EnterHallOfFame(0.001f));
	}

	private void EnterTask(){											//进入日常任务
		StartCoroutine(UIQuickEnter.EnterTask(0.001f));
	}

	private void EnterMail(){											//进入邮件
		StartCoroutine(UIQuickEnter.EnterMail(0.001f));
	}

	private void EnterHerosArms(){									//进入英雄武装
		StartCoroutine(UIQuickEnter.EnterHerosArms(0.001f));
	}

	private void EnterShop(){											//进入杂货铺
		// This button always opens the shop with UIShop.ShopType.SILVER, so no other shop type is
		// reachable from here.
		StartCoroutine(UIQuickEnter.EnterShop(UIShop.ShopType.SILVER, 0.001f));
	}

	private void EnterVipShop(){										//进入VIP商店
		// Unlike most handlers, this one passes no 0.001f value; the variant is chosen only by
		// UIVipShop.Type.VIP.
		StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.VIP));
	}

	private void EnterAchievement(){									//成就
		StartCoroutine(UIQuickEnter.EnterAchievement(0.001f));
	}

	private void EnterFriend(){										//进入好友
		StartCoroutine(UIQuickEnter.EnterFriend());
	}

	private void EnterCompound(){										//进入合成
		// This makes the same call as EnterGemCompound.
		StartCoroutine(UIQuickEnter.EnterCompound(0.001f,UICompound.UIType.GEM));
	}

	private void EnterCampFight(){										//进入阵营战
		// The shared flag is set before StartCoroutine, so it is already true when EnterVS runs
		// its first step. Nothing in this class resets it.
		UIGlobal.isEnterCampFight = true;
		StartCoroutine(UIQuickEnter.EnterVS(0.001f));
	}

	private void EnterTeamPve(){										//进入跨服讨伐
		StartCoroutine(UIQuickEnter.EnterTeamPvp(0.001f, false));
	}

	private void EnterLevelUpRewards(){								//进入升级奖励
		StartCoroutine(UIQuickEnter.EnterLevelUpRewards());
	}

	private void EnterLuckyRoller(){									//进入幸运转盘
		StartCoroutine(UIQuickEnter.EnterLuckyRoller());
	}

	private void EnterWanted(){											//进入通缉令
		StartCoroutine(UIQuickEnter.EnterWanted(0.001f));
	}

	private void EnterDailyQuiz(){										//每日一题
		StartCoroutine(UIQuickEnter.EnterDailyQuiz());
	}

	private void EnterOnlineRewards(){								//在线奖励
		StartCoroutine(UIQuickEnter.EnterOnlineRewards());
	}
	
	private void EnterLiveness(){										//活动
		StartCoroutine(UIQuickEnter.EnterLiveness());
	}

	private void EnterMonCheckIn(){											//每月签到
		StartCoroutine(UIQuickEnter.EnterMonCheckIn());
	}

	private void EnterGrowUp(){											//成长计划
		StartCoroutine(UIQuickEnter.EnterGrowUp());
	}

	private void EnterOpenSerActivity(){								//开服活动
		StartCoroutine(UIQuickEnter.EnterOpenSerActivity());
	}
	
	private void EnterCheckerboard(){									//开服活动 大棋盘
		StartCoroutine(UIQuickEnter.EnterCheckerboard());
	}

	private void EnterHeroGrowUp(){									//进入英雄成长
		StartCoroutine(UIQuickEnter.EnterHeroGrowUp());
	}

	private void EnterGemCompound (){									//进入宝石合成
		StartCoroutine(UIQuickEnter.EnterCompound(0.001f,UICompound.UIType.GEM));
	}

	private void EnterEqCompound(){									//进入装备合成
		StartCoroutine(UIQuickEnter.EnterCompound(0.001f,UICompound.UIType.STUFF));
	}

	void EnterSilverTree(){											// 摇钱树
		StartCoroutine(UIQuickEnter.EnterSilverTree());
	}

	void EnterExpedition(){
		StartCoroutine(UIQuickEnter.EnterExpedition(0.001f));
	}
	private void EnterGentryOpen(){
		// Both gentry buttons share UIQuickEnter.EnterGentryActivity: the open button passes 1 and
		// the activity button passes 2.
		StartCoroutine(UIQuickEnter.EnterGentryActivity(1));
	}
	private void EnterGentryActivity(){
		StartCoroutine(UIQuickEnter.EnterGentryActivity(2));
	}
	/// <summary>
	/// Unity calls this when the object is destroyed, so the references are released at that point.
	/// </summary>
	private void OnDestroy(){
		SetNull();
	}
}
