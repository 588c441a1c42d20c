/*
 * Holds client-wide state as static fields: open screens, player, hero, item, chat and activity
 * data, battle setup, and lookup lists of message IDs and screens that other code checks. Every
 * field is created or defaulted when the type first loads, and any class can read or overwrite it,
 * so all callers share one copy. The only methods are OnLoade and OnLoade2, which store a scene
 * name and then hand off to GameTime. No locking is shown, so the fields are only as consistent as
 * the order in which callers write them.
 */
using System.Collections.Generic;
using UnityEngine;
using Msg;

/// <summary>
/// 全局变量类
/// </summary>
public class UIGlobal
{
    /// <summary>
    /// One side of a battle: name, numeric stats, hero and rune lists, and an AI flag. It is a
    /// struct, so assigning it copies the fields, but the copy and the original still point to the
    /// same hero and rune lists.
    /// </summary>
    public struct FightData
    {
        public string Playername;
        public uint PlayerFighting;
        public uint PlayerAvatar;
        public uint PlayerID;
        public List<HeroProperty> hero;
        public List<Rune> rune;
        public bool AI_play;
    }
    /// <summary>
    /// Every member has an explicit value, 0 through 49, plus NULL = -1 as a "no screen" marker, so
    /// a new screen needs its own unused number.
    /// </summary>
    public enum UI
    {
        NULL = -1,
        LOGIN = 0,
        MAIN = 1,
        HERO = 2,
        JEWEL = 3,
        HEROLVUP = 4,
        HEROADVANCE = 5,
        TEAM = 6,
        BACKPACK=7,
        ACTIVITY = 8,
        TASK = 9,
        ACHIEVEMENT = 10,
        SHOP = 11,
        DUNGEON = 12,
        ALTAR = 13,
        EMAIL = 14,
        ARENA = 15,
        FIGHTING = 16,
        EQINTENSIFY = 17,
        EQREFINE=18,
        EQEVOLUTION=19,
        CITY = 20,
        CHAT = 21,
        FRIEND = 22,
        HOF = 23,
        ACIVITYFB = 24,
        VIP = 25,
        HEROARMS=26,
        BOSS = 27,
        FIGHTREADY = 28,
        RUNE=29,
        DUNGEONSECTION = 30,
        ITEMCOMPOUND = 31,
        VS = 32,
        TEAMPVP = 33,
        PVPCHAT = 34,
        LEVELUPREWARDS = 35,
        CHECKIN = 36,
        LUCKYROOLER = 37,
        WANTED = 38,
        DAILYQUIZ = 39,
        LIVENESS = 40,
        ONLINEREWARDS = 41,
        MONCHECKIN = 42,
        CHECKERBOARD = 43,
        OPENSERVICEACTIVITY = 44,
        GROWUP = 45,
        HEROGROWUP=46,
        EXPEDITION=47,
        SILVERTREE =48,
        GENTRYACTIVITY = 49
    }

    /// <summary>
    /// Starts empty and has no size limit; curDepth below starts at 10.
    /// </summary>
    public static List<UI> openUI = new List<UI>();//打开的ui
    public static int curDepth = 10;//当前层数
    /// <summary>
    /// Fields with no initializer, such as playerdata, heroTeam and dungeronData, stay null until
    /// some other code assigns them.
    /// </summary>
    public static PlayerData playerdata;//玩家角色数据
    public static HeroData heroData =new HeroData();//武将数据
    public static HeroTeam heroTeam;//武将阵型

    public static uint currentLeadership;//当前带兵数
    public static uint AccID;
    public static DungeonData dungeronData;//地下城数据

    public static Shop shop = new Shop();
    public static EmailData emailData = new EmailData();
    public static Altar altar = new Altar();
    public static ArenaData arenaData = new ArenaData();//竞技场数据

    /// <summary>
    /// Starts null and is set only by OnLoade or OnLoade2 in this class.
    /// </summary>
    public static string LoadMap= null;//要加载的场景
    public static List<uint> UIGuideId = new List<uint>();//新手引导练习

    public static uint curGuideId = 0;

    public static bool backGuide = false;//点击去了吗
    public static bool isChechGuide = true;

    public static bool isLvUpNow=false;
    public static bool isAltarNow = false;

    public static Texture2D tex;

    /// <summary>
    /// Starts at LOGIN, not NULL, so code that reads it before any screen change sees the login
    /// screen.
    /// </summary>
    public static UI currentUI = UI.LOGIN;

