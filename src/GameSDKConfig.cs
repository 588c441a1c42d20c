using UnityEngine;
using System.Security.Cryptography;

public static class GameSDKConfig {
    #region sdk
    /// <summary>
    /// 官网 true  IOS false
    /// </summary>
    public static bool GameTypeID;
    /// <summary>
    /// 是否加密协议
    /// </summary>
    public static bool Encryption = false;
    /// <summary>
    /// 官网测试 Android 服
    /// </summary>
    public static bool TestSdK = false;
    /// <summary>
    /// sdk默认选中服
    /// </summary>
    public static int zoneId;
    /// <summary>
    /// 默认值平台标示
    /// </summary>
    public static uint PT_ID = 0;

    /// <summary>
    /// 初始化完毕
    /// </summary>
    public static bool U_init = false;
    /// <summary>
    /// SDK 初始
    /// </summary>
    public static bool SDK_init = false;

    /// <summary>
    /// 登录成功
    /// </summary>
    public static bool U_IsLogin = false;

    /// <summary>
    /// Read by SdkConector.NLdoPayWithAmount to choose between the iOS and Android pay calls.
    /// </summary>
    public static Mes.CGameSdk platformSDk = Mes.CGameSdk.IOS_SDK;
    public static bool debugMode = true;

    public static string U_Id = string.Empty;
    public static string token = string.Empty;
    /// <summary>
    /// Set from the login callback; PT_ID and SDK_QD_ID get the same value there.
    /// </summary>
    public static string channeluid = string.Empty;
    public static string roleid = string.Empty;
    public static string zoneName = "test";
    /// <summary>
    /// 金币钻石标题
    /// </summary>
    public static string Buytitle = "金币";
    /// <summary>
    /// 充值钱数-单位分
    /// </summary>
    public static uint amount = 0;

    /// <summary>
    /// 正常玩的状态
    /// </summary>
    public static Mes.SpeedX Playspeed;

    /// <summary>
    /// 渠道标识（QD_ID=1代表sdk直接登录的，QD_ID=0代表是账号密码登录的，其他参照【SDL_CONFIG.xls游戏信息表】QD_ID字段定义）
    /// </summary>
    public static uint SDK_QD_ID = 0;
    #endregion
}
