/*
 * Handles SDK callbacks, each of which takes a single string message, and turns them into shared
 * state in GameSDKConfig and LoginManager. An init result sets U_init. A login result fills PT_ID
 * and SDK_QD_ID before handing the user to LoginManager.TogoGame. A payment success is forwarded
 * to the server for two platform ids. A logout clears the SDK login flag and resets the login UI.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;


public class Receive : MonoBehaviour {

    #region Ios Unity回调 sdk
    public void HolyOnInitSuccess(string msg)//初始化成功 0-失败 1-成功
    {
        int num = 0;
        try {
            // Any non-integer message counts as 0, so only exactly "1" marks init as done.
            num = int.Parse(msg);
        }
        catch {
            num = 0;
        }
        if (num == 1) {//成功
            GameSDKConfig.U_init = true;

        }
        else {
            GameSDKConfig.U_init = false;
        }
    }
    // ["UserID"],["UserName"],["ChannelID"];
    public void HolyOnLoginSuccess(string msg) {
        // A login that arrives before config data is ready is dropped, and the login UI is not
        // reset.
        if (!ConfigsData.init_ok) {
            return;
        }
        if (LoginManager.instance != null) {
            List<string[]> str = ToolCSV.ReadReceive(msg);
            try {
                // A user id of "0000" or an empty id is passed on as null. Column 2 is parsed into
                // PT_ID, and any parse or index failure here leaves PT_ID at 0.
                if (str[0][0] == "0000" || string.IsNullOrEmpty(str[0][0])) {
                    str[0][0] = null;
                }
                GameSDKConfig.PT_ID = uint.Parse(str[0][2]);
            }
            catch {
                GameSDKConfig.PT_ID = 0;
            }
            // SDK_QD_ID copies PT_ID, so a login carrying 110 in column 2 sets both to 110.
            GameSDKConfig.SDK_QD_ID = GameSDKConfig.PT_ID;
            LoginManager.instance.TogoGame(str[0][0], str[0][1], GameSDKConfig.PT_ID, 0, string.Empty);
            LoginManager.instance.IS_LoginView = false;
            LJSDK.Instance.SetisLogin(true);//sdk
        }
        else {
            UIMethod.ResetLoing();
        }

    }
    public void HolyOnIsLogined(string msg) {

    }
    public void HolyOnLoginInFail(string msg)//登录失败
    {
        if (msg == "wxno") {
            UIBoxManager.instance.CommonTips("没有安装微信");
        }
        else {
            UIBoxManager.instance.CommonTips(10007u);
        }

    }
    public void HolyOnLoseLoginView(string msg)//所有登录模式都丢失，失去登录界面
    {

    }
    public void HolyOnLoseUserenterView(string msg)//没有回调地方
    {

    }
    public void HolyOnPaySucceed(string msg)//支付成功
    {

        try {
            // Only platform ids 122 and 124 report success to the server here, and any send
            // exception is swallowed.
            if (GameSDKConfig.PT_ID == 122||GameSDKConfig.PT_ID==124)  {
                NetworkMgr.m_pSend.SEND_CG_ID_PayOk(msg);
            }
        }
        catch {

        }

    }
    public void HolyOnPayFail(string name)//支付失败
    {

    }
    public void HolyOnCloseyourSelector(string msg)//手动关闭登录界面
    {
        
    }
    public void HolyOnLogoutsucceed(string msg)//注销没
    {

        LJSDK.Instance.SetisLogin(false);
        UIMethod.ResetLoing();
    }
    #endregion

    void Update() {

    }
    void OnDestroy() {
        try {
            if (LocalData.instance.IS_SDK) {

            }
        }
        catch {

        }
    }
}