    public static bool isNormalChapter = true;//是否为普通副本
    public static bool isReconnect = false;//是重连状态

    public static bool isSendAgin = false;//是重连状态

    public static bool isEnterFromLogin = false;

    /// <summary>
    /// itemData sits next to one list per item category, and each list starts empty; nothing here
    /// keeps the lists in step with itemData.
    /// </summary>
    static public ItemData itemData = new ItemData();//道具
    public static List<Item> equipData = new List<Item>();
    public static List<Item> gemData = new List<Item>();
    public static List<Item> colourfulGemDate = new List<Item>();//多彩宝石
    public static List<Item> debrisData = new List<Item>();
    public static List<Item> adamWarData = new List<Item>();
    public static List<Item> stuffData = new List<Item>();
    public static List<Item> compStuffData = new List<Item>();
    public static List<Item> consumeData = new List<Item>();
    public static List<Item> treasureData = new List<Item>();

    /// <summary>
    /// curSection and newSection both start null.
    /// </summary>
    public static Msg.Section curSection;

    public static Msg.Section newSection;
    public static uint curTalk;//当前对话Id
    public static List<string> broadcastList = new List<string>(); //广播列表
    public static List<string> emergencyBroadcast = new List<string>(); //紧急通知广播列表
    public static List<string> commonTips = new List<string>();//公告列表

    public static Runes runesData = new Runes();
    public static MyCityData cityData = new MyCityData();

    /// <summary>
    /// One list per chat channel, each starting empty and unbounded.
    /// </summary>
    public static List<Chat> worldData=new List<Chat>();
    public static List<Chat> roomData = new List<Chat>();
    public static List<Chat> pvpData = new List<Chat>();
    public static List<Chat> privateData = new List<Chat>();
    public static List<Chat> systemData = new List<Chat>();

    public static bool isEnterCampFight = false;

    public static Friends freinds = new Friends();

    /// <summary>
    /// A plain List, so Contains checks scan it in order. ID_HeartBeat, ID_MsgServerTime and
    /// ID_ExitRoom also appear in NoRecId, so a change to one of these IDs may need to be made in
    /// both lists.
    /// </summary>
    public static List<MsgId> NoReturnId = new List<MsgId>() {
                                                MsgId.ID_HeartBeat,
                                                MsgId.ID_SetAllFormation,
                                                MsgId.ID_MsgServerTime,
                                                MsgId.ID_ChangeRune,
                                                MsgId.ID_ReqFriend, 
                                                MsgId.ID_SearchFriend,
                                                MsgId.ID_AttackBoss,
                                                MsgId.ID_ExitBoss,
                                                MsgId.ID_JoinCampFight,
                                                MsgId.ID_PkFightStart,
                                                MsgId.ID_SyncPkFight,
                                                MsgId.ID_CancelCampFight,
                                                MsgId.ID_CampFightInfo,
                                                MsgId.ID_ExitCampFight,
                                                MsgId.ID_CancelArenaPk,
                                                MsgId.ID_JoinArenaPk,
                                                MsgId.ID_ExitHall,
                                                MsgId.ID_ExitRoom,
                                                MsgId.ID_PkFightResult,
                                                MsgId.ID_AnsFriendPk,
                                                MsgId.ID_ExitMap,
                                                MsgId.ID_PayOk
                                            };//返回前不做操作类型
    public static List<MsgId> NoRecId = new List<MsgId>() {
                                                MsgId.ID_HeartBeat,
                                                MsgId.ID_PlayerData,
                                                MsgId.ID_MsgServerTime,
                                                MsgId.ID_Login,
                                                MsgId.ID_ExitRoom,
    };//返回前不做操作类型

