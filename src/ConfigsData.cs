/*
 * Loads the game's data tables and keeps them in static dictionaries that the rest of the game
 * reads by id. Init starts the initCsv coroutine. It takes every TextAsset from Resources or from
 * a downloaded asset bundle, with GameSDKConfig.Encryption choosing the plain or the encrypted
 * set, and passes each asset to a dispatcher that switches on the asset name. Each parser splits
 * the text into rows with ToolCSV.ReadTXT, builds a record from fixed column positions and stores
 * it in its dictionary. Static getters then look records up, some falling back to the first stored
 * entry, and init_ok records a completed load.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Object = UnityEngine.Object;

#region 游戏整体数据集
/// <summary>
/// Derives from MonoBehaviour so initCsv can run through StartCoroutine. The tables it fills are
/// static, so one load serves every caller in the process and reading them needs no instance. The
/// parsers are instance methods, so loading has to go through an object placed in a scene, while
/// the lookups are static helpers callable from anywhere.
/// </summary>
public class ConfigsData : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake and never cleared, so it keeps pointing at the last ConfigsData that woke.
	/// It is null until some ConfigsData has woken, so code that reaches Init through it must run
	/// after that.
	/// </summary>
	public static ConfigsData instance;

	/// <summary>
	/// This field and the two below receive whole TextAssets from the dispatchers instead of parsed
	/// rows. Each stays null if its asset name never appears. Each keeps the asset object itself,
	/// so its text is read later through that object.
	/// </summary>
	public static TextAsset warDatalianmeng;
	public static TextAsset heroDatalianmeng;
	public static TextAsset dialougelianmeng;

	//配置数据大集合
	#region 配置数据集合
	public static Dictionary<uint, Tips> cfg_Data = new Dictionary<uint, Tips>();
	/// <summary>
	/// Filled from the "LoadingTips" table. Tips is a struct, so a lookup returns a copy. Only ID
	/// and china are set by InitLoadingTips, which leaves english null.
	/// </summary>
	public static Dictionary<uint,Tips> cfg_loadingTips = new Dictionary<uint, Tips>();

	//各模块
	//提示
	public static Dictionary<uint, UIBoxTips> cfg_boxTip = new Dictionary<uint, UIBoxTips>();
	//角色
	public static Dictionary<uint, Hero> cfg_hero = new Dictionary<uint, Hero>();
	/// <summary>
	/// Written only by initStype, and neither dispatcher has a case that calls initStype. It is
	/// keyed by the stype column, with four float stats per entry.
	/// </summary>
	public static Dictionary<uint, Stype> cfg_stype = new Dictionary<uint, Stype>();
	/// <summary>
	/// One dictionary for every item kind: equipment, gems, consumables, virtual items, treasures,
	/// materials, debris and hero souls all write here by ID. An ID used in two item tables keeps
	/// the record from the table dispatched later, and dispatch order is the order in which LoadAll
	/// returned the assets.
	/// </summary>
	public static Dictionary<uint, ItemDateTxt> cfg_ItemData = new Dictionary<uint, ItemDateTxt>();
	/// <summary>
	/// Keyed by the first column of "HeroPto". Properties is a struct, so a value read from here is
	/// a copy, and editing that copy does not change the stored entry.
	/// </summary>
	public static Dictionary<uint, Properties> cfg_properties = new Dictionary<uint, Properties>();
	/// <summary>
	/// Keyed by level from the "ExpLv" table. A blank level cell becomes key 0 through uintParse,
	/// and any later blank-level row replaces that entry.
	/// </summary>
	public static Dictionary<uint, Exp> cfg_Exp = new Dictionary<uint, Exp>();

	//怪物
	public static Dictionary<uint, Monster> cfg_Monster = new Dictionary<uint, Monster>();
	/// <summary>
	/// Each MonsterTeam here has a team list of exactly six slots, built in column order by
	/// set_monster_team_slot, so a slot index can be used directly as a position.
	/// </summary>
	public static Dictionary<uint, MonsterTeam> cfg_MonsterTeam = new Dictionary<uint, MonsterTeam>();
	public static Dictionary<uint, MonsterPower> cfg_MonsterPower = new Dictionary<uint, MonsterPower>();

	//关卡
	public static Dictionary< uint ,FB_Chapter> cfg_FB_Chapter = new Dictionary<uint ,FB_Chapter>();
	/// <summary>
	/// Keyed by section id. Getcfg_section returns the first stored section when an id is absent,
	/// so a wrong id yields some section rather than null.
	/// </summary>
	public static Dictionary< uint ,FB_Section> cfg_FB_Section = new Dictionary<uint ,FB_Section>();

	//技能
	public static Dictionary<uint , HeroSkill> cfg_HeroSkill = new Dictionary<uint, HeroSkill>();
	/// <summary>
	/// Uses int keys because OnHeroBuff reads the id with intParse. Getcfg_herobuff takes an int to
	/// match and returns null for a missing id.
	/// </summary>
	public static Dictionary<int , HeroBuff> cfg_HeroBuff = new Dictionary<int, HeroBuff>();
	/// <summary>
	/// Keyed by the lv column. Each entry holds nine item ids read from the next nine columns, with
	/// blank cells becoming 0.
	/// </summary>
	public static Dictionary<uint , HeroAwakeItem> cfg_HeroAwakeItem = new Dictionary<uint, HeroAwakeItem>();

	//阵容
	public static Dictionary<uint, TxtFormation> cfg_Formation = new Dictionary<uint, TxtFormation>();
	//强化消耗银币
	public static Dictionary<uint, TxtSlotIntensify> cfg_IntesifyMoney = new Dictionary<uint, TxtSlotIntensify>();

	//商店相关
	public static Dictionary< uint ,TxtShopData> cfg_shopData = new Dictionary<uint ,TxtShopData>();
	/// <summary>
	/// Keyed by the refresh count in the first column. Each entry gives the silver and gold cost
	/// for that refresh.
	/// </summary>
	public static Dictionary< uint ,TxtShopFresh> cfg_shopFresh = new Dictionary<uint ,TxtShopFresh>();
	/// <summary>
	/// Written by InitReward for six different table names, so all of their group ids share one key
	/// space. Getcfg_Reward reads it and logs a missing id before falling back.
	/// </summary>
	public static Dictionary< uint ,TxtFB_Reward> cfg_Reward = new Dictionary<uint ,TxtFB_Reward>();		//更改为奖励组，非每个奖励都存放在表内
	/// <summary>
	/// This dictionary and the two below use the same grouped-row format as cfg_Reward but are
	/// filled by their own parsers. A group id here therefore never collides with one in
	/// cfg_Reward.
	/// </summary>
	public static Dictionary< uint ,TxtFB_Reward> cfg_challengReward = new Dictionary<uint ,TxtFB_Reward>();
	public static Dictionary< uint ,TxtFB_Reward> cfg_compoundReward = new Dictionary<uint ,TxtFB_Reward>();
	public static Dictionary< uint ,TxtFB_Reward> cfg_herosroadReward = new Dictionary<uint ,TxtFB_Reward>();

	//技能组
	public static Dictionary< uint ,TxtRuneSkill> cfg_runeSkill = new Dictionary<uint ,TxtRuneSkill>();
	/// <summary>
	/// Keyed by effect id. Getcfg_TxtEff falls back to the first stored effect when an id is
	/// absent.
	/// </summary>
	public static Dictionary< uint ,TxtEff> cfg_TxtEff = new Dictionary<uint ,TxtEff>();

	/// <summary>
	/// Keyed by VIP level from the first column of "Vip".
	/// </summary>
	public static Dictionary< uint ,TxtVip> cfg_vip = new Dictionary<uint ,TxtVip>();
	/// <summary>
	/// Keyed by purchase count. Each entry gives the cost of that purchase for silver, power,
	/// challenge, wanted and arena.
	/// </summary>
	public static Dictionary< uint ,TxtConsumeTime> cfg_consumeTime = new Dictionary<uint ,TxtConsumeTime>();
	/// <summary>
	/// Keyed by dialogue ID. GetTxtDialoguide logs a missing id and then returns the first stored
	/// dialogue.
	/// </summary>
	public static Dictionary<uint, TxtDialogue> cfg_dialogue = new Dictionary<uint, TxtDialogue>();
	/// <summary>
	/// This table and the next two refine tables are all keyed by color. cfg_refineProperty entries
	/// gather several rows of the same color, as InitRefineProperty describes.
	/// </summary>
	public static Dictionary<uint, TxtOpenRefineProperty> cfg_openRefineProperty = new Dictionary<uint, TxtOpenRefineProperty>();
	public static Dictionary<uint, TxtRefine> cfg_refine = new Dictionary<uint, TxtRefine>();
	public static Dictionary<uint, TxtRefineProperty> cfg_refineProperty = new Dictionary<uint, TxtRefineProperty>();
	/// <summary>
	/// Keyed by the rank number in column 0. Each entry points at a reward number and carries a
	/// description.
	/// </summary>
	public static Dictionary<uint, TxtArenaRankReward> cfg_arena_rankReward = new Dictionary<uint, TxtArenaRankReward>();

	//城郭数据
	public static Dictionary<uint,TxtCity> cfg_city = new Dictionary<uint, TxtCity>();
	//符文AI
	public static Dictionary<uint,TxtRuneAI> cfg_RuneAI = new Dictionary<uint, TxtRuneAI>();
	//世界地图
	public static Dictionary<uint,TxtCityMap> cfg_CityMap = new Dictionary<uint, TxtCityMap>();
	//场景地图
	public static Dictionary<uint,SceneMap> cfg_SceneMap = new Dictionary<uint, SceneMap>();
	//本地数据
	public static Dictionary<string,string> cfg_LocalData = new Dictionary<string, string>();
	//任务
	public static Dictionary<uint,TxtTask> cfg_task = new Dictionary<uint, TxtTask>();
	//英雄殿
	public static Dictionary<uint,TxtHOFGlory> cfg_HOFGlory = new Dictionary<uint, TxtHOFGlory>();
	//礼包
	public static Dictionary< int ,TxtGift> cfg_Gift = new Dictionary<int ,TxtGift>();
	/// <summary>
	/// Each entry holds exactly five GiftTeam pairs, and empty pairs are included as (0,0).
	/// </summary>
	public static Dictionary< uint ,TxtGiftlist> cfg_Giftlist = new Dictionary< uint ,TxtGiftlist>();
	//挑战副本
	public static Dictionary< uint ,TxtChallengeFB> cfg_ChallengeFb = new Dictionary<uint ,TxtChallengeFB>();
	//boss表
	public static Dictionary< uint ,TxtBossData> cfg_bossData = new Dictionary<uint ,TxtBossData>();
	//英雄之路
	public static Dictionary< uint ,TxtHerosRoad> cfg_herosRoad = new Dictionary<uint ,TxtHerosRoad>();
	//boss奖励
	public static Dictionary< uint ,TxtBossRewards> cfg_bossReward = new Dictionary<uint ,TxtBossRewards>();
	//头像库
	public static Dictionary< uint ,TxtHeadIcon> cfg_headIcon = new Dictionary<uint ,TxtHeadIcon>();
	//指引任务
	public static Dictionary< uint ,TxtGuideTask> cfg_guideTask = new Dictionary<uint ,TxtGuideTask>();
	//成就
	public static Dictionary< uint ,TxtTask> cfg_achievement = new Dictionary<uint ,TxtTask>();
	//槽位对应等级
	public static Dictionary< uint ,TxtTeamSlotLv> cfg_teamSlotLv = new Dictionary<uint ,TxtTeamSlotLv>();
	//功能开启
	public static Dictionary< uint ,TxtOpenLv> cfg_openLv = new Dictionary<uint ,TxtOpenLv>();
	//收藏打穴
	public static Dictionary< uint ,TxtOpenRune> cfg_openRune = new Dictionary<uint ,TxtOpenRune>();
	//分解物品数据
	public static Dictionary< uint ,TxtResolve> cfg_resolve = new Dictionary<uint ,TxtResolve>();
	//指导对白
	public static Dictionary< uint ,TxtGuideDialouge> cfg_guideDialouge = new Dictionary<uint ,TxtGuideDialouge>();
	//英雄召唤
	public static Dictionary< uint ,TxtHeroSummon> cfg_heroSummon = new Dictionary<uint ,TxtHeroSummon>();
	//角色等级奖励
	public static Dictionary< uint ,TxtLevelUpRewards> cfg_levelUpRewards = new Dictionary<uint ,TxtLevelUpRewards>();
	//签到奖励
	public static Dictionary< uint ,TxtCheckInRewards> cfg_checkInRewards = new Dictionary<uint ,TxtCheckInRewards>();
	//幸运之轮
	public static Dictionary< uint ,TxtLuckyRoller> cfg_luckyRoller = new Dictionary<uint ,TxtLuckyRoller>();
	//物品指引
	public static Dictionary< uint ,TxtItemGuide> cfg_itemGuide = new Dictionary<uint ,TxtItemGuide>();
	//悬赏
	public static List< Dictionary< uint, TxtWanted>> cfg_wanted = new List<Dictionary<uint, TxtWanted>>();
	//每日答题
	public static Dictionary< uint ,TxtDailyQuiz> cfg_dailyQuiz = new Dictionary<uint ,TxtDailyQuiz>();
	//活动
	public static Dictionary< uint ,TxtLiveness> cfg_liveness = new Dictionary<uint ,TxtLiveness>();
	//活动奖励
	public static Dictionary< uint ,TxtLivenessReward> cfg_livenessRewards = new Dictionary<uint ,TxtLivenessReward>();
	//在线奖励
	public static Dictionary< uint ,TxtOnlineRewards> cfg_onlineRewards = new Dictionary<uint ,TxtOnlineRewards>();
	//每日答题活动奖励
	public static Dictionary< uint ,TxtDailyQuizReward> cfg_dailyQuizRewards = new Dictionary<uint ,TxtDailyQuizReward>();
	//系统功能引导
	public static Dictionary< uint ,TxtItemSystemGuide> cfg_itemSystemGuide = new Dictionary<uint ,TxtItemSystemGuide>();
	//月签
	public static Dictionary< uint ,TxtMonCheckIn> cfg_monCheckInRewards = new Dictionary<uint ,TxtMonCheckIn>();
	//月签兑换
	public static Dictionary< uint ,TxtMonCheckInChange> cfg_monCheckInChange = new Dictionary<uint ,TxtMonCheckInChange>();

	/// <summary>
	/// A plain list with one value per row, taken from column 2, in row order. InitDungeoHero
	/// assigns a new list, so a reference to the old list held elsewhere does not see the reloaded
	/// values.
	/// </summary>
	public static List<uint> cfg_dungeoHero = new List<uint>();

	//公告
	public static Dictionary< uint ,TxtNotice> cfg_notice = new Dictionary<uint ,TxtNotice>();
	//幸运转盘
	public static Dictionary< uint ,TxtCheckerboard> cfg_checkerboard = new Dictionary<uint ,TxtCheckerboard>();
	/// <summary>
	/// Keyed by id. The min and max angles are whole numbers here, unlike the float angles in the
	/// roller tables.
	/// </summary>
	public static Dictionary< uint ,TxtCheckerboardAngle> cfg_checkerboardAngle = new Dictionary<uint ,TxtCheckerboardAngle>();

	//开服活动
	public static Dictionary< uint ,TxtOpenService> cfg_open_DayPay = new Dictionary<uint ,TxtOpenService>();
	/// <summary>
	/// This table and the other TxtOpenService tables (day pay, consume rank, add pay, limited
	/// level-up, loop pay, day gold count) share one three-column layout: id, parameter and reward
	/// id.
	/// </summary>
	public static Dictionary< uint ,TxtOpenService> cfg_open_consumeRank = new Dictionary<uint ,TxtOpenService>();
	public static Dictionary< uint ,TxtOpenService> cfg_open_addPay = new Dictionary<uint ,TxtOpenService>();
	public static Dictionary< uint ,TxtOpenService> cfg_open_limitedLvUp = new Dictionary<uint ,TxtOpenService>();
	public static Dictionary< uint ,TxtCornucopia> cfg_open_cornucopia = new Dictionary<uint ,TxtCornucopia>();
	public static Dictionary< uint ,TxtOpenService> cfg_open_loopPay = new Dictionary<uint ,TxtOpenService>();
	/// <summary>
	/// Same struct and column layout as cfg_luckyRoller. It is filled from the "GoldRoller" table
	/// by a parser that repeats InitLuckyRoller's column reads.
	/// </summary>
	public static Dictionary< uint ,TxtLuckyRoller> cfg_open_goldRoller = new Dictionary<uint ,TxtLuckyRoller>();
	public static Dictionary< uint ,TxtGrowUp> cfg_growUp = new Dictionary<uint ,TxtGrowUp>();
	public static Dictionary< uint ,TxtCtsConsume> cfg_open_ctsConsume = new Dictionary<uint ,TxtCtsConsume>();
	public static Dictionary< uint ,TxtCtsConsumeReward> cfg_open_ctsConsumeReward = new Dictionary<uint ,TxtCtsConsumeReward>();
	public static Dictionary< uint ,TxtNoShowString> cfg_noShowString = new Dictionary<uint ,TxtNoShowString>();
	public static Dictionary< uint ,TxtOpenService> cfg_open_dayGoldNum = new Dictionary<uint ,TxtOpenService>();
	/// <summary>
	/// Int keys. InitLoadTxt reads the id with the strict int.Parse, so an empty or non-numeric id
	/// cell throws and stops the load.
	/// </summary>
	public static Dictionary< int ,TxtUIText> cfg_uiText = new Dictionary<int ,TxtUIText>();
	//远征
	public static Dictionary< uint ,TxtExpeditionData> cfg_expeditionData = new Dictionary<uint ,TxtExpeditionData>();
	/// <summary>
	/// Each entry carries zero to four route points, three monster ids and an optional 2D map
	/// position, as InitExpeditionPosData describes.
	/// </summary>
	public static Dictionary< uint ,TxtExpeditionPosData> cfg_expeditionPosData = new Dictionary<uint ,TxtExpeditionPosData>();
	public static Dictionary< uint ,TxtExpeditionSection> cfg_expeditionSection = new Dictionary<uint ,TxtExpeditionSection>();
	public static Dictionary< uint ,TxtExpeditionCureSlotOpen> cfg_expeditionCureSlotOpen = new Dictionary<uint ,TxtExpeditionCureSlotOpen>();
	/// <summary>
	/// Keyed by level. Each level has four float stat bonuses, followed by exp, silver and gold
	/// amounts.
	/// </summary>
	public static Dictionary< uint ,TxtFormatIntensify> cfg_formatIntensify = new Dictionary<uint ,TxtFormatIntensify>();
	//裔者商城
	public static Dictionary< uint ,TxtGentryShop> cfg_gentryShop = new Dictionary<uint ,TxtGentryShop>();

	#endregion

	//所有数值数据初始化
	public static bool init_ok=false;

	#region ==================== Monobehaviour底层 ====================
	/// <summary>
	/// Unity calls Awake when the object is loaded, before its Start. That is what makes instance
	/// available to code that later calls Init.
	/// </summary>
	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Empty: nothing is loaded until Init is called explicitly.
	/// </summary>
	void Start () {
	}
	
	#endregion

	/// <summary>
	/// Returns once the coroutine reaches its first yield. The Resources branches contain no yield,
	/// so in editor, desktop and test builds every table is parsed before Init returns. The
	/// download branches finish on later frames, so callers must wait for init_ok before reading
	/// tables.
	/// </summary>
	public void Init(){
		StartCoroutine (initCsv());
	}

	/// <summary>
	/// Runs once per process, guarded by init_ok. A second Init call after success loads nothing
	/// new. After a failed download init_ok stays false, so calling Init again retries the
	/// download.
	/// </summary>
	IEnumerator initCsv(){
		//加密配置表
		if (GameSDKConfig.Encryption == false) {
			if (!init_ok) {
				// Desktop, editor, WP8 and test builds read tables straight from Resources. Every
				// other platform loads them from an asset bundle.
				if (Application.platform == RuntimePlatform.WindowsPlayer
				    || Application.platform == RuntimePlatform.WindowsEditor
				    || Application.platform == RuntimePlatform.WP8Player
				    || GameSDKConfig.TestSdK == true) {
					// Loads every TextAsset under a Resources folder named Config. Each asset's
					// name selects its parser in newReadConfig, so a name must match its case
					// label exactly.
					Object[] objs = Resources.LoadAll ("Config", typeof(TextAsset));
					foreach (Object o in objs) {
						// The as-cast check drops anything that is not a TextAsset before it
						// reaches the dispatcher.
						if (o as TextAsset != null) {
							LogDebuger.instance.OnDebuger (o.name);
							newReadConfig (o as TextAsset);
						}
					}
					// A parser that throws ends the coroutine before this assignment. init_ok then
					// stays false, and the tables keep the rows stored before the failure.
					init_ok = true;

				} else {
					// The read path is tried first. If the request errors, the request is rebuilt
					// against the second path before giving up.
					WWW www = new WWW (L_wwwLoad.WGetReadPath ("config", Mes.LoadType.TXT_CONFIG));
					// Suspends the coroutine until the request has finished, whether it succeeded
					// or failed.
					yield return www;
					// Any non-empty error string sends the loader to the second path, and the
					// first request object is dropped.
					if(www == null || !string.IsNullOrEmpty(www.error)) {
						www = null;
						www = new WWW(L_wwwLoad.GetPath ("config", Mes.LoadType.TXT_CONFIG));
						yield return www;
					}
					// isDone is only true after the yield, so reaching the else branch depends on
					// how the request finished. An error on the second path also leads to the else
					// branch.
					if (www.isDone == true && string.IsNullOrEmpty(www.error)) {
						// Loads all assets in the downloaded bundle without a type filter. The
						// as-cast check below keeps only TextAssets.
						Object[] objs = www.assetBundle.LoadAll ();
						foreach (Object o in objs) {
							if (o as TextAsset != null) {
								LogDebuger.instance.OnDebuger (o.name);
								newReadConfig (o as TextAsset);
							}
						}
						objs = null;
						// Unload(false) frees the bundle but keeps the loaded TextAssets. This is
						// what lets warDatalianmeng and the other stored assets stay usable after
						// loading.
						www.assetBundle.Unload (false);
						www=null;
						init_ok = true;
						Debuger.Log ("initCsv");

					} else {
						// Nothing is parsed and init_ok stays false, so a later Init call repeats
						// the download.
						Debuger.Log ("downLoad Fail!");
					}
					// Runs on success and on failure. In Unity this returns an AsyncOperation that
					// is not awaited here, so the cleanup continues in the background.
					Resources.UnloadUnusedAssets();
				}
			}
		} else {
			if (!init_ok) {
				// Unlike the plain branch, only the editor and test builds read the encrypted
				// tables from Resources. Windows and WP8 players download them.
				if (Application.platform == RuntimePlatform.WindowsEditor || GameSDKConfig.TestSdK == true) {
					// Loads from a Resources folder named EncryptConfig and sends each asset
					// through EncryptReadConfig, which decrypts only some tables before parsing.
					Object[] objs = Resources.LoadAll ("EncryptConfig", typeof(TextAsset));
					foreach (Object o in objs) {
						if (o as TextAsset != null) {
							LogDebuger.instance.OnDebuger (o.name);
							EncryptReadConfig (o as TextAsset);
						}
					}
					init_ok = true;

				} else {
					// Uses the same two-path download as the plain branch, but the bundle is named
					// EncryptConfig.
					WWW www = new WWW (L_wwwLoad.WGetReadPath ("EncryptConfig", Mes.LoadType.TXT_CONFIG));
					yield return www;
					if(www == null || !string.IsNullOrEmpty(www.error)) {
						www = null;
						www = new WWW(L_wwwLoad.GetPath ("EncryptConfig", Mes.LoadType.TXT_CONFIG));
						yield return www;
					}
					if (www.isDone == true) {
						Object[] objs = www.assetBundle.LoadAll ();
						foreach (Object o in objs) {
							if (o as TextAsset != null) {
								LogDebuger.instance.OnDebuger (o.name);
								EncryptReadConfig (o as TextAsset);
							}
						}

						objs = null;
						// Unload(false) keeps the TextAssets already loaded, so the three stored
						// assets stay usable in this branch as well.
						www.assetBundle.Unload (false);
						www = null;
						init_ok = true;
						Debuger.Log ("initCsv");
					} else {
						Debuger.Log ("downLoad Fail!");
					}
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// The notice UI is initialised after all tables are parsed, whether or not loading
		// succeeded, and only if its root object is currently hidden.
		if(UINotice.instance != null && UINotice.instance.ui_cur.activeSelf == false)
		{
			// Runs whenever the coroutine reaches its end, including after a failed download,
			// provided the notice object exists and is inactive.
			UINotice.instance.Init();
		}
	}

	/// <summary>
	/// Writes the bytes only when the file does not already exist. An existing file is left
	/// unchanged and the method returns without writing.
	/// </summary>
	private void CreateModelFile(string path, string name, byte[] info, int length)
	{
		System.IO.Stream sw;
		FileInfo t = new FileInfo(path + "//" + name);
		if (!t.Exists)
		{
			//如果此文件不存在则创建
			sw = t.Create();
		}
		else
		{
			return;
		}
		// Writes the first length bytes of info. length must lie between 0 and info.Length, or
		// Write throws an ArgumentException.
		sw.Write(info, 0, length);
		sw.Close();
		sw.Dispose();
	}

	//新的配置读表流程
	private void newReadConfig(TextAsset txt){
		// Dispatch is by asset name, so a renamed table is silently ignored. Cases with an empty
		// body are names that are recognised but not parsed.
		switch(txt.name){
		case "Msgtip"://提示
			InitUIBoxTips(txt.text);
			break;
		case "GiftBagLink":
			break;
		case "GiftBagItem":
			break;
		case "Jewel":
			ItemGem(txt.text);
			break;
		case "Baowu":
			ItemBaowu(txt.text);
			break;
		case "Material":
			Itemstuff(txt.text);
			break;
		case "Wing":
			break;
		case "Debris":
			Itemdebris(txt.text);
			break;
		case "Consume":
			ItemConsume(txt.text);
			break;
		case "VirtualItem":
			ItemVirtual(txt.text);
			break;
		case "HeroSoul":
			ItemAdamWar(txt.text);
			// The same text is parsed twice: once as soul items, and once to build the summon
			// table keyed by hero id.
			InitHeroSummon(txt.text);//HeroSoul 提供英雄召唤表数据;当字段满足时可继续增加表的初始化
			break;
		case "Equipt":
			ItemEquip(txt.text);
			break;
		case "Mount":
			break;
		case "FB_Chapter":
			OnFB_Chapter(txt.text);
			break;
		case "FB_Section":
			OnFB_Section(txt.text);
			break;
		case "FB_RewardLink":
			break;
		case "FB_RewardItem":
			break;
		case "MonsterTeam":
			OnMonsterTeam(txt.text);
			break;
		case "Monster":
			OnMonster(txt.text);
			break;
		case "Skills":
			break;
		case "ExpLv":
			intiExp(txt.text);
			break;
		case "Head":
			break;
		case "ShopData":
			InitShopData(txt.text);
			break;
		case "ShopType":
			break;
		case "HeroPto":
			OnProperties(txt.text);
			break; 
		case "Hero":
			InitHero(txt.text);
			break;
		case "HeroAwakeProperty":
			break;
		case "Formation":
			InitFormation(txt.text);
			break;
		case "EquiptStreng":
			InitSlotIntensify(txt.text);
			break;
		case "HeroSkill":
			OnHeroSkill(txt.text);
			break;
		case "HeroBuff":
			OnHeroBuff(txt.text);
			break;	
		case "HeroAwakeItem":
			initHeroAwakeItem(txt.text);
			break;
		case "ShopFresh":
			InitShopFresh(txt.text);
			break;
		// Reward groups continue across rows only within one table. Each InitReward call starts
		// its current group at 0, so a table whose first row has an empty id cannot extend a group
		// left by an earlier table.
		case "FB_NormalReward":
			InitReward(txt.text);
			break;
		case "FB_EliteReward":
			InitReward(txt.text);
			break;	
		case "BoxRewards":
			InitReward(txt.text);
			break;
		case "RuneSkill":
			InitRuneSkill(txt.text);
			break;
		case "TxtEff":
			OnTxtEff(txt.text);
			break;
		case "GiftBagReward":
			InitReward(txt.text);
			break;
		case "ArenaReward":
			InitReward(txt.text);
			break;
		// "BossReward" feeds cfg_Reward through InitReward. "BossRewards" further down is a
		// different table, parsed by InitBossReward into cfg_bossReward.
		case "BossReward":
			InitReward(txt.text);
			break;
        // Reward groups from this table go to cfg_herosroadReward, kept apart from cfg_Reward.
        case "HerosRoadRewards":
            HerosRoadReward(txt.text);
            break;
		case "ChallengeFbReward":
			InitChallengReward(txt.text);
			break;
		case "CompoundReward":
			InitCompoundReward(txt.text);
			break;
		case "Vip":
			initVip(txt.text);
			break;	
		case "ConsumeTime":
			InitConsumeTime(txt.text);
			break;
		case "Dialogue":
			InitDialogue(txt.text);
			break;
		case "Refine_Open":
			InitOpenRefine(txt.text);
			break;
		case "Refine_Consume":
			InitRefine(txt.text);
			break;
		case "Refine_Value":
			InitRefineProperty(txt.text);
			break;
		case "ArenaRankReward":
			InitArenaRankReward(txt.text);
			break;
		case "City":
			InitCity(txt.text);
			break;
		case "RuneAI":
			InitRuneAI(txt.text);
			break;
		case "HonorLv":
			break;
		case "CityMap":
			InitCityMap(txt.text);
			break;
		case "SceneMap":
			InitSceneMap(txt.text);
			break;
		case "LocalData":
			InitLocalData(txt.text);
			break;
		// Four task tables share InitTask and therefore cfg_task, so a task id used in two of them
		// keeps the row from the table dispatched later.
		case "Task":
			InitTask(txt.text);
			break;
		case "HeroGrowUpTask":
			InitTask(txt.text);
			break;
		case "MainTaskData":
			InitTask(txt.text);
			break;
		case "WeekTask":
			InitTask(txt.text);
			break;
		case "HOFGlory":
			InitHOFGlory(txt.text);
			break;
		case "Gift":
			InitGift(txt.text);
			break;
		case "Giftlist":
			InitGiftlist(txt.text);
			break;
		case "ChallengeFB":
			InitChallengeFB(txt.text);
			break;
		case "BossData":
			InitBossData(txt.text);
			break;
		case "HerosRoad":
			InitHeroRoadData(txt.text);
			break;
		case "BossRewards":
			InitBossReward(txt.text);
			break;
		case "HeadIcon":
			InitHeadIcon(txt.text);
			break;
		case "GuideTask":
			InitGuideTask(txt.text);
			break;
		// Uses the TxtTask record like the task tables but stores into cfg_achievement, so
		// achievement ids never overwrite task ids.
		case "AchievementData":
			InitAchievement(txt.text);
			break;
		case "TeamSlotOpenLv":
			InitTeamSlotLv(txt.text);
			break;
		case "OpenLv":
			InitOpenLv(txt.text);
			break;	
		case "OpenRune":
			InitOpenRune(txt.text);
			break;
		case "Resolve":
			InitResolve(txt.text);
			break;
		case "GuideDialouge":
			InitGuideDialouge(txt.text);
			break;
		case "LevelUpRewards":
			InitLevelUpRewards(txt.text);
			break;
		case "CheckInRewards":
			InitCheckInRewards(txt.text);
			break;
		// LuckyRoller and GoldRoller share the TxtLuckyRoller layout but fill separate
		// dictionaries.
		case "LuckyRoller":
			InitLuckyRoller(txt.text);
			break;
		case "ItemsGuide":
			InitItemGuide(txt.text);
			break;
		case "Wanted":
			InitWanted(txt.text);
			break;
		case "DailyQuiz":
			InitDailyQuiz(txt.text);
			break;
		case "Liveness":
			InitLiveness(txt.text);
			break;
		case "LivenessReward":
			InitLivenessRewards(txt.text);
			break;
		case "OnlineReward":
			InitOnlineRewards(txt.text);
			break;
		case "DailyQuizReward":
			InitDailyQuizReward(txt.text);
			break;
		case "LoadingTips":
			InitLoadingTips(txt.text);
			break;
		case "ItemSystemGuide":
			InitItemSystemGuide(txt.text);
			break;
		case "MonCheckInRewards":
			InitMonCheckIn(txt.text);
			break;
		case "MonCheckInChange":
			InitMonCheckInChange(txt.text);
			break;
		case "TheWarDatalianmeng":
			// These three assets are kept whole for later use instead of being parsed here.
			warDatalianmeng = txt;
			break;
		case "HeroDatalianmeng":
			heroDatalianmeng = txt;
			break;
		case "Dialougelianmeng":
			dialougelianmeng = txt;
			break;
		// Rebuilds cfg_dungeoHero from scratch each time this asset is dispatched.
		case "DungeoHero":
			InitDungeoHero (txt.text);
			break;
		case "Notice":
			InitNotice (txt.text);
			break;
		case "Checkerboard":
			InitCheckerboard (txt.text);
			break;
		case "CheckerboardAngle":
			InitCheckerboardAngle (txt.text);
			break;
		// Most open-service cases from here down share the TxtOpenService layout. Cornucopia,
		// GrowUp, CtsConsume and NoShowString have their own record types.
		case "DayPay":
			InitOpenSerDayPay (txt.text);
			break;
		case "ConsumeRank":
			InitOpenSerConsumeRank (txt.text);
			break;
		case "AddPay":
			InitOpenSerAddPay (txt.text);
			break;
		case "LimitedLvUp":
			InitLimitedLvUp (txt.text);
			break;
		case "Cornucopia":
			InitCornucopia (txt.text);
			break;
		case "LoopPay":
			InitLoopPay (txt.text);
			break;
		case "GoldRoller":
			InitGoldRoller (txt.text);
			break;
		case "GrowUp":
			InitGrowUp (txt.text);
			break;
		case "CtsConsume":
			InitCtsConsume (txt.text);
			break;
		case "CtsConsumeReward":
			InitCtsConsumeReward (txt.text);
			break;
		case "NoShowString":
			InitNoShowString (txt.text);
			break;
		case "DayGoldNum":
			InitDayGoldNum (txt.text);
			break;
		// The UIText asset is parsed by InitLoadTxt into cfg_uiText.
		case "UIText":
			InitLoadTxt (txt.text);
			break;
		case "ExpeditionData":
			InitExpeditionData (txt.text);
			break;
		case "ExpeditionPos":
			InitExpeditionPosData (txt.text);
			break;
		case "ExpeditionSection":
			InitExpeditionSection (txt.text);
			break;
		case "FormatIntensify":
			InitFormatIntensify (txt.text);
			break;
		case "ExpeditionCureSlotOpen":
			InitExpeditionCureSlotOpen (txt.text);
			break;
		case "GentryShop":
			InitGentryShop (txt.text);
			break;
		}

	}

	//加密用的新的配置读表流程
	private void EncryptReadConfig(TextAsset txt){
		// Holds the decrypted text for the cases that decrypt. The other cases pass txt.text to
		// the parser unchanged, so one encrypted bundle mixes encrypted and plain tables.
		String gh;
		// Uses the same names and parsers as newReadConfig but lacks several of its empty cases,
		// such as GiftBagLink, Wing, Mount and Skills. A name with no case is ignored either way,
		// so those assets are skipped by both dispatchers.
		switch(txt.name){
		case "Msgtip"://提示
			InitUIBoxTips(txt.text);
			break;
		case "Jewel":
			// Must be decrypted with the same key that encrypted the table. Every encrypted case
			// uses this same key.
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			// The decrypted string goes to the same parser the plain path uses, so the decrypted
			// text must have the plain table's row and column layout.
			ItemGem(gh);
			break;
		case "Baowu":
			ItemBaowu(txt.text);
			break;
		case "Material":
			Itemstuff(txt.text);
			break;
		case "Debris":
			Itemdebris(txt.text);
			break;
		case "Consume":
			ItemConsume(txt.text);
			break;
		case "VirtualItem":
			ItemVirtual(txt.text);
			break;
		case "HeroSoul":
			ItemAdamWar(txt.text);
			InitHeroSummon(txt.text);//HeroSoul 提供英雄召唤表数据;当字段满足时可继续增加表的初始化
			break;
		case "Equipt":
			ItemEquip(txt.text);
			break;
		case "FB_Chapter":
			OnFB_Chapter(txt.text);
			break;
		case "FB_Section":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			OnFB_Section(gh);
			break;
		case "MonsterTeam":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			OnMonsterTeam(gh);
			break;
		case "Monster":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			OnMonster(gh);
			break;
		case "ExpLv":
			intiExp(txt.text);
			break;
		case "ShopData":
			InitShopData(txt.text);
			break;
		case "ShopType":
			break;
		case "HeroPto":
			OnProperties(txt.text);
			break; 
		case "Hero":
			// If the decrypted text does not follow the plain Hero layout, InitHero's strict
			// parses throw and the coroutine stops before init_ok is set.
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			InitHero(gh);
			break;
		case "Formation":
			InitFormation(txt.text);
			break;
		case "EquiptStreng":
			InitSlotIntensify(txt.text);
			break;
		case "HeroSkill":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			OnHeroSkill(gh);
			break;
		case "HeroBuff":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			OnHeroBuff(gh);
			break;	
		case "HeroAwakeItem":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			initHeroAwakeItem(gh);
			break;
		case "ShopFresh":
			InitShopFresh(txt.text);
			break;
		case "FB_NormalReward":
			InitReward(txt.text);
			break;
		case "FB_EliteReward":
			InitReward(txt.text);
			break;	
		case "BoxRewards":
			InitReward(txt.text);
			break;
		case "RuneSkill":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			InitRuneSkill(gh);
			break;
		case "TxtEff":
			OnTxtEff(txt.text);
			break;
		case "GiftBagReward":
			InitReward(txt.text);
			break;
		case "ArenaReward":
			InitReward(txt.text);
			break;
		case "BossReward":
			InitReward(txt.text);
			break;
        case "HerosRoadRewards":
            HerosRoadReward(txt.text);
            break;
		case "ChallengeFbReward":
			InitChallengReward(txt.text);
			break;
		case "CompoundReward":
			InitCompoundReward(txt.text);
			break;
		case "Vip":
			initVip(txt.text);
			break;	
		case "ConsumeTime":
			InitConsumeTime(txt.text);
			break;
		case "Dialogue":
			InitDialogue(txt.text);
			break;
		case "Refine_Open":
			InitOpenRefine(txt.text);
			break;
		case "Refine_Consume":
			InitRefine(txt.text);
			break;
		case "Refine_Value":
			InitRefineProperty(txt.text);
			break;
		case "ArenaRankReward":
			InitArenaRankReward(txt.text);
			break;
		case "City":
			InitCity(txt.text);
			break;
		case "RuneAI":
			InitRuneAI(txt.text);
			break;
		case "HonorLv":
			break;
		case "CityMap":
			InitCityMap(txt.text);
			break;
		case "SceneMap":
			InitSceneMap(txt.text);
			break;
		case "LocalData":
			InitLocalData(txt.text);
			break;
		case "Task":
			InitTask(txt.text);
			break;
		case "HeroGrowUpTask":
			InitTask(txt.text);
			break;
		case "MainTaskData":
			InitTask(txt.text);
			break;
		case "WeekTask":
			InitTask(txt.text);
			break;
		case "HOFGlory":
			InitHOFGlory(txt.text);
			break;
		case "Gift":
			// Gift and Giftlist are both decrypted, while the gift reward table GiftBagReward
			// above is read as plain text.
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			InitGift(gh);
			break;
		case "Giftlist":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			InitGiftlist(gh);
			break;
		case "ChallengeFB":
			InitChallengeFB(txt.text);
			break;
		case "BossData":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			InitBossData(gh);
			break;
		case "HerosRoad":
			gh = DESMD5Application.DES.MD5Decrypt (txt.text, "CHANGEME");
			InitHeroRoadData(gh);
			break;
		case "BossRewards":
			InitBossReward(txt.text);
			break;
		case "HeadIcon":
			InitHeadIcon(txt.text);
			break;
		case "GuideTask":
			InitGuideTask(txt.text);
			break;
		case "AchievementData":
			InitAchievement(txt.text);
			break;
		case "TeamSlotOpenLv":
			InitTeamSlotLv(txt.text);
			break;
		case "OpenLv":
			InitOpenLv(txt.text);
			break;	
		case "OpenRune":
			InitOpenRune(txt.text);
			break;
		case "Resolve":
			InitResolve(txt.text);
			break;
		case "GuideDialouge":
			InitGuideDialouge(txt.text);
			break;
		case "LevelUpRewards":
			InitLevelUpRewards(txt.text);
			break;
		case "CheckInRewards":
			InitCheckInRewards(txt.text);
			break;
		case "LuckyRoller":
			InitLuckyRoller(txt.text);
			break;
		case "ItemsGuide":
			InitItemGuide(txt.text);
			break;
		case "Wanted":
			InitWanted(txt.text);
			break;
		case "DailyQuiz":
			InitDailyQuiz(txt.text);
			break;
		case "Liveness":
			InitLiveness(txt.text);
			break;
		case "LivenessReward":
			InitLivenessRewards(txt.text);
			break;
		case "OnlineReward":
			InitOnlineRewards(txt.text);
			break;
		case "DailyQuizReward":
			InitDailyQuizReward(txt.text);
			break;
		case "LoadingTips":
			InitLoadingTips(txt.text);
			break;
		case "ItemSystemGuide":
			InitItemSystemGuide(txt.text);
			break;
		case "MonCheckInRewards":
			InitMonCheckIn(txt.text);
			break;
		case "MonCheckInChange":
			InitMonCheckInChange(txt.text);
			break;
		case "TheWarDatalianmeng":
			warDatalianmeng = txt;
			break;
		case "HeroDatalianmeng":
			heroDatalianmeng = txt;
			break;
		case "Dialougelianmeng":
			dialougelianmeng = txt;
			break;
		case "DungeoHero":
			InitDungeoHero (txt.text);
			break;
		case "Notice":
			InitNotice (txt.text);
			break;
		case "Checkerboard":
			InitCheckerboard (txt.text);
			break;
		case "CheckerboardAngle":
			InitCheckerboardAngle (txt.text);
			break;
		case "DayPay":
			InitOpenSerDayPay (txt.text);
			break;
		case "ConsumeRank":
			InitOpenSerConsumeRank (txt.text);
			break;
		case "AddPay":
			InitOpenSerAddPay (txt.text);
			break;
		case "LimitedLvUp":
			InitLimitedLvUp (txt.text);
			break;
		case "Cornucopia":
			InitCornucopia (txt.text);
			break;
		case "LoopPay":
			InitLoopPay (txt.text);
			break;
		case "GoldRoller":
			InitGoldRoller (txt.text);
			break;
		case "GrowUp":
			InitGrowUp (txt.text);
			break;
		case "CtsConsume":
			InitCtsConsume (txt.text);
			break;
		case "CtsConsumeReward":
			InitCtsConsumeReward (txt.text);
			break;
		case "NoShowString":
			InitNoShowString (txt.text);
			break;
		case "DayGoldNum":
			InitDayGoldNum (txt.text);
			break;
		case "UIText":
			InitLoadTxt (txt.text);
			break;
		case "ExpeditionData":
			InitExpeditionData (txt.text);
			break;
		case "ExpeditionPos":
			InitExpeditionPosData (txt.text);
			break;
		case "ExpeditionSection":
			InitExpeditionSection (txt.text);
			break;
		case "FormatIntensify":
			InitFormatIntensify (txt.text);
			break;
		case "ExpeditionCureSlotOpen":
			InitExpeditionCureSlotOpen (txt.text);
			break;
		case "GentryShop":
			InitGentryShop (txt.text);
			break;
		}
		
	}

	//技能光芒表
	void OnTxtEff(string txt){
		// Each parser treats each string array from ToolCSV.ReadTXT as one row's cells, indexed by
		// column. A row shorter than the highest index a parser reads throws
		// IndexOutOfRangeException, which ends the whole load.
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			string[] strArr = data[i];
			TxtEff temp=new TxtEff();
			temp.id=(uint)uintParse(strArr[0]);
			temp.name=strArr[1];
			temp.movetype=(uint)uintParse(strArr[2]);
			temp.shake=(uint)uintParse(strArr[3]);
			temp.playtime=floatParse(strArr[4]);
			temp.creattype=(uint)uintParse(strArr[5]);
			temp.isaattack=(uint)uintParse(strArr[6]);
			temp.nextid=(uint)uintParse(strArr[7]);
			temp.isWeapon=(uint)uintParse(strArr[8]);
			temp.isRot=(uint)uintParse(strArr[9]);
			temp.num=(uint)uintParse(strArr[10]);
			temp.initEff=floatParse(strArr[11]);
			// Indexer assignment means a duplicate id overwrites the earlier row without error.
			// Every table keyed by an id column follows this last-row-wins rule.
			cfg_TxtEff[temp.id] = temp;
		}
		// Logs the dictionary size after this table, which counts distinct ids, not rows.
		LogDebuger.instance.OnDebuger("TxtEff:"+cfg_TxtEff.Count);
	}

	//英雄技能
	void OnHeroSkill(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			string[] strArr = data[i];
			HeroSkill temp=new HeroSkill();
			// Only the id uses the strict uint.Parse. A blank or non-numeric id throws, while the
			// other numeric columns fall back to 0 through uintParse.
			temp.id=uint.Parse(strArr[0]);
			temp.name=strArr[1];
			temp.shuoming=strArr[2];
			temp.type1=uintParse(strArr[3]);
			temp.type2=uintParse(strArr[4]);
			temp.target=uintParse(strArr[5]);
			temp.pos=uintParse(strArr[6]);
			temp.target_num=uintParse(strArr[7]);
			temp.target_term=uintParse(strArr[8]);
			temp.harmratio=uintParse(strArr[9]);
			temp.harm_num=uintParse(strArr[10]);
			temp.AttackType=uintParse(strArr[11]);
			temp.doublehit=uintParse(strArr[12]);
			temp.consume_type=uintParse(strArr[13]);
			temp.consume_num=uintParse(strArr[14]);
			// The effect id is in column 17, after the two sound columns 15 and 16, so the fields
			// are not assigned in column order.
			temp.eff_id=uintParse(strArr[17]);
			temp.skill_Sound=strArr[15];
			temp.skill_end=strArr[16];
			temp.buff01=uintParse(strArr[18]);
			temp.buff02=uintParse(strArr[19]);
			temp.buff03=uintParse(strArr[20]);
			temp.initEff=floatParse(strArr[21]);
			temp.isshake=uintParse(strArr[22]);
			temp.IS_useID=uintParse(strArr[23]);
			cfg_HeroSkill[temp.id] = temp;
		}
		LogDebuger.instance.OnDebuger("HeroSkill:"+cfg_HeroSkill.Count);
	}
		
	//BUFF读表
	void OnHeroBuff(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			string[] strArr = data[i];
			HeroBuff temp=new HeroBuff();
			// The id goes through intParse, so a blank id becomes key 0 and each later blank-id
			// row replaces it.
			temp.id=intParse(strArr[0]);
			temp.name=strArr[1];
			temp.shuoming=strArr[2];
			temp.type=intParse(strArr[3]);
			temp.target=intParse(strArr[4]);
			temp.pos=intParse(strArr[5]);
			temp.target_num=intParse(strArr[6]);
			temp.target_term=intParse(strArr[7]);
			temp.probability=intParse(strArr[8]);
			temp.balance=intParse(strArr[9]);
			temp.harmratio=intParse(strArr[10]);
			temp.harm_num=intParse(strArr[11]);
			temp.bout=intParse(strArr[12]);
			temp.buffeff=strArr[13];
			temp.addres=intParse(strArr[14]);
			temp.result=intParse(strArr[15]);
			temp.redbout=intParse(strArr[16]);
			temp.sup=intParse(strArr[17]);
			temp.gongshi=intParse(strArr[18]);
			temp.shixue=intParse(strArr[19]);
			temp.chufacishu=intParse(strArr[20]);
			temp.lv=intParse(strArr[21]);

			cfg_HeroBuff[temp.id] = temp;
		}
		LogDebuger.instance.OnDebuger("HeroBuff:"+cfg_HeroBuff.Count);
	}

	//副本章节
	void OnFB_Chapter(string txt) {
		List<string[]> data = ToolCSV.ReadTXT (txt);
		for (int i = 0; i < data.Count; i++) {
			string[] strArr = data [i];
			FB_Chapter fb = new FB_Chapter ();

			// The chapter id is parsed strictly, while the remaining numeric columns are lenient.
			fb.id_max_cat = uint.Parse (strArr [0]);
			fb.name = strArr [1];
			fb.id_min_begin = uintParse (strArr [2]);
			fb.section_num = uintParse (strArr [3]);
			fb.card = strArr [4];
			fb.rewards10 = uintParse(strArr [ 5 ]);
			fb.demand10 = uintParse(strArr [ 6 ]);
			fb.rewards20 = uintParse(strArr [ 7 ]);
			fb.demand20 = uintParse(strArr [ 8 ]);
			fb.rewards30 = uintParse(strArr [ 9 ]);
			fb.demand30 = uintParse(strArr [ 10 ]);
			fb.type = uintParse(strArr [ 11 ]);
			fb.nextChaperId = uintParse (strArr [ 12 ]);
			fb.openLv = uintParse (strArr [ 13 ]);
			fb.group = uintParse (strArr [ 14 ]);
			fb.icon = strArr [ 15 ];
			// The position cell is "x#y" read as integers. Any other number of parts, including an
			// empty cell, gives the origin.
			string[] pos = strArr [ 16 ].Split ('#');
			if (pos.Length == 2) {
				// Both parts go through intParse, so a decimal part fails. For example, "1.5#20"
				// gives (0, 20, 0).
				fb.pos = new Vector3 (intParse(pos [ 0 ]), intParse(pos [ 1 ]), 0);
			} else {
				fb.pos = new Vector3 (0, 0, 0);
			}
			fb.lvDesc = strArr [17];
			cfg_FB_Chapter [fb.id_max_cat] = fb;
		}
	}

	//副本大关卡
	void OnFB_Section(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			//变量
			string[] strArr = data[i];
			FB_Section fb=new FB_Section ();

			// Lenient id: a blank id cell stores the section under key 0.
			fb.id= uintParse(strArr[0]);
			fb.name= strArr[1];
			fb.card=strArr[2];
			fb.id_Chapter=uintParse(strArr[3]);
			fb.challenge_num=uintParse(strArr[4]);
			fb.war_num=uintParse(strArr[5]);
			// Columns 6, 7 and 8 add three entries to the MonsterTeam list, which starts empty,
			// with 0 for a blank cell.
			fb.MonsterTeam.Add(uintParse(strArr[6]));
			fb.MonsterTeam.Add(uintParse(strArr[7]));
			fb.MonsterTeam.Add(uintParse(strArr[8]));
			fb.fixRewards=uintParse(strArr[9]);
			fb.ranReward=uintParse(strArr[10]);
			fb.power=uintParse(strArr[11]);
			fb.limitValue=uintParse(strArr[12]);
			fb.nextSection=uintParse(strArr[13]);
			fb.sectionLv=uintParse(strArr[14]);
			fb.FB_Scene=strArr[15];
			// Column 16 holds colon-separated dialogue ids. For example, "3:7" becomes [3, 7].
			fb.DDialogue=OnDialogue(strArr[16] );

			fb.SceneID=uintParse(strArr[17]);
			cfg_FB_Section[fb.id]=fb;
		}
	}

	//对白组解析
	private List<uint> OnDialogue(string str)
	{
		List<uint> DialogueTable = new List<uint>();

		// Holds the current part's parsed id. A value of 0 marks a part that is blank or not a
		// valid number.
		uint removeCut = 0;

		// Splitting an empty string yields one empty part, which is why the empty check right
		// after it matters.
		string[] strArr = str.Split(':');

		// The check runs after the split, but returning here still stops an empty cell from being
		// read as a dialogue id. Ids that parse to 0 are dropped in the loop below, so "12:0:15"
		// gives [12, 15].
		if (str == string.Empty) 
		{
			return DialogueTable;
		}

		for (int i = 0; i < strArr.Length; i++)
		{
			removeCut = uintParse(strArr[i] );
			if(removeCut>0)
			DialogueTable.Add(removeCut);
		}

		return DialogueTable;
	}

	//怪物
	void OnMonster(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			//变量
			string[] strArr = data[i];
			Monster monster=new Monster ();

			// Strict id parse: a blank id cell throws and ends the load.
			monster.id=uint.Parse(strArr[0]);
			monster.name=strArr[1];
			// The attack-type column (3) comes after the type column (2) in the table, even though
			// attype is assigned first here.
			monster.attype=uintParse(strArr[3]);
			monster.type=uintParse(strArr[2]);
			monster.card=strArr[4];
			monster.pugong=uintParse(strArr[5]);
			monster.skill=uintParse(strArr[6]);
			monster.shoji_sounname=strArr[7];
			monster.Aspect=uintParse(strArr[8]);
			// From column 9 to column 30 the stats come in pairs, each base column followed by its
			// lv column, and all are read as floats.
			monster.con=floatParse(strArr[9]);
			monster.conlv=floatParse(strArr[10]);
			monster.attack=floatParse(strArr[11]);
			monster.attacklv=floatParse(strArr[12]);
			monster.phydef=floatParse(strArr[13]);
			monster.phydeflv=floatParse(strArr[14]);
			monster.magdef=floatParse(strArr[15]);
			monster.magdeflv=floatParse(strArr[16]);
			monster.hit=floatParse(strArr[17]);
			monster.hitlv=floatParse(strArr[18]);
			monster.rat=floatParse(strArr[19]);
			monster.ratlv=floatParse(strArr[20]);
			monster.cri=floatParse(strArr[21]);
			monster.crilv=floatParse(strArr[22]);
			monster.criadd=floatParse(strArr[23]);
			monster.criaddlv=floatParse(strArr[24]);
			monster.res=floatParse(strArr[25]);
			monster.reslv=floatParse(strArr[26]);
			monster.blo=floatParse(strArr[27]);
			monster.blolv=floatParse(strArr[28]);
			monster.pen=floatParse(strArr[29]);
			monster.penlv=floatParse(strArr[30]);
			monster.puminboss=floatParse(strArr[31]);
			monster.pumaxboss=floatParse(strArr[32]);
			monster.jyboss=floatParse(strArr[33]);
			monster.jyminboss=floatParse(strArr[34]);
			monster.jymaxboss=floatParse(strArr[35]);
			monster.tsboss1=floatParse(strArr[36]);
			monster.tsboss2=floatParse(strArr[37]);
			monster.tsboss3=floatParse(strArr[38]);
			monster.tsboss4=floatParse(strArr[39]);
			monster.tsboss5=floatParse(strArr[40]);
			// Columns 41 to 45 hold the icon, color, Gift, death sound and model size.
			monster.icon = strArr [ 41 ];
			monster.color = uintParse(strArr [ 42 ]);
			monster.Gift = uintParse(strArr [ 43 ]);
			monster.sound_Dead=strArr[44];
			monster.modesize = uintParse(strArr [ 45 ]);
			cfg_Monster[monster.id]=monster;
		}
		LogDebuger.instance.OnDebuger("Monster:"+cfg_Monster.Count);
	}

	//怪物组
	void OnMonsterTeam(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			//变量
			string[] strArr = data[i];
			MonsterTeam monster=new MonsterTeam ();

			monster.id=uint.Parse(strArr[0]);
			monster.name=strArr[1];

			// A fresh list is made for each row, and set_monster_team_slot appends one Team to it
			// for each slot column.
			List<Team> Team = new List<Team> ();
			monster.team = Team;
			// Columns 2 through 7 are the six team slots. Column 8 is the leader and column 9 is
			// the level.
			for (int j = 2; j < 8; j++) {
				monster = set_monster_team_slot (monster, strArr [ j ]);
			}
			// Column 8 is read leniently, so a blank leader cell gives 0.
			monster.leader = uintParse(strArr [8]);
			monster.lv = floatParse(strArr [ 9 ]);
			cfg_MonsterTeam[monster.id]=monster;
		}
		LogDebuger.instance.OnDebuger("MonsterTeam:"+cfg_MonsterTeam.Count);
	}

	/// <summary>
	/// Appends to info.team and returns the same object, so the caller's reassignment keeps one
	/// reference. For example, "1005:2" gives id 1005 and type 2, and "7" alone gives id 0 and type
	/// 0.
	/// </summary>
	MonsterTeam set_monster_team_slot(MonsterTeam info, string Data){
		Team question = new Team ();
		// Each of the six slot cells gives exactly one Team entry, so team always has 6 elements
		// and slot index equals position. An empty or malformed cell becomes id 0, type 0 instead
		// of being left out.
		if (Data == string.Empty) {
			question.id = 0;
			question.type = 0;
			info.team.Add (question);
		} else {
			string[] strArr = Data.Split (':');
			// A cell with fewer than two parts is treated as an empty slot. With two or more
			// parts, uint.Parse is used without a fallback, so a non-numeric id or type throws.
			if (strArr.Length >= 2) {
				question.id = uint.Parse (strArr [ 0 ]);
				question.type = uint.Parse (strArr [ 1 ]);
			} else {
				question.id = 0;
				question.type = 0;
			}
			info.team.Add (question);
		}
		return info;
	}

	//英雄属性表
	void OnProperties(string txt)
	{

		// Reads five columns per row into a Properties struct keyed by its Stype column.
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			//变量
			string[] strArr = data[i];
			Properties hp;
			hp = new Properties ();
			hp.Stype = uintParse(strArr[ 0 ]);
			hp.con = floatParse(strArr[ 1 ]);
			hp.attack = floatParse(strArr[ 2 ]);
			hp.phydef = floatParse(strArr[ 3 ]);
			hp.Magdef = floatParse(strArr[ 4 ]);

			cfg_properties[hp.Stype] = hp;
		}
		LogDebuger.instance.OnDebuger("HeroPto:"+cfg_MonsterPower.Count);
	}

	//装备
	void ItemEquip(string txt)
	{
		// Equipment rows use the widest item layout: base fields, eleven combat stats, strengthen
		// ratio, function text, evolve target and three evolve material pairs, read up to column
		// 34.
		var data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			ItemDateTxt item = new ItemDateTxt();
			item.ID = uintParse(strArr[0]);
			item.Name = strArr[1];
			item.Icon = strArr[2];
			item.Type = uintParse(strArr[3]);
			item.Stype = uintParse(strArr[4]);
			item.Sstype = uintParse(strArr[5]);
			item.Value = uintParse(strArr[ 6]);
			item.Color = uintParse(strArr[7]);
			item.Quality = uintParse(strArr[8]);
			item.Lv = uintParse(strArr[9]);
			item.Overlap = uintParse(strArr[ 10]);
			item.SalePrice = uintParse(strArr[11]);
			item.desc = strArr[ 12];
			item.Con = uintParse(strArr[13]);
			item.Attack = uintParse(strArr[14] );
			item.Phydef = uintParse(strArr[15]);
			// Magdef is a float in ItemDateTxt, so it is parsed with floatParse while the other
			// stats are whole numbers.
			item.Magdef =floatParse (strArr[16]);
			item.Hit = uintParse(strArr[17]);
			item.Rat = uintParse(strArr[18]);
			item.Cri = uintParse(strArr[19]);
			item.Criadd = uintParse(strArr[20]);
			item.Res = uintParse(strArr[21]);
			item.Blo = uintParse(strArr[22]);
			item.Pen = uintParse(strArr[23]);
			// The strengthen ratio allows decimals, and a blank cell gives 0.
			item.Strent = floatParse(strArr[24]);
			item.function = strArr[26];
			//兑换
			item.evolveId = uintParse(strArr[27]);
			// Three evolve material pairs are read from columns 28 to 33: (28,29), (30,31),
			// (32,33). evolveItem always holds 3 entries. Column 25 is not read.
			for (int l = 0; l < 3; l++)
			{
				TxtItem evoleItem = new TxtItem ();
				evoleItem.itemId = uintParse(strArr[ l * 2 + 28 ]);
				evoleItem.itemNum = uintParse(strArr[ l * 2 + 29 ]);
				item.evolveItem.Add (evoleItem);
			}
			// Column 34 is the last one read, so each equipment row needs at least 35 cells.
			item.evolveLv = uintParse(strArr[34]);
			cfg_ItemData[item.ID] = item;
		}
		LogDebuger.instance.OnDebuger("Equip:"+cfg_MonsterPower.Count);
	}
		
	/// <summary>
	/// An empty string gives 0. A non-numeric, negative or out-of-range value is logged and also
	/// gives 0. It never throws, so one bad cell does not stop the whole table from loading.
	/// </summary>
	public static uint uintParse (string s)
	{
		uint value=0;
		if(s==string.Empty)
		{
			value=0;
		}
		else
		{
			try
			{
				// Uses the default integer style, which accepts surrounding whitespace and a
				// leading plus sign, so " 7" and "+7" both give 7. "-3" throws an
				// OverflowException, which the catch turns into 0.
				value=uint.Parse(s);
			}
			catch 
			{
				// The failure is reported through LogDebuger.instance, so that object must exist
				// whenever a cell fails to parse.
				LogDebuger.instance.OnDebuger("Uint"+ s);
			}
		}

		return value;
	}

	/// <summary>
	/// Same rule as uintParse, but for signed values: an empty or unparseable string gives 0 and is
	/// logged.
	/// </summary>
	public static int intParse (string s)
	{
		int value=0;
		if(s==string.Empty)
		{
			value=0;
		}
		else
		{
			try
			{
				// Negative values are accepted here, so "-5" gives -5. A value outside the int
				// range gives 0 after it is logged.
				value=int.Parse(s);
			}
			catch 
			{
				LogDebuger.instance.OnDebuger("Uint"+ s);
			}
		}

		return value;
	}

	/// <summary>
	/// An empty or unparseable string gives 0. float.Parse uses the invariant culture, so a decimal
	/// point is read the same way whatever the device's locale.
	/// </summary>
	float floatParse (string s)
	{
		float value=0;
		if(s==string.Empty)
		{
			value=0;
		}
		else
		{
			try
			{
				// The default float style also accepts an exponent, so "1e3" gives 1000, and
				// "0.75" gives 0.75 on any device locale.
				value=float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch 
			{
				// Float failures go to Debuger.Log rather than LogDebuger, so they appear in a
				// different log from integer failures.
				Debuger.Log("Float"+ s);
			}
		}

		return value;
	}

	//宝石
	void ItemGem(string txt)
	{
		// Gem rows use the shared base columns 0 to 23, then the function text, the link cell and
		// three compose values up to column 28.
		var data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			ItemDateTxt item = new ItemDateTxt();
			item.ID = uintParse(strArr[0]);
			item.Name = strArr[1];
			item.Icon = strArr[2];
			item.Type = uintParse(strArr[3]);
			item.Stype = uintParse(strArr[4]);
			item.Sstype = uintParse(strArr[5]);
			item.Value = uintParse(strArr[ 6]);
			item.Color = uintParse(strArr[7]);
			item.Quality = uintParse(strArr[8]);
			item.Lv = uintParse(strArr[9]);
			item.Overlap = uintParse(strArr[ 10]);
			item.SalePrice = uintParse(strArr[11]);
			item.desc = strArr[ 12];
			item.Con = uintParse(strArr[13]);
			item.Attack = uintParse(strArr[14] );
			item.Phydef = uintParse(strArr[15]);
			item.Magdef =floatParse (strArr[16]);
			item.Hit = uintParse(strArr[17]);
			item.Rat = uintParse(strArr[18]);
			item.Cri = uintParse(strArr[19]);
			item.Criadd = uintParse(strArr[20]);
			item.Res = uintParse(strArr[21]);
			item.Blo = uintParse(strArr[22]);
			item.Pen = uintParse(strArr[23]);
			item.function = strArr[24];
			string[] str1 = strArr[25].Split (':');
            item.LinkType = uintParse(str1[0]);
			// An empty link cell still gives one empty part, so LinkType becomes 0 and Link stays
			// empty.
			if (str1.Length > 1) {
				for (int j = 1; j < str1.Length; j++) {
					item.Link.Add (uintParse (str1 [ j ]));
				}
			}
			// Gems keep their compose values in columns 26 to 28, after the link cell. Debris and
			// soul rows put theirs before the function column.
			item.composeValue = uintParse(strArr[26]);
			item.composeMoney = uintParse(strArr[27]);
			item.compose = uintParse(strArr[28]);
			cfg_ItemData[item.ID] = item;
		}

		LogDebuger.instance.OnDebuger("Jewel:");
	}

	//道具
	void ItemConsume(string txt)
	{
		// Consumables read only columns 0 to 13, so the combat stats, link and compose fields keep
		// their default zero values.
		var data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			ItemDateTxt item = new ItemDateTxt();
			item.ID = uintParse(strArr[0]);
			item.Name = strArr[1];
			item.Icon = strArr[2];
			item.Type = uintParse(strArr[3]);
			item.Stype = uintParse(strArr[4]);
			item.Sstype = uintParse(strArr[5]);
			item.Value =uintParse(strArr[ 6]);
			item.Color = uintParse(strArr[7]);
			item.Quality = uintParse(strArr[8]);
			item.Lv = uintParse(strArr[9]);
			item.Overlap = uintParse(strArr[ 10]);
			item.SalePrice = uintParse(strArr[11]);
			item.desc = strArr[12];
			item.function = strArr[13];
			cfg_ItemData[item.ID] = item;
		}

		LogDebuger.instance.OnDebuger("Consume:");
	}

    //虚拟道具
	void ItemVirtual(string txt)
	{
		// Virtual items use a sparse layout: id, name and type, then color, icon and description
		// from columns 5 to 7. Columns 3 and 4 are not read.
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0 ; i < data.Count ; i ++)
		{
			string[] strArr = data[i];
			ItemDateTxt item=new ItemDateTxt();
            item.ID = uintParse(strArr[0]);
            item.Name = strArr[1];
			item.Type=uintParse(strArr[2]);
			item.Color=uintParse(strArr[5]);
			item.Icon = strArr [6];
			item.desc = strArr [7];
            cfg_ItemData[item.ID]=item;
		}
	}

	//宝物
	void ItemBaowu(string txt)
	{
		var data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			ItemDateTxt item = new ItemDateTxt();
			// The id is parsed strictly here, unlike in the other item parsers, so a row with a
			// blank id throws.
			item.ID = uint.Parse(strArr[0]);
			item.Name = strArr[1];
			item.Icon = strArr[2];
			item.Type = uintParse(strArr[3]);
			item.Stype = uintParse(strArr[4]);
			item.Sstype = uintParse(strArr[5]);
			item.Value = uintParse(strArr[ 6]);
			item.Color = uintParse(strArr[7]);
			item.Quality = uintParse(strArr[8]);
			item.Lv = uintParse(strArr[9]);
			item.Overlap = uintParse(strArr[ 10]);
			item.SalePrice = uintParse(strArr[11]);
			item.desc = strArr[ 12];
			item.function = strArr[ 13];
			cfg_ItemData[item.ID] = item;
		}

		LogDebuger.instance.OnDebuger("Baowu:");
	}

	//材料
	void Itemstuff(string txt)
	{
		// Material rows place the link cell at column 14, followed by the debris-icon flag and
		// three compose values.
		var data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			ItemDateTxt item = new ItemDateTxt();
			item.ID = uintParse(strArr[0]);
			item.Name = strArr[1];
			item.Icon = strArr[2];
			item.Type = uintParse(strArr[3]);
			item.Stype = uintParse(strArr[4]);
			item.Sstype = uintParse(strArr[5]);
			item.Value = uintParse(strArr[6]);
			item.Color = uintParse(strArr[7]);
			item.Quality = uintParse(strArr[8]);
			item.Lv = uintParse(strArr[9]);
			item.Overlap = uintParse(strArr[ 10]);
			item.SalePrice = uintParse(strArr[11]);
			item.desc = strArr[12];
			item.function = strArr[13];
			string[] str1 = strArr[14].Split (':');
			item.LinkType = uintParse(str1[0]);
			if (str1.Length > 1) {
				for (int j = 1; j < str1.Length; j++) {
					item.Link.Add (uintParse (str1 [ j ]));
				}
			}
			item.hasDebrisIcon = uintParse(strArr[15]);
			item.composeValue = uintParse(strArr[16]);
			item.composeMoney = uintParse(strArr[17]);
			item.compose = uintParse(strArr[18]);
			cfg_ItemData[item.ID] = item;
		}
	}

	//碎片
	void Itemdebris(string txt)
	{
		// Debris rows put the compose values in columns 13 to 15, before the function text and the
		// link cell.
		var data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			ItemDateTxt item = new ItemDateTxt();
			item.ID = uintParse(strArr[0]);
			item.Name = strArr[1];
			item.Icon = strArr[2];
			item.Type = uintParse(strArr[3]);
			item.Stype = uintParse(strArr[4]);
			item.Sstype = uintParse(strArr[5]);
			item.Value = uintParse(strArr[6]);
			item.Color = uintParse(strArr[7]);
			item.Quality = uintParse(strArr[8]);
			item.Lv = uintParse(strArr[9]);
			item.Overlap = uintParse(strArr[ 10]);
			item.SalePrice = uintParse(strArr[11]);
			item.desc = strArr[12];
			item.composeValue = uintParse(strArr[13]);
			item.composeMoney = uintParse(strArr[14]);
			item.compose = uintParse(strArr[15]);
			item.function = strArr[16];
			string[] str1 = strArr[17].Split (':');
			item.LinkType = uintParse(str1[0]);
			if (str1.Length > 1) {
				for (int j = 1; j < str1.Length; j++) {
					item.Link.Add (uintParse (str1 [ j ]));
				}
			}
			item.hasDebrisIcon = uintParse(strArr[18]);

			cfg_ItemData[item.ID] = item;
		}

		LogDebuger.instance.OnDebuger("Debris:");
	}

	//英雄灵魂
	void ItemAdamWar(string txt)
	{
		// Soul rows use the same column layout as debris rows. Column 15, stored here as compose,
		// is the cell InitHeroSummon reads as the hero id, so each soul's compose value equals its
		// summon key.
		List<string[]> data = ToolCSV.ReadTXT (txt);
		for (int i = 0; i < data.Count; i++) {
			string[] strArr = data [i];
			ItemDateTxt item = new ItemDateTxt ();
			item.ID = uintParse (strArr [ 0 ]);
			item.Name = strArr [ 1 ];
			item.Icon = strArr [ 2 ];
			item.Type = uintParse (strArr [ 3 ]);
			item.Stype = uintParse (strArr [ 4 ]);
			item.Sstype = uintParse (strArr [ 5 ]);
			item.Value = uintParse (strArr [ 6 ]);
			item.Color = uintParse (strArr [ 7 ]);
			item.Quality = uintParse (strArr [ 8 ]);
			item.Lv = uintParse (strArr [ 9 ]);
			item.Overlap = uintParse (strArr [ 10 ]);
			item.SalePrice = uintParse (strArr [ 11 ]);
			item.desc = strArr [ 12 ];
			item.composeValue = uintParse (strArr [ 13 ]);
			item.composeMoney = uintParse (strArr [ 14 ]);
			item.compose = uintParse (strArr [ 15 ]);
			item.function = strArr [ 16 ];
			string[] str1 = strArr [ 17 ].Split (':');
			item.LinkType = uintParse (str1 [ 0 ]);
			if (str1.Length > 1) {
				for (int j = 1; j < str1.Length; j++) {
					item.Link.Add (uintParse (str1 [ j ]));
				}
			}
			item.hasDebrisIcon = uintParse (strArr [ 18 ]);

			cfg_ItemData [ item.ID ] = item;
		}
		LogDebuger.instance.OnDebuger("HeroSoul:");
	}

    /// <summary>
    /// 表格初始化
    /// </summary>
    /// <param name="txt">Text.</param>
	public void InitTxtData(string txt){
		// Reads the id, Chinese text and English text from the first three columns into cfg_Data.
		List<string[]> data = ToolCSV.ReadTXT(txt);
		// Starts at row 1, so row 0 is treated as a header. The other readers start at 0 and rely
		// on ToolCSV.ReadTXT for any header handling.
		for (int i = 1; i < data.Count; i++)
		{
			string[] strArr = data[i];
			Tips hp;
			hp = new Tips();
			// Strict id parse: a blank id on any row after the first throws.
			hp.ID = uint.Parse(strArr[ 0 ]);
			hp.china = strArr[ 1 ];
			hp.english = strArr[ 2 ];
			cfg_Data[hp.ID] = hp;
		}

	}

    /// <summary>
    /// 加载画面小提示
    /// </summary>
    /// <param name="txt"></param>
	public void InitLoadingTips(string txt){
		// Only the id and Chinese text columns are read.
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			string[] strArr = data[i];
			Tips hp;
			hp = new Tips();
			hp.ID = uintParse(strArr[ 0 ]);
			hp.china = strArr[ 1 ];
			cfg_loadingTips[hp.ID] = hp;
		}
	}

    /// <summary>
    /// 提示信息
    /// </summary>
    /// <param name="txt"></param>
    void InitUIBoxTips(string txt)
    {
        List<string[]> data = ToolCSV.ReadTXT(txt);
        for (int i = 0; i < data.Count; i++)
        {
            string[] strArr = data[i];
            UIBoxTips boxData = new UIBoxTips();
            // Strict id parse: a blank id throws and ends the load.
            boxData.id = uint.Parse(strArr[0]);
            boxData.cncontent = strArr[1];
            cfg_boxTip[boxData.id] = boxData;
        }

		LogDebuger.instance.OnDebuger("Msgtip:"+cfg_boxTip.Count);
    }

    /// <summary>
    /// 初始化英雄表
    /// </summary>
    /// <param name="txt"></param>
	void InitHero(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			Hero hero = new Hero();
			// Most numeric columns here use the strict uint.Parse and float.Parse, so an empty or
			// malformed cell in those columns throws and stops the whole table. Only the columns
			// read with uintParse or floatParse fall back to 0.
			hero.id = uint.Parse(strArr[0]);
			hero.name = strArr[1];
			hero.sex = uint.Parse(strArr[ 2 ]);
			hero.card = strArr[3];
			hero.icon = strArr[4];
			hero.bg = strArr[5];
			hero.type = uint.Parse(strArr[6]);
			hero.quality = uint.Parse(strArr[7]);
			hero.color = uint.Parse(strArr[8]);
			hero.camp = uint.Parse(strArr[9]);
			hero.stype = uint.Parse(strArr[10]);
			hero.leader = uint.Parse(strArr[11]);
			// Base stats from column 12 to 25 are lenient floats, so blank cells become 0.
			hero.str = floatParse(strArr[12]);
			hero.dex = floatParse(strArr[13]);
			hero.inte = floatParse(strArr[14]);
			hero.con = floatParse(strArr[15]);
			hero.attack = floatParse(strArr[16]);
			hero.phydef = floatParse(strArr[17]);
			hero.magdef = floatParse(strArr[18]);
			hero.hit = floatParse(strArr[19]);
			hero.rat = floatParse(strArr[20]);
			hero.cri = floatParse(strArr[21]);
			hero.criadd = floatParse(strArr[22]);
			hero.res = floatParse(strArr[23]);
			hero.blo = floatParse(strArr[24]);
			hero.pen = floatParse(strArr[25]);
			hero.feature = strArr[26];
			hero.AttackType = uint.Parse(strArr[27]);
			hero.id_Pugong = uint.Parse(strArr[28]);
			hero.id_Skill = uint.Parse(strArr[29]);
			// The seven growth columns from 30 to 36 use the strict float.Parse with the invariant
			// culture. A blank cell throws, while a value such as "1.25" reads the same on any
			// locale.
			hero.addStr = float.Parse(strArr[30], System.Globalization.CultureInfo.InvariantCulture);
			hero.addDex = float.Parse(strArr[31], System.Globalization.CultureInfo.InvariantCulture);
			hero.addInt = float.Parse(strArr[32], System.Globalization.CultureInfo.InvariantCulture);
			hero.addCon = float.Parse(strArr[33], System.Globalization.CultureInfo.InvariantCulture);
			hero.addAttack = float.Parse(strArr[34], System.Globalization.CultureInfo.InvariantCulture);
			hero.addPhydef = float.Parse(strArr[35], System.Globalization.CultureInfo.InvariantCulture);
			hero.addMagdef = float.Parse(strArr[36], System.Globalization.CultureInfo.InvariantCulture);
			hero.shouji_soundname = strArr[37];
			hero.about = strArr[38];
			// The advance level and money are lenient, as are the material pairs below.
			hero.advanced_Lv=uintParse(strArr[39]);
			hero.advanced_money=uintParse(strArr[40]);

			// Three material pairs are read from columns 41 to 46: (41,42), (43,44), (45,46).
			// advanced_items therefore always holds 3 entries, and unused slots are (0,0).
			for (int j = 0; j < 3; j++) {
				TxtAdvanced_item temp = new TxtAdvanced_item ();
				temp.itemId = uintParse(strArr[ j * 2 + 41 ]);
				temp.itemNum = uintParse(strArr[ j * 2 + 42 ]);
				hero.advanced_items.Add (temp);
			}

			// Column 47 is read leniently, so a blank cell gives Gift 0.
			hero.Gift = uintParse(strArr[47]);
			string pos = strArr [48];
			// An empty cell or "0" means default placement: origin position and unit scale.
			if (string.IsNullOrEmpty (pos) || pos == "0") {
				hero.pos = new Vector3 (0, 0, 0);
				hero.scale = new Vector3 (1, 1, 1);
			} else {
				// The cell holds "x#y" or "x#y#s". The optional third part sets a uniform scale.
				// For example, "10#-20#1.5" gives position (10, -20, 0) and scale 1.5 on all axes.
				// With two parts, scale is left at its default of all zeros.
				string[] s1 = pos.Split ('#');
				// The two-argument Vector3 constructor sets z to 0. A non-empty cell other than
				// "0" must contain at least one '#', because s1[1] is read.
				hero.pos = new Vector3 (floatParse (s1 [ 0 ]), floatParse (s1 [ 1 ]));
				if (s1.Length == 3) {
					float s = floatParse (s1 [ 2 ]);
					hero.scale = new Vector3 (s, s, s);
				}
			}

			// The death sound column is optional. Rows with only 49 columns leave sound_Dead null.
			if (strArr.Length > 49) {
				hero.sound_Dead=strArr[49];
			}

			cfg_hero[hero.id] = hero;
		}

		LogDebuger.instance.OnDebuger("Hero:"+cfg_hero.Count);
	}

	/// <summary>
	/// Reads five columns per row into Stype records keyed by the first column.
	/// </summary>
	void initStype(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		// Starts at row 1, like InitTxtData. The value columns use the strict float.Parse, so
		// empty cells throw.
		for (int i = 1; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			Stype stype=new Stype();
			stype.stype=uint.Parse(strArr[0]);
			stype.con=float.Parse(strArr[1], System.Globalization.CultureInfo.InvariantCulture);
			stype.attack=float.Parse(strArr[2], System.Globalization.CultureInfo.InvariantCulture);
			stype.phydef=float.Parse(strArr[3], System.Globalization.CultureInfo.InvariantCulture);
			stype.magdef=float.Parse(strArr[4], System.Globalization.CultureInfo.InvariantCulture);
			cfg_stype[stype.stype]=stype;
		}

		Debuger.Log("initStype");
	}

	/// <summary>
	/// Each level row gives player and hero exp, max power and three tree values, and is keyed by
	/// level.
	/// </summary>
	void intiExp(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			Exp exp=new Exp();
			exp.lv=uintParse(strArr[0]);
			exp.playerExp=uintParse(strArr[1]);
			exp.heroExp=uintParse(strArr[2]);
			exp.maxPower=uintParse(strArr[3]);
			exp.treeExp=floatParse(strArr[4]);
			exp.treeMinSilver=uintParse(strArr[5]);
			exp.treeMaxSilver=uintParse(strArr[6]);

			cfg_Exp[exp.lv]=exp;
		}

		LogDebuger.instance.OnDebuger("Explv:");
	}

	/// <summary>
	/// Column 9 is skipped. The once-a-day reward id comes from column 10 and the description from
	/// column 11.
	/// </summary>
	void initVip(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtVip temp=new TxtVip();
			temp.vipLv=uintParse(strArr[0]);
			temp.needGlod=uintParse(strArr[1]);
			temp.buySilverTime=uintParse(strArr[2]);
			temp.buyPowerTime=uintParse(strArr[3]);
			temp.buyChallengeTime=uintParse(strArr[4]);
			temp.buyWantedTime=uintParse(strArr[5]);
			temp.buyArenaTime=uintParse(strArr[6]);
			temp.treeExp=uintParse(strArr[7]);
			temp.rollerTime=uintParse(strArr[8]);//幸运值
			temp.oneRewares=uintParse(strArr[10]);		//每日一次的物品奖励
			temp.desc=strArr[11];

			cfg_vip[temp.vipLv]=temp;
		}
	}

	/// <summary>
	/// Keyed by awakening level, with blank item cells becoming 0.
	/// </summary>
	void initHeroAwakeItem(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			HeroAwakeItem temp=new HeroAwakeItem();
			temp.lv=uintParse(strArr[0]);
			temp.item1=uintParse (strArr [ 1 ]);
			temp.item2=uintParse (strArr [ 2 ]);
			temp.item3=uintParse (strArr [ 3 ]);
			temp.item4=uintParse (strArr [ 4 ]);
			temp.item5=uintParse (strArr [ 5 ]);
			temp.item6=uintParse (strArr [ 6 ]);
			temp.item7=uintParse (strArr [ 7 ]);
			temp.item8=uintParse (strArr [ 8 ]);
			temp.item9=uintParse (strArr [ 9 ]);

			cfg_HeroAwakeItem[temp.lv]=temp;
		}
		LogDebuger.instance.OnDebuger("initHeroAwakeItem");
	}
	/// <summary>
	/// Keyed by formation count, with the minimum level taken from column 1.
	/// </summary>
	void InitFormation(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtFormation info=new TxtFormation();
			info.num=uintParse(strArr[0]);
			info.minLv=uintParse(strArr[1]);
			cfg_Formation[info.num]=info;
		}
	}

	/// <summary>
	/// Keyed by strengthen level. Columns 1 to 5 give the cost for each of five colors.
	/// </summary>
	void InitSlotIntensify(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtSlotIntensify info=new TxtSlotIntensify();
			info.lv=uintParse(strArr[0]);
			info.color1=uintParse(strArr[1]);
			info.color2=uintParse(strArr[2]);
			info.color3=uintParse(strArr[3]);
			info.color4=uintParse(strArr[4]);
			info.color5=uintParse(strArr[5]);
			cfg_IntesifyMoney[info.lv]=info;
		}
	}

	/// <summary>
	/// Column 6 is skipped. The level and VIP requirements come from columns 7 and 8.
	/// </summary>
	void InitShopData(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtShopData temp=new TxtShopData();
			temp.no=uintParse(strArr[0]);
			temp.shopType=uintParse(strArr[1]);
			temp.itemId=uintParse(strArr[2]);
			temp.moneyType=uintParse(strArr[3]);
			temp.moneyValue=uintParse(strArr[4]);
			temp.itemValue=uintParse(strArr[ 5 ]);
			temp.needLv=uintParse(strArr[7]);
			temp.needVip=uintParse(strArr[8]);
			cfg_shopData[temp.no]=temp;

			// Logs once per row rather than once per table.
			LogDebuger.instance.OnDebuger("shopData");
		}
	}

	/// <summary>
	/// Keyed by refresh count, and the two costs are silver and gold.
	/// </summary>
	void InitShopFresh(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtShopFresh temp=new TxtShopFresh();
			temp.times=uintParse(strArr[0]);
			temp.silverShop=uintParse(strArr[1]);
			temp.goldShop=uintParse(strArr[2]);
			cfg_shopFresh[temp.times]=temp;
		}
	}
	//副本奖励
	void InitReward(string txt)
	{
		// Holds the id of the last row that had one. It is 0 until the first such row is read.
		uint temprewds=0;

		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			// A record is created for every row, but only rows with an id store it. Continuation
			// rows use only their TxtReward.
			TxtFB_Reward temp=new TxtFB_Reward();
			// A row with an empty id continues the last group that had an id. For example, rows
			// "5,…", ",…", ",…" give reward group 5 three rewards. An empty id on the first row
			// indexes key 0, which must already exist.
			if(strArr[0]!=string.Empty)
			{
				temp.id=uintParse(strArr[0]);
				temprewds=temp.id;
				temp.type=uintParse(strArr[1]);

				TxtReward rewards=new TxtReward();
				rewards.itemId=uintParse(strArr[2]);
				rewards.itemType=uintParse(strArr[3]);
				rewards.num=uintParse(strArr[4]);
				// Column 5 is not read by any reward parser, so addType starts at column 6.
				rewards.addType=uintParse(strArr[6]);
				rewards.addFactor=uintParse(strArr[7]);
				rewards.broadcast=uintParse(strArr[8]);
				rewards.showSlot=uintParse(strArr[9]);
				rewards.teamReward=uintParse(strArr[10]);
				rewards.desc=strArr[11];
				temp.rewards.Add(rewards);

				// Several source tables (normal, elite, box, gift bag, arena, boss rewards) all
				// write into this one dictionary. A group id used in two of these tables keeps
				// only the row read last.
				cfg_Reward[temp.id]=temp;
			}
			else
			{
				//由于策划没有奖励的组别，所以以前一条id为新的组别
				TxtReward rewards=new TxtReward();
				rewards.itemId=uintParse(strArr[2]);
				rewards.itemType=uintParse(strArr[3]);
				rewards.num=uintParse(strArr[4]);
				rewards.addType=uintParse(strArr[6]);
				rewards.addFactor=uintParse(strArr[7]);
				rewards.broadcast=uintParse(strArr[8]);
				rewards.showSlot=uintParse(strArr[9]);
				rewards.teamReward=uintParse(strArr[10]);
				rewards.desc=strArr[11];
				// Continuation rows are added to the stored group object itself, so the group
				// grows after it has been put in the dictionary.
				cfg_Reward[temprewds].rewards.Add(rewards);

			}
		}
	}

    //英雄之路
    void HerosRoadReward(string txt)
    {
        // Holds the id of the last row that had one. It is 0 until the first such row is read.
        uint temprewds = 0;

        List<string[]> data = ToolCSV.ReadTXT(txt);

        for (int i = 0; i < data.Count; i++)
        {
            //变量
            string[] strArr = data[i];
            TxtFB_Reward temp = new TxtFB_Reward();
            // Uses the same grouping rule as InitReward, but fills cfg_herosroadReward.
            if (strArr[0] != string.Empty)
            {
                temp.id = uintParse(strArr[0]);
                temprewds = temp.id;
                temp.type = uintParse(strArr[1]);

                TxtReward rewards = new TxtReward();
                rewards.itemId = uintParse(strArr[2]);
                rewards.itemType = uintParse(strArr[3]);
                rewards.num = uintParse(strArr[4]);
                rewards.addType = uintParse(strArr[6]);
                rewards.addFactor = uintParse(strArr[7]);
                rewards.broadcast = uintParse(strArr[8]);
                rewards.showSlot = uintParse(strArr[9]);
                rewards.teamReward = uintParse(strArr[10]);
                rewards.desc = strArr[11];
                temp.rewards.Add(rewards);

                cfg_herosroadReward[temp.id] = temp;
            }
            else
            {
                TxtReward rewards = new TxtReward();
                rewards.itemId = uintParse(strArr[2]);
                rewards.itemType = uintParse(strArr[3]);
                rewards.num = uintParse(strArr[4]);
                rewards.addType = uintParse(strArr[6]);
                rewards.addFactor = uintParse(strArr[7]);
                rewards.broadcast = uintParse(strArr[8]);
                rewards.showSlot = uintParse(strArr[9]);
                rewards.teamReward = uintParse(strArr[10]);
                rewards.desc = strArr[11];
                cfg_herosroadReward[temprewds].rewards.Add(rewards);

            }
        }
    }
		
	/// <summary>
	/// Groups rows the same way as InitReward. temprewds is local, so a group never continues into
	/// another table.
	/// </summary>
	void InitChallengReward(string txt)
	{
		uint temprewds=0;

		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtFB_Reward temp=new TxtFB_Reward();
			// Uses the same grouping rule as InitReward, but fills cfg_challengReward.
			if(strArr[0]!=string.Empty)
			{
				temp.id=uintParse(strArr[0]);
				temprewds=temp.id;
				temp.type=uintParse(strArr[1]);

				TxtReward rewards=new TxtReward();
				rewards.itemId=uintParse(strArr[2]);
				rewards.itemType=uintParse(strArr[3]);
				rewards.num=uintParse(strArr[4]);
				rewards.addType=uintParse(strArr[6]);
				rewards.addFactor=uintParse(strArr[7]);
				rewards.broadcast=uintParse(strArr[8]);
				rewards.showSlot=uintParse(strArr[9]);
				rewards.teamReward=uintParse(strArr[10]);
				rewards.desc=strArr[11];
				temp.rewards.Add(rewards);

				cfg_challengReward[temp.id]=temp;
			}
			else
			{
				TxtReward rewards=new TxtReward();
				rewards.itemId=uintParse(strArr[2]);
				rewards.itemType=uintParse(strArr[3]);
				rewards.num=uintParse(strArr[4]);
				rewards.addType=uintParse(strArr[6]);
				rewards.addFactor=uintParse(strArr[7]);
				rewards.broadcast=uintParse(strArr[8]);
				rewards.showSlot=uintParse(strArr[9]);
				rewards.teamReward=uintParse(strArr[10]);
				rewards.desc=strArr[11];
				cfg_challengReward[temprewds].rewards.Add(rewards);
				
			}
		}
	}

	void InitCompoundReward(string txt)
	{
		uint temprewds=0;

		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtFB_Reward temp=new TxtFB_Reward();
			// Uses the same grouping rule as InitReward, but fills cfg_compoundReward.
			if(strArr[0]!=string.Empty)
			{
				temp.id=uintParse(strArr[0]);
				temprewds=temp.id;
				temp.type=uintParse(strArr[1]);

				TxtReward rewards=new TxtReward();
				rewards.itemId=uintParse(strArr[2]);
				rewards.itemType=uintParse(strArr[3]);
				rewards.num=uintParse(strArr[4]);
				rewards.addType=uintParse(strArr[6]);
				rewards.addFactor=uintParse(strArr[7]);
				rewards.broadcast=uintParse(strArr[8]);
				rewards.showSlot=uintParse(strArr[9]);
				rewards.teamReward=uintParse(strArr[10]);
				rewards.desc=strArr[11];
				temp.rewards.Add(rewards);

				cfg_compoundReward[temp.id]=temp;
			}
			else
			{
				TxtReward rewards=new TxtReward();
				rewards.itemId=uintParse(strArr[2]);
				rewards.itemType=uintParse(strArr[3]);
				rewards.num=uintParse(strArr[4]);
				rewards.addType=uintParse(strArr[6]);
				rewards.addFactor=uintParse(strArr[7]);
				rewards.broadcast=uintParse(strArr[8]);
				rewards.showSlot=uintParse(strArr[9]);
				rewards.teamReward=uintParse(strArr[10]);
				rewards.desc=strArr[11];
				cfg_compoundReward[temprewds].rewards.Add(rewards);
				
			}
		}
	}



	/// <summary>
	/// Keyed by rune id. All columns are lenient, and consumeValue is signed.
	/// </summary>
	void InitRuneSkill(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtRuneSkill temp=new TxtRuneSkill();
			temp.runeId=uintParse(strArr[0]);
			temp.name=strArr[1];
			temp.openLv=uintParse(strArr[2]);
			temp.type=uintParse(strArr[3]);
			temp.lv=uintParse(strArr[4]);
			temp.desc=strArr[5];
			temp.icon=strArr[6];
			temp.target=uintParse(strArr[7]);
			temp.skillPos=uintParse(strArr[8]);
			temp.targetNum=uintParse(strArr[ 9 ]);
			temp.specificHarms=uintParse(strArr[10]);
			temp.PCTHarm=uintParse(strArr[11]);
			temp.realHarm=uintParse(strArr[12]);
			temp.skillConsume=uintParse(strArr[13]);
			// Signed, so a negative consume value such as "-10" is kept as -10.
			temp.consumeValue=intParse(strArr[14]);
			temp.procedureEff=uintParse(strArr[15]);
			temp.resultEff=strArr[16];
			temp.buff1=uintParse(strArr[17]);
			temp.buff2=uintParse(strArr[18]);
			temp.buff3=uintParse(strArr[19]);
			temp.slot=uintParse(strArr[20]);
			temp.opneSction=uintParse(strArr[21]);

			cfg_runeSkill[temp.runeId]=temp;
		}
	}

	/// <summary>
	/// Keyed by the purchase count in column 0.
	/// </summary>
	void InitConsumeTime(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtConsumeTime temp=new TxtConsumeTime();
			temp.count=uintParse(strArr[0]);
			temp.silver=uintParse(strArr[1]);
			temp.power=uintParse(strArr[2]);
			temp.challenge=uintParse(strArr[3]);
			temp.wanted=uintParse(strArr[4]);
			temp.arena=uintParse(strArr[5]);

			cfg_consumeTime[temp.count]=temp;
		}
	}

	/// <summary>
	/// Keyed by ID. Car_name and Hero_name are not read from this table and stay null.
	/// </summary>
	void InitDialogue(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtDialogue temp=new TxtDialogue();
			temp.ID=uintParse (strArr [ 0 ]);
			temp.Car_ID=uintParse (strArr [ 1 ]);
			temp.Aspect=uintParse (strArr [ 2 ]);
			temp.PlayTime=uintParse (strArr [ 3 ]);
			temp.Wavenumber=uintParse (strArr [ 4 ]);
			temp.Dialoguebase =  strArr [ 5 ];

			cfg_dialogue[temp.ID]=temp;
		}
	}

	/// <summary>
	/// Keyed by color. silver always gets three values, from columns 1 to 3.
	/// </summary>
	void InitOpenRefine(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtOpenRefineProperty temp=new TxtOpenRefineProperty();
			temp.color=uintParse(strArr[0]);
			temp.silver=new List<uint>();
			temp.silver.Add(uintParse(strArr[1]));
			temp.silver.Add(uintParse(strArr[2]));
			temp.silver.Add(uintParse(strArr[3]));


			cfg_openRefineProperty[temp.color]=temp;
		}
	}

	/// <summary>
	/// Keyed by color. lockNum gets three values, from columns 1 to 3.
	/// </summary>
	void InitRefine(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtRefine temp=new TxtRefine();
			temp.color=uintParse(strArr[0]);
			temp.lockNum.Add(uintParse(strArr[1]));
			temp.lockNum.Add(uintParse(strArr[2]));
			temp.lockNum.Add(uintParse(strArr[3]));
			cfg_refine[temp.color]=temp;
		}
	}

	void InitRefineProperty(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		// Tracks the color of the most recent group. A row with a new color starts an entry, and a
		// row repeating the previous color appends its value set to that entry. For example,
		// colors 2, 2, 3 give color 2 two value sets and color 3 one. A first row of color 0 takes
		// the append path and needs key 0 to exist.
		uint curid=0;
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtRefineProperty temp=new TxtRefineProperty();
			temp.color=uintParse(strArr[0]);
			//先创建一个临时的数据结构存储需要添加的值
			TxtRefineValue tempValue=new TxtRefineValue();
			// Column 1 is the group's count field, and columns 2 to 6 hold the value cells.
			tempValue.num=uintParse(strArr[1]);
			// Columns 2 through 6 each hold at most one value pair. Empty cells are skipped, so
			// values can hold zero to five pairs.
			for (int j = 2; j < 7; j++) {
				if(strArr[j]!=string.Empty)
				{
					// Brackets are turned into spaces, and the cell is split on a full-width
					// comma. For example, "[3，10]" becomes the vector (3, 10). A cell that has no
					// full-width comma has only one part, and reading str1[1] then throws.
					strArr [ j ] = strArr [ j ].Replace ('[', ' ');
					strArr [ j ] = strArr [ j ].Replace (']', ' ');
					string[] str1 = strArr [ j ].Split ('，');
					Vector2 value = new Vector2 (uintParse (str1 [ 0 ]), uintParse (str1 [ 1 ]));
					tempValue.values.Add (value);
				}
			}
			// Added to the fresh record before the grouping check, so a new group starts with this
			// row's value set. For an appended row, the fresh record is discarded.
			temp.Property.Add(tempValue);

			//将temp存进字典中
			if(curid!=temp.color)
			{
				curid=temp.color;
				cfg_refineProperty[temp.color]=temp;
			}
			else
			{
				cfg_refineProperty[temp.color].Property.Add(tempValue);
			}
		}
	}

	void InitArenaRankReward(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtArenaRankReward temp=new TxtArenaRankReward();
			temp.no=uintParse(strArr[0]);
			temp.rewardNo=uintParse(strArr[1]);
			temp.noDesc=strArr[2];
			
			cfg_arena_rankReward[temp.no]=temp;
		}
	}


	/// <summary>
	/// Column 3 is skipped. The remaining columns give ownership time, silver, silver cap, use
	/// count and icon.
	/// </summary>
	void InitCity(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtCity temp=new TxtCity();
			temp.id=uintParse(strArr[0]);
			temp.cityName=strArr[1];
			temp.type=uintParse(strArr[2]);
			temp.ownTime=uintParse(strArr[4]);
			temp.silver=uintParse(strArr[5]);
			temp.maxSilver=uintParse(strArr[6]);
			temp.useNum=uintParse(strArr[7]);
			temp.cityIcon = strArr [8];
			cfg_city[temp.id]=temp;
		}
	}

	/// <summary>
	/// Parses the id and city id strictly. Columns 2 to 7 give six team slots, then the leader and
	/// level, matching the MonsterTeam layout.
	/// </summary>
	void InitCityMap(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtCityMap info=new TxtCityMap ();

			info.id= uint.Parse(strArr[0]);
			info.CityID=uint.Parse(strArr[1]);
			
			List<Team> Team = new List<Team> ();
			info.team = Team;
			for (int j = 2; j < 8; j++) {
				info = set_CityMap_slot (info, strArr [ j ]);
			}
			info.leader = uintParse(strArr [8]);
			info.lv = floatParse(strArr [ 9 ]);
			cfg_CityMap[info.id]=info;
		}
	}


	/// <summary>
	/// Column 6 is skipped, and column 7 holds the effect list that GetSceneH parses.
	/// </summary>
	void InitSceneMap(string txt)
	{
	
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			SceneMap info=new SceneMap ();
			info.ID= uint.Parse(strArr[0]);
			info.name=strArr[1];
			info.map_name=strArr[2];
			// boshu uses the strict uint.Parse, so a blank cell throws.
			info.boshu=uint.Parse(strArr[3]);
			info.start_pos=intParse(strArr[4]);
			info.mainEffname=strArr[5];
			info.minEff=GetSceneH(strArr[7]);
			cfg_SceneMap[info.ID]=info;
		}
	}

	/// <summary>
	/// Turns an '&amp;'-separated list of effect entries into minEffmap records in cell order. For
	/// example, "1:fx:0:5:2&amp;2:gl:3:0:0" gives two effects.
	/// </summary>
	public List<minEffmap> GetSceneH(string fileText) {
		List<minEffmap> effmap = new List<minEffmap>();
		
		List<string[]> data2 = new List<string[]>();
		// Split is called before the null check, so a null fileText throws here rather than
		// returning an empty list.
		string[] arry1 = fileText.Split('&');
		
		if (fileText != null)
		{
			foreach (string sline1 in arry1)
			{
				// Segments of length 0 or 1 are skipped, which drops empty parts and a lone
				// trailing character between '&' separators.
				if (sline1.Length > 1)
				{
					// Each segment is split on ':' and carriage return, so a trailing "\r"
					// produces an extra empty part, not a corrupted Z value. For example,
					// "1:fx:0:5:2" becomes type 1, name "fx", position (0, 5, 2).
					data2.Add(sline1.Split(':', '\r'));
				}
			}
			
			for (int i = 0; i < data2.Count; i++)
			{
				string[] strArr = data2[i];
				minEffmap mapeff = new minEffmap();
				// Each kept segment needs at least five parts. A shorter one, such as "1:fx",
				// throws on the missing index.
				mapeff.maptype=intParse(strArr [ 0 ]);
				mapeff.effname=strArr [ 1 ];
				mapeff.X=intParse(strArr [ 2 ]);
				mapeff.Y=intParse(strArr [ 3 ]);
				mapeff.Z=intParse(strArr [ 4 ]);
				effmap.Add(mapeff);
			}
		}
		return effmap;
	}

	/// <summary>
	/// Returns the same object after appending one slot, which keeps team at six entries per
	/// record.
	/// </summary>
	TxtCityMap set_CityMap_slot(TxtCityMap info, string Data){
		Team question = new Team();
		// Like set_monster_team_slot, this keeps six entries per record. A non-empty cell must
		// contain "id:type", because both parts are read with uint.Parse and no length check.
		if (Data == string.Empty) {
			question.id = 0;
			question.type = 0;
			info.team.Add (question);
		} else {
			string[] strArr = Data.Split(':');
			question.id = uint.Parse(strArr[0]);
			question.type =uint.Parse(strArr[1]);
			info.team.Add (question);
		}
		return info;
	}

	
	/// <summary>
	/// Keyed by ID, with three priority columns, an overall priority and a signed mutex value.
	/// </summary>
	void InitRuneAI(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtRuneAI info=new TxtRuneAI();
			info.ID=uintParse(strArr[0]);
			info.name=strArr[1];
			info.AIpri1=uintParse(strArr[2]);
			info.AIpri2=uintParse(strArr[3]);
			info.AIpri3=uintParse(strArr[4]);
			info.AIpriority=uintParse(strArr[5]);
			info.AImutex=intParse(strArr[6]);
			cfg_RuneAI[info.ID]=info;
		}
	}



	/// <summary>
	/// Builds a name-to-value map of strings. Values are stored as text and not converted.
	/// </summary>
	void InitLocalData(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			LocalData info=new LocalData();
			info.Param_name=strArr[0];
			info.Param=strArr[1];
			// Keys are parameter names. A repeated name keeps the last row's value.
			cfg_LocalData[info.Param_name]=info.Param;
		}
	}

	/// <summary>
	/// Column 4 is skipped. Task, HeroGrowUpTask, MainTaskData and WeekTask rows all pass through
	/// here.
	/// </summary>
	void InitTask(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtTask info=new TxtTask();
			info.id=uintParse(strArr[0]);
			info.name=strArr[1];
			info.icon=strArr[2];
			info.type=uintParse(strArr[3]);
			info.lv=uintParse(strArr[5]);
			info.eventType=uintParse(strArr[6]);
			info.target=uintParse(strArr[7]);
			info.taskTime=uintParse(strArr[8]);
			// A reward pair is added only when its id cell is neither empty nor "0", so rewards
			// holds zero to three entries.
			if(strArr[9]!=string.Empty&&strArr[9]!="0")
			{
				TxtTaskRewards temp1 = new TxtTaskRewards();
				temp1.id=uintParse(strArr[9]);
				temp1.value=uintParse(strArr[10]);
				info.rewards.Add(temp1);
			}
			if(strArr[11]!=string.Empty&&strArr[11]!="0")
			{
				TxtTaskRewards temp1 = new TxtTaskRewards();
				temp1.id=uintParse(strArr[11]);
				temp1.value=uintParse(strArr[12]);
				info.rewards.Add(temp1);
			}
			if(strArr[13]!=string.Empty&&strArr[13]!="0")
			{
				TxtTaskRewards temp1 = new TxtTaskRewards();
				temp1.id=uintParse(strArr[13]);
				temp1.value=uintParse(strArr[14]);
				info.rewards.Add(temp1);
			}
			// Column 15 links to the next task id and gives 0 when blank.
			info.nextTaskID=uintParse(strArr[15]);
			info.desc=strArr[16];

			cfg_task[info.id]=info;
		}
	}

	/// <summary>
	/// Uses the same column layout as InitTask but stores into cfg_achievement.
	/// </summary>
	void InitAchievement(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtTask info=new TxtTask();
			info.id=uintParse(strArr[0]);
			info.name=strArr[1];
			info.icon=strArr[2];
			info.type=uintParse(strArr[3]);
			info.lv=uintParse(strArr[5]);
			info.eventType=uintParse(strArr[6]);
			info.target=uintParse(strArr[7]);
			info.taskTime=uintParse(strArr[8]);
			// This checks the value column (10) for "0" rather than the id column (9), unlike the
			// other two reward pairs below.
			if(strArr[9]!=string.Empty&& strArr[10]!="0")
			{
				TxtTaskRewards temp1 = new TxtTaskRewards();
				temp1.id=uintParse(strArr[9]);
				temp1.value=uintParse(strArr[10]);
				info.rewards.Add(temp1);
			}
			if(strArr[11]!=string.Empty&&strArr[11]!="0")
			{
				TxtTaskRewards temp1 = new TxtTaskRewards();
				temp1.id=uintParse(strArr[11]);
				temp1.value=uintParse(strArr[12]);
				info.rewards.Add(temp1);
			}
			if(strArr[13]!=string.Empty&&strArr[13]!="0")
			{
				TxtTaskRewards temp1 = new TxtTaskRewards();
				temp1.id=uintParse(strArr[13]);
				temp1.value=uintParse(strArr[14]);
				info.rewards.Add(temp1);
			}
			info.nextTaskID=uintParse(strArr[15]);
			info.desc=strArr[16];
			
			cfg_achievement[info.id]=info;
		}
	}

	/// <summary>
	/// Keyed by id, with the title, type, value and description from columns 1 to 4.
	/// </summary>
	void InitHOFGlory(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtHOFGlory info=new TxtHOFGlory();
			info.id=uintParse(strArr[0]);
			info.title=strArr[1];
			info.type=uintParse(strArr[2]);
			info.value=uintParse(strArr[3]);
			info.desc=strArr[4];


			cfg_HOFGlory[info.id]=info;
		}
	}


	/// <summary>
	/// Keyed by a signed id. The target and fetter cells are lists separated by the full-width
	/// comma, so "1，2，3" gives [1, 2, 3].
	/// </summary>
	void InitGift(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT (txt);

		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [i];
			TxtGift Gift = new TxtGift ();
			Gift.ID =intParse( strArr [ 0 ] );
			Gift.name = strArr [ 1 ];
			Gift.describe = strArr [ 2 ];
			Gift.I_GiftType =intParse( strArr [ 3 ] );
			// The split uses a full-width comma. An empty cell still gives one part, which
			// intParse turns into a target of 0.
			string[] strArr2 = strArr [ 4 ].Split ('，');
			for (int j = 0; j < strArr2.Length; j++) {
				Gift.Target.Add (intParse (strArr2 [ j ]));
			}
			// Columns 5 to 13 are single signed values, and blank cells give 0.
			Gift.One_All = intParse(strArr [ 5 ]);
			Gift.IS_percentage =intParse(strArr [ 6 ]);
			Gift.I_baifangshishu =intParse(strArr [ 7 ]);
			Gift.propertyADD =intParse(strArr [ 8 ]);
			Gift.I_ADDType = intParse(strArr [ 9 ]);
			Gift.I_gailv = intParse(strArr [ 10 ]);
			Gift.I_teshu =intParse(strArr [ 11 ]);
			Gift.I_propertycorrcoef = intParse(strArr [ 12 ]);
			Gift.isFetter = intParse(strArr [ 13 ]);
			string[] strArr3 = strArr [ 14 ].Split ('，');
			for (int j = 0; j < strArr3.Length; j++) {
				// Empty parts are skipped, so an empty fetter cell gives an empty list rather than
				// a 0 entry.
				if (strArr3 [ j ] != string.Empty) {
					Gift.fetterId.Add (intParse (strArr3 [ j ]));
				}
			}

			cfg_Gift [ Gift.ID ] = Gift;
		}

	}

	/// <summary>
	/// Keyed by ID. The Gift helper appends each pair to the record.
	/// </summary>
	void InitGiftlist(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtGiftlist info=new TxtGiftlist();
			info.ID=uintParse(strArr[0]);
			// Reads five pairs from columns 1 through 10: (1,2), (3,4), (5,6), (7,8), (9,10). Each
			// pair holds a gift id and an awakening level. All five pairs are added even when they
			// are empty, giving (0,0).
			for (int j = 1; j < 10; j+=2) {
				info = Gift (info, intParse (strArr [ j ]), intParse (strArr [ j + 1 ]));
			}
			cfg_Giftlist[info.ID]=info;
		}
	}

	/// <summary>
	/// Columns 1 to 3 are skipped. The three monster ids come from columns 6 to 8 and are always
	/// added, with 0 for blanks.
	/// </summary>
	void InitChallengeFB(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtChallengeFB info=new TxtChallengeFB();
			info.id=uintParse(strArr[0]);
			info.opneLv=uintParse(strArr[4]);
			info.num=uintParse(strArr[5]);
			info.monster.Add(uintParse(strArr[6]));
			info.monster.Add(uintParse(strArr[7]));
			info.monster.Add(uintParse(strArr[8]));
			info.reward=uintParse(strArr[9]);
			info.dropItem=uintParse(strArr[ 10 ]);
			info.scene=uintParse(strArr[11]);
            info.icon = strArr[12];
			cfg_ChallengeFb[info.id]=info;
		}
	}

	/// <summary>
	/// Columns 7 to 17 fill a new TxtProperty for the boss, and its own id field is left at 0.
	/// </summary>
	void InitBossData(string txt)
	{
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtBossData info=new TxtBossData();
			info.id=uintParse(strArr[0]);
			info.name=strArr[1];
			info.atACT=uintParse(strArr[2]);
			info.atType=uintParse(strArr[3]);
			info.ACT=strArr[4];
			info.norAttack=uintParse(strArr[5]);
			info.skill=uintParse(strArr[6]);
			
			info.property=new TxtProperty();
			info.property.con=uintParse(strArr[7]);
			info.property.attack=uintParse(strArr[8]);
			info.property.phydef=uintParse(strArr[9]);
			info.property.magdef=uintParse(strArr[10]);
			info.property.hit=uintParse(strArr[11]);
			info.property.rat=uintParse(strArr[12]);
			info.property.cri=uintParse(strArr[13]);
			info.property.criadd=uintParse(strArr[14]);
			info.property.res=uintParse(strArr[15]);
			info.property.blo=uintParse(strArr[16]);
			info.property.pen=uintParse(strArr[17]);

			cfg_bossData[info.id]=info;
		}
	}

	/// <summary>
	/// Appends one GiftTeam to info and returns info itself.
	/// </summary>
	TxtGiftlist Gift(TxtGiftlist info,int Gift_id,int LV){
		GiftTeam giftteam=new GiftTeam();
		
		giftteam.Gift_id = Gift_id;
		giftteam.Juexing_LV = LV;
		info.Giftteam.Add (giftteam);
		return info;
	}

    /// <summary>
    /// 英雄之路数据初始化
    /// </summary>
    /// <param name="txt">Text.</param>
	public void InitHeroRoadData(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtHerosRoad tr = new TxtHerosRoad();
			tr.id = uintParse(strArr[0]);
			tr.monsterId = uintParse(strArr[1]);
			tr.fixReward = uintParse(strArr[2]);
			tr.dropReward = uintParse(strArr[3]);
			tr.desc = strArr[4];
			tr.group = uintParse(strArr[5]);
			tr.name = strArr[6];
			tr.sectionName = strArr[7];
			tr.mapID = uintParse(strArr[8]);
            tr.lv = uintParse(strArr[9]);
			cfg_herosRoad[tr.id] = tr;
		}
	}

	/// <summary>
	/// Keyed by id. Each entry points at a reward id and carries a description.
	/// </summary>
	private void InitBossReward(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtBossRewards tr = new TxtBossRewards();
			tr.id = uintParse(strArr[0]);
			tr.rewardsId = uintParse(strArr[1]);
			tr.desc = strArr[2];
			
			cfg_bossReward[tr.id] = tr;
		}
	}

	/// <summary>
	/// Keyed by id, with the VIP level needed and the icon name.
	/// </summary>
	private void InitHeadIcon(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtHeadIcon tr = new TxtHeadIcon();
			tr.id = uintParse(strArr[0]);
			tr.vip = uintParse(strArr[1]);
			tr.icon = strArr[2];

			cfg_headIcon[tr.id] = tr;
		}
	}
	
	/// <summary>
	/// Keyed by id, and nextId links to the following guide task.
	/// </summary>
	private void InitGuideTask(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtGuideTask tr = new TxtGuideTask();
			tr.id = uintParse(strArr[0]);
			tr.taskName = strArr[1];
			tr.openLv = uintParse(strArr[2]);
			tr.nextId = uintParse(strArr[3]);
			tr.desc = strArr[4];

			cfg_guideTask[tr.id] = tr;
		}
	}

	/// <summary>
	/// Keyed by slot, and each entry gives the level at which that slot opens.
	/// </summary>
	private void InitTeamSlotLv(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtTeamSlotLv tr = new TxtTeamSlotLv();
			tr.slot = uintParse(strArr[0]);
			tr.lv = uintParse(strArr[1]);
			
			cfg_teamSlotLv[tr.slot] = tr;
		}
	}

	/// <summary>
	/// Keyed by the action column, so each action has one opening level.
	/// </summary>
	private void InitOpenLv(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtOpenLv tr = new TxtOpenLv();
			tr.action = uintParse(strArr[0]);
			tr.lv = uintParse(strArr[1]);
			tr.desc = strArr[2];
			tr.guideLv = uintParse(strArr[3]);
			cfg_openLv[tr.action] = tr;
		}
	}

	/// <summary>
	/// Keyed by section id, so each section maps to one rune.
	/// </summary>
	private void InitOpenRune(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtOpenRune tr = new TxtOpenRune();
			tr.sectionId = uintParse(strArr[0]);
			tr.runeId = uintParse(strArr[1]);

			cfg_openRune[tr.sectionId] = tr;
		}
	}
	/// <summary>
	/// Keyed by hero id, so a second row for the same hero replaces the first.
	/// </summary>
	private void InitResolve(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtResolve tr = new TxtResolve();
			tr.heroId = uintParse(strArr[0]);
			tr.itemId = uintParse(strArr[1]);
			tr.value = uintParse(strArr[2]);
			
			cfg_resolve[tr.heroId] = tr;
		}
	}

	/// <summary>
	/// Keyed by id, and only the description text is kept.
	/// </summary>
	private void InitGuideDialouge(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);

		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [i];
			TxtGuideDialouge gd = new TxtGuideDialouge ();
			gd.id = uintParse (strArr [ 0 ]);
			gd.desc = strArr [ 1 ];

			cfg_guideDialouge [ gd.id ] = gd;
		}
	}

    /// <summary>
    /// Reads only six columns of each soul row: 0, 1, 5, 8, 13 and 15.
    /// </summary>
    private void InitHeroSummon(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtHeroSummon tr = new TxtHeroSummon();
			// This reads the HeroSoul item table, so column 15 (the hero id) is the key. Two soul
			// items with the same hero id keep only the row read last.
			tr.heroId = uintParse(strArr[15]);
            tr.name = strArr[1];
			tr.type = uintParse(strArr[5]);
			tr.itemId = uintParse(strArr[0]);
			tr.value = uintParse(strArr[13]);
			tr.quality = uintParse(strArr[8]);

			cfg_heroSummon[tr.heroId] = tr;
		}
	}

	/// <summary>
	/// Keyed by level, and each level points at a reward id.
	/// </summary>
	private void InitLevelUpRewards(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtLevelUpRewards tr = new TxtLevelUpRewards();
			tr.lv = uintParse(strArr[0]);
			tr.rewardsId = uintParse(strArr[1]);

			cfg_levelUpRewards[tr.lv] = tr;
		}
	}

	private void InitCheckInRewards(string txt){
		uint temprewds = 0;
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtCheckInRewards tr = new TxtCheckInRewards();
			// A new list is made every row. On continuation rows, this record and its list are
			// discarded.
			tr.checkInfo = new List<TxtCheckInfo> ();
			// Rows are grouped by runs of the same group id in column 0. A row whose id differs
			// from the previous row starts a new entry. Later rows with the same id add days to
			// that entry. A group id of 0 never opens an entry, because temprewds also starts at
			// 0.
			if(temprewds != uintParse(strArr[0]))
			{
				tr.groupId=uintParse(strArr[0]);
				temprewds=tr.groupId;
				TxtCheckInfo temp = new TxtCheckInfo ();
				temp.day = uintParse(strArr[1]);
				temp.type = uintParse(strArr[2]);
				temp.itemId = uintParse(strArr[3]);
				temp.itemNum = uintParse(strArr[4]);
				temp.itemColor = uintParse(strArr[5]);

				tr.checkInfo.Add (temp);
				cfg_checkInRewards [ tr.groupId ] = tr;
			}
			else
			{
				TxtCheckInfo temp = new TxtCheckInfo ();
				temp.day = uintParse(strArr[1]);
				temp.type = uintParse(strArr[2]);
				temp.itemId = uintParse(strArr[3]);
				temp.itemNum = uintParse(strArr[4]);
				temp.itemColor = uintParse(strArr[5]);
				// temprewds holds the key of the entry opened most recently, so continuation rows
				// must follow their group's first row with no other group between them.
				cfg_checkInRewards [ temprewds ].checkInfo.Add (temp);
			}
		}
	}

	/// <summary>
	/// Column 3 is skipped. The angle range comes from columns 4 and 5 as floats.
	/// </summary>
	private void InitLuckyRoller(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtLuckyRoller tr = new TxtLuckyRoller();
			tr.id = uintParse(strArr[0]);
			tr.itemId = uintParse(strArr[1]);
			tr.itemNum = uintParse(strArr[2]);
			tr.minAngle = floatParse(strArr[4]);
			tr.maxAngle = floatParse(strArr[5]);
			
			cfg_luckyRoller[tr.id] = tr;
		}
	}

	private void InitPayShop(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);

		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtPayShop tr = new TxtPayShop ();
			tr.id = uintParse(strArr[0]);
			tr.type = uintParse(strArr[1]);
			tr.stype = uintParse(strArr[2]);
			tr.slot = uintParse(strArr[3]);
			tr.itemId = uintParse(strArr[4]);
			tr.num = uintParse(strArr[5]);
			tr.money = uintParse(strArr[6]);
			tr.discount = uintParse(strArr[7]);
			tr.discountPercent = uintParse(strArr[8]);
		}
	}

	/// <summary>
	/// Keyed by item id. For example, "5，2，0，3" gives chapters [2, 3, 5].
	/// </summary>
	private void InitItemGuide(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtItemGuide ig = new TxtItemGuide ();
			ig.chapterId=new List<uint>();
			ig.itemId = uintParse(strArr[0]);
			// The split uses a full-width comma, so ASCII commas are not treated as separators
			// here.
			string[] demandArr = strArr [ 1 ].Split ('，');
			
			for (int j = 0; j < demandArr.Length; j++) {
				uint currnt = uintParse (demandArr [ j ]);
				// Ids that parse to 0, from empty or non-numeric parts, are dropped. The list is
				// then sorted in ascending order, so callers get chapters lowest first whatever
				// order the cell used.
				if (currnt != 0) {
                    
					ig.chapterId.Add (uintParse(demandArr [ j ]));

				}
			}
			ig.chapterId.Sort();
			cfg_itemGuide [ ig.itemId ] = ig;
		}
	}

	/// <summary>
	/// Builds cfg_wanted, a list of dictionaries with one dictionary for each run of equal type
	/// values.
	/// </summary>
	private void InitWanted(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		uint temptyoe = 0;
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtWanted wt = new TxtWanted ();
			wt.type = uintParse(strArr[0]);
			// temptyoe starts at 0, so the first row always opens a new dictionary unless its type
			// parses as 0.
			if (wt.type == temptyoe) {
				wt.id = uintParse(strArr[1]);
				wt.name = strArr [ 2 ];
				wt.color = uintParse(strArr[3]);
				wt.intensity = uintParse(strArr[4]);
				// Column 5 is not read by either branch.
				wt.itemId = uintParse(strArr[6]);
				wt.itemNum = uintParse(strArr[7]);
				wt.rewardAdd = uintParse(strArr[8]);
				
				// A row whose type equals the previous row's type goes into the dictionary at
				// index type minus one. This assumes types start at 1, appear in one unbroken run
				// each, and rise by one per new run. For example, types 1,1,2,2 fill cfg_wanted[0]
				// and cfg_wanted[1].
				cfg_wanted [ (int)temptyoe - 1 ] [ wt.id ] = wt;
			} else {
				// A change of type appends a fresh dictionary, so the list index is the order in
				// which types first appear, not the type value.
				Dictionary<uint,TxtWanted> temp = new Dictionary<uint, TxtWanted> ();
				wt.id = uintParse(strArr[1]);
				wt.name = strArr [ 2 ];
				wt.color = uintParse(strArr[3]);
				wt.intensity = uintParse(strArr[4]);
				wt.itemId = uintParse(strArr[6]);
				wt.itemNum = uintParse(strArr[7]);
				wt.rewardAdd = uintParse(strArr[8]);
				temp [ wt.id ] = wt;
				cfg_wanted.Add (temp);
			}
			// Compared against the next row. A type seen earlier but not on the previous row opens
			// another dictionary: types 1, 2, 1, 1 give three dictionaries, and the fourth row is
			// written to cfg_wanted[0], the first one.
			temptyoe = wt.type;
		}
	}

	/// <summary>
	/// Keyed by id. The answers are the four raw cells 3 to 6 in order, kept even when blank.
	/// </summary>
	private void InitDailyQuiz(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtDailyQuiz gd = new TxtDailyQuiz ();
			gd.id = uintParse (strArr [ 0 ]);
			gd.type = uintParse(strArr[1]);
			gd.title = strArr [ 2 ];
			gd.answer = new List<string> ();
			for (int j = 3; j <= 6; j++) {
				gd.answer.Add (strArr [ j ]);
			}
			
			cfg_dailyQuiz [ gd.id ] = gd;
		}
	}

	/// <summary>
	/// Keyed by id, with a count in column 1.
	/// </summary>
	private void InitDailyQuizReward(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtDailyQuizReward gd = new TxtDailyQuizReward ();
			gd.id = uintParse (strArr [ 0 ]);
			gd.num = uintParse(strArr[1]);

			cfg_dailyQuizRewards [ gd.id ] = gd;
		}
	}

	/// <summary>
	/// Keyed by id, with the title, event type, icon, count and liveness value.
	/// </summary>
	private void InitLiveness(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtLiveness gd = new TxtLiveness ();
			gd.id = uintParse (strArr [ 0 ]);
			gd.title = strArr [ 1 ];
			gd.eventType = uintParse(strArr[2]);
			gd.icon = strArr [ 3 ];
			gd.num=uintParse(strArr[4]);
			gd.livenessNum=uintParse(strArr[5]);
			
			cfg_liveness [ gd.id ] = gd;
		}
	}

	/// <summary>
	/// Keyed by the score threshold in column 0.
	/// </summary>
	private void InitLivenessRewards(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtLivenessReward gd = new TxtLivenessReward ();
			gd.score = uintParse (strArr [ 0 ]);
			gd.itemId = uintParse(strArr[1]);
			gd.itemNum = uintParse(strArr[2]);

			cfg_livenessRewards [ gd.score ] = gd;
		}
	}

	/// <summary>
	/// Each entry always gets two items, from columns 1-2 and 3-4, even when they are blank. The
	/// time field is not read and stays 0.
	/// </summary>
	private void InitOnlineRewards(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOnlineRewards gd = new TxtOnlineRewards ();
			gd.id = uintParse (strArr [ 0 ]);
			gd.items = new List<TxtItem> ();
			TxtItem item = new TxtItem ();
			item.itemId = uintParse(strArr[1]);
			item.itemNum = uintParse(strArr[2]);
			gd.items.Add (item);
			item = new TxtItem ();
			item.itemId = uintParse(strArr[3]);
			item.itemNum = uintParse(strArr[4]);
			gd.items.Add (item);

			cfg_onlineRewards [ gd.id ] = gd;
		}
	}

	/// <summary>
	/// A row whose column 1 is non-zero starts a system, with the name from column 0, the system id
	/// from column 1 and the first item from column 2. A row with 0 in column 1 adds its column 2
	/// item to the most recent system. Item rows that come before any system row go to key 0, which
	/// must exist.
	/// </summary>
	private void InitItemSystemGuide(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		uint curId = 0;
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			//是道具
			if (uintParse (strArr [ 1 ]) == 0) {
				// The Contains check stops the same item id from being listed twice under one
				// system.
				if (!cfg_itemSystemGuide [ curId ].itemId.Contains (uintParse (strArr [ 2 ]))) {
					cfg_itemSystemGuide [ curId ].itemId.Add (uintParse (strArr [ 2 ]));					
				}
			} else {
		
				TxtItemSystemGuide itemGuide = new TxtItemSystemGuide ();
				itemGuide.name = strArr [ 0 ];
				itemGuide.systemId = uintParse(strArr[1]);
				itemGuide.itemId = new List<uint> ();
				itemGuide.itemId.Add (uintParse (strArr [ 2 ]));
				curId = itemGuide.systemId;
				cfg_itemSystemGuide [ itemGuide.systemId ] = itemGuide;
			}
			
		}
	}

	/// <summary>
	/// Keyed by day. Each day gives a VIP level, a multiple and one item with its count and color.
	/// </summary>
	private void InitMonCheckIn(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);

		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtMonCheckIn gd = new TxtMonCheckIn ();
			gd.day = uintParse(strArr[0]);
			gd.vip = uintParse(strArr[1]);
			gd.multiple = uintParse(strArr[2]);
			gd.itemId = uintParse(strArr[3]);
			gd.itemNum = uintParse(strArr[4]);
			gd.itemColor = uintParse(strArr[5]);

			cfg_monCheckInRewards [ gd.day ] = gd;
		}
	}

	/// <summary>
	/// Keyed by the month value in column 0.
	/// </summary>
	private void InitMonCheckInChange(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtMonCheckInChange gd = new TxtMonCheckInChange ();
			gd.mon = uintParse(strArr[0]);
			gd.itemId = uintParse(strArr[1]);
			gd.itemNum = uintParse(strArr[2]);

			
			cfg_monCheckInChange [ gd.mon ] = gd;
		}
	}

	private void InitDungeoHero(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		// The list is replaced, not cleared, so loading this table a second time does not append
		// duplicate entries. Only column 2 of each row is kept.
		cfg_dungeoHero = new List<uint>();
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
		
			cfg_dungeoHero.Add (uintParse(strArr[2]));
		}
	}

	/// <summary>
	/// Keyed by id, and the time is kept as text.
	/// </summary>
	private void InitNotice(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtNotice n = new TxtNotice ();
			n.id = uintParse(strArr[0]);
			n.state = uintParse(strArr[1]);
			n.time = strArr [ 2 ];
			n.title = strArr [ 3 ];
			n.name = strArr [ 4 ];
			n.desc = strArr [ 5 ];
			cfg_notice [ n.id ] = n;
		}
	}

	/// <summary>
	/// Keyed by slot.
	/// </summary>
	private void InitCheckerboard(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtCheckerboard num = new TxtCheckerboard ();
			num.slot = uintParse(strArr[0]);
			num.itemId = uintParse(strArr[1]);
			num.itemNum = uintParse(strArr[2]);
			num.itemColor = uintParse(strArr[3]);
			
			cfg_checkerboard [ num.slot ] = num;
		}
	}

	private void InitCheckerboardAngle(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtCheckerboardAngle num = new TxtCheckerboardAngle ();			
			num.id = uintParse(strArr[ 0 ]);
			num.minAngle = uintParse(strArr[ 1 ]);
			num.maxAngle = uintParse(strArr[ 2 ]);
			
			cfg_checkerboardAngle [ num.id ] = num;
		}
	}

	/// <summary>
	/// The other TxtOpenService parsers below use this same three-column layout.
	/// </summary>
	private void InitOpenSerDayPay(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOpenService num = new TxtOpenService ();			
			num.id = uintParse(strArr[0]);
			num.parameter =uintParse(strArr[1]);
			num.rewardId = uintParse(strArr[2]);
			
			cfg_open_DayPay [ num.id ] = num;
		}
	}

	private void InitOpenSerConsumeRank(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOpenService num = new TxtOpenService ();			
			num.id = uintParse(strArr[0]);
			num.parameter =uintParse(strArr[1]);
			num.rewardId = uintParse(strArr[2]);
			
			cfg_open_consumeRank [ num.id ] = num;
		}
	}

	private void InitOpenSerAddPay(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOpenService num = new TxtOpenService ();			
			num.id = uintParse(strArr[0]);
			num.parameter =uintParse(strArr[1]);
			num.rewardId = uintParse(strArr[2]);
			
			cfg_open_addPay [ num.id ] = num;
		}
	}

	private void InitLimitedLvUp(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOpenService num = new TxtOpenService ();			
			num.id = uintParse(strArr[0]);
			num.parameter =uintParse(strArr[1]);
			num.rewardId = uintParse(strArr[2]);
			
			cfg_open_limitedLvUp [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by count. magnification gets three values, from columns 2 to 4.
	/// </summary>
	private void InitCornucopia(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtCornucopia num = new TxtCornucopia ();			
			num.num = uintParse(strArr[0]);
			num.gold =uintParse(strArr[1]);
			num.magnification = new List<uint>();
			for (int j = 2; j < 5; j++) {
				num.magnification.Add (uintParse(strArr [ j ]));
			}
			num.vipLv = uintParse(strArr[5]);
			num.playerLv = uintParse(strArr[6]);
			
			cfg_open_cornucopia [ num.num ] = num;
		}
	}

	private void InitLoopPay(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOpenService num = new TxtOpenService ();			
			num.id = uintParse(strArr[0]);
			num.parameter =uintParse(strArr[1]);
			num.rewardId = uintParse(strArr[2]);
			
			cfg_open_loopPay [ num.id ] = num;
		}
	}

	/// <summary>
	/// Column 3 is skipped, as in InitLuckyRoller.
	/// </summary>
	private void InitGoldRoller(string txt){
		List<string[]> data = ToolCSV.ReadTXT(txt);
		
		for (int i = 0; i < data.Count; i++)
		{
			//变量
			string[] strArr = data[i];
			TxtLuckyRoller tr = new TxtLuckyRoller();
			tr.id = uintParse(strArr[0]);
			tr.itemId = uintParse(strArr[1]);
			tr.itemNum = uintParse(strArr[2]);
			tr.minAngle = floatParse(strArr[4]);
			tr.maxAngle = floatParse(strArr[5]);
			
			cfg_open_goldRoller[tr.id] = tr;
		}
	}

	/// <summary>
	/// Keyed by id. Each grow-up entry gives a level and one item.
	/// </summary>
	private void InitGrowUp(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtGrowUp num = new TxtGrowUp ();			
			num.id = uintParse(strArr[0]);
			num.lv = uintParse(strArr[1]);
			num.itemId = uintParse(strArr[2]);
			num.itemNum = uintParse(strArr[3]);
			
			cfg_growUp [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by day.
	/// </summary>
	private void InitCtsConsume(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtCtsConsume num = new TxtCtsConsume ();			
			num.day = uintParse(strArr[0]);
			num.num = uintParse(strArr[1]);
			
			cfg_open_ctsConsume [ num.day ] = num;
		}
	}

	/// <summary>
	/// Keyed by id.
	/// </summary>
	private void InitCtsConsumeReward(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtCtsConsumeReward num = new TxtCtsConsumeReward ();			
			num.id = uintParse(strArr[0]);
			num.itemId = uintParse(strArr[1]);
			num.itemNum = uintParse(strArr[2]);
			
			cfg_open_ctsConsumeReward [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by id. bef and aft are stored as the raw strings.
	/// </summary>
	private void InitNoShowString(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtNoShowString num = new TxtNoShowString ();			
			num.id = uintParse(strArr[0]);
			num.bef = strArr[1];
			num.aft = strArr[2];
			
			cfg_noShowString [ num.id ] = num;
		}
	}

	private void InitDayGoldNum(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtOpenService num = new TxtOpenService ();			
			num.id = uintParse(strArr[0]);
			num.parameter =uintParse(strArr[1]);
			num.rewardId = uintParse(strArr[2]);
			
			cfg_open_dayGoldNum [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by signed id, with the Chinese and English text from columns 1 and 2.
	/// </summary>
	private void InitLoadTxt(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtUIText num = new TxtUIText ();			
			num.id = int.Parse(strArr[0]);
			num.china = strArr[1];
			num.english = strArr[2];
			
			cfg_uiText [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by id, and nextId links to the following expedition entry.
	/// </summary>
	private void InitExpeditionData(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtExpeditionData num = new TxtExpeditionData ();			
			num.id = uintParse(strArr[0]);
			num.name = strArr[1];
			num.nextId = uintParse(strArr[2]);
			num.icon = strArr[3];

			cfg_expeditionData [ num.id ] = num;
		}
	}

	private void InitExpeditionPosData(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtExpeditionPosData num = new TxtExpeditionPosData ();			
			num.id = uintParse(strArr[0]);
			num.name = strArr[1];
			num.groupId = uintParse(strArr[2]);
			num.eventType = uintParse(strArr[3]);
			num.eventValue = uintParse(strArr[4]);
			num.points = new List<TxtExpeditionPoint>();
			// Each of the four route groups uses four columns: id, condition, value, description.
			// A group is added only when its route id is non-zero, so points holds zero to four
			// entries in column order.
			if(uintParse(strArr[5]) != 0){
				TxtExpeditionPoint point = new TxtExpeditionPoint();
				point.posId = uintParse(strArr[5]);		//路线关卡id
				point.condition = uintParse(strArr[6]);	//路线状态
				point.conditionValue = uintParse(strArr[7]);//阵容id
				point.desc = strArr[8];					//描述
				num.points.Add(point);
			}
			if(uintParse(strArr[9]) != 0){
				TxtExpeditionPoint point = new TxtExpeditionPoint();
				point.posId = uintParse(strArr[9]);
				point.condition = uintParse(strArr[10]);
				point.conditionValue = uintParse(strArr[11]);
				point.desc = strArr[12];
				num.points.Add(point);
			}
			if(uintParse(strArr[13]) != 0){
				TxtExpeditionPoint point = new TxtExpeditionPoint();
				point.posId = uintParse(strArr[13]);
				point.condition = uintParse(strArr[14]);
				point.conditionValue = uintParse(strArr[15]);
				point.desc = strArr[16];
				num.points.Add(point);
			}
			if(uintParse(strArr[17]) != 0){
				TxtExpeditionPoint point = new TxtExpeditionPoint();
				point.posId = uintParse(strArr[17]);
				point.condition = uintParse(strArr[18]);
				point.conditionValue = uintParse(strArr[19]);
				point.desc = strArr[20];
				num.points.Add(point);
			}
			num.mosterId = new List<uint>();
			// Columns 21 to 23 always add three monster ids, with 0 for blanks.
			for (int j = 21; j <= 23; j++) {
				num.mosterId.Add (uintParse(strArr[j]));
			}
			num.fixRewardsId = uintParse(strArr[24]);
			num.rewardsId = uintParse(strArr[25]);
			// The position cell is "x#y". An empty cell gives Vector2.zero. A non-empty cell with
			// no '#' throws, because str[1] is read.
			if(strArr[26] != string.Empty){
				string[] str = strArr[26].Split('#');
				num.pos = new Vector2 ((float)floatParse (str [ 0 ]), (float)floatParse (str [ 1 ]));	
			}else{
				num.pos =  Vector2.zero;
			}
			// Column 27 is the last one read, so each row needs 28 cells.
			num.sceneMap = uintParse(strArr[27]);

			cfg_expeditionPosData [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by id, with the group, next id and opening level.
	/// </summary>
	private void InitExpeditionSection(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtExpeditionSection num = new TxtExpeditionSection ();			
			num.id = uintParse(strArr[0]);
			num.name = strArr[1];
			num.groupId = uintParse(strArr[2]);
			num.nextId = uintParse(strArr[3]);
			num.openLv = uintParse(strArr[4]);

			cfg_expeditionSection [ num.id ] = num;
		}
	}

	/// <summary>
	/// Keyed by level, with four float stat values followed by exp, silver and gold amounts.
	/// </summary>
	private void InitFormatIntensify(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtFormatIntensify num = new TxtFormatIntensify ();			
			num.lv = uintParse(strArr[0]);
			num.con = floatParse(strArr[1]);
			num.attack = floatParse(strArr[2]);
			num.def = floatParse(strArr[3]);
			num.maf = floatParse(strArr[4]);
			num.exp = uintParse(strArr[5]);
			num.needSliver = uintParse(strArr[6]);
			num.needGlod = uintParse(strArr[7]);

			cfg_formatIntensify [ num.lv ] = num;
		}
	}

	/// <summary>
	/// Keyed by slot.
	/// </summary>
	private void InitExpeditionCureSlotOpen(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtExpeditionCureSlotOpen num = new TxtExpeditionCureSlotOpen ();			
			num.slot = uintParse(strArr[0]);
			num.itemType = uintParse(strArr[1]);
			num.value = uintParse(strArr[2]);

			cfg_expeditionCureSlotOpen [ num.slot ] = num;
		}
	}

	/// <summary>
	/// Keyed by id, and both price columns are stored.
	/// </summary>
	private void InitGentryShop(string txt){
		List<string[]> data = ToolCSV.ReadTXT (txt);
		
		for (int i = 0; i < data.Count; i++) {
			//变量
			string[] strArr = data [ i ];
			TxtGentryShop num = new TxtGentryShop ();
			num.id = uintParse(strArr[0]);
			num.icon = strArr[1];
			num.itemReward = uintParse(strArr[2]);
			num.prices = uintParse(strArr[3]);
			num.curPrices = uintParse(strArr[4]);
			num.vipLv = uintParse(strArr[5]);
			num.desc = strArr[6];

			cfg_gentryShop [ num.id ] = num;
		}
	}
	#region==================get=========================
	/// <summary>
	/// If the id is missing, the first hero in the dictionary's enumeration order is returned
	/// instead. Only an empty table reaches cfg_hero[0], which throws KeyNotFoundException unless
	/// key 0 exists.
	/// </summary>
	public static Hero Getcfg_heros(uint id)
	{
		if (cfg_hero.ContainsKey (id)) {
			return cfg_hero [ id ];
		}
		foreach (Hero temp in cfg_hero.Values) {
			return temp;
		}
		return cfg_hero [ 0 ];
	}
	/// <summary>
	/// Returns null for a missing id, with no fallback.
	/// </summary>
	public static Hero Getcfg_heros2(uint id)
	{
		if (cfg_hero.ContainsKey (id)) {
			return cfg_hero [ id ];
		}
		return null;
	}
	/// <summary>
	/// Fallback rule as in Getcfg_heros: the first stored section, or a lookup of key 0 when the
	/// table is empty.
	/// </summary>
	public static FB_Section Getcfg_section(uint id)
	{
		if (cfg_FB_Section.ContainsKey(id))
		{
			return cfg_FB_Section[id];
		}
		foreach (FB_Section temp in cfg_FB_Section.Values) {
			return temp;
		}
		return cfg_FB_Section [ 0 ];
	}

	/// <summary>
	/// Fallback rule as in Getcfg_heros.
	/// </summary>
	public static MonsterTeam Getcfg_monsterteam(uint id)
	{
		if (cfg_MonsterTeam.ContainsKey(id))
		{
			return cfg_MonsterTeam[id];
		}
		foreach (MonsterTeam temp in cfg_MonsterTeam.Values) {
			return temp;
		}
		return cfg_MonsterTeam [ 0 ];
	}

	/// <summary>
	/// Fallback rule as in Getcfg_heros.
	/// </summary>
	public static Monster Getcfg_moster(uint id)
	{
		if (cfg_Monster.ContainsKey(id))
		{
			return cfg_Monster[id];
		}
		foreach (Monster temp in cfg_Monster.Values) {
			return temp;
		}
		return cfg_Monster [ 0 ];
	}
	/// <summary>
	/// Fallback rule as in Getcfg_heros. No shown loader fills cfg_MonsterPower, so a key lookup
	/// reaches the key 0 lookup.
	/// </summary>
	public static MonsterPower Getcfg_monsterfower(uint id)
	{
		if (cfg_MonsterPower.ContainsKey(id))
		{
			return cfg_MonsterPower[id];
		}
		foreach (MonsterPower temp in cfg_MonsterPower.Values) {
			return temp;
		}
		return cfg_MonsterPower [ 0 ];
	}

	/// <summary>
	/// Fallback rule as in Getcfg_heros.
	/// </summary>
	public static HeroSkill Getcfg_heroskill(uint id)
	{
		if (cfg_HeroSkill.ContainsKey(id))
		{
			return cfg_HeroSkill[id];
		}
		foreach (HeroSkill temp in cfg_HeroSkill.Values) {
			return temp;
		}
		return cfg_HeroSkill [ 0 ];

	}

	/// <summary>
	/// The buff table uses int keys, and a missing id gives null.
	/// </summary>
	public static HeroBuff Getcfg_herobuff(int id)
	{
		if (cfg_HeroBuff.ContainsKey(id))
		{
			return cfg_HeroBuff[id];
		}
		return null;

	}

	/// <summary>
	/// Fallback rule as in Getcfg_heros.
	/// </summary>
	public static TxtEff Getcfg_TxtEff(uint id)
	{
		if (cfg_TxtEff.ContainsKey(id))
		{
			return cfg_TxtEff[id];
		}
		foreach (TxtEff temp in cfg_TxtEff.Values) {
			return temp;
		}
		return cfg_TxtEff [ 0 ];
	}

	/// <summary>
	/// No log and no fallback: a missing rune id gives null.
	/// </summary>
	public static TxtRuneSkill Getcfg_runeSkill (uint id)
	{
		if (cfg_runeSkill.ContainsKey(id))
		{
			return cfg_runeSkill[id];
		}
		
		return null;
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static TxtCityMap Getcfg_CityMap (uint id)
	{
		if (cfg_CityMap.ContainsKey(id))
		{
			return cfg_CityMap[id];
		}
		
		return null;
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static SceneMap  Getcfg_SceneMap(uint id){
		if(cfg_SceneMap.ContainsKey(id)){
			return cfg_SceneMap[id];
		}
		return null;
	}

	/// <summary>
	/// Fallback rule as in Getcfg_heros.
	/// </summary>
	public static TxtRuneAI GetRuneAI(uint id)
	{
		if (cfg_RuneAI.ContainsKey(id))
		{
			return cfg_RuneAI[id];
		}
		foreach (TxtRuneAI temp in cfg_RuneAI.Values) {
			return temp;
		}
		return cfg_RuneAI [ 0 ];
	}



	/// <summary>
	/// A missing id is logged as an error and returns null, so callers must handle null.
	/// </summary>
	public static ItemDateTxt GetItemData(uint id)
	{
		if (cfg_ItemData.ContainsKey(id))
		{
			return cfg_ItemData[id];
		}
		Debuger.LogError("找不到cfg_ItemData ID=" + id);
		return null;
	}

	/// <summary>
	/// A missing id gives the first icon, or null when the table is empty.
	/// </summary>
	public static TxtHeadIcon GetHeadIcon(uint id)
	{
		if (cfg_headIcon.ContainsKey(id))
		{
			return cfg_headIcon[id];
		}
		foreach (TxtHeadIcon temp in cfg_headIcon.Values) {
			return temp;
		}
		return null;
	}

	/// <summary>
	/// A missing id is logged, then falls back to the first dialogue, or null when the table is
	/// empty.
	/// </summary>
	public static TxtDialogue GetTxtDialoguide(uint id)
	{
		if (cfg_dialogue.ContainsKey(id))
		{
			return cfg_dialogue[id];
		}
		Debuger.LogError("找不到cfg_dialogue ID=" + id);
		foreach (TxtDialogue temp in cfg_dialogue.Values) {
			return temp;
		}
		return null;
	}

	/// <summary>
	/// A missing id is logged, then falls back to the first entry. An empty table reaches the key 0
	/// lookup.
	/// </summary>
	public static TxtResolve GetTxtResolve(uint id)
	{
		if (cfg_resolve.ContainsKey(id))
		{
			return cfg_resolve[id];
		}
		Debuger.LogError("找不到cfg_resolve ID=" + id);
		foreach (TxtResolve temp in cfg_resolve.Values) {
			return temp;
		}
		return cfg_resolve [ 0 ];
	}

	/// <summary>
	/// A missing id is logged, then falls back to the first gift, or null when the table is empty.
	/// </summary>
	public static TxtGift GetTxtGift(int id)
	{
		if (cfg_Gift.ContainsKey(id))
		{
			return cfg_Gift[id];
		}
		Debuger.LogError("找不到cfg_Gift ID=" + id);
		foreach (TxtGift temp in cfg_Gift.Values) {
			return temp;
		}
		return null;
	}

	/// <summary>
	/// A missing id is logged, then falls back to the first reward group, or null when the table is
	/// empty.
	/// </summary>
	public static TxtFB_Reward Getcfg_Reward(uint id)
	{
		if (cfg_Reward.ContainsKey(id))
		{
			return cfg_Reward[id];
		}
		Debuger.LogError("找不到TxtFB_Reward ID=" + id);
		foreach (TxtFB_Reward temp in cfg_Reward.Values) {
			return temp;
		}
		return null;
	}
	/// <summary>
	/// Returns null for an unknown id, with no log.
	/// </summary>
	public static TxtGiftlist Getcfg_Giftlist(uint id)
	{
		if (cfg_Giftlist.ContainsKey(id))
		{
			return cfg_Giftlist[id];
		}
		return null;
	}

	/// <summary>
	/// Returns null for an unknown parameter name.
	/// </summary>
	public static string Getcfg_LocalData(string str)
	{
		if (cfg_LocalData.ContainsKey(str))
		{
			return cfg_LocalData[str];
		}
		
		//默认
		return null;
	}
	#endregion

	void ASCData_Weapon()
	{
	}

    #region 数值结构体　数值管理数据
    /// <summary>
    /// One record type serves every item table. Each parser fills only the fields its columns
    /// cover, so a virtual item has no Stype or stats, and no parser here sets Ssstype, Sssstype,
    /// DropLv or ReferLv.
    /// </summary>
    public class ItemDateTxt
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint ID;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 图标
        /// </summary>
        public string Icon;
        /// <summary>
        /// 大分类
        /// </summary>
        public uint Ssstype;
        /// <summary>
        /// 中分类
        /// </summary>
        public uint Sssstype;
        /// <summary>
        /// 小分类
        /// </summary>
        public uint Type;
        /// <summary>
        /// 类别
        /// </summary>
        public uint Stype;
		//装备区分部位：1头盔2衣服3裤子4鞋5手镯
        public uint Sstype;

        /// <summary>
        /// 数值
        /// </summary>
        public uint Value;
        /// <summary>
        /// 颜色
        /// </summary>
        public uint Color;
        /// <summary>
        /// 品质
        /// </summary>
        public uint Quality;
        /// <summary>
        /// 等级
        /// </summary>
        public uint Lv;
        /// <summary>
        /// 叠加
        /// </summary>
        public uint Overlap;

        /// <summary>
        /// Combat stats from columns 13 to 23. Only equipment and gem rows fill them.
        /// </summary>
        public uint Con;
        public uint Attack;
        public uint Phydef;
        public float Magdef;
        public uint Hit;
        public uint Rat;
        public uint Cri;
        public uint Criadd;
        public uint Res;
        public uint Blo;
        public uint Pen;
        /// <summary>
        /// 强化比率
        /// </summary>   
        public float Strent;

        /// <summary>
        /// 售价
        /// </summary>
        public uint SalePrice;
		//描述
		public string desc;

        /// <summary>
        /// 兑换需求材料数量
        /// </summary>
        public uint  composeValue;        
		/// <summary>
		/// 兑换
		/// </summary>
        public uint  compose;
        /// <summary>
        /// 兑换金钱
        /// </summary>
        public uint    composeMoney;
	
		/// <summary>
		/// 道具掉落等级阈值
		/// </summary>
		public uint DropLv;

		/// <summary>
		/// 装备参考强化等级
		/// </summary>
		public uint ReferLv;
		/// <summary>
		/// 关联类型 64英雄 65装备
		/// </summary>
        public uint LinkType;
		/// <summary>
		/// Filled from the link cell. The first ':' part sets LinkType and the remaining parts are
		/// the linked ids. For example, "64:101:102" gives type 64 and links [101, 102].
		/// </summary>
		public List<uint> Link=new List<uint>();

        /// <summary>
        /// 功能
        /// </summary>
        public string function;
		/// <summary>
		/// 装备兑换
		/// </summary>
		public uint evolveId;
		/// <summary>
		/// 装备兑换物品
		/// </summary>
		public List<TxtItem> evolveItem=new List<TxtItem>();
		/// <summary>
		/// 兑换装备需求等级
		/// </summary>
		public uint evolveLv;
        /// <summary>
        /// 是否存在碎片图标
        /// </summary>
        public uint hasDebrisIcon;
    }

    /// <summary>
    /// An item id and count pair, used for evolve materials and online rewards.
    /// </summary>
    public class TxtItem
    {
        public uint itemId;
        public uint itemNum;
    }
    /// <summary>
    /// 存储提示提示　
    /// </summary>
    public class UIBoxTips
    {
        /// <summary>
        /// 提示ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 提示标题中文
        /// </summary>
        public string cntitle;
        /// <summary>
        /// 提示内容中文
        /// </summary>
        public string cncontent;
        /// <summary>
        /// 提示标题英文
        /// </summary>
        public string entitle;
        /// <summary>
        /// 提示内容英文
        /// </summary>
        public string encontent;
    }
    /// <summary>
    /// Filled by InitHero from up to 50 columns. setting is not read from the table.
    /// </summary>
    public class Hero
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        ///性别   
        /// </summary>  
        public uint sex;
        /// <summary> 
        /// 类别　战士　弓箭手　魔法师　
        /// </summary>
        public uint type;
        /// <summary>
        /// 品质
        /// </summary>
        public uint quality;
        /// <summary>
        /// 颜色 蓝　紫　橙
        /// </summary>
        public uint color;
        /// <summary>
        /// 阵营
        /// </summary>
        public uint camp;
        /// <summary>
        /// 定位
        /// </summary>
        public uint stype;
        /// <summary>
        /// 队长
        /// </summary>
        public uint leader;
        /// <summary>
        /// 力量
        /// </summary>   
        public float str;
        /// <summary>
        /// 敏捷
        /// </summary>
        public float dex;
        /// <summary>
        /// 魔力
        /// </summary>
        public float inte;
        /// <summary>
        /// Con体魄
        /// </summary>
        public float con;
        /// <summary>
        /// 攻
        /// </summary>
        public float attack;
        /// <summary>
        /// 物防
        /// </summary>
        public float phydef;
        /// <summary>
        /// 法防
        /// </summary>
        public float magdef;
        /// <summary>
        /// 命中
        /// </summary>
        public float hit;
        /// <summary>
        /// 回避
        /// </summary>
        public float rat;
        /// <summary>
        /// 暴击
        /// </summary>
        public float cri;
        /// <summary>
        /// 防暴
        /// </summary>
        public float criadd;
        /// <summary>
        /// 抵抗
        /// </summary>
        public float res;
        /// <summary>
        /// 伤害加成
        /// </summary>
        public float blo;
        /// <summary>
        /// 无视伤害减免
        /// </summary>
        public float pen;
        /// <summary>
        /// 特色
        /// </summary>
        public string feature;
        /// <summary>
        /// 头像
        /// </summary>
        public string card;
        /// <summary>
        /// icon
        /// </summary>
        public string icon;
        /// <summary>
        /// 立绘
        /// </summary>
        public string bg;
        /// <summary>
        /// 模型设置
        /// </summary>
        public string setting;
        /// <summary>
        /// 攻击类型
        /// </summary>
        public uint AttackType;
        /// <summary>
        /// 技能组
        /// </summary>
        public uint id_Skill;
        /// <summary>
        /// 普通攻击技能组
        /// </summary>
        public uint id_Pugong;
        /// <summary>
        /// Growth values from columns 30 to 36, parsed strictly.
        /// </summary>
        public float addStr;
        public float addDex;
        public float addInt;
        public float addCon;
        public float addAttack;
        public float addPhydef;
        public float addMagdef;
        public string shouji_soundname;
        public string about;

		public string sound_Dead;

		//进阶相关
		public uint advanced_Lv;
		public uint advanced_money;
		/// <summary>
		/// Holds three entries after InitHero, one per material pair.
		/// </summary>
		public List<TxtAdvanced_item> advanced_items=new List<TxtAdvanced_item>();

		//红颜秘录奖励ID
		public uint Gift;

		public Vector3 pos;
		public Vector3 scale;
    }

	/// <summary>
	/// 进阶材料
	/// </summary>
	public class TxtAdvanced_item{
		public uint itemId;
		public uint itemNum;
	}

    /// <summary>
    /// Filled by OnMonster from 46 columns.
    /// </summary>
    public class Monster
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 类别　战士　弓箭手　魔法师　
        /// </summary>
        public uint attype;
        /// <summary>
        /// 类别　BOSS　　
        /// </summary>
        public uint type;

        /// <summary>
        /// 头像
        /// </summary>
        public string card;
        /// <summary>
        /// 语音
        /// </summary>
        public string shoji_sounname;
        /// <summary>
        /// 立绘朝向
        /// </summary>
        public uint Aspect;

        /// <summary>
        /// Con体魄
        /// </summary>
        public float con;
        /// <summary>
        /// Conlv
        /// </summary>
        public float conlv;
        /// <summary>
        /// 攻
        /// </summary>
        public float attack;
        /// <summary>
        /// 攻Attacklv
        /// </summary>
        public float attacklv;
        /// <summary>
        /// 物防
        /// </summary>
        public float phydef;
        /// <summary>
        /// 物防
        /// </summary>
        public float phydeflv;
        /// <summary>
        /// 法防
        /// </summary>
        public float magdef;
        /// <summary>
        /// 法防
        /// </summary>
        public float magdeflv;
        /// <summary>
        /// 命中
        /// </summary>
        public float hit;
        /// <summary>
        /// 命中
        /// </summary>
        public float hitlv;
        /// <summary>
        /// 回避
        /// </summary>
        public float rat;
        /// <summary>
        /// 回避
        /// </summary>
        public float ratlv;
        /// <summary>
        /// 暴击
        /// </summary>
        public float cri;
        /// <summary>
        /// 暴击
        /// </summary>
        public float crilv;
        /// <summary>
        /// 防暴
        /// </summary>
        public float criadd;
        /// <summary>
        /// 防暴
        /// </summary>
        public float criaddlv;
        /// <summary>
        /// 抵抗
        /// </summary>
        public float res;
        /// <summary>
        /// 抵抗
        /// </summary>
        public float reslv;
        /// <summary>
        /// 伤害加成
        /// </summary>
        public float blo;
        /// <summary>
        /// 伤害加成
        /// </summary>
        public float blolv;
        /// <summary>
        /// 无视伤害减免
        /// </summary>
        public float pen;
        /// <summary>
        /// 无视伤害减免
        /// </summary>
        public float penlv;

        /// <summary>
        /// Columns 31 to 40, read as floats.
        /// </summary>
        public float puminboss;
        public float pumaxboss;
        public float jyboss;
        public float jyminboss;
        public float jymaxboss;
        public float tsboss1;
        public float tsboss2;
        public float tsboss3;
        public float tsboss4;
        public float tsboss5;

        public uint skill;
        public uint pugong;
		public string icon;
        public uint color;

		//资料库Id
		public uint Gift;
		//敌人死亡声音文件名
		public string sound_Dead;
		public uint modesize;
    }

    /// <summary>
    /// One slot of a monster team or city-map team. Id 0 with type 0 marks an empty slot.
    /// </summary>
    public class Team
    {
        public uint id;
        public uint type;
    }

    public class MonsterTeam
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// 队伍
        /// </summary>
        public List<ConfigsData.Team> team;
        public uint leader;
        public float lv;
    }

    public class MonsterPower
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 类型
        /// </summary>
        public uint type;
        public uint con;
        public uint attack;
        public uint phydef;
        public uint magdef;
        public uint hit;
        public uint rat;
        public uint cri;
        public uint criadd;
        public uint res;
        public uint blo;
        public uint pen;
    }

    /// <summary>
    /// 英雄定位定位
    /// </summary>
    public class Stype
    {
        /// <summary>
        /// Filled by initStype.
        /// </summary>
        public uint stype;
        public float con;
        public float attack;
        public float phydef;
        public float magdef;
    }

    public class Quality
    {
        public uint quality;
        public float LvAdd;
    }

    /// <summary>
    /// The key of cfg_Exp is lv.
    /// </summary>
    public class Exp
    {
        public uint lv;
        public uint playerExp;
        public uint heroExp;
        public uint maxPower;
		public float treeExp;
		public uint treeMinSilver;
		public uint treeMaxSilver;
    }
    #endregion


    #region 关卡相关数值结构体

    /// <summary>
    /// 副本大关卡
    /// </summary>
    public class FB_Chapter
    {
        /// <summary>
        /// ID  改对应章节数量 章节页面对应倍率添加 章节页面奖励
        /// </summary>
        public uint id_max_cat;
        /// <summary>
        /// 名称
        /// </summary>
        public string name;
        /// <summary>
        /// ID 起始小关卡
        /// </summary>
        public uint id_min_begin;
        /// <summary>
        /// 组内小关数量
        /// </summary>
        public uint section_num;
        /// <summary>
        /// 章节背景图标
        /// </summary>
        public string card;
        /// <summary>
        /// Rewards10 奖励ID
        /// </summary>
        public uint rewards10;
        /// <summary>
        /// 章节开启条件
        /// </summary>
        public uint demand10;
        /// <summary>
        /// 经验添加奖励对应的奖励ID
        /// </summary>
        public uint rewards20;
        /// <summary>
        /// 大章节经验添加对应的奖励开启条件
        /// </summary>
        public uint demand20;
        /// <summary>
        /// 银币添加奖励对应的奖励ID
        /// </summary>
        public uint rewards30;
        /// <summary>
        /// 银币添加对应的奖励开启条件
        /// </summary>
        public uint demand30;
        /// <summary>
        /// 1种族 2 龙 3鬼 4 人 5仙
        /// </summary>
        public uint type;
        /// <summary>
        /// Columns 12 and 13 of the chapter table.
        /// </summary>
        public uint nextChaperId;
        public uint openLv;

		public uint group;
		public string icon;
		/// <summary>
		/// Set from the "x#y" cell with z 0, or set to the origin when the cell does not split into
		/// two parts.
		/// </summary>
		public Vector3 pos;
		public string lvDesc;
    }
    /// <summary>
    /// 副本小关卡
    /// </summary>
    public class FB_Section
    {
        /// <summary>
        /// 关卡数字id
        /// </summary>
        public uint id;
        /// <summary>
        /// 场景名称
        /// </summary>
        public string name;
        /// <summary>
        /// 背景图标
        /// </summary>
        public string card;
        /// <summary>
        /// 大关卡
        /// </summary>
        public uint id_Chapter;
        /// <summary>
        /// 关卡挑战次数
        /// </summary>
        public uint challenge_num;
        /// <summary>
        /// 打过多少次开启下一关
        /// </summary>
        public uint war_num;
        /// <summary>
        /// 战斗的内容
        /// </summary>
        public List<uint> MonsterTeam = new List<uint>();
        /// <summary>
        /// 固定奖励ID
        /// </summary>
        public uint fixRewards;
        /// <summary>
        /// 随机奖励ID
        /// </summary>
        public uint ranReward;
		/// <summary>
		/// Columns 11 to 14 of the section table.
		/// </summary>
		public uint power;
        public uint limitValue;
        public uint nextSection;
        public uint sectionLv;
        /// <summary>
        /// 房间中对应的内容
        /// </summary>
        public string FB_Scene;
        /// <summary>
        /// 对白列表
        /// </summary>
        public List<uint> DDialogue;

        /// <summary>
        /// 场景ID
        /// </summary>
        public uint SceneID;
    }

    /// <summary>
    /// 对白
    /// </summary>
    public class TxtDialogue
    {
        /// <summary>
        /// The key in cfg_dialogue.
        /// </summary>
        public uint ID;

        /// <summary>
        /// 角色ID 第一个
        /// </summary>
        public uint Car_ID;
        /// <summary>
        /// Not read by InitDialogue, so these stay null.
        /// </summary>
        public string Car_name;
        public string Hero_name;

        /// <summary>
        /// 朝向
        /// </summary>
        public uint Aspect;

        /// <summary>
        /// 时间
        /// </summary>
        public uint PlayTime;
        /// <summary>
        /// 顺序
        /// </summary>
        public uint Wavenumber;
        /// <summary>
        /// 内容
        /// </summary>
        public string Dialoguebase;
    }

    #endregion

    #region 技能相关数值结构体
    /// <summary>
    /// 技能数值结构体
    /// </summary>
    public class HeroSkill
    {
        /// <summary>
        /// 技能ID
        /// </summary>
        public uint id;
        /// <summary>
        /// 技能名称
        /// </summary>
        public string name;
        /// <summary>
        /// 技能说明
        /// </summary>
        public string shuoming;
        /// <summary>
        /// 技能类型1  物理 魔法 治疗
        /// </summary>
        public uint type1;
        /// <summary>
        /// 技能类型二级 技能
        /// </summary>
        public uint type2;
        /// <summary>
        /// 1自己 2保方队友 3敌人 4敌方横 5全体
        /// </summary>
        public uint target;
        /// <summary>
        /// Column 6 of the skill table.
        /// </summary>
        public uint pos;
        /// <summary>
        /// 1随机 2根据为职
        /// </summary>
        public uint target_num;
        public uint target_term;
        /// <summary>
        /// 伤害倍率
        /// </summary>
        public uint harmratio;
        /// <summary>
        /// 伤害数值
        /// </summary>
        public uint harm_num;
        /// <summary>
        /// 用于区分是为主动技能还是近战远程
        /// </summary>
        public uint AttackType;
        public uint doublehit;
        /// <summary>
        /// 消耗数值
        /// </summary>
        public uint consume_num;
        /// <summary>
        /// 消耗类型
        /// </summary>
        public uint consume_type;
        /// <summary>
        /// 技能特效
        /// </summary>
        public uint eff_id;
        /// <summary>
        /// 技能音效
        /// </summary>
        public string skill_Sound;
        /// <summary>
        /// 结算音效
        /// </summary>
        public string skill_end;
        /// <summary>
        /// buff
        /// </summary>
        public uint buff01;
        public uint buff02;
        public uint buff03;
        public float initEff;
        /// <summary>
        /// 爆炸伤害时震动
        /// </summary>
        public uint isshake;
			/// <summary>
			/// 使用ID
			/// </summary>
        public uint IS_useID;
    }

    /// <summary>
    /// All numeric fields are int because OnHeroBuff parses every numeric column with intParse.
    /// </summary>
    public class HeroBuff
    {
        public int id;
        public string name;
        public string shuoming;
        public int type;
        public int target;
        public int pos;
        public int target_num;
        public int target_term;
        public int probability;
        public int balance;
        /// <summary>
        /// 伤害倍率
        /// </summary>
        public int harmratio;
        /// <summary>
        /// 伤害数值
        /// </summary>
        public int harm_num;
        public int bout;
        public string buffeff;
        public int addres;
        public int result;
        public int redbout;
        public int sup;
        public int gongshi;
        public int shixue;
        public int chufacishu;
        public int lv;
    }


    /// <summary>
    /// Filled by OnTxtEff. playtime and initEff are floats, and the rest are whole numbers.
    /// </summary>
    public class TxtEff
    {
        public uint id;
        public string name;
        public uint movetype;
        public uint shake;
        public float playtime;
        public uint creattype;
        public uint isaattack;
        public uint nextid;
        public uint isWeapon;
        public uint isRot;
        public uint num;
        public float initEff;
    }

    /// <summary>
    /// 英雄觉醒材料
    /// </summary>
    public class HeroAwakeItem
    {
        public uint lv;
        public uint item1;
        public uint item2;
        public uint item3;
        public uint item4;
        public uint item5;
        public uint item6;
        public uint item7;
        public uint item8;
        public uint item9;
    }

    /// <summary>
    /// Holds boss stats in TxtBossData, where its id is not set.
    /// </summary>
    public class TxtProperty
    {
        public uint id;
        public uint con;
        public uint attack;
        public uint phydef;
        public uint magdef;
        public uint hit;
        public uint rat;
        public uint cri;
        public uint criadd;
        public uint res;
        public uint blo;
        public uint pen;
    }

    /// <summary>
    /// 阵容英雄属性
    /// </summary>
    public class TxtHeroFight
    {
        public uint slot;
        public Msg.Hero hero;
        public float con;
        public float attack;
        public float phydef;
        public float magdef;
        public float hit;
        public float rat;
        public float cri;
        public float criadd;
        public float res;
        public float blo;
        public float pen;
        public float fightCapability;
    }

    /// <summary>
    /// 装备
    /// </summary>
    public class TxtEqData
    {
        public uint slot;
        public uint heroCid;
        public uint leader;
        public float con;
        public float attack;
        public float phydef;
        public float magdef;
        public float hit;
        public float rat;
        public float cri;
        public float criadd;
        public float res;
        public float blo;
        public float pen;
        public float fightCapability;
    }

    /// <summary>
    /// 觉醒
    /// </summary>
    public class TxtHeroAwake
    {
        public uint lv;
        public TxtProperty str;
        public TxtProperty dex;
        public TxtProperty inte;

    }

    /// <summary>
    /// 阵容界面
    /// </summary>
    public class TxtFormation
    {
        /// <summary>
        ///阵容数 
        /// </summary>
        public uint num;
        /// <summary>
        ///开启等级 
        /// </summary>
        public uint minLv;
    }

    /// <summary>
    /// 装备强化消耗数值
    /// </summary>
    public class TxtSlotIntensify
    {
        /// <summary>
        /// 强化等级
        /// </summary>
        public uint lv;
        public uint color1;
        public uint color2;
        public uint color3;
        public uint color4;
        public uint color5;
    }

	public class TxtShopData
	{
		/// <summary>
		/// 消息ID
		/// </summary>
		public uint no;
		/// <summary>
		/// 商店页签类型
		/// </summary>
		public uint shopType;
		/// <summary>
		/// 物品ID
		/// </summary>
		public uint itemId;
		/// <summary>
		/// 购买货币类型
		/// </summary>
		public uint moneyType;
		/// <summary>
		/// 购买数量
		/// </summary>
		public uint moneyValue;
		/// <summary>
		/// 购入物品价格
		/// </summary>
		public uint itemValue;
		/// <summary>
		/// 开启等级要求
		/// </summary>
		public uint needLv;
		/// <summary>
		///	VIP等级需求
		/// </summary>
		public uint needVip;
	}
	public class TxtShopFresh
	{
		/// <summary>
		/// 刷新次序
		/// </summary>
		public uint times;
		/// <summary>
		/// 银币刷新费用
		/// </summary>
		public uint silverShop;
		/// <summary>
		/// 金币刷新费用
		/// </summary>
		public uint goldShop;
	}

	/// <summary>
	/// id and type come from the group's first row. rewards collects that row and every
	/// continuation row after it.
	/// </summary>
	public class TxtFB_Reward
	{
		public uint id;
		public uint type;
		public List<TxtReward> rewards = new List<TxtReward>();
	}

	/// <summary>
	/// One reward line, taken from columns 2 to 4 and 6 to 11 of a reward table.
	/// </summary>
	public class TxtReward
	{
		public uint itemId;
		/// <summary>
		/// 物品类型0道具，1装备，2英雄，3宝石...
		/// </summary>
		public uint itemType;
		/// <summary>
		/// 物品数量，或者已拥有ID
		/// </summary>
		public uint num;
		/// <summary>
		/// 加成类型
		/// </summary>
		public uint addType;
		/// <summary>
		/// 加成量
		/// </summary>
		public uint addFactor;
		/// <summary>
		/// 是否广播
		/// </summary>
		public uint broadcast;
		/// <summary>
		/// 是否使用英雄孔位
		/// </summary>
		public uint showSlot;
		/// <summary>
		/// 队伍奖励
		/// </summary>
		public uint teamReward;
		/// <summary>
		/// 描述
		/// </summary>
		public string desc;
	}

	/// <summary>
	/// 技能名刻
	/// </summary>
	public class TxtRuneSkill
	{
		public uint runeId;
		public string name;
		public uint openLv;
		public uint type;
		public uint lv;
		public string desc;
		public string icon;
		public uint target;
		public uint skillPos;
		public uint targetNum;
		public uint specificHarms;
		public uint PCTHarm;
		public uint realHarm;
		public uint skillConsume;
		public int consumeValue;
		public uint procedureEff;
		public string resultEff;
		public uint buff1;
		public uint buff2;
		public uint buff3;
		public uint slot;
		public uint opneSction;
	}

	/// <summary>
	/// 队长
	/// </summary>
	public class TxtLeader
	{
		public uint lv;
		public uint leader;
	}

	public class TxtVip
	{
		public uint vipLv;
		public uint needGlod;
		public uint buySilverTime;
		public uint buyPowerTime;
		public uint buyChallengeTime;
		public uint buyWantedTime;
		public uint buyArenaTime;
		public uint treeExp;
		/// <summary>
		/// 幸运值
		/// </summary>
		public uint rollerTime;
		/// <summary>
		/// 每日一次的物品奖励
		/// </summary>
		public uint oneRewares;
		public string desc;
	}

	public class TxtConsumeTime
	{
		public uint count;
		public uint silver;
		public uint power;
		public uint challenge;
		public uint wanted;
		public uint arena;
	}

	public class TxtSignIn
	{
		public uint time;
		public uint rewardId;
	}

	/// <summary>
	/// InitOpenRefine assigns silver a new list holding three values.
	/// </summary>
	public class TxtOpenRefineProperty
	{
		public uint color;
		public List<uint> silver;
	}

	public class TxtRefine
	{
		public uint color;
		/// <summary>
		/// Created with the record, then given three values by InitRefine.
		/// </summary>
		public List<uint> lockNum= new List<uint>();
	}

	public class TxtRefineValue
	{
		public uint num;
		/// <summary>
		/// Each vector is one "[a，b]" cell read as (a, b). Empty cells add nothing.
		/// </summary>
		public List<UnityEngine.Vector2> values = new List<UnityEngine.Vector2>();
	}

	public class TxtRefineProperty
	{
		public uint color;
		/// <summary>
		/// Holds one TxtRefineValue per row of the same color, in row order.
		/// </summary>
		public List<TxtRefineValue> Property = new List<TxtRefineValue>();
	}

	public class TxtArenaRankReward
	{
		public uint no;
		public uint rewardNo;
		public string noDesc;
	}

	public class TxtHeroSuit
	{
		public uint id;
		public uint lv;
		public uint heroNum;
		public uint con;
		public uint attack;
		public uint cri;
	}

	public class TxtAwakeSuit
	{
		public uint id;
		public uint lv;
		public uint awakeNum;
		public uint con;
		public uint attack;
		public uint ciradd;
	}

	public class TxtCity
	{
		public uint id;
		public string cityName;
		public uint type;
		public uint ownTime;
		public uint silver;
		public uint maxSilver;
		public uint useNum;
		public string cityIcon;
	}

	/// <summary>
	/// Filled by InitCityMap with six team slots.
	/// </summary>
	public class TxtCityMap
	{
		public uint id;
		public uint CityID;
		/// <summary>
		/// 怪物队伍
		/// </summary>
		public List<ConfigsData.Team> team;
		public uint leader;
		public float lv;
	}

	public class TxtRuneAI
	{
		public uint ID;
		public string name;
		public uint AIpri1;
		public uint AIpri2;
		public uint AIpri3;
		public uint AIpriority;
		public int AImutex;
	}

	public class TxtHonorLv
	{
		public uint lv;
		public string title;
		public uint needHonor;
		public float con;
		public float attack;
		public float phydef;
		public float magdef;
		public float cri;
	}
	/// <summary>
	/// One map effect: its type, effect name and integer X, Y and Z, taken from a colon-separated
	/// segment.
	/// </summary>
	public class minEffmap{
		public int maptype;
		public string effname;
		public int X;
		public int Y;
		public int Z;
	}
	public class SceneMap
	{
		public uint ID;
		public string name;
		public string map_name;
		public uint boshu;
		public int start_pos;
		public string mainEffname;

		/// <summary>
		/// Replaced by the list GetSceneH builds for each row.
		/// </summary>
		public List<minEffmap> minEff=new List<minEffmap>(); 
	}

	/// <summary>
	/// Used only while parsing LocalData. cfg_LocalData keeps just the two strings.
	/// </summary>
	public class LocalData
	{
		public string Param_name;
		public string Param;
	}
	public class TxtTask
	{
		public uint id;
		public string name;
		public string icon;
		public uint type;
		public uint lv;
		public uint eventType;
		public uint target;
		public uint taskTime;
		public uint nextTaskID;
		public string desc;
		/// <summary>
		/// Zero to three reward pairs. A pair is added only when its cells pass the empty and "0"
		/// checks.
		/// </summary>
		public List<TxtTaskRewards> rewards = new List<TxtTaskRewards>();
	}

	public class TxtTaskRewards
	{
		public uint id;
		public uint value;
	}

	public class TxtHOFGlory
	{
		public uint id;
		public string title;
		public uint type;
		public uint value;
		public string desc;
	} 

	public class TxtGift
	{
		public int ID;
		public string  name;
		public string  describe;
		public int I_GiftType;
		/// <summary>
		/// Filled from a full-width-comma list, so a blank cell yields [0].
		/// </summary>
		public List<int>  Target= new List<int> ();
		public int One_All;
		public int IS_percentage;
		public int I_baifangshishu;
		public int propertyADD;
		public int I_ADDType;
		/// <summary>
		/// The default of 100 does not survive loading: InitGift always assigns this field, and a
		/// blank cell gives 0.
		/// </summary>
		public int I_gailv=100;
		public int I_teshu;
		public int I_propertycorrcoef;
		public int isFetter;
		public List<int> fetterId = new List<int> ();
	}

	public class GiftTeam{
		public int Gift_id;
		/// <summary>
		/// An awakening level paired with a gift id. Both are 0 for blank pairs.
		/// </summary>
		public int Juexing_LV;
	}

	public class TxtGiftlist
	{
		public uint ID;
		public List<GiftTeam> Giftteam = new List<GiftTeam>();
	}

	public class TxtChallengeFB
	{
		public uint id;
		public uint opneLv;
		public uint num;
		/// <summary>
		/// Holds three entries after InitChallengeFB.
		/// </summary>
		public List<uint> monster = new List<uint>();
		public uint reward;
		public uint dropItem;
		public uint scene;
        public string icon;
	}

	public class TxtBossData
	{
		public uint id;
		public string name;
		public uint atACT;
		public uint atType;
		public string ACT;
		public uint norAttack;
		public uint skill;
		/// <summary>
		/// A new TxtProperty is created for each row by InitBossData.
		/// </summary>
		public TxtProperty property;
	}

	public class TxtBossRewards
	{
		public uint id;
		public uint rewardsId;
		public string desc;
	}

    public class TxtHerosRoad
    {
        public uint id;
        public uint monsterId;

		public uint fixReward;
		public uint dropReward;
		public string desc;
		public uint group;
		public string name;
		public string sectionName;
		public uint mapID;
        public uint lv;
    }

	public class TxtHeadIcon
	{
		public uint id;
		public uint vip;
		public string icon;
	}

	public class TxtCheckInfo
	{
		public uint day;
		public uint itemId;
		public uint itemNum;
		public uint itemColor;
		public uint type;
	}
    #endregion
	#region 结构体
	//数值初始化
	public struct ConfigLoin
	{
		public uint Onling;
		public uint SystemInfoApp;
		public uint Language;
	}

	/// <summary>
	/// A struct, so cfg_properties lookups return copies.
	/// </summary>
	public struct Properties
	{
		/// <summary>
		///定位类型
		/// </summary>
		public uint Stype;
		/// <summary>
		/// 体力
		/// </summary>
		public float con;
		/// <summary>
		/// 攻击
		/// </summary>
		public float attack;
		/// <summary>
		/// 物防
		/// </summary>
		public float phydef;
		/// <summary>
		/// 法防
		/// </summary>
		public float Magdef;
	}

	/// <summary>
	/// 提示文本　ID　中文　英文
	/// </summary>
	public struct Tips
	{
		public uint ID;
		public string china;
		public string english;
	}

	/// <summary>
	/// This is a struct, so reading it from the dictionary gives a copy. checkInfo is a reference,
	/// so adding to it through a copy still changes the stored list.
	/// </summary>
	public struct TxtCheckInRewards
	{
		public uint groupId;
		public List<TxtCheckInfo> checkInfo;
	}

	public struct TxtCheckerboard
	{
		public uint slot;
		public uint itemId;
		public uint itemNum;
		public uint itemColor;
	}

	public struct TxtCheckerboardAngle
	{
		public uint id;
		public uint minAngle;
		public uint maxAngle;
	}

	public struct TxtCornucopia
	{
		public uint num;
		public uint gold;
		/// <summary>
		/// InitCornucopia assigns a new list of three values.
		/// </summary>
		public  List<uint> magnification; 
		public uint vipLv;
		public uint playerLv;
	}
	public struct TxtCtsConsume
	{
		public uint day;
		public uint num;
	}

	public struct TxtCtsConsumeReward
	{
		public uint id;
		public uint itemId;
		public uint itemNum;
	}
	public struct TxtDailyQuiz
	{
		public uint id;
		public uint type;
		public string title;
		/// <summary>
		/// Four raw answer strings in column order.
		/// </summary>
		public List<string> answer;
	}

	public struct TxtDailyQuizReward
	{
		public uint id;
		public uint num;
	}

	public struct TxtExpeditionCureSlotOpen
	{
		public uint slot;
		public uint itemType;
		public uint value;
	}

	public struct TxtExpeditionData	
	{
		public uint id;
		public string name;
		public uint nextId;
		public string icon;
	}

	public struct TxtExpeditionPoint	
	{
		public uint posId;
		public uint condition;
		public uint conditionValue;
		public string desc;
	}

	public struct TxtExpeditionPosData	
	{
		public uint id;
		public string name;
		public uint groupId;
		public uint eventType;
		public uint eventValue;
		/// <summary>
		/// Zero to four points in column order, taken only from groups with a non-zero route id.
		/// </summary>
		public List<TxtExpeditionPoint> points;
		public List<uint> mosterId;
		public uint rewardsId;
		public uint fixRewardsId;
		/// <summary>
		/// Vector2.zero when the position cell is blank.
		/// </summary>
		public Vector2 pos;
		public uint sceneMap;
	}

	public struct TxtExpeditionSection	
	{
		public uint id;
		public string name;
		public uint groupId;
		public uint nextId;
		public uint openLv;
	}
	public struct TxtFormatIntensify	
	{
		public uint lv;
		public float con;
		public float attack;
		public float def;
		public float maf;
		public uint exp;
		public uint needSliver;
		public uint needGlod;
	}
	public struct TxtGentryShop	
	{
		public uint id;
		public string icon;
		public uint itemReward;
		public uint prices;
		public uint curPrices;
		public uint vipLv;
		public string desc;
	}
	public struct TxtGrowUp	
	{
		public uint id;
		public uint lv;
		public uint itemId;
		public uint itemNum;
	}
	public struct TxtGuideDialouge	
	{
		public uint id;
		public string desc;
	}
	public struct TxtGuideTask	
	{
		public uint id;
		public string taskName;
		public uint openLv;
		public uint nextId;
		public string desc;
	}
	public struct TxtHeroSummon	
	{
		public uint heroId;
		public string name;
		public uint type;
		public uint itemId;
		public uint value;
		public uint quality;
	}
	public struct TxtItemGuide	
	{
		public uint itemId;
		public List<uint> chapterId;
	}
	public struct TxtItemSystemGuide	
	{
		public uint systemId;
		public string name;
		/// <summary>
		/// A struct whose list is a reference, so InitItemSystemGuide's Add through a copied lookup
		/// still changes the stored list.
		/// </summary>
		public List<uint> itemId;
	}
	public struct TxtLevelUpRewards	
	{
		public uint lv;
		public uint rewardsId;
	}
	public struct TxtLiveness	
	{
		public uint id;
		public string title;
		public uint eventType;
		public string icon;
		public uint num;
		public uint livenessNum;
	}
	public struct TxtLivenessReward	
	{
		public uint score;
		public uint itemId;
		public uint itemNum;
	}
	public struct TxtLuckyRoller	
	{
		public uint id;
		public uint itemId;
		public uint itemNum;
		/// <summary>
		/// Float angles from columns 4 and 5.
		/// </summary>
		public float minAngle;
		public float maxAngle;
	}
	public struct TxtMonCheckIn	
	{
		public uint day;
		public uint vip;
		public uint multiple;
		public uint itemId;
		public uint itemNum;
		public uint itemColor;
	}
	public struct TxtMonCheckInChange	
	{
		public uint mon;
		public uint itemId;
		public uint itemNum;
	}
	public struct TxtNoShowString	{
		public uint id;
		public string bef;
		public string aft;
	}
	public struct TxtNotice	
	{
		public uint id;
		public uint state;
		public string time;
		public string title;
		public string name;
		public string desc;
	}
	public struct TxtOnlineRewards	
	{
		public uint id;
		public List<TxtItem> items;
		/// <summary>
		/// Not read by InitOnlineRewards, so it is 0 after loading.
		/// </summary>
		public uint time;
	}
	public struct TxtOpenActivities	
	{
		public uint id;
		public string activitiesNmae;
		public uint startTime;
		public string startDesc;
		public uint endTime;
		public string endDesc;
	}
	public struct TxtOpenLv	
	{
		public uint action;
		public uint lv;
		public string desc;
		public uint guideLv;
	}
	public struct TxtOpenRune	
	{
		public uint sectionId;
		public uint runeId;
	}
	/// <summary>
	/// The shared layout for the open-service tables: an id, a parameter and a reward id.
	/// </summary>
	public struct TxtOpenService	
	{
		public uint id;
		public uint parameter;
		public uint rewardId;
	}
	public struct TxtPayShop	
	{
		public uint id;
		public uint type;
		public uint stype;
		public uint slot;
		public uint itemId;
		public uint num;
		public uint money;
		public uint discount;
		public uint discountPercent;
	}
	public struct TxtResolve	
	{
		public uint heroId;
		public uint itemId;
		public uint value;
	}
	public struct TxtTeamSlotLv	
	{
		public uint slot;
		public uint lv;
	}
	public struct TxtUIText	
	{
		/// <summary>
		/// The signed key of cfg_uiText.
		/// </summary>
		public int id;
		public string china;
		public string english;
	}
	/// <summary>
	/// Kept inside one of the per-type dictionaries in cfg_wanted. The type field records the run
	/// it was read from.
	/// </summary>
	public struct TxtWanted	
	{
		public uint id;
		public string name;
		public uint type;
		public uint color;
		public uint intensity;
		public uint itemId;
		public uint itemNum;
		public uint rewardAdd;
	}
	#endregion
}
#endregion
