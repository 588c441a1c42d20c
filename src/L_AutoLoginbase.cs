/*
 * Runs a login screen. Start wires the login and account buttons and shows the saved account name.
 * AddOnClickEvent wires every server entry and picks an initial server, and SelectServer copies a
 * clicked entry's address, id and status sprites into the shared fields and header. OnLogin then
 * opens an SDK login view or logs in with the stored account, while Onaccount switches to manual
 * account entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class L_AutoLoginbase : MonoBehaviour
{

    public UILabel Playnange;
    public UIButton bt_selectServer;
    public UIButton bt_qq;
    public UIButton bt_weChat;
    public UIButton bt_account;
    public GameObject serverInfoPos;
    public GameObject serverInfo;
    public UILabel lb_serverName;
    public UISprite sp_stateIcon;
    public UISprite sp_stateLabel;
    /// <summary>
    /// Entries in both lists need UIButton and UIServerInfo components, since AddOnClickEvent reads
    /// both.
    /// </summary>
    public List<GameObject> serverList = new List<GameObject>();
    public List<GameObject> lastTimeServerList = new List<GameObject>();
    public GameObject go_serverListOb;
    /// <summary>
    /// Set by AddOnClickEvent to the saved "Server1" value or 0, and by SelectServer to the clicked
    /// entry's serverId.
    /// </summary>
    [HideInInspector]
    public int curServer;
    public int serverId;

    /// <summary>
    /// Address used until AddOnClickEvent or SelectServer overwrites ip and port with a server
    /// entry's values.
    /// </summary>
    [HideInInspector]
    public string ip = "192.168.1.133";
    [HideInInspector]
    public uint port = 8001;
    void Start()
    {
        EventDelegate.Add(bt_selectServer.onClick, OnLogin);
        EventDelegate.Add(bt_qq.onClick, OnLogin);
        EventDelegate.Add(bt_weChat.onClick, OnLogin);
        EventDelegate.Add(bt_account.onClick, Onaccount);
        // PlayerPrefs.GetString returns an empty string when no account was saved, which leaves
        // the label blank.
        Playnange.text = PlayerPrefs.GetString("Account");
    }

    /// <summary>
    /// Must run after the server lists are filled. With last-time entries, the first one supplies
    /// the address and display, but curServer comes from the saved "Server1" preference. Otherwise
    /// the first full-list entry is used and curServer becomes 0. Throws if both lists are empty.
    /// </summary>
    public void AddOnClickEvent()
    {
        foreach (var sl in serverList)
        {
            EventDelegate.Add(sl.GetComponent<UIButton>().onClick, SelectServer);
        }
        foreach (var sl in lastTimeServerList)
        {
            EventDelegate.Add(sl.GetComponent<UIButton>().onClick, SelectServer);
        }
        Debuger.Log(curServer);
        UIServerInfo u;
        if (lastTimeServerList.Count > 0)
        {
            u = lastTimeServerList[0].GetComponent<UIServerInfo>();
            Debuger.Log("serverId"+ u.netServerId);
            curServer = PlayerPrefs.GetInt("Server1");
        }
        else
        {
            u = serverList[0].GetComponent<UIServerInfo>();
            curServer = 0;
        }
        ip = u.ip;
        port = (uint)u.port;
        Debuger.Log("serverId" + u.netServerId);
        serverId = u.netServerId;

        lb_serverName.text = u.mName;
        sp_stateIcon.spriteName = u.sp_stateIcon.spriteName;
        sp_stateLabel.spriteName = u.sp_stateLabel.spriteName;
    }

    /// <summary>
    /// Shared click handler for all server entries. UIButton.current identifies the clicked one, so
    /// this only works during an NGUI click callback. It closes the server list afterwards.
    /// </summary>
    void SelectServer()
    {
        UIServerInfo u = UIButton.current.GetComponent<UIServerInfo>();
        ip = u.ip;
        Debuger.Log("serverId" + u.netServerId);
        serverId = u.netServerId;
        port = (uint)u.port;
        lb_serverName.text = u.mName;
        sp_stateIcon.spriteName = u.sp_stateIcon.spriteName;
        sp_stateLabel.spriteName = u.sp_stateLabel.spriteName;
        Debuger.Log("id:" + ip);
        Debuger.Log("port:" + u.port);
        go_serverListOb.SetActive(false);
        curServer = u.serverId;

    }

    /// <summary>
    /// Wired to the select-server, QQ and WeChat buttons. It does nothing until config data reports
    /// init_ok.
    /// </summary>
    void OnLogin()
    {
        if (!ConfigsData.init_ok)
        {
            return;
        }
        // A pending account switch clears cached heroes and mail once, then resets its flag.
        if (UIGlobal.test_isChangeAccount)
        {
            UIBackMainScene.backUI = UIBackMainScene.BackUI.NULL;
            UIGlobal.isChechGuide = true;
            LoginManager.instance.OnSaveAccout();
            CHeroData.heros.Clear();
            UIGlobal.test_isChangeAccount = false;
            UIGlobal.emailData.Emails.Clear();
        }
        if (LocalData.instance.IS_SDK)
        {
            LoginManager.instance.IS_LoginView = true;
            // The clicked button picks the SDK channel, and the select-server button opens the
            // view with no channel.
            if (UIButton.current == bt_qq)
            {
                SetLoginView("QQ");
            }
            else if (UIButton.current == bt_weChat)
            {
                SetLoginView("WX");
            }
            else
            {
                SetLoginView();
            }
        }
        else
        {
            // An empty stored account opens the manual login UI instead of logging in.
            if (string.IsNullOrEmpty(NetworkMgr.instance.Account))
            {
                LoginManager.instance.CreatloginMainUI(true);
            }
            else
            {
                LoginManager.instance.TogoGame(NetworkMgr.instance.Account, NetworkMgr.instance.PassWord, 0, 0, string.Empty);
            }
        }
    }

    void Onaccount()
    {
        Debuger.Log("填写账号登陆");
        LoginManager.instance.CreatloginMainUI(true);
        gameObject.SetActive(false);
    }

    private void SetLoginView()
    {
        SdkConector.NLpushLoginView();
    }

    private void SetLoginView(string QQ_WX)
    {
        SdkConector.NLpushLoginView(QQ_WX);
    }
}