    /// <summary>
    /// Every screen in NoTops_Money is also listed here; this list adds ALTAR, LOGIN, ITEMCOMPOUND
    /// and JEWEL.
    /// </summary>
    public static List<UI> NoTips = new List<UI>()
    {
        UI.ALTAR ,
        UI.FIGHTING ,
        UI.LOGIN,
        UI.FIGHTREADY,
        UI.LUCKYROOLER ,
        UI.ITEMCOMPOUND,
        UI.JEWEL,
        UI.HEROARMS,
        UI.CHECKERBOARD,
        UI.EXPEDITION ,
        UI.GENTRYACTIVITY
    };
    /// <summary>
    /// These two IDs also appear in NoTops_Money_Msg.
    /// </summary>
    public static List<MsgId> NoTips_Msg = new List<MsgId>()
    {
        MsgId.ID_GoldRoulette,
        MsgId.ID_GetSerialPrize ,
    };
    public static List<UI> NoTops_Money = new List<UI>()
    {
        UI.FIGHTREADY,
        UI.FIGHTING ,
        UI.LUCKYROOLER ,
        UI.HEROARMS,
        UI.CHECKERBOARD,
        UI.EXPEDITION,
        UI.GENTRYACTIVITY
    };
    /// <summary>
    /// The same as NoTips_Msg with ID_CollectGold added.
    /// </summary>
    public static List<MsgId> NoTops_Money_Msg = new List<MsgId>()
    {
        MsgId.ID_GoldRoulette,
        MsgId.ID_GetSerialPrize ,
        MsgId.ID_CollectGold
    };

    /// <summary>
    /// Holds just two screens, VIP and HERO.
    /// </summary>
    public static List<UI> ShowNewHero = new List<UI>()
    {
        UI.VIP ,UI.HERO
    };

    public static TaskData taskData = new TaskData();
    public static bool isGuideDialouge = false; //是否是引导对话
    public static uint bossId;
    public static ulong bossCon;
    public static uint herosRoadFloor = 0;
    public static HeroLoad herosRoad;
    public static bool test_isChangeAccount = false;

    public static bool recDungeonNormal = true;//接受地下城普通战斗结果
    /// <summary>
    /// Both sides' battle entries start empty, and each entry is a FightData copy.
    /// </summary>
    public static List<FightData> enemyData = new List<FightData>();
    public static List<FightData> OneselfData = new List<FightData>();

    public static bool hasAI = false;//副本战斗是否需要模拟战斗
    /// <summary>
    /// Starts at None until a battle type is assigned.
    /// </summary>
    public static Mes.WarType warType = Mes.WarType.None;//战斗类型

    public static City curCity = new City();//当前的城市
    public static uint cityMonterId = 0;//当前的怪物ID
    public static uint attackCityResult = 0;
    public static AchievementData achievementData = new AchievementData();//成就数据
     
    public static CampFightInfo campFightInfo=new CampFightInfo();
    public static List<CampFightLog> campFightLogs = new List<CampFightLog>();
    /// <summary>
    /// new FightData() leaves Playername, hero and rune null, so those lists must be created before
    /// anything is added to them.
    /// </summary>
    public static FightData VSHero = new FightData();
    public static int VS_Slot = 0;
    public static int Players_ID = 0;
    public static bool isPlayAnimation = false;
    public static FriendPk friendPK = new FriendPk();
    public static bool openHardFB = false;
    public static uint newRune = 0;
    public static uint newHero = 0;
    public static uint WantedMonster = 0;
    public static uint Wantedintensity=0;
    public static uint wantedType = 0;
    public static bool openSection = false;
    public static Liveness LivenessData = new Liveness();
    public static OnLinePrize onlineData = new OnLinePrize();
    public static ActivityMonData wantedData = new ActivityMonData();
    public static uint citySilver=0;
    /// <summary>
    /// Set to null on purpose, while most neighbouring data objects are created at load.
    /// </summary>
    public static ChessBoard CheckerboardData=null;
    public static ActivityInfo activityInfo = new ActivityInfo();
    /// <summary>
    /// 远征
    /// </summary>
    public static ExSections exSections = new ExSections();
    /// <summary>
    /// Starts empty; a List&lt;uint&gt;, so duplicate values are allowed.
    /// </summary>
    public static List<uint> exPoint = new List<uint>();
    public static BloodPools bloodPools = new BloodPools();
    public static ActControls actControls = new ActControls();
    /// <summary>
    /// Starts at 3, and nothing in this class changes it.
    /// </summary>
    public static int expeditionCureNum = 3;
    /// <summary>
    /// Assigns LoadMap before calling GameTime.GetTxe, so anything that reads UIGlobal.LoadMap
    /// during or after that call already sees p_map. A null p_map is stored as given.
    /// </summary>
    public static void OnLoade(string p_map)
    {
        LoadMap = p_map;
        GameTime.GetTxe();
    }
    /// <summary>
    /// Same as OnLoade except that it calls GameTime.GetTxe2. LoadMap is again assigned first, so
    /// the new scene name is in place before the call.
    /// </summary>
    public static void OnLoade2(string p_map)
    {
        LoadMap = p_map;
        GameTime.GetTxe2();
    }
}
