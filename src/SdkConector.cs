/*
 * Static wrappers that forward init, login, payment and logout requests to LJSDK.Instance, but
 * only when LocalData reports SDK mode. Each wrapper swallows exceptions, so a failing call simply
 * does nothing from the caller's view. Payment arguments are reshaped according to the static
 * GameSDKConfig.platformSDk, and any platform other than iOS or Android sends no payment.
 */
using UnityEngine;

public class SdkConector : MonoBehaviour {
    private static AndroidJavaObject activity = null;
    public Mes.CGameSdk platformSDk = Mes.CGameSdk.Android_SDK;
    // Use this for initialization
    void Start() {

    }
    /// <summary>
    /// 初始化
    /// </summary>
    public static void SDK_init() {
        try {
            // The SDK_init flag is set only after Holy_init returns without throwing, so a failed
            // init is attempted again on the next call.
            if (LocalData.instance.IS_SDK && !GameSDKConfig.SDK_init) {
                 LJSDK.Instance.Holy_init();
                GameSDKConfig.SDK_init = true;
            }
        }
        catch {

        }
    }
    /// <summary>
    /// 登录
    /// </summary>
    public static void NLpushLoginView() {
        try {
            if (LocalData.instance.IS_SDK) {
                LJSDK.Instance.Login("登陆");
            }
        }
        catch {

        }
    }
    /// <summary>
    /// 重新登录
    /// </summary>
    public static void NLpushLoginView(string QQ_WX) {
        try {
            if (LocalData.instance.IS_SDK) {
                LJSDK.Instance.Login(QQ_WX);
            }
        }
        catch {

        }
    }
    /// <summary>
    /// 支付
    /// </summary>
    public static void NLdoPayWithAmount(int amount, string paramBillNo, string paramBilTitle, string paramRoleId, int ZoneId) {
        try {
            if (LocalData.instance.IS_SDK) {
                switch (GameSDKConfig.platformSDk) {
                    case Mes.CGameSdk.IOS_SDK:
                        // iOS receives the amount unscaled and uses GameSDKConfig.roleid rather
                        // than the paramRoleId argument.
                        LJSDK.Instance.pay(amount, paramBillNo, paramBilTitle, GameSDKConfig.roleid, ZoneId);
                        break;
                    case Mes.CGameSdk.Android_SDK:
                        // Android receives the amount scaled by 100, so 6 becomes 600.
                        int price = amount*100;
                        LJSDK.Instance.pay(price, paramBilTitle, 1, paramBillNo, "http://www.pay-server.example/rpc/api/pay");
                        break;
                }
            }
        }
        catch {

        }

    }

    /// <summary>
    /// 支付
    /// </summary>
    public static void NLdoPayWithAmount(int amount, string paramBillNo, string paramBilTitle, string paramRoleId, int ZoneId,string mestime) {
        // Behaves like the five-argument overload, except that the Android branch can pass
        // mestime.
        try {
            if (LocalData.instance.IS_SDK) {
                switch (GameSDKConfig.platformSDk) {
                    case Mes.CGameSdk.IOS_SDK:
                        LJSDK.Instance.pay(amount, paramBillNo, paramBilTitle, GameSDKConfig.roleid, ZoneId);
                        break;
                    case Mes.CGameSdk.Android_SDK:
                        int price = amount * 100;
                        // When PT_ID is 110 and SDK_QD_ID is not 120, mestime goes in the last
                        // argument in place of the fixed pay server address. For example, PT_ID
                        // 110 with SDK_QD_ID 0 sends mestime.
                        if (GameSDKConfig.PT_ID == 110&& GameSDKConfig.SDK_QD_ID!=120) {
                            LJSDK.Instance.pay(price, paramBilTitle, 1, paramBillNo, mestime);
                        }
                        else {
                            LJSDK.Instance.pay(price, paramBilTitle, 1, paramBillNo, "http://www.pay-server.example/rpc/api/pay");
                        }
                        break;
                }
            }
        }
        catch {

        }

    }
    /// <summary>
    /// 注销
    /// </summary>
    public static void NLlogout() {
        try {
            if (LocalData.instance.IS_SDK) {
                // Only the SDK session is ended here. Clearing the login flag and resetting the UI
                // happen in the logout callback.
                LJSDK.Instance.Logout("Logout");
            }
        }
        catch {

        }

    }
    void OnApplicationPause(bool ispause) {
    }
}
