/*
 * Shared UI constants: enums whose numbers are pinned by explicit assignments, fixed ids for quiz
 * and dungeon features, a chapter-to-first-section lookup, NGUI color tag strings, and caps such
 * as level and floor limits. The nested BubblingTip class holds default settings for a floating
 * text tip. Everything is static except that class's fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIConstValue{
    /// <summary>
    /// Values count up from 1, and explicit assignments leave gaps. FIVEHERO is 17, then FOURTH
    /// jumps to 19. CAMPFIGHT is 22, so FIFTH is 23 and EXPEDITION 27. GENTRYACTIVITY is 29, which
    /// makes SMELT 32.
    /// </summary>
    public enum ActionEvent
    {
        EQEVOLUTION = 1,        //装备进阶
        EQINTENSIFY,      //装备强化（锻造）
        HEROAWAKE,       //宝宝觉醒
        ARENA,      //竞技场挑战
        HEROADVANCED,   //宝宝进阶
        BOSS,           //boss
        HEROSROAD,      //试炼
        CITY,           //城主挑战
        CHALLENGEFB,    //挑战副本
        SHOP,           //神秘商店
        SECOND,         //第二天
        WANTED,         //悬赏
        DAILYQUIZ,      //每日答题
        CHECKIN,        //签到
        THIRD,          //第三天
        FOURHERO,       //四星宝宝
        FIVEHERO,       //五星宝宝
        FOURTH = 19,    //第四天
        CAMPFIGHT = 22,
        FIFTH,          //第五天
        TEAMPK,         //宝宝竞技场
        MOP_UP,         //扫荡
        MONCHECKIN,     //月签到
        EXPEDITION,     //远征
        FORMATINTESIFY, //奇门强化
        GENTRYACTIVITY=29,  //废除//宝箱养成活动
        GEMCOMPOUND,    //宝石合成
        SURFFCOMPOUND,  //绝技合成
        SMELT,          //行功熔炼
    }

    /// <summary>
    /// ADDPAY = 1 through CHECKERBOARD = 9 and CTSCONSUME = 10 run in sequence. DAYGOLDNUM skips to
    /// 12, so HEROGROWUP is 13, GENTRYACTIVITY 14 and OpenGentry 15.
    /// </summary>
    public enum ActivityEvent
    {
        ADDPAY =1,      // 累计充值
        CONSUMERANK,    // 消费排行
        DAYPAY,         // 每日充值
        LOOPPAY,        // 循环充值
        CORNUCOPIA,     // 招财进宝
        LIMITEDLVUP,    // 限时升级
        CHECKIN,        // 签到活动
        LUCKYROLLER,    // 幸运转盘
        CHECKERBOARD,   // 每日答题
        CTSCONSUME=10,     // 限时消费
        DAYGOLDNUM=12,     // 每日充值元宝
        HEROGROWUP,     // 宝宝成长福利
        GENTRYACTIVITY, //废除//宝箱养成活动，全部功能集合
        OpenGentry,//开启宝箱
    }
    /// <summary>
    /// Same number as ActionEvent.EXPEDITION.
    /// </summary>
    public enum Funcs { EXPEDITION = 27 }
    public enum HeoeQuality { H2 = 2, H5 = 5, H8 = 8, H11 = 11 }
    /// <summary>
    /// Lv2 is pinned to 2 and the rest follow, so Lv5 is 5.
    /// </summary>
    public enum heroGiftLv { Lv2 = 2, Lv3, Lv4, Lv5 }

    #region 宝宝试炼特产宝宝ID
    public static List<uint> dungeonHeroId = new List<uint>() { 203003, 204004, 204304, 202407, 204107 };
    #endregion

    #region 每日答题奖励ID
    public static uint frisPayPrizeId = 49201;
    #endregion

    #region 开启宝箱章节起始小节
    //章节初始小节ID
    public static Dictionary<uint, uint> ExStartSection = new Dictionary<uint, uint>() {
        { 101, 1100 },
        { 102, 1200 },
        { 103, 1300 },
        { 104, 1400 },
        { 201, 2100 },
        { 202, 2200 },
        { 203, 2300 },
        { 204, 2400 },
        { 301, 3100 },
        { 302, 3200 },
        { 303, 3300 },
        { 304, 3400 },
        { 401, 4100 },
        { 402, 4200 },
        { 403, 4300 },
        { 404, 4400 },
        { 501, 5100 },
        { 502, 5200 },
        { 503, 5300 },
        { 504, 5400 }
    };
    #endregion

    /// <summary>
    /// NGUI inline color tags: text after one takes that color until a closing [-], as UIDailyQuiz
    /// appends after Greed and Red.
    /// </summary>
    public static string White { get { return "[FFFFFF]"; } }
    public static string Black { get { return "[000000]"; } }
    public static string Red { get { return "[FF0000]"; } }
    public static string Yellow { get { return "[FFFF00]"; } }
    public static string Blue { get { return "[4e9cfc]"; } }
    public static string Greed { get { return "[00ff00]"; } }
    public static string Purple { get { return "[ff00f6]"; } }
    public static string Orange { get { return "[ff9000]"; } }
    public static string Gray { get { return "[808080]"; } }
    public static string Copper { get { return "[CC9933]"; } }
    public static string Brown { get { return "[330000]"; } }


    // 玩家满级
    public static uint MaxLv { get { return 100; } }
    // 宝宝最大觉醒等级
    public static uint MaxAwake { get { return 9; } }
    // 宝宝最大品质
    public static uint MaxQuality { get { return 12; } }

    // 玩家满级
    public static uint MaxPlayLv { get { return 100; } }
    // 玩家最高vip等级
    public static uint MaxVipLv { get { return 15; } }
    // 宝宝试炼最大层数
    public static uint HerosRoadMaxFloor { get { return 90; } }
    // 开服天数
    public static uint OpenGentyDay { get { return 7; } }

    /// <summary>
    /// Defaults for a floating tip: text, start and end local positions (rising 200 units on y),
    /// and a duration of 1 second.
    /// </summary>
    public class BubblingTip {
        public string tips = string.Empty;
        public Vector3 from = new Vector3(0, 0, 0);
        public Vector3 to = new Vector3(0, 200f, 0);
        public float time = 1f;
    }
}
