/*
 * Keeps the client's single network session and turns incoming server messages into shared game
 * state. Start loads the saved credentials, registers AnsNetWork on the static socket and, outside
 * the web player, points the state machine at the gate endpoint. Update then drives the connection
 * states: it calls Connect while trying, pumps sock.Proc while connected, resets the socket on a
 * disconnect and retries only when a reconnect is pending, and sends a heartbeat every 10 s while
 * the game server is the target. AnsNetWork switches on the message id, deserializes the body into
 * the matching Msg type, and stores it in UIGlobal, CHeroData or a screen instance. It then
 * refreshes only the screens listed in UIGlobal.openUI or equal to UIGlobal.currentUI. Many
 * handlers also read the static msgId, the request last sent, to choose between reactions such as
 * the intensify effect or the sale tip.
 */
using UnityEngine;
using System;
using System.Collections;
using DALDANOR.BQ;
using System.IO;
using System.Net;
using Msg;
using NetworkSendHandler;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// MonoBehaviour that owns the connection settings, the per-frame connection state machine and the
/// packet dispatcher. The socket and the send handler are static, so every caller in the app shares
/// them with this component. Awake keeps only the first instance.
/// </summary>
public class NetworkMgr : MonoBehaviour
{
    /// <summary>
    /// Gate address used by Start and ReconnectGateServer. It has to be a literal IP, because
    /// SetServer only parses addresses and never looks up host names.
    /// </summary>
    public string GateIP = "192.168.1.207";
    /// <summary>
    /// Port paired with GateIP each time SetServer builds the gate endpoint.
    /// </summary>
    public int GatePort = 5566;

    public int ServerID = 0;
    /// <summary>
    /// Only a default. Start replaces it with the value saved in PlayerPrefs or, on a first run,
    /// with a generated account that it saves.
    /// </summary>
    public string Account = "test";
    public string Mac = "122sdf";
    /// <summary>
    /// Replaced in Start when PlayerPrefs holds a saved password. Otherwise this default stays.
    /// </summary>
    public string PassWord = "123456";
    /// <summary>
    /// Overwritten with login.Uid when the game server reports a successful login. The same value
    /// also goes to GameSDKConfig.channeluid.
    /// </summary>
    public string _uid = "12233";				//Uid
    public string _luid = string.Empty;
    public uint _pf;		//平台
    public uint _channel;	//渠道
    public string _tokenKey = "abckdlsdfls";	//唯一识别码
    /// <summary>
    /// Sent to the gate as the version check in EditorConnected, before the server-list request.
    /// </summary>
    public string _verson = "1.0.2015.8.10";	//客户端版本

    /// <summary>
    /// 重连
    /// </summary>
    public bool _relogin = false;
    public uint _sid = 0;		//服务器ID

    uint AccID = 0;
    public uint AccountPort = 0;
    /// <summary>
    /// Start reloads it from PlayerPrefs when a value has been saved. A successful first login sets
    /// it to 2 just before the account is saved.
    /// </summary>
    public int AccType = 1;	//平台UID标识(0:平台自身,1:用户名,2:账号)
    public string AccountIP = string.Empty;

    /// <summary>
    /// Built by SetServer for Server_Gate and handed to the socket by Connect. It stays null until
    /// a SetServer call for the gate succeeds.
    /// </summary>
    System.Net.IPEndPoint epGate;
    System.Net.IPEndPoint epAccount;
    /// <summary>
    /// Built only by SetServer with Server_Game. Connect passes whatever was stored last, so a
    /// game-server connect needs a successful SetServer for the game server first.
    /// </summary>
    System.Net.IPEndPoint epGame;

    /// <summary>
    /// The server the session currently targets. It selects the endpoint in Connect and the first
    /// requests in EditorConnected, and it switches the heartbeat in Update on or off.
    /// </summary>
    public enum ServerType
    {
        Server_Gate = 0,				// 网关服务器
        Server_Game = 1,				// Game服务器
    }
    /// <summary>
    /// recMsgId and msgId are shared across the app. msgId is read by the handlers as the request
    /// currently pending.
    /// </summary>
    public static Msg.MsgId recMsgId = Msg.MsgId.ID_Null;
    /// <summary>
    /// Nothing in this class assigns it. Handlers compare it with values such as ID_HeroAdvance,
    /// ID_SaleItem, ID_UseItem or ID_EquiptIntensify to tell which request caused a packet.
    /// </summary>
    public static Msg.MsgId msgId = Msg.MsgId.ID_Null;
    /// <summary>
    /// One socket for the whole app, created with the class. Start registers AnsNetWork on it,
    /// Update resets it or pumps it, Reconnect and OnApplicationQuit close it, and
    /// AddDelegatePacketProc lets other scripts add more handlers.
    /// </summary>
    public static DALDANOR.BQ.BQSocket sock = new DALDANOR.BQ.BQSocket();

    /// <summary>
    /// Static request builder. Every outgoing message in this class goes through it: version,
    /// server list, login, player data, heartbeat, dungeon and item requests.
    /// </summary>
    public static NetworkSendHandler.SendHandler m_pSend = new NetworkSendHandler.SendHandler();

    /// <summary>
    /// Starts at Server_Gate, value 0, and changes only through SetConType.
    /// </summary>
    ServerType _curConnType;
    /// <summary>
    /// Read-only to other scripts. To change the target they call SetConType, Reconnect or
    /// ReconnectGateServer.
    /// </summary>
    public ServerType curConnType
    {
        get { return _curConnType; }
    }

    /// <summary>
    /// States read once per frame by Update. Every change in this class goes through SetConState.
    /// </summary>
    public enum SockState
    {
        /// <summary>
        /// Initial state. Update does nothing here, so no connection is made until a state is set.
        /// </summary>
        e_none = 0,
        /// <summary>
        /// e_disconnect and e_free can alternate on a weak network, because e_free falls back to
        /// e_disconnect while a reconnect is pending.
        /// </summary>
        e_disconnect,       //环境不好是 和e_free交替出现
        /// <summary>
        /// While in this state, Update calls Connect on every frame.
        /// </summary>
        e_tryconnect,
        /// <summary>
        /// Update calls sock.Proc only in this state, so incoming packets are processed only while
        /// connected.
        /// </summary>
        e_connect,
        e_free,             //e_free is a sign for main busy
        /// <summary>
        /// Update takes no action in this state. Leaving it needs an explicit SetConState call.
        /// </summary>
        e_connecting,
    }
    /// <summary>
    /// Starts at e_none. Start moves it to e_tryconnect outside the web player.
    /// </summary>
    SockState _state = SockState.e_none;
    /// <summary>
    /// Real-time second at which the next heartbeat is due. Starting at 0 means the first frame
    /// aimed at the game server sends one at once.
    /// </summary>
    float m_time = 0;
    public static bool m_bUseTGW = false;
    public static bool m_IsConnectGameServer = false;
    public static string tgwGate = string.Empty;
    public static string tgwGame = string.Empty;
    public static int m_connet_time = 0;
    /// <summary>
    /// Pending reconnect request. SetReconnect and Reconnect set it, and the e_disconnect branch of
    /// Update consumes it by clearing it on the way to e_tryconnect.
    /// </summary>
    bool m_bReconnect = false;
    /// <summary>
    /// Requests a reconnect on the next state-machine pass and also marks the session as a relogin,
    /// so the next successful game connection sends a fresh login.
    /// </summary>
    public void SetReconnect()
    {
        m_bReconnect = true;
        _relogin = true;
    }

    /// <summary>
    /// The static instance is set in Awake, so other scripts can use it from their Start.
    /// OnApplicationQuit clears it again.
    /// </summary>
    private void Awake()
    {
        // Back in the Login scene, the session object kept from the first visit goes on and this
        // copy of it goes.
        if (_instance != null)
        {
            // The duplicate is removed at once. This component's Start then never runs, so
            // AnsNetWork is not registered on the shared socket a second time.
            DestroyImmediate(gameObject);
            // The early return leaves _instance pointing at the older object.
            return;
        }
        // Only the first NetworkMgr to wake becomes the instance. Any later one goes through the
        // branch above.
        _instance = this;
    }

    /// <summary>
    /// Separate from _relogin. In the ID_Login success path this flag skips the login-screen
    /// handling, and it is cleared to false there. Nothing else in this class sets it.
    /// </summary>
    public bool relogin = false;
    private static NetworkMgr _instance = null;
    /// <summary>
    /// Static access to the surviving instance. It is null before the first Awake and after
    /// OnApplicationQuit.
    /// </summary>
    public static NetworkMgr instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// On return to the foreground, local timers are resynced, since time may have passed while
    /// paused.
    /// </summary>
    void OnApplicationPause(bool ispause)
    {
        // ispause is true when the app goes to the background and false when it comes back.
        if (ispause)
        {
            Debuger.Log("从前台到后台执行的操作");

        }
        else
        {
            Debuger.Log("从后台到前台执行的操作");
            UITimer.UpdateLocalTime();
        }
    }

    /// <summary>
    /// Account, PassWord and AccType come from PlayerPrefs when saved. A first run makes up an
    /// account from the sortable local date-time plus a random 1–999 suffix, and saves it so later
    /// runs reuse it.
    /// </summary>
    void Start()
    {
        // A saved key wins over the inspector default. Only Account is written back when missing,
        // so PassWord and AccType keep their defaults until something else saves them.
        if (PlayerPrefs.HasKey("Account"))
            Account = PlayerPrefs.GetString("Account");
        else
        {
            // GetDateTimeFormats('s') gives the sortable pattern. Example: 2015-08-10T12:30:45
            // followed by 57.
            Account = System.DateTime.Now.GetDateTimeFormats('s')[0].ToString() + UnityEngine.Random.Range(1, 1000);
            // Saving the generated account makes the next launch take the HasKey branch and reuse
            // it.
            PlayerPrefs.SetString("Account", Account);
        }
        if (PlayerPrefs.HasKey("PassWord"))
            PassWord = PlayerPrefs.GetString("PassWord");

        if (PlayerPrefs.HasKey("AccType"))
            AccType = PlayerPrefs.GetInt("AccType");

        // The handler is registered before Reset and before any connect, so the first packet
        // received already reaches AnsNetWork.
        sock.AddPacketProcs(AnsNetWork);
        // The socket is cleared before the first connect attempt, so a new session does not
        // inherit earlier socket state.
        sock.Reset();
        // In the web player the state stays e_none, so Update never connects until something else
        // sets a state.
        if (Application.isWebPlayer == false)
        {
            Debuger.Log("network start...");
            // The return value is not checked. If GateIP does not parse, epGate keeps its previous
            // value, which is null on a first run.
            SetServer(GateIP, GatePort, ServerType.Server_Gate);
            // The type is set before the state so that the first Update pass in e_tryconnect
            // connects to the gate.
            SetConType(ServerType.Server_Gate);
            // From the next frame on, Update calls Connect on every frame until something else
            // changes the state.
            SetConState(SockState.e_tryconnect);
        }
    }

    AndroidJavaClass ajc;
    AndroidJavaObject ajo;
    /// <summary>
    /// Holds the last result of GetMacAddress. Each call first clears it to empty, so platforms not
    /// handled below return an empty string.
    /// </summary>
    public string strMacAddress = "Not Mac";

    /// <summary>
    /// 获取MAC地址
    /// </summary>
    string GetMacAddress()
    {
        // Cleared first because the Windows branch appends to it. Without this, a second call
        // would add to the previous result.
        strMacAddress = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            // Android path: the string comes from a Java method named getMac on the current Unity
            // activity, whatever that method returns.
            ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            strMacAddress = ajo.Call<string>("getMac");
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            //网络接口列表  
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            // No interfaces at all gives the fixed marker instead of an empty string.
            if (adapters == null || adapters.Length < 1)
            {
                strMacAddress = "Not Mac";
                return strMacAddress;
            }

            // Every Ethernet adapter that is up adds its address, with no separator between
            // adapters. Two active adapters therefore produce one long string.
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
            {
                //判断是否为以太网卡  
                //Wireless80211 无线网卡  
                if (adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet)
                {
                    //获取以太网卡网络接口信息  
                    System.Net.NetworkInformation.PhysicalAddress address = adapter.GetPhysicalAddress();

                    //获取地址字节数组  
                    byte[] addressBytes = address.GetAddressBytes();
                    // Each byte becomes two upper-case hex digits, with colons between bytes and
                    // none after the last. For example, bytes 0, 26 and 43 give 00:1A:2B.
                    for (int i = 0; i < addressBytes.Length; i++)
                    {
                        //转换为字符串  
                        strMacAddress += addressBytes[i].ToString("X2");
                        if (i != addressBytes.Length - 1)
                        {
                            strMacAddress += ":";
                        }
                    }
                }
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iPhone builds get the fixed marker and no lookup.
            strMacAddress = "Not Mac";
        }
        return strMacAddress;
    }
    /// <summary>
    /// Static shortcut to Debuger.Log, so static code can log the same way as instance code.
    /// </summary>
    public static void Log(object obj)
    {
        Debuger.Log(obj);
    }
    /// <summary>
    /// Writes the bytes as a comma-list, with a trailing comma after the last one.
    /// </summary>
    public static void LogByte(byte[] data)
    {
        string str = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            // Bytes are written as decimal numbers, not hex. For example, {1, 255} logs as
            // "1,255,".
            str += data[i] + ",";
        }
        Debuger.Log(str);
    }
    /// <summary>
    /// Same comma-list format as LogByte, for int arrays, including the trailing comma.
    /// </summary>
    public static void LogInt(int[] data)
    {
        string str = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            str += data[i] + ",";
        }
        Debuger.Log(str);
    }

    /// <summary>
    /// Parses the address and stores it as the gate or game endpoint. It returns false, leaving
    /// both endpoints unchanged, when the string is not a literal IP. Host names are not resolved.
    /// Any other ServerType value is accepted but stores nothing.
    /// </summary>
    public bool SetServer(string ip, int port, ServerType type)
    {
        System.Net.IPAddress address;
        try
        {
            // IPAddress.Parse throws for anything that is not a dotted or colon address literal,
            // and for a null string. Both cases land in the catch below.
            address = System.Net.IPAddress.Parse(ip);
        }
        catch (Exception e)
        {
            Debuger.Log(e.ToString());
            Debuger.Log("地址错了");
            return false;
        }
        //定义需要连接的服务器的端口号，并将IPEndPort与侦听端口相连
        Log("Set =====>" + type);
        // The two checks are separate ifs. The types differ, so at most one endpoint is rebuilt
        // per call.
        if (type == ServerType.Server_Gate)
        {

            epGate = new System.Net.IPEndPoint(address, port);
            // The constructor already set Address and Port; these assignments repeat the same
            // values.
            epGate.Address = address;
            epGate.Port = port;
        }
        if (type == ServerType.Server_Game)
        {
            epGame = new IPEndPoint(address, port);
            epGame.Address = address;
            epGame.Port = port;
        }
        return true;
    }

    /// <summary>
    /// Only records the target. The socket is pointed at the matching endpoint on the next Connect.
    /// </summary>
    public void SetConType(ServerType conn)
    {
        _curConnType = conn;
    }

    /// <summary>
    /// Every state change in this class goes through here. The old and new states are both logged,
    /// which makes the transitions traceable in the log.
    /// </summary>
    public void SetConState(SockState state)
    {
        Debuger.Log("SetconState :" + _state + "--->" + state);
        _state = state;
    }
    /// <summary>
    /// Points the socket at the endpoint for the current connection type and starts a connect. If
    /// the type is neither Gate nor Game, the socket keeps its previous endpoint. The result is
    /// returned but not used to change _state.
    /// </summary>
    public bool Connect()
    {
        // The endpoint is chosen fresh on every call, so a SetServer call made between connect
        // attempts takes effect on the next one.
        if (_curConnType == ServerType.Server_Gate)
        {
            Debuger.Log("gate connetct.....");
            sock.SetIPEP(epGate);
        }
        else if (_curConnType == ServerType.Server_Game)
        {
            Debuger.Log("game server connetct.....");
            sock.SetIPEP(epGame);
        }
        // The result goes back to the caller, but Update discards it. Moving on from e_tryconnect
        // is left to other code.
        bool isconnect = sock.Connect();
        return isconnect;
    }

    /// <summary>
    /// Set when the login request goes to the game server. Cleared when Update parks the state
    /// machine in e_free after a disconnect with no reconnect pending.
    /// </summary>
    public static bool _online = false;
    /// <summary>
    /// Sends the first requests for the server just reached. On the gate it sends the version check
    /// and then the server-list request. On the game server it sends the login and clears _relogin,
    /// so a pending relogin counts as done once the login request is queued.
    /// </summary>
    public bool EditorConnected()
    {
        if (_curConnType == ServerType.Server_Gate)
        {
            // The version check is queued before the server-list request, so the gate receives
            // them in that order.
            m_pSend.SEND_CG_REQ_SERVER_VERSION(_verson);
            m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ServerList);
        }
        else if (_curConnType == ServerType.Server_Game)
        {
            // Marked online before the login request is queued, not when the server answers it.
            _online = true;
            m_pSend.SEND_CG_REQ_LOGIN();
            _relogin = false;//重连之后登陆
        }
        return true;
    }

    /// <summary>
    /// Starts a reconnect to the given server type. It closes the socket without the final flag,
    /// then sets e_disconnect, so the next Update resets the socket and, because m_bReconnect is
    /// set, moves on to e_tryconnect.
    /// </summary>
    public void Reconnect(ServerType type)
    {
        Debuger.Log("Reconnect");
        m_bReconnect = true;
        SetConType(type);
        // The type is set before the close, so the following connect targets the new server.
        sock.CloseSocket(false);
        SetConState(SockState.e_disconnect);
        Debuger.Log(_state);
    }

    /// <summary>
    /// The socket is static and outlives scenes, so a script that adds a handler here needs a
    /// matching DelDelegatePacketProc when it goes away.
    /// </summary>
    public void AddDelegatePacketProc(PacketProc pktproc)
    {
        sock.AddPacketProcs(pktproc);
    }

    /// <summary>
    /// Removes a handler added through AddDelegatePacketProc. AnsNetWork itself is never removed
    /// here.
    /// </summary>
    public void DelDelegatePacketProc(PacketProc pktproc)
    {
        sock.DelPacketProcs(pktproc);
    }
    /// <summary>
    /// Starts and finishes one dungeon section per call, moving sec up by one. After section 10269
    /// it shows a notice and cancels the invoke that repeats this method.
    /// </summary>
    private void OpenSection()
    {
        // The start request for a section is queued before the finish request for the same
        // section. The finish call passes 1 and 3 as its further arguments, as they stand.
        m_pSend.SEND_CG_REQ_START_DUNGEON(sec);
        m_pSend.SEND_CG_REQ_FINISH_DUNGEON(sec, 1, 3);
        // sec goes up after the sends, so each call handles one section.
        sec++;
        // Example: the call for 10269 raises sec to 10270, which passes this check. That makes
        // 10269 the last section sent, after 269 calls starting from 10001.
        if (sec > 10269)
        {
            UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.NULL, "恭喜您", "您已开通全部关卡，请重新登录游戏！！");
            // CancelInvoke by name stops any pending or repeating Invoke of OpenSection on this
            // component.
            CancelInvoke("OpenSection");
        }
    }
    /// <summary>
    /// First section id used by OpenSection. It is not reset, so a later repeat continues from
    /// wherever it stopped.
    /// </summary>
    uint sec = 10001;

    /// <summary>
    /// Coroutine that requests items from the item config. Entries with Type 2, Stype 5 and Sstype
    /// up to 6 get a count by quality: 27, 9, 3 or 2 for qualities 1 to 4, and other qualities are
    /// skipped. Each request waits 0.1 s, followed by four fixed requests.
    /// </summary>
    IEnumerator AddItem()
    {
        // Goes through every entry in the item config. Only the filtered ones below send anything.
        foreach (KeyValuePair<uint, ConfigsData.ItemDateTxt> it in ConfigsData.cfg_ItemData)
        {
            if (it.Value.Type == 2 && it.Value.Stype == 5 && it.Value.Sstype <= 6)
            {

                // The starting 1 is never sent. Qualities outside 1 to 4 fall through the switch
                // without a request.
                uint num = 1;
                switch (it.Value.Quality)
                {
                    // Each matching case waits before it sends, so requests go out 0.1 s apart.
                    // WaitForSeconds follows the game time scale, so a slowed game spaces them
                    // further apart.
                    case 1:
                        num = 27;
                        yield return new WaitForSeconds(0.1f);
                        m_pSend.SEND_CG_REQ_ADD_ITEM(it.Key, num);
                        break;
                    case 2:
                        num = 9;
                        yield return new WaitForSeconds(0.1f);
                        m_pSend.SEND_CG_REQ_ADD_ITEM(it.Key, num);
                        break;
                    case 3:
                        num = 3;
                        yield return new WaitForSeconds(0.1f);
                        m_pSend.SEND_CG_REQ_ADD_ITEM(it.Key, num);
                        break;
                    case 4:
                        num = 2;
                        yield return new WaitForSeconds(0.1f);
                        m_pSend.SEND_CG_REQ_ADD_ITEM(it.Key, num);
                        break;
                }


            }
        }
        // After the loop, four more requests go out with fixed ids and counts, passed as they
        // stand and spaced by the same delay.
        yield return new WaitForSeconds(0.1f);
        m_pSend.SEND_CG_REQ_ADD_ITEM(1001, 5000000);
        yield return new WaitForSeconds(0.1f);
        m_pSend.SEND_CG_REQ_ADD_ITEM(1002, 5000);
        yield return new WaitForSeconds(0.1f);
        m_pSend.SEND_CG_REQ_ADD_ITEM(121001, 30);
        yield return new WaitForSeconds(0.1f);
        m_pSend.SEND_CG_REQ_ADD_ITEM(122012, 30);
        Debuger.Log("Add Item !");
    }

    /// <summary>
    /// Drives the connection state machine once per frame. e_tryconnect calls Connect() on every
    /// frame until something else changes the state, because Connect() itself never moves _state.
    /// e_disconnect always resets the socket, then goes to e_tryconnect or e_free depending on
    /// m_bReconnect. e_free idles until a reconnect is requested.
    /// </summary>
    void Update()
    {
        // sock is a static created with the class, so this check only matters if something
        // replaces it with null.
        if (sock != null)
        {
            switch (_state)
            {
                case SockState.e_none:
                    //network uninit
                    break;
                case SockState.e_tryconnect:
                    {
                        Debuger.Log("e_tryconnect");
                        // The result is ignored. Staying in e_tryconnect means another attempt on
                        // the next frame.
                        Connect();
                        break;
                    }
                // Nothing happens here. Another caller has to move the state on.
                case SockState.e_connecting:
                    {
                        break;
                    }
                case SockState.e_connect:
                    {
                        //connected ok, then process packets
                        sock.Proc();
                        break;
                    }
                case SockState.e_disconnect:
                    {
                        // The socket is reset before deciding where to go, so both the retry path
                        // and the idle path start from a cleared socket.
                        sock.Reset();
                        if (m_bReconnect)
                        {
                            // The flag is cleared before the retry so that a single request
                            // produces a single pass through e_tryconnect. A later failure has to
                            // set it again through SetReconnect or Reconnect.
                            m_bReconnect = false;
                            SetConState(SockState.e_tryconnect);
                        }
                        else
                        {
                            // Without a pending reconnect the hub parks in e_free and marks itself
                            // offline. The heartbeat below still keys on the connection type, not
                            // on this flag.
                            SetConState(SockState.e_free);
                            _online = false;
                        }
                        break;
                    }
                case SockState.e_free:
                    {
                        // e_free hands control back to e_disconnect instead of going straight to
                        // e_tryconnect, so the socket reset in that branch always runs before a
                        // new connect.
                        if (m_bReconnect)
                        {
                            SetConState(SockState.e_disconnect);
                        }
                        break;
                    }
            }
        }

        // The heartbeat runs only while the game server is the target, and it runs whatever the
        // socket state is. m_time holds the next due time, so a heartbeat goes out at most once
        // every 10 real-time seconds. Example: sent at 100.0 s, next at the first frame after
        // 110.0 s.
        if (_curConnType == ServerType.Server_Game)
        {
            if (m_time < Time.realtimeSinceStartup)
            {
                // realtimeSinceStartup is used because it ignores timeScale, so a paused or slowed
                // game still sends heartbeats.
                m_time = Time.realtimeSinceStartup + 10;
                // The heartbeat is a bare message-id request with no body.
                m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_HeartBeat);
            }
        }
    }

    /// <summary>
    /// The socket is closed with the final flag on quit, unlike the reconnect path, and the static
    /// instance is cleared so nothing uses it afterward.
    /// </summary>
    void OnApplicationQuit()
    {
        if (sock != null)
        {

            Debuger.Log("Application quit ,clean socket resource");
            sock.CloseSocket(true);
        }
        _instance = null;
    }
    /// <summary>
    /// The gate endpoint is rebuilt from GateIP and GatePort before reconnecting, so any change to
    /// those fields takes effect here.
    /// </summary>
    public void ReconnectGateServer()
    {
        // The return value is not checked. If GateIP does not parse, the previous gate endpoint
        // stays and Reconnect uses it.
        SetServer(GateIP, GatePort, ServerType.Server_Gate);
        Reconnect(ServerType.Server_Gate);
    }
    /// <summary>
    /// Shared buffer and length for a send that is repeated once player data arrives. The repeat
    /// sends 4 + bodyLen bytes, which assumes a 4-byte header in front of the body.
    /// </summary>
    public static byte[] bsout = new byte[1024];
    /// <summary>
    /// Length of the body stored in bsout. It is not assigned in this class, so at 0 the repeat
    /// send carries only the 4 header bytes.
    /// </summary>
    public static int bodyLen = 0;
    /// <summary>
    /// 返回消息处理
    /// </summary>
    /// <param name="id">消息ID</param>
    public void AnsNetWork(int id, Stream body)
    {
        // Every packet that reaches this handler is logged with its id, before any filtering.
        Debuger.Log("Recv Msg from server: id=" + id);
        // While the reconnect mask is shown, the first packet other than id 66 closes it.
        if ((UIBoxManager.instance.reconnectGo != null) && (UIBoxManager.instance.reconnectGo.activeSelf))//服务器断线重连成功后响应收到的第一条消息关闭Mask
        {
            if (id != 66)
            {
                UIBoxManager.instance.ShowReconnect(false);
            }
        }
        // When UIGlobal.openSection is set, every packet is dropped here after the mask check, so
        // no state is updated.
        if (UIGlobal.openSection)
        {
            return;
        }
        // Each case reads body into its own Msg type. Ids without a case are ignored. Most cases
        // store the data first, then refresh screens: openUI membership means the screen is open,
        // while equality with currentUI means it is the current one.
        switch ((Msg.MsgId)id)
        {
            case Msg.MsgId.ID_Login:
                {
                    // A new Login object is filled from the stream by the static Deserialize,
                    // which every case below uses in the same way.
                    Msg.Login login = new Msg.Login();
                    Msg.Login.Deserialize(body, login);
                    Debuger.Log(login.Result);
                    // Login result 0 is success; 1 to 4 each show their own tip; any other value
                    // shows a generic error and asks the gate for the server list again.
                    if (login.Result == 1)
                    {
                        // Results 1 to 4 only show a tip and send nothing more, so the player
                        // stays on the login screen.
                        UIBoxManager.instance.CommonTips("游戏异常错误！请关闭游戏重新登录");
                    }
                    else if (login.Result == 2)
                    {
                        Debuger.Log("user name error!!!");
                        UIBoxManager.instance.CommonTips("用户名错误");
                    }
                    else if (login.Result == 3)
                    {
                        Debuger.Log("user name error!!!");
                        UIBoxManager.instance.CommonTips("密码错误");
                    }
                    else if (login.Result == 4)
                    {
                        UIBoxManager.instance.CommonTips("客户端版本过时，请更新最新到版本再登陆！");
                    }
                    else if (login.Result == 0)
                    {
                        // The login screen is switched over and the account saved only on a first
                        // login. A relogin skips this, and the flag is cleared afterward.
                        if (relogin == false && LoginManager.instance != null)
                        {
                            // The main login UI is closed only if it exists.
                            // CreatloginMainUI(false) is the call that closes it.
                            if (LoginManager.instance.loginMainUI)
                            {
                                LoginManager.instance.CreatloginMainUI(false);
                            }
                            // Saving runs only while the auto-login panel is hidden. Once that
                            // panel is visible, a later successful login no longer saves the
                            // account again.
                            if (!LoginManager.instance.autoLogin.activeSelf)
                            {
                                LoginManager.instance.autoLogin.SetActive(true);
                                // The account type is set to 2 before OnSaveAccout, so the saved
                                // type is 2 after a successful manual login.
                                instance.AccType = 2;
                                LoginManager.instance.OnSaveAccout();
                                // The auto-login panel is given the account name in use, which
                                // Start loaded or generated.
                                LoginManager.instance.SetautBase(instance.Account);
                            }
                        }
                        relogin = false;
                        // The account id from the server goes into UIGlobal, not into the AccID
                        // field of this class.
                        UIGlobal.AccID = login.Accid;
                        // _uid and the SDK channel uid both take the uid returned by the server.
                        _uid = login.Uid;
                        GameSDKConfig.channeluid = login.Uid;
                        Debuger.Log("login succee:" + login.Accid);
                        // Extra SDK data is sent only when PT_ID is 103 and SDK_QD_ID is not 120.
                        // The remaining arguments are fixed literals, passed as they stand.
                        if (GameSDKConfig.PT_ID == 103 && GameSDKConfig.SDK_QD_ID != 120)
                        {
                            LJSDK.Instance.setExtData("QU_ID", _uid, "demo_role", 24, 1, "mutu1qu", 88, 2, "wujintianya");
                        }

                            // Player data is requested with the account id returned by the server,
                            // not the local AccID field.
                            m_pSend.SEND_CG_REQ_PLAYER_DATA(login.Accid);
                    }
                    else
                    {
                        // This branch covers every result outside 0 to 4. After the tip, the
                        // server list is requested again so the player can pick a server.
                        UIBoxManager.instance.CommonTips("服务器异常，请关闭游戏重新登录");
                        Debuger.Log("password error!!!");
                        m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_ServerList);
                    }
                }
                break;
            case MsgId.ID_PlayerData:
                {
                    // The whole player record is replaced. Values that earlier PlayerChange
                    // packets applied to the old record are dropped.
                    Msg.PlayerData playerData = new Msg.PlayerData();
                    Msg.PlayerData.Deserialize(body, playerData);
                    UIGlobal.playerdata = playerData;
                    Debuger.Log("ID_PlayerData");
                    if (UIGlobal.isSendAgin)
                    {
                        // The logged recMsgId is not used anywhere else in this handler.
                        Debuger.Log(recMsgId);
                        // When UIGlobal.isSendAgin is set, the buffered request in bsout is queued
                        // again after the player data is in place, and the flag is cleared so it
                        // is sent once.
                        sock.AddSendData(bsout, 4 + bodyLen);
                        UIGlobal.isSendAgin = false;
                    }
                    // SDK enter/create/level events and the main scene load happen only when the
                    // data arrives on the login screen. Later PlayerData packets only replace the
                    // stored data.
                    if (UIGlobal.currentUI == UIGlobal.UI.LOGIN)
                    {
                        // The account id is sent to the SDK as a decimal string. For example,
                        // 10023 becomes "10023".
                        string accid = System.Convert.ToString(UIGlobal.playerdata.Accid);
                        string roleName = UIGlobal.playerdata.Nickname;
                        // Level and gold are cast to int for the SDK call. A value above
                        // int.MaxValue would wrap to a negative number.
                        int roleLevel = (int)UIGlobal.playerdata.Lv;
                        int zoneId = GameSDKConfig.zoneId;
                        string zoneName = GameSDKConfig.zoneName;
                        int gameCoins = (int)UIGlobal.playerdata.Gold;
                        int vipLevel = 0;
                        // A null Vip block leaves vipLevel at 0 because the exception is
                        // swallowed.
                        try
                        {
                            vipLevel = (int)UIGlobal.playerdata.Vip.Lv;
                        }
                        catch { }
                        string partyName = "无帮派";
                        if (LocalData.instance.IS_SDK)
                        {
                            // The three events go out with identical data every time player data
                            // arrives on the login screen.
                            LJSDK.Instance.setExtData("enterServer", accid, roleName, roleLevel, zoneId, zoneName, gameCoins, vipLevel, partyName);
                            LJSDK.Instance.setExtData("createRole", accid, roleName, roleLevel, zoneId, zoneName, gameCoins, vipLevel, partyName);
                            LJSDK.Instance.setExtData("levelUp", accid, roleName, roleLevel, zoneId, zoneName, gameCoins, vipLevel, partyName);
                        }
                        UIGlobal.OnLoade2("MainUI");
                    }
                }
                break;
            case Msg.MsgId.ID_HeroData:
                {
                    // The received list becomes UIGlobal.heroData as a whole. Per-hero Hero
                    // packets update it later.
                    Msg.HeroData heroData = new Msg.HeroData();
                    Msg.HeroData.Deserialize(body, heroData);
                    Debuger.Log("HeroDate" + heroData.Hero.Count);

                    // The hero list is stored first. An empty list replaces null so later code can
                    // append. Slot gifts are computed from the current team, which may still be
                    // the earlier one if HeroTeam has not arrived yet.
                    UIGlobal.heroData = heroData;
                    if (UIGlobal.heroData.Hero == null)
                        UIGlobal.heroData.Hero = new List<Hero>();
                    CHeroData.InitHeroProperty(heroData.Hero, CHeroData.heros);
                    // Slot gifts take the team, the heroes and the gift table together. When no
                    // team has arrived yet, they are computed against whatever UIGlobal.heroTeam
                    // holds.
                    CHeroData.InitSlotGift(UIGlobal.heroTeam, CHeroData.heros, CHeroData.slotGiftProperty);
                }
                break;
            case Msg.MsgId.ID_HeroTeam:
                {
                    // The whole team record is replaced. TeamData packets later patch single slots
                    // in it.
                    Msg.HeroTeam heroTeam = new HeroTeam();
                    Msg.HeroTeam.Deserialize(body, heroTeam);
                    UIGlobal.heroTeam = heroTeam;
                    Debuger.Log("HeroTeam");
                    // Slot properties depend only on the team, so they are rebuilt here without
                    // any hero check.
                    CHeroData.InitSlotProperty(heroTeam, CHeroData.slotProperty);
                    // Slot gifts need heroes, so they are computed here only when the hero list
                    // already exists. Otherwise the HeroData case does it.
                    if (UIGlobal.heroData.Hero != null)
                    {
                        CHeroData.InitSlotGift(UIGlobal.heroTeam, CHeroData.heros, CHeroData.slotGiftProperty);
                    }
                }
                break;
            case Msg.MsgId.ID_Hero:
                {
                    // A Hero packet either patches a known hero or adds a new one, keyed by Cid.
                    Msg.Hero hero = new Hero();
                    Msg.Hero.Deserialize(body, hero);
                    Debuger.Log("ID_Hero");


                    // The list is created if missing, so the Add in the new-hero branch below
                    // always has a list to append to.
                    if (UIGlobal.heroData.Hero == null)
                    {
                        Debuger.Log("heroData.hero初始化");
                        UIGlobal.heroData.Hero = new List<Hero>();
                    }
                    // A Cid already known is a partial update: only fields flagged has* are
                    // copied. An unknown Cid is a new hero, added both to CHeroData and to the raw
                    // hero list.
                    if (CHeroData.heros.ContainsKey(hero.Cid))
                    {
                        // Each has* flag is handled on its own, so one packet can update any mix
                        // of fields.
                        if (hero.hasExp)
                        {
                            CHeroData.heros[hero.Cid].hero.Exp = hero.Exp;
                            // The level-up screen is given the new experience only while it is
                            // open.
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROLVUP))
                            {
                                UIHeroLvUp.instance.UpdataExp(hero.Exp);
                            }
                        }
                        if (hero.hasFight)
                        {
                            Debuger.Log("hasFight");
                            CHeroData.heros[hero.Cid].hero.Fight = hero.Fight;
                            // The expedition healing view refreshes its heroes only when it is
                            // visible and the request in flight was ID_OutPool.
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.ui_cure.gameObject.activeSelf && msgId == MsgId.ID_OutPool)
                            {
                                Debuger.Log("出池");
                                UIExpedition.instance.ui_cure.UpdateHero();
                            }
                        }
                        if (hero.hasCurLife)
                        {
                            Debuger.Log("hasCurLife");
                            Debuger.Log(hero.CurLife);
                            CHeroData.heros[hero.Cid].hero.CurLife = hero.CurLife;
                            // Current life is pushed to the expedition start panel only while its
                            // go/back part is active.
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.ui_begin.go_goOrBack.activeSelf)
                            {
                                UIExpedition.instance.ui_begin.UpdateHeroBloom();
                            }
                        }
                        // Fight capability is stored without any screen refresh. The main-screen
                        // fight value is updated further down only if MAIN is open.
                        if (hero.hasFightCapability)
                        {
                            Debuger.Log("hasFightCapability");
                            CHeroData.heros[hero.Cid].hero.FightCapability = hero.FightCapability;
                        }
                        if (hero.hasLv)
                        {
                            Debuger.Log("hasLv");
                            CHeroData.heros[hero.Cid].hero.Lv = hero.Lv;
                            // Level-derived stats are recomputed from the new level and the
                            // current actor id. If ActorId changes in the same packet, the block
                            // below recomputes them again with the new id.
                            CHeroData.heros[hero.Cid].con = UIMethod.Con(CHeroData.heros[hero.Cid].hero.Lv, CHeroData.heros[hero.Cid].hero.ActorId);
                            CHeroData.heros[hero.Cid].attack = UIMethod.Attack(CHeroData.heros[hero.Cid].hero.Lv, CHeroData.heros[hero.Cid].hero.ActorId);
                            CHeroData.heros[hero.Cid].phydef = UIMethod.Phydef(CHeroData.heros[hero.Cid].hero.Lv, CHeroData.heros[hero.Cid].hero.ActorId);
                            CHeroData.heros[hero.Cid].magdef = UIMethod.Magdef(CHeroData.heros[hero.Cid].hero.Lv, CHeroData.heros[hero.Cid].hero.ActorId);
                            // The level tip and the level-up screen update run only when HEROLVUP
                            // is the current screen, not merely open.
                            if (UIGlobal.currentUI == UIGlobal.UI.HEROLVUP)
                            {
                                UIHeroLvUp.instance.UpdataLv(hero.Lv);
                                UIBoxManager.instance.CommonTips("升级到" + hero.Lv + "级");
                            }
                            // The guide checks run after every hero level change, whatever screen
                            // is current.
                            UIGuide.CheckID3034();
                            UIGuide.CheckID3035();
                        }

                        // Quality is stored without recomputing any stats.
                        if (hero.hasQuality)
                        {
                            CHeroData.heros[hero.Cid].hero.Quality = hero.Quality;
                        }
                        if (hero.hasActorId)
                        {
                            CHeroData.heros[hero.Cid].hero.ActorId = hero.ActorId;
                            // The config row for the new actor must exist; the indexer lookup is
                            // done before any derived value is set.
                            ConfigsData.Hero o = ConfigsData.cfg_hero[hero.ActorId];
                            // The new ActorId from the packet is used here, while the level comes
                            // from the stored hero. If the level was updated earlier in this
                            // packet, both are already current.
                            CHeroData.heros[hero.Cid].con = UIMethod.Con(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            CHeroData.heros[hero.Cid].attack = UIMethod.Attack(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            CHeroData.heros[hero.Cid].phydef = UIMethod.Phydef(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            CHeroData.heros[hero.Cid].magdef = UIMethod.Magdef(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            CHeroData.heros[hero.Cid].str = UIMethod.Str(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            CHeroData.heros[hero.Cid].dex = UIMethod.Dex(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            CHeroData.heros[hero.Cid].inte = UIMethod.Int(CHeroData.heros[hero.Cid].hero.Lv, hero.ActorId);
                            // These per-actor values come straight from the config row and do not
                            // depend on level.
                            CHeroData.heros[hero.Cid].needLeader = o.leader;
                            CHeroData.heros[hero.Cid].hit = o.hit;
                            CHeroData.heros[hero.Cid].rat = o.rat;
                            CHeroData.heros[hero.Cid].cri = o.cri;
                            CHeroData.heros[hero.Cid].criadd = o.criadd;
                            CHeroData.heros[hero.Cid].res = o.res;
                            CHeroData.heros[hero.Cid].blo = o.blo;
                            CHeroData.heros[hero.Cid].pen = o.pen;
                            CHeroData.heros[hero.Cid].id_Skill = o.id_Skill;
                            CHeroData.heros[hero.Cid].id_Pugong = o.id_Pugong;
                            CHeroData.heros[hero.Cid].shouji_soundname = o.shouji_soundname;
                            CHeroData.heros[hero.Cid].AttackType = o.AttackType;
                            CHeroData.heros[hero.Cid].color = o.color;
                            // The skill text is built from the actor's coloured name, the skill
                            // name, "[-]" to end the NGUI colour tag, a colon, a new line and the
                            // skill's description. Both lookups use o.id_Skill, so that skill must
                            // exist in cfg_HeroSkill.
                            CHeroData.heros[hero.Cid].skillDesc = UIMethod.SetHeroNameColor(o.id) + ConfigsData.cfg_HeroSkill[o.id_Skill].name + "：[-]\n" + ConfigsData.cfg_HeroSkill[o.id_Skill].shuoming;
                        }
                        // The advance animation plays only when the advance screen is open and the
                        // request in flight was a hero advance.
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROADVANCE) && msgId == MsgId.ID_HeroAdvance)
                        {
                            Debuger.Log("进阶成功");
                            // The advance screen is re-initialised before its animation plays, so
                            // the animation shows the updated hero.
                            UIHeroAdvanced.instance.Init();
                            UIHeroAdvanced.instance.PlayAnim();
                        }
                    }
                    else
                    {
                        // A new hero goes into both stores: the derived CHeroData entry and the
                        // raw list in UIGlobal.heroData.
                        CHeroData.AddHero(hero);
                        UIGlobal.heroData.Hero.Add(hero);
                        // The compound screen is told about the new hero only when it is the
                        // current screen.
                        if (UIGlobal.currentUI == UIGlobal.UI.ITEMCOMPOUND)
                        {
                            UICompound.instance.GetHero(hero);
                        }
                        if (UIGlobal.currentUI == UIGlobal.UI.HERO)
                        {
                            UIHeroBag.instance.OnEnter();
                        }
                        // ShowNewHero lists the screens on which a newly gained hero gets a popup.
                        if (UIGlobal.ShowNewHero.Contains(UIGlobal.currentUI))
                        {
                            UIPopupManager.instance.ShowHero(hero.ActorId, string.Empty, true);
                        }
                        if (UIGlobal.currentUI == UIGlobal.UI.FIGHTING)
                        {
                            // During a fight no popup is shown. The actor id is kept in newHero
                            // for later use.
                            UIGlobal.newHero = hero.ActorId;
                        }
                    }
                    // From here on, the screen refreshes run for both a patched hero and a new
                    // hero.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.HERO))
                    {
                        //为UIHero赋值
                        UIHeroBag.instance.SetHeroValue();
                        //刷新UIMoreinfo
                        if (UIHeroBag.instance.moreInfo.ui_self.activeSelf)
                        {
                            UIHeroBag.instance.moreInfo.Init();
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                    {
                        // The team screens are rebuilt from scratch, then onChange runs after both
                        // Init calls.
                        UITeamManager.instance.Init();
                        UITeamInfo.instance.Init();
                        UITeamManager.instance.onChange();
                    }
                    //刷新装备提示
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                    {
                        // The equipment slot view and the team signs are refreshed after the team
                        // screens were re-initialised in the block above.
                        UIEquiptment.instance.UpdateEqSlot();
                        UITeamManager.instance.UpdateTeamHeroSign();
                        UITeamManager.instance.UpdateJewelInlaySign();
                        UITeamManager.instance.UpdataHeroAdvancedSign();
                        UITeamManager.instance.UpdataHeroEqSign();
                        // UIEquiptment.instance is null-checked here before its panel is read.
                        if (UIEquiptment.instance != null && UIEquiptment.instance.ui_moreInfo.activeSelf)
                        {
                            UIEquiptment.instance.UpdateEvolutionIcon();
                        }
                    }
                    // The main screen's bag and team signs depend on heroes, so they are refreshed
                    // after every hero change.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetHeroBagSign();
                        UIMainMessage.instance.SetTeamSign();
                        // 战力刷新
                        UIMainMessage.instance.UpdateFight();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                    {
                        // The dungeon section screen shows a team sign that can change with any
                        // hero update.
                        UIDungeonSection.instance.SetTeamSign();
                    }
                }
                break;
            case Msg.MsgId.ID_PlayerChange:
                {
                    // PlayerChange carries only the fields that changed. Each has* block below
                    // patches UIGlobal.playerdata and refreshes the screens that show that field.
                    Msg.PlayerChange playerChange = new Msg.PlayerChange();
                    Msg.PlayerChange.Deserialize(body, playerChange);
                    Debuger.Log("ID_PlayerChange");
                    // Each has* field is applied on its own. The gain tips show the positive delta
                    // only, and are suppressed on screens in NoTops_Money and for requests in
                    // NoTops_Money_Msg. For example, gold 1200 to 1500 shows a gain of 300; a drop
                    // shows nothing.
                    if (playerChange.hasExp)
                    {
                        // Experience is read before the overwrite so the tip can show the
                        // difference. Gold, reputation and silver capture the old value the same
                        // way.
                        uint preExp = UIGlobal.playerdata.Exp;
                        // The gain check compares the new value with the old one while both are
                        // still available, before the overwrite on the next lines.
                        if (playerChange.Exp > preExp && !UIGlobal.NoTops_Money.Contains(UIGlobal.currentUI) && !UIGlobal.NoTops_Money_Msg.Contains(msgId))
                        {
                            UIBoxManager.instance.CommonTips(UIConstValue.Greed + "获得" + (playerChange.Exp - preExp).ToString() + "经验");
                        }
                        // Experience is stored after the tip, so the tip sees the old value.
                        UIGlobal.playerdata.Exp = playerChange.Exp;

                    }
                    if (playerChange.hasGold)
                    {
                        // The old gold is read first, so storing before the check does not change
                        // the shown gain.
                        uint preGold = UIGlobal.playerdata.Gold;
                        UIGlobal.playerdata.Gold = playerChange.Gold;
                        if (playerChange.Gold > preGold && !UIGlobal.NoTops_Money.Contains(UIGlobal.currentUI) && !UIGlobal.NoTops_Money_Msg.Contains(msgId))
                        {
                            UIBoxManager.instance.CommonTips(UIConstValue.Greed + "获得" + (playerChange.Gold - preGold) + "金币");
                        }
                        // Unity's bool test on the instance is false both for null and for a
                        // destroyed object.
                        if (UIMainMessage.instance)//ipad奇怪闪退
                        {
                            UIMainMessage.instance.UpdateGold();
                        }
                        //刷新获取到金币显示
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.BACKPACK))
                        {
                            UIBackSackManager.instance.UpdateBackSackGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.SHOP))
                        {
                            UIShop.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.ITEMCOMPOUND))
                        {
                            UICompound.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.ALTAR))
                        {
                            UIAltar.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.LUCKYROOLER))
                        {
                            UILuckyRoller.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VIP))
                        {
                            UIVipShop.instance.UpdataGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.BOSS))
                        {
                            UIBoss.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.EQREFINE))
                        {
                            UIEqRefine.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // The cornucopia button is refreshed only while that panel is visible.
                            // The activity gold label is refreshed only while the lucky-roller
                            // panel is hidden.
                            if (UIOpenServiceActivity.instance.ui_cornucopia.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.ui_cornucopia.UpdataButton();
                            }
                            if (!UIOpenServiceActivity.instance.ui_luckyRoller.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.UpdateGold();
                            }
                        }
                        // The formation panels of the team and expedition screens show gold only
                        // while their current panel is active.
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM) && UITeamManager.instance.format.ui_cur.activeSelf)
                        {
                            UITeamManager.instance.format.UpdateGlod();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.format.ui_cur.activeSelf)
                        {
                            UIExpedition.instance.format.UpdateGlod();
                        }
                    }
                    // The level block runs for every hasLv packet. The level-up path inside runs
                    // only on a real change.
                    if (playerChange.hasLv)
                    {
                        // The level-up path runs only when the level really changes. The SDK event
                        // is sent before the store, so it reports the level held before this
                        // update.
                        if (UIGlobal.playerdata.Lv != playerChange.Lv)//升级
                        {
                            if (LocalData.instance.IS_SDK)
                            {
                                string accid = System.Convert.ToString(UIGlobal.playerdata.Accid);
                                string acvName = UIGlobal.playerdata.Nickname;//系统用户的角色名称  
                                int acvLevel = (int)UIGlobal.playerdata.Lv;//系统用户的角色等级  
                                int curServerId = GameSDKConfig.zoneId;//当前服务器id  
                                string serverName = GameSDKConfig.zoneName;//当前服务器名称  
                                int gameCoins = (int)UIGlobal.playerdata.Gold;//玩家游戏币金额  
                                int vipLevel = 0;
                                try
                                {
                                    vipLevel = (int)UIGlobal.playerdata.Vip.Lv;//vip登记  
                                }
                                catch { }
                                string partyName = "无帮派";
                                LJSDK.Instance.setExtData("levelUp", accid, acvName, acvLevel, curServerId, serverName, gameCoins, vipLevel, partyName);
                            }



                            // The new level is stored after the SDK event and before the popup and
                            // the guide checks, so those read the new level.
                            UIGlobal.playerdata.Lv = playerChange.Lv;

							// The formation sign turns on only when the new level equals the
							// configured opening level of entry 28 exactly.
							if (playerChange.Lv == ConfigsData.cfg_openLv[28].lv)
							{
								// The flag is only set here, never cleared, so one matching
								// level-up leaves the sign on.
								UIState.showFormatIntesifySign=true;
							}

                            // The level-up popup is skipped on the lucky-roller screen.
                            if (UIGlobal.currentUI != UIGlobal.UI.LUCKYROOLER)
                            {
                                // isLvUpNow is set before the popup coroutine starts. The
                                // coroutine runs on this component, so it stops if this object is
                                // destroyed.
                                UIGlobal.isLvUpNow = true;
                                StartCoroutine(UIBoxManager.instance.PlayerLvUp());
                            }

                            // Each guide check runs on every real level change, whatever screen is
                            // open.
                            UIGuide.CheckID3020();
                            UIGuide.CheckID3024();
                            UIGuide.CheckID3012();
                            UIGuide.CheckID3010();
                            UIGuide.CheckID3029();
                            UIGuide.CheckID3030();
							UIGuide.CheckID3032();
							UIGuide.CheckID3036();

							UIGuide.CheckID3034();
							UIGuide.CheckID3035();

                            // An open task screen re-selects its new task after a level change.
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.TASK))
                            {
                                UITask.instance.ClickNewTask();
                            }

                            // Main-screen buttons and timers can depend on level, so they are
                            // rebuilt only on a real change while MAIN is open.
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                            {
                                UISetMainButton.instance.UpdateButton();
                                UIMainMessage.instance.UpdateCampTime();
                                UIMainMessage.instance.UpdateBossTime();
                                UIMainMessage.instance.SetActivitySign();
                                UIMainMessage.instance.SetOpenServicesSing();
                                UIActivityInfo.instance.SetLevelUpRewardsSign();
                            }
                        }

                        // The level label is refreshed for every hasLv packet, even when the level
                        // did not change.
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.UpdateLv();
                            UIMainMessage.instance.SetMainLabel();
                        }
                    }
                    // 刷新体力
                    if (playerChange.hasPower)
                    {
                        uint pre=UIGlobal.playerdata.Power;
                        UIGlobal.playerdata.Power = playerChange.Power;
                        // The power label is updated whenever the main message instance exists,
                        // even if MAIN is not in openUI.
                        if (UIMainMessage.instance)
                        {
                            UIMainMessage.instance.UpdatePower();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                        {
                            UIDungeonSection.instance.UpdatePower();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                        {
                            UIDungeonSection.instance.UpdatePower();
                        }
                    }
                    // 刷新个人声望
                    if (playerChange.hasReputation)
                    {
                        // Reputation follows the same pattern as gold: keep the old value, store
                        // the new one, then show a tip only for a gain.
                        uint preReputation = UIGlobal.playerdata.Reputation;
                        UIGlobal.playerdata.Reputation = playerChange.Reputation;
                        if (playerChange.Reputation > preReputation && !UIGlobal.NoTops_Money.Contains(UIGlobal.currentUI) && !UIGlobal.NoTops_Money_Msg.Contains(msgId))
                        {
                            UIBoxManager.instance.CommonTips(UIConstValue.Greed + "获得" + (playerChange.Reputation - preReputation).ToString() + "声望");
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.SHOP))
                        {
                            UIShop.instance.UpdateReputation();
                        }
                    }
                    // 刷新银币
                    if (playerChange.hasSilver)
                    {
                        // The old silver is kept before the store so the gain tip can show the
                        // difference. For example, 800 to 1100 shows 300.
                        uint preSilver = UIGlobal.playerdata.Silver;
                        UIGlobal.playerdata.Silver = playerChange.Silver;
                        if (playerChange.Silver > preSilver && !UIGlobal.NoTops_Money.Contains(UIGlobal.currentUI) && !UIGlobal.NoTops_Money_Msg.Contains(msgId))
                        {
                            UIBoxManager.instance.CommonTips(UIConstValue.Greed + "获得" + (playerChange.Silver - preSilver).ToString() + "银币");
                        }
                        if (UIMainMessage.instance)
                        {
                            UIMainMessage.instance.UpdateSilver();
                            // The team sign is refreshed together with silver on the main screen.
                            UIMainMessage.instance.SetTeamSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                        {
                            UIDungeonSection.instance.SetTeamSign();
                        }
                        //刷新获取到银币显示
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.BACKPACK))
                        {
                            UIBackSackManager.instance.UpdateBackSackSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.SHOP))
                        {
                            UIShop.instance.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.ITEMCOMPOUND))
                        {
                            UICompound.instance.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.ALTAR))
                        {
                            UIAltar.instance.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.LUCKYROOLER))
                        {
                            UILuckyRoller.instance.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VIP))
                        {
                            UIVipShop.instance.UpdataSilver();
                        }
                        // The refine and intensify icons depend on silver, so they are refreshed
                        // when the equipment detail panel is visible.
                        if (UIEquiptment.instance != null && UIEquiptment.instance.ui_moreInfo.activeSelf)
                        {
                            UIEquiptment.instance.UpdateRefineIcon();
                        }
                        if (UIEquiptment.instance != null && UIEquiptment.instance.ui_moreInfo.activeSelf)
                        {
                            UIEquiptment.instance.UpdateIntesifyIcon();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.EQREFINE))
                        {
                            // The refine screen refreshes money, silver and gold together.
                            UIEqRefine.instance.UpdateRefineMoney();
                            UIEqRefine.instance.UpdateSilver();
                            UIEqRefine.instance.UpdateGold();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY) && !UIOpenServiceActivity.instance.ui_luckyRoller.gameObject.activeSelf)
                        {
                            UIOpenServiceActivity.instance.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM) && UITeamManager.instance.format.ui_cur.activeSelf)
                        {
                            UITeamManager.instance.format.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.format.ui_cur.activeSelf)
                        {
                            UIExpedition.instance.format.UpdateSilver();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            // The compound sign and the gem icon on the main screen can change
                            // with silver.
                            UIMainMessage.instance.SetCompoundSign();
                            UICompoundSetting.instance.SetGemIcon();
                        }
                        // The same two guide checks run after silver changes and after hero level
                        // changes.
                        UIGuide.CheckID3034();
                        UIGuide.CheckID3035();
                    }
                    if (playerChange.hasArenaNum)
                    {
                        // Stored only. No screen is refreshed for this field.
                        UIGlobal.playerdata.ArenaNum = playerChange.ArenaNum;
                    }
                    if (playerChange.hasArenaChallenge)
                    {
                        // The arena screen's challenge count is refreshed only while it is open.
                        UIGlobal.playerdata.ArenaChallenge = playerChange.ArenaChallenge;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.ARENA))
                        {
                            UIArena.instance.UpdateArenaChallengeNum();
                        }
                    }
                    if (playerChange.hasReliveTime)
                    {
                        // The boss screen's revive timer reads the new value when it is open.
                        UIGlobal.playerdata.ReliveTime = playerChange.ReliveTime;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.BOSS))
                        {
                            UIBoss.instance.UpdateReviveTime();
                        }
                    }
                    if (playerChange.hasPvpNum)
                    {
                        // The PvP counters are stored without refreshing any screen.
                        UIGlobal.playerdata.PvpNum = playerChange.PvpNum;
                    }
                    if (playerChange.hasPvpWin)
                    {
                        UIGlobal.playerdata.PvpWin = playerChange.PvpWin;
                    }
                    if (playerChange.hasPrizeLv)
                    {
                        // The level-reward state drives both the rewards screen and the activity
                        // sign on the main screen.
                        UIGlobal.playerdata.PrizeLv = playerChange.PrizeLv;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.LEVELUPREWARDS))
                        {
                            UILevelUpRewards.instance.UpdateState();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetActivitySign();
                            UIActivityInfo.instance.SetLevelUpRewardsSign();
                        }
                    }
                    if (playerChange.hasSign)
                    {
                        // Sign-in changes refresh the check-in panel and its sign in the
                        // open-service activity.
                        UIGlobal.playerdata.Sign = playerChange.Sign;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_checkIn.Init();
                            UIOpenServiceActivity.instance.UpdateCheckInSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    if (playerChange.hasSoulFb)
                    {
                        // The activity dungeon screen refreshes its remaining count from this
                        // field.
                        UIGlobal.playerdata.SoulFb = playerChange.SoulFb;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.ACIVITYFB))
                        {
                            UIActivityFB.instance.UpdateTimeNum();
                        }
                    }
                    if (playerChange.hasFirstGift)
                    {
                        // First-gift state is shown on three screens, each refreshed only while
                        // open.
                        UIGlobal.playerdata.FirstGift = playerChange.FirstGift;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VIP))
                        {
                            UIVipShop.instance.SetFristGift();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.UpdateFristGiftSign();
                            UIOpenServiceActivity.instance.ui_firstPay.SetButton();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    if (playerChange.hasAnswer)
                    {
                        // The answer state changes the main buttons, so they are rebuilt on the
                        // main screen.
                        UIGlobal.playerdata.Answer = playerChange.Answer;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UISetMainButton.instance.UpdateButton();
                        }
                    }
                    if (playerChange.hasArenaTime)
                    {
                        // Stored only. No screen is refreshed.
                        UIGlobal.playerdata.ArenaTime = playerChange.ArenaTime;
                    }
                    if (playerChange.hasMonSign)
                    {
                        // The monthly sign-in state refreshes its own screen and the main activity
                        // signs.
                        UIGlobal.playerdata.MonSign = playerChange.MonSign;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MONCHECKIN))
                        {
                            UIMonCheckIn.instance.UpdateMsg();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetActivitySign();
                            UIActivityInfo.instance.SetCheckInSign();
                        }
                    }
                    if (playerChange.hasGrowup)
                    {
                        // The growth state refreshes its own screen and the growth sign on the
                        // main screen.
                        UIGlobal.playerdata.Growup = playerChange.Growup;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.GROWUP))
                        {
                            UIGrowUp.instance.UpdateMsg();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIActivityInfo.instance.GrowUpSign();
                            UIMainMessage.instance.SetActivitySign();
                        }
                    }
                    if (playerChange.hasFreeRefine)
                    {
                        // The free refine count changes the refine cost shown on the refine
                        // screen.
                        UIGlobal.playerdata.FreeRefine = playerChange.FreeRefine;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.EQREFINE))
                        {
                            UIEqRefine.instance.UpdateRefineMoney();
                        }
                    }
                    if (playerChange.hasTalkNum)
                    {
                        // The free chat count is shown on the chat screen.
                        UIGlobal.playerdata.TalkNum = playerChange.TalkNum;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.CHAT))
                        {
                            UIChat.instance.UpdateFreeNum();
                        }
                    }
                    if (playerChange.hasPayGold)
                    {
                        // Stored only. No screen is refreshed.
                        UIGlobal.playerdata.PayGold = playerChange.PayGold;
                    }
                    if (playerChange.hasMonthTime)
                    {
                        // The month time is shown through the player info panel, which is
                        // re-initialised on the main screen.
                        UIGlobal.playerdata.MonthTime = playerChange.MonthTime;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIPlayerInfoMessage.instance.Init();
                        }
                    }

                    if (playerChange.hasSilverExp)
                    {
                        // Only this field guards against missing player data, by creating an empty
                        // record. The other fields assume it is present.
                        if (UIGlobal.playerdata == null)
                        {
                            UIGlobal.playerdata = new PlayerData();
                        }
                        UIGlobal.playerdata.SilverExp = playerChange.SilverExp;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.SILVERTREE))
                        {
                            UISilverTree.instance.UpdateExp();
                        }
                    }
                    if (playerChange.hasSilverLv)
                    {
                        // Unlike the SilverExp block above, this one does not create missing
                        // player data.
                        UIGlobal.playerdata.SilverLv = playerChange.SilverLv;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.SILVERTREE))
                        {
                            UISilverTree.instance.UpdateExp();
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_TeamData:
                {
                    // TeamData patches one slot of the team that ID_HeroTeam delivered earlier.
                    Msg.TeamData teamData = new Msg.TeamData();
                    Msg.TeamData.Deserialize(body, teamData);
                    // preEq and curEq start as empty objects. They are replaced before their
                    // levels are read.
                    Msg.Equiptment preEq = new Msg.Equiptment();
                    Msg.Equiptment curEq = new Msg.Equiptment();
                    // Only the team slot matching teamData.Slot is updated, field by field, for
                    // the fields that are flagged present.
                    foreach (Msg.TeamData slot in UIGlobal.heroTeam.Team)
                    {
                        // Only the slot with the same slot number is patched. Other slots are left
                        // as they are.
                        if (teamData.Slot == slot.Slot)
                        {
                            if (teamData.hasEq)
                            {
                                // The slot's whole equipment list is replaced by the one in the
                                // packet.
                                slot.Eq = teamData.Eq;
                                // The refine screen handling runs only when refine is the current
                                // screen.
                                if (UIGlobal.currentUI == UIGlobal.UI.EQREFINE)
                                {
                                    foreach (Msg.EqSlot eqslot in teamData.Eq)
                                    {
                                        // Only the equipment slot the player has selected matters.
                                        // The loop stops at the first match, even when that slot
                                        // holds no equipment.
                                        if (eqslot.Slot == UIEquiptment.instance.curEqSlot.Slot)
                                        {
                                            if (eqslot.hasEq)
                                            {
                                                UIEqRefine.instance.UpdateRefine(eqslot.Eq.Refine1, eqslot.Eq.Refine2, eqslot.Eq.Refine3);
                                                UIEqRefine.instance.Init();
                                                UIEquiptment.instance.curEqSlot.Eq = eqslot.Eq;
                                            }
                                            break;
                                        }
                                    }
                                    // The refine views are refreshed after the search, whether or
                                    // not a match was found.
                                    UIEquiptment.instance.UpdateEqSlot();
                                    UIEquiptment.instance.UpdateRefineIcon();
                                    UIEqRefine.instance.UpdateIcon();
                                }
                                // Intensify effects are checked both on the intensify screen and
                                // on the team screen.
                                if (UIGlobal.currentUI == UIGlobal.UI.EQINTENSIFY || UIGlobal.currentUI == UIGlobal.UI.TEAM)
                                {
                                    foreach (Msg.EqSlot eqslot in teamData.Eq)
                                    {
                                        if (eqslot.Slot == UIEquiptment.instance.curEqSlot.Slot)
                                        {
                                            Debuger.Log("curEqSlot");
                                            // The old equipment is read from the selected slot
                                            // before it is overwritten, so the level difference is
                                            // measured against the old values.
                                            preEq = UIEquiptment.instance.curEqSlot.Eq;
                                            curEq = eqslot.Eq;
                                            // The strengthen result uses the slot's old and new
                                            // equipment level. It fires only when the triggering
                                            // request was an equipment intensify. Example: level 5
                                            // to 8 shows +3.
                                            if (eqslot.hasEq && msgId == MsgId.ID_EquiptIntensify)
                                            {
                                                // The selected slot takes the new equipment before
                                                // the intensify screen reads its start value from
                                                // it.
                                                UIEquiptment.instance.curEqSlot.Eq = eqslot.Eq;
                                                UIIntesify.instance.SetStartValue(UIEquiptment.instance.curEqSlot);
                                                UIIntesify.instance.Init();
                                                Debuger.Log("强化成功");
                                                UIIntesify.instance.IntesifySucceed((int)(curEq.Lv - preEq.Lv));
                                                UIEquiptment.instance.UpdateEqSlot();
                                                UIEquiptment.instance.UpdateIntesifyIcon();
                                            }
                                            break;
                                        }
                                    }
                                    // The slot view is refreshed once more after the search,
                                    // whether or not anything matched.
                                    UIEquiptment.instance.UpdateEqSlot();
                                }
                                // The evolution handling runs whenever the evolution screen is
                                // open, not only when it is the current one.
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.EQEVOLUTION))
                                {
                                    foreach (Msg.EqSlot eqslot in teamData.Eq)
                                    {
                                        if (eqslot.hasEq && UIEquiptment.instance.curEqSlot.Slot == eqslot.Slot)
                                        {
                                            // The selected slot becomes the received slot object,
                                            // then the view is told about the upgrade.
                                            UIEquiptment.instance.curEqSlot = eqslot;
                                            UIEquiptment.instance.UpEq(eqslot, eqslot.Slot);
                                            UIEqEvolution.instance.EvolutionSucceed();
                                            break;
                                        }
                                    }
                                    UIEquiptment.instance.UpdateEqSlot();
                                    // The animation plays after the search even when no slot
                                    // matched.
                                    UIEqEvolution.instance.PlayAnimation();
                                }
                                // Slot properties are rebuilt after any equipment change, and slot
                                // gifts only once heroes exist.
                                CHeroData.InitSlotProperty(UIGlobal.heroTeam, CHeroData.slotProperty);
                                // Gifts need heroes. With none loaded yet, the HeroData handler
                                // computes them later.
                                if (CHeroData.heros.Count != 0)
                                {
                                    CHeroData.InitSlotGift(UIGlobal.heroTeam, CHeroData.heros, CHeroData.slotGiftProperty);
                                }
                            }
                            // fightCapability is stored both on the slot and in slotProperty,
                            // which is indexed by slot number and therefore needs an entry for it.
                            if (teamData.hasFightCapability)
                            {
                                Debuger.Log("hasFightCapability");
                                slot.FightCapability = teamData.FightCapability;
                                CHeroData.slotProperty[teamData.Slot].fightCapability = (float)teamData.FightCapability;
                            }
                            // The leader value is mirrored into slotProperty and the slot. The
                            // hero cards on team and expedition are then refreshed if those
                            // screens are open.
                            if (teamData.hasLeader)
                            {
                                Debuger.Log("hasLeader");
                                CHeroData.slotProperty[teamData.Slot].leader = teamData.Leader;
                                slot.Leader = teamData.Leader;
                                Debuger.Log("待改");
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                                {
                                    UITeamManager.instance.format.UpdateHeroCard();
                                }
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION))
                                {
                                    UIExpedition.instance.format.UpdateHeroCard();
                                }
                            }
                            // The lock state is mirrored into slotProperty without any screen
                            // refresh.
                            if (teamData.hasLock)
                            {
                                Debuger.Log("hasLock");
                                slot.Lock = teamData.Lock;
                                CHeroData.slotProperty[teamData.Slot].Lock = teamData.Lock;
                            }
                            // A new hero id is mirrored into the slot and slotProperty before any
                            // animation value is computed.
                            if (teamData.hasHeroId)
                            {
                                Debuger.Log("hasHeroId");

                                // The old hero id is kept so the team screen can animate the
                                // fight-capability change. An id of 0 means an empty slot and
                                // counts as 0. The animation starts at the total minus (new − old)
                                // and ends at the current total.
                                uint oldCid = slot.HeroId;
                                slot.HeroId = teamData.HeroId;
                                CHeroData.slotProperty[teamData.Slot].heroCid = teamData.HeroId;
                                // The fight-capability animation runs only when the team screen is
                                // the current screen.
                                if (UIGlobal.currentUI == UIGlobal.UI.TEAM)
                                {
                                    uint newFC = 0;
                                    if (teamData.HeroId != 0)
                                    {
                                        // The new hero must exist in CHeroData.heros when the id
                                        // is not 0.
                                        newFC = CHeroData.heros[teamData.HeroId].hero.FightCapability;
                                    }
                                    uint oldFC = 0;
                                    if (oldCid != 0)
                                    {
                                        oldFC = CHeroData.heros[oldCid].hero.FightCapability;
                                    }
                                    // newFC − oldFC is computed unsigned before the int cast, so a
                                    // drop wraps and only becomes negative through the cast.
                                    UITeamManager.instance.Amina_fignt(UIMethod.AllFightCapability() - (int)(newFC - oldFC), UIMethod.AllFightCapability());
                                }
                                // On the expedition screen, only removal from a slot, shown by
                                // HeroId 0, re-initialises the hero list.
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION))
                                {
                                    if (teamData.HeroId == 0)
                                    {
                                        Debuger.Log("下阵");
                                        UIExpedition.instance.heromanger.Init();
                                    }
                                }
                            }
                            // Jewels are written to the matching team entry, then slot properties
                            // and gifts are rebuilt. Unlike the equipment branch, there is no
                            // check that heroes exist.
                            if (teamData.hasJewel)
                            {
                                Debuger.Log("hasJewel");
                                foreach (Msg.TeamData t in UIGlobal.heroTeam.Team)
                                {
                                    if (t.Slot == teamData.Slot)
                                    {
                                        t.Jewel = teamData.Jewel;
                                    }
                                }
                                CHeroData.InitSlotProperty(UIGlobal.heroTeam, CHeroData.slotProperty);
                                CHeroData.InitSlotGift(UIGlobal.heroTeam, CHeroData.heros, CHeroData.slotGiftProperty);

                                // The jewel screen re-reads the current team data before it
                                // re-initialises.
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.JEWEL))
                                {
                                    UITeamManager.instance.UpdateCurTeamDate();
                                    UIJewelInlay.instance.Init();
                                }
                            }
                        }
                    }

                    // After the slot loop, the team screens are rebuilt once, whichever fields
                    // changed.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                    {
                        UITeamManager.instance.Init();
                        UITeamInfo.instance.Init();
                    }

                    // The main team sign is refreshed for every TeamData packet.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetTeamSign();
                    }
                }
                break;
            case Msg.MsgId.ID_DungeonData:
                {
                    Msg.DungeonData dungeonData = new Msg.DungeonData();
                    Msg.DungeonData.Deserialize(body, dungeonData);
                    // The received object is stored first and then sorted in place, so later
                    // lookups and appends work on the sorted lists.
                    UIGlobal.dungeronData = dungeonData;
                    // Sections and chapters are kept sorted by id after a full load. The
                    // single-entry cases below sort again whenever they append.
                    UIGlobal.dungeronData.Sections.Sort((s1, s2) => s1.SectionId.CompareTo(s2.SectionId));
                    UIGlobal.dungeronData.Chapters.Sort((c1, c2) => c1.ChapterId.CompareTo(c2.ChapterId));
                    Debuger.Log("ID_DungeonData");
                    // Only the section count is logged, as a quick check of what arrived.
                    Debuger.Log(dungeonData.Sections.Count);
                }
                break;
            case Msg.MsgId.ID_Section:
                {
                    Debuger.Log("ID_Section");
                    Msg.Section section = new Msg.Section();
                    Msg.Section.Deserialize(body, section);
                    // An existing section is replaced in place and the open screens are refreshed.
                    // A new one is appended, re-sorted and remembered in newSection. An update
                    // clears newSection.
                    bool isNew = true;
                    // Linear search by section id. At most one entry is replaced because of the
                    // break.
                    for (int i = 0; i < UIGlobal.dungeronData.Sections.Count; i++)
                    {
                        if (section.SectionId == UIGlobal.dungeronData.Sections[i].SectionId)
                        {
                            {
                                UIGlobal.dungeronData.Sections[i] = section;
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                                {
                                    // Open screens get the new section object, so they do not keep
                                    // showing the replaced one.
                                    UIDungeonSection.instance.UpdateUISectionMsg(section);
                                }
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.FIGHTREADY))
                                {
                                    UIFightReady.instance.curSection=section;
                                    UIFightReady.instance.UpdateLabel();
                                }
                                isNew = false;
                                break;
                            }
                        }
                    }
                    if (isNew)
                    {
                        UIGlobal.dungeronData.Sections.Add(section);
                        UIGlobal.newSection = section;
                        UIGlobal.dungeronData.Sections.Sort((s1, s2) => s1.SectionId.CompareTo(s2.SectionId));
                    }
                    else
                        UIGlobal.newSection = null;

                    // The mop-up window is re-initialised only if it exists and is active. The
                    // fight-ready label follows when that screen exists.
                    if (UIDungeonMop_Up.instance && UIDungeonMop_Up.instance.gameObject.activeSelf)
                    {
                        UIDungeonMop_Up.instance.Init();
                        if(UIFightReady.instance!=null)
                        {
                            UIFightReady.instance.UpdateLabel();
                        }
                    }
					// The guide check runs after every section update or addition.
					UIGuide.CheckID3018();
                }
                break;
            case Msg.MsgId.ID_Chapter:
                {
                    Debuger.Log("ID_Chapter");
                    Msg.Chapter chapter = new Chapter();
                    Msg.Chapter.Deserialize(body, chapter);
                    bool isNew = true;
                    // Chapters use the same replace-or-append pattern as sections, keyed by
                    // ChapterId.
                    for (int i = 0; i < UIGlobal.dungeronData.Chapters.Count; i++)
                    {
                        if (chapter.ChapterId == UIGlobal.dungeronData.Chapters[i].ChapterId)
                        {
                            {
                                // An existing chapter is replaced in place, so its sorted position
                                // stays valid.
                                UIGlobal.dungeronData.Chapters[i] = chapter;
                                isNew = false;
                                break;
                            }
                        }
                    }
                    if (isNew)
                    {
                        UIGlobal.dungeronData.Chapters.Add(chapter);
                        UIGlobal.dungeronData.Chapters.Sort((c1, c2) => c1.ChapterId.CompareTo(c2.ChapterId));
                        // A newly added chapter clears UIQuickEnter.enterSction.
                        UIQuickEnter.enterSction = false;
                        // Adding a chapter with id 201 or higher turns on the hard dungeon flag.
                        if(chapter.ChapterId >= 201)
                        {
                            // The flag is only set here, never cleared, so one hard chapter keeps
                            // it on.
                            UIGlobal.openHardFB = true;
                        }
                    }
                    // The dungeon screen refreshes its current chapter and its chapter list.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEON))
                    {
                        UIDungeonManager.instance.UpdateCurChapter();
                        UIDungeonManager.instance.updateChapters();
                    }
                    if(UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                    {
                        // On the section screen, the chapter, the reward box and any visible
                        // reward panel are refreshed.
                        UIDungeonSection.instance.UpdateChapter();
                        UIDungeonSection.instance.ShowBox();
                        if (UIDungeonSection.instance.ui_getReward.activeSelf)
                        {
                            UIDungeonSection.instance.ShowRewards();
                        }
                    }
                    // The main screen's dungeon box sign is refreshed for every chapter packet.
                    if(UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetDungeonBoxSign();
                    }
                }
                break;
            case Msg.MsgId.ID_StartDungeon:
                {
                    Msg.StartDungeon sd = new Msg.StartDungeon();
                    Msg.StartDungeon.Deserialize(body, sd);
                    Debuger.Log(sd.Section);
                    // Only result 0 enters the battle. Results 1 to 3 report the failure, and 2
                    // opens the power purchase. Other values do nothing.
                    if (sd.Result == 0)
                    {
                        // The war type and the return screen are recorded before the game scene
                        // loads, so the battle and the way back both read them.
                        UIGlobal.warType = Mes.WarType.Chapter;
                        UIBackMainScene.RecUI(UIBackMainScene.BackUI.DUNGEON);
                        UIQuickEnter.LoadMainGame();
                    }
                    else if (sd.Result == 1)
                    {
                        Debuger.Log("副本次数不够");
                    }
                    else if (sd.Result == 2)
                    {
                        UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.POWER);
                        Debuger.Log("体力不够");
                    }
                    else if (sd.Result == 3)
                    {
                        Debuger.Log("包裹满了");
                        UIBoxManager.instance.CommonTips("包裹满了");
                    }
                }
                break;
            case Msg.MsgId.ID_StartActivityFB:
                {
                    Debuger.Log("StartActivityFB");
                    Msg.StartActivityFB st = new Msg.StartActivityFB();
                    Msg.StartActivityFB.Deserialize(body, st);
                    // Result 0 builds a new section that carries only the activity id, then enters
                    // the battle.
                    if (st.Result == 0)
                    {
                        Debuger.Log("开始挑战");
                        // ChapterMode marks the battle as an activity dungeon, as opposed to the
                        // Chapter type used for normal dungeons.
                        UIGlobal.warType = Mes.WarType.ChapterMode;
                        UIGlobal.curSection = new Section();
                        UIGlobal.curSection.SectionId = st.Id;
                        UIBackMainScene.RecUI(UIBackMainScene.BackUI.CHALLENGE);
                        UIQuickEnter.LoadMainGame();
                    }
                    else if (st.Result == 1)
                    {
                        // Results 2 and 3 show a tip. Result 1 is only logged, and other values do
                        // nothing.
                        Debuger.Log("挑战次数不足");
                    }
                    else if (st.Result == 2)
                    {
                        UIBoxManager.instance.CommonTips("等级不够");
                    }
                    else if (st.Result == 3)
                    {
                        UIBoxManager.instance.CommonTips("数据异常");
                    }
                }
                break;
            case Msg.MsgId.ID_FormatSlot:
                {
                    Msg.FormatSlot fs = new Msg.FormatSlot();
                    Msg.FormatSlot.Deserialize(body, fs);
                    Debuger.Log("ID_FormatSlot");
                    // There is no break, so every formation entry with this slot number is
                    // replaced.
                    for (int i = 0; i < UIGlobal.heroTeam.Formation.Slot.Count; i++)
                    {
                        if (UIGlobal.heroTeam.Formation.Slot[i].Slot == fs.Slot)
                        {
                            // The whole slot entry is then replaced by fs, so the Id assignment
                            // above is overwritten by the same value.
                            UIGlobal.heroTeam.Formation.Slot[i].Id = fs.Id;
                            UIGlobal.heroTeam.Formation.Slot[i] = fs;
                            // The formation panels re-initialise their intensify view only while
                            // active.
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM) && UITeamManager.instance.format.ui_cur.activeSelf)
                            {
                                UITeamManager.instance.format.InitFormatIntensify();
                            }
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.format.ui_cur.activeSelf)
                            {
                                UIExpedition.instance.format.InitFormatIntensify();
                            }
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_MsgServerTime:
                {
                    Msg.MsgServerTime ms = new Msg.MsgServerTime();
                    Msg.MsgServerTime.Deserialize(body, ms);
                    // The whole message is kept in UITimer.serverTime, and the timer instance is
                    // also given the raw server time.
                    UITimer.serverTime = ms;
                    UITimer.instance.GetServerTime(ms.Servertime);
                }
                break;
            case Msg.MsgId.ID_Altar:
                {
                    Debuger.Log("Altar");
                    Msg.Altar alt = new Msg.Altar();
                    Msg.Altar.Deserialize(body, alt);
                    // The old ticket counts are read before the replace so the gain tips can show
                    // the difference. Tips also need LoadRun to be set.
                    uint preSliverPrize = UIGlobal.altar.SilverPrize;
                    uint preGoldPrize = UIGlobal.altar.GoldPrize;
                    // The whole altar record is replaced after the old prize counts are read.
                    UIGlobal.altar = alt;
                     if (alt.SilverPrize > preSliverPrize && !UIGlobal.NoTops_Money.Contains(UIGlobal.currentUI) && !UIGlobal.NoTops_Money_Msg.Contains(msgId) && LocalData.instance.LoadRun)
                    {
                        UIBoxManager.instance.CommonTips(UIConstValue.Greed + "获得" + (alt.SilverPrize - preSliverPrize).ToString() + "张银抽奖券");
                    }
                    if (alt.GoldPrize > preGoldPrize && !UIGlobal.NoTops_Money.Contains(UIGlobal.currentUI) && !UIGlobal.NoTops_Money_Msg.Contains(msgId) && LocalData.instance.LoadRun)
                    {
                        UIBoxManager.instance.CommonTips(UIConstValue.Greed + "获得" + (alt.GoldPrize - preGoldPrize).ToString() + "张金抽奖券");
                    }
                    // The altar screen and the main screen's altar sign follow every altar update.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.ALTAR))
                    {
                        UIAltar.instance.Init();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetAltarSign();
                    }
                }

                break;
            case Msg.MsgId.ID_ItemData:
                {
                    Msg.ItemData itemData = new Msg.ItemData();
                    Msg.ItemData.Deserialize(body, itemData);
                    // The whole item list is replaced. The backpack is then classified and rebuilt
                    // from it.
                    UIGlobal.itemData = itemData;
                    // ItemClassify runs before InitItem here. In the ItemChange case it runs after
                    // all additions and replacements.
                    UIBackSack.ItemClassify();
                    UIBackSack.InitItem(itemData);
                    // Team hero, jewel, advance and equipment signs can all depend on items, so
                    // they are refreshed when the team screen is open.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                    {
                        UITeamManager.instance.UpdateTeamHeroSign();
                        UITeamManager.instance.UpdateJewelInlaySign();
                        UITeamManager.instance.UpdataHeroAdvancedSign();
                        UITeamManager.instance.UpdataHeroEqSign();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        // The main screen's signs and power water display depend on item counts.
                        UIMainMessage.instance.SetHeroBagSign();
                        UIMainMessage.instance.SetTeamSign();
                        UIMainMessage.instance.UpdatePowerWater();
                        UIMainMessage.instance.SetCompoundSign();
                        UICompoundSetting.instance.SetGemIcon();
                    }

                    if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                    {
                        UIDungeonSection.instance.SetTeamSign();
                    }
                }
                break;
            case Msg.MsgId.ID_ItemChange:
                {
                    Debuger.Log("ID_ItemChange");
                    // ItemChange carries full stacks, each keyed by NetId. An unknown NetId is a
                    // new stack and a known one is replaced.
                    Msg.ItemChange ic = new Msg.ItemChange();
                    Msg.ItemChange.Deserialize(body, ic);
                    // newItems collects the gain of each item for the reward popup and the
                    // compound screens. It contains whole new stacks and increases of existing
                    // ones. Decreases add nothing.
                    List<Msg.Item> newItems = new List<Msg.Item>();
                    // The list is created if missing, so both the lookup and the Add below work on
                    // a first change.
                    if (UIGlobal.itemData.Items == null)
                    {
                        UIGlobal.itemData.Items = new List<Msg.Item>();
                    }
                    // Each item in the packet is merged separately, so one packet can add some
                    // stacks and update others.
                    foreach (Msg.Item item in ic.Items)
                    {
                        bool isnew = true;
                        for (int i = 0; i < UIGlobal.itemData.Items.Count; i++)
                        {
                            // Matching uses the network id. The gain is measured against the first
                            // stored item with the same ItemId, which can be a different stack.
                            if (item.NetId == UIGlobal.itemData.Items[i].NetId)
                            {
                                isnew = false;
                                // The scan skips stacks with the same ItemId whose count is not
                                // below the new one. It stops at the first smaller one. Example:
                                // stacks of 20 and 8 with a new count of 12 give a gain of 4.
                                foreach (Msg.Item itemType in UIGlobal.itemData.Items)
                                {
                                    if (item.ItemId == itemType.ItemId)
                                    {
                                        if (item.Num > itemType.Num)
                                        {
                                            Msg.Item iss = new Msg.Item();
                                            iss.ItemId = item.ItemId;
                                            iss.Num = item.Num - itemType.Num;
                                            newItems.Add(iss);
                                            break;
                                        }
                                    }
                                }
                                // The stored item is replaced only after the gain has been
                                // measured against the old count.
                                UIGlobal.itemData.Items[i] = item;
                                // The backpack view is told about the replacement after the stored
                                // item has changed.
                                UIBackSack.ItemChange(item);
                                break;
                            }
                        }
                        if (isnew)
                        {
                            UIGlobal.itemData.Items.Add(item);
                            // A new stack is added to both the data list and the backpack view.
                            UIBackSack.AddItem(item);

                            //拿宝石合成新宝石
                            if (msgId == MsgId.ID_CompoundItem)
                            {
                                // When a gem compound produced a new stack, the jewel screen's
                                // compound panel is re-initialised with its item id.
                                if (UIGlobal.currentUI == UIGlobal.UI.JEWEL)
                                {
                                    UIJewelInlay.instance.ui_compound.Init(item.ItemId);
                                }
                            }

                            // A new stack counts as a gain of its full count.
                            Msg.Item ii = new Msg.Item();
                            ii.ItemId = item.ItemId;
                            ii.Num = item.Num;
                            newItems.Add(ii);
                        }
                    }
                    // Items are classified once, after every item in the packet has been merged.
                    UIBackSack.ItemClassify();
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.BACKPACK))
                    {
                        // After a sale, the sale popup is closed and the money earned is shown.
                        if (msgId == MsgId.ID_SaleItem)
                        {
                            UIBackSackManager.instance.go_salePopup.SetActive(false);

                            // Tip 11400 with the money from the sale is shown here and in the
                            // delete case, so it appears whichever message the sale produces.
                            UIBoxManager.instance.CommonTips(11400, UIBackSackManager.instance.saleGetMoney.ToString());
                        }
                        // The backpack refreshes its current item, its category view, its values
                        // and its item details, in that order.
                        UIBackSackManager.instance.UpdateCurItem();
                        UIBackSackManager.instance.ChangeData(UIBackSackManager.instance.curType);
                        UIBackSackManager.instance.SetValue();
                        UIBackSackManager.instance.UpdateItemInfo();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.ITEMCOMPOUND))
                    {
                        // Using an item skips the normal compound refresh. Instead, gained gem
                        // items with Type 2 and Stype 5 start the gem animation.
                        if (msgId != MsgId.ID_UseItem)
                        {
                            UICompound.instance.SetValue();
                            UICompound.instance.UpdateCurItem();
                            UICompound.instance.OnItemChange(UICompound.instance.curItem);
                        }
                        // After a compound request, only the first gained item is shown as the
                        // result.
                        if (msgId == MsgId.ID_CompoundItem)
                        {
                            Debuger.Log("合成成功");
                            if (newItems.Count > 0)
                            {
                                UICompound.instance.GetItem(newItems[0]);
                            }
                        }
                        if (msgId == MsgId.ID_UseItem)
                        {
                            foreach (Msg.Item item in newItems)
                            {
                                // The config lookup must find every gained item id for the
                                // use-item check.
                                ConfigsData.ItemDateTxt items = ConfigsData.GetItemData(item.ItemId);
                                if (items.Type == 2 && items.Stype == 5)
                                {
                                    Debuger.Log("ID_UseItem" + newItems.Count);
                                    // The animation is started once for each matching gained item,
                                    // each time with the whole list.
                                    StartCoroutine(UICompound.instance.UseColourfulGemAmin(newItems));
                                }
                            }
                        }
                    }
                    // The level-up screen shows its usable items again, since their counts may
                    // have changed.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROLVUP))
                    {
                        UIHeroLvUp.instance.ShowItem();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                    {
                        UIEquiptment.instance.UpdateEqSlot();
                        UITeamManager.instance.UpdateTeamHeroSign();
                        UITeamManager.instance.UpdateJewelInlaySign();
                        UITeamManager.instance.UpdataHeroAdvancedSign();
                        UITeamManager.instance.UpdataHeroEqSign();
                        if (UIEquiptment.instance != null && UIEquiptment.instance.ui_moreInfo.activeSelf)
                        {
                            UIEquiptment.instance.UpdateEvolutionIcon();
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetHeroBagSign();
                        UIMainMessage.instance.SetTeamSign();
                        UIMainMessage.instance.UpdatePowerWater();
                        UIMainMessage.instance.SetCompoundSign();
                        UICompoundSetting.instance.SetGemIcon();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                    {
                        UIDungeonSection.instance.SetTeamSign();
                    }
                    // The advance screen re-initialises, since advancing depends on item counts.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROADVANCE))
                    {
                        UIHeroAdvanced.instance.Init();
                    }
                    // The expedition cure button depends on items.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION))
                    {
                        UIExpedition.instance.ui_begin.SetCureButton();
                    }
                    // The item popup appears only when loading has run, outside screens in NoTips
                    // and requests in NoTips_Msg, and only when something was gained.
                    if (!UIGlobal.NoTips.Contains(UIGlobal.currentUI) && LocalData.instance.LoadRun && !UIGlobal.NoTips_Msg.Contains(msgId) && newItems.Count > 0)
                    {
                        // The popup gets the list of gains built above, so it can show several
                        // items at once.
                        UIPopupManager.instance.ShowGetItems(newItems);
                    }
                    // The guide checks run after every item change.
                    UIGuide.CheckID3017();
                    UIGuide.CheckID3034();
                    UIGuide.CheckID3035();
                }
                break;
            case Msg.MsgId.ID_DeleteItem:
                {
                    Debuger.Log("ID_DeleteItem");
                    // DeleteItem names one stack by NetId. At most one stored stack is removed.
                    Msg.DeleteItem di = new Msg.DeleteItem();
                    Msg.DeleteItem.Deserialize(body, di);
                    // The loop stops right after Remove, so changing the list does not break the
                    // enumeration.
                    foreach (Msg.Item item in UIGlobal.itemData.Items)
                    {
                        // Matching uses NetId, so only that exact stack goes, not other stacks of
                        // the same item.
                        if (item.NetId == di.NetId)
                        {
                            UIGlobal.itemData.Items.Remove(item);
                            UIBackSack.DeleteItem(item);
                            break;
                        }
                    }
                    // The backpack refreshes its slots before the sale handling.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.BACKPACK))
                    {
                        UIBackSackManager.instance.OnUpdateSlot();
                        if (msgId == MsgId.ID_SaleItem)
                        {
                            UIBackSackManager.instance.go_salePopup.SetActive(false);

                            UIBoxManager.instance.CommonTips(11400, UIBackSackManager.instance.saleGetMoney.ToString());
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROADVANCE))
                    {
                        UIHeroAdvanced.instance.Init();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROLVUP))
                    {
                        UIHeroLvUp.instance.ShowItem();
                    }
                    // The compound screen refreshes unless the removal came from using an item, as
                    // in the ItemChange case.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.ITEMCOMPOUND) && msgId != MsgId.ID_UseItem)
                    {
                        UICompound.instance.SetValue();
                        UICompound.instance.UpdateCurItem();
                        UICompound.instance.OnItemChange(UICompound.instance.curItem);
                    }
                    // The team, main, dungeon and expedition refreshes repeat those of the
                    // ItemChange case.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM))
                    {
                        UIEquiptment.instance.UpdateEqSlot();
                        UITeamManager.instance.UpdateTeamHeroSign();
                        UITeamManager.instance.UpdateJewelInlaySign();
                        UITeamManager.instance.UpdataHeroAdvancedSign();
                        UITeamManager.instance.UpdataHeroEqSign();
                        if (UIEquiptment.instance != null && UIEquiptment.instance.ui_moreInfo.activeSelf)
                        {
                            UIEquiptment.instance.UpdateEvolutionIcon();
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetHeroBagSign();
                        UIMainMessage.instance.SetTeamSign();
                        UIMainMessage.instance.UpdatePowerWater();
                        UIMainMessage.instance.SetCompoundSign();
                        UICompoundSetting.instance.SetGemIcon();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                    {
                        UIDungeonSection.instance.SetTeamSign();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION))
                    {
                        UIExpedition.instance.ui_begin.SetCureButton();
                    }
                }
                break;
            case Msg.MsgId.ID_BroadCast:
                {
                    // A broadcast only adds its text to a queue. The broadcast coroutine shows the
                    // queued texts.
                    Msg.BroadCast bc = new Msg.BroadCast();
                    Msg.BroadCast.Deserialize(body, bc);
                    // Type 1 goes to the emergency queue, everything else to the normal one. A new
                    // broadcast coroutine starts only when no broadcast label is on screen, so
                    // queued messages are not shown twice.
                    if (bc.Type == 1)
                    {
                        UIGlobal.emergencyBroadcast.Add(bc.Content);
                    }
                    else
                    {
                        UIGlobal.broadcastList.Add(bc.Content);
                    }
                    // The check uses the full path of the cloned label, so a label with another
                    // name or parent does not count as on screen.
                    if (UnityEngine.GameObject.Find("UIMessageBox/BoxPanel/BroadcastLabel(Clone)") == null)
                    {
                        StartCoroutine(UIBoxManager.instance.Broadcast());
                    }
                }
                break;
            case Msg.MsgId.ID_EmailData:
                {
                    Debuger.Log("ID_EmailData");
                    Msg.EmailData emailData = new Msg.EmailData();
                    Msg.EmailData.Deserialize(body, emailData);
                    // The full mail list replaces the old one, and the main screen's new-mail
                    // marker is refreshed.
                    UIGlobal.emailData = emailData;
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.UpdateNewMail();
                    }
                }
                break;
            case Msg.MsgId.ID_Email:
                {
                    Debuger.Log("ID_Email");
                    // One mail is replaced by EmailId or appended.
                    Msg.Email email = new Msg.Email();
                    Msg.Email.Deserialize(body, email);
                    bool isNew = true;
                    // The list is created if missing, so the append below works even before any
                    // full mail data has arrived.
                    if (UIGlobal.emailData.Emails == null)
                    {
                        UIGlobal.emailData.Emails = new List<Msg.Email>();
                    }
                    for (int i = 0; i < UIGlobal.emailData.Emails.Count; i++)
                    {
                        if (UIGlobal.emailData.Emails[i].EmailId == email.EmailId)
                        {
                            UIGlobal.emailData.Emails[i] = email;
                            isNew = false;
                            break;
                        }
                    }
                    // Only a new mail updates the new-mail count on an open mail screen.
                    if (isNew)
                    {
                        UIGlobal.emailData.Emails.Add(email);
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.EMAIL))
                        {
                            UIMail.instance.ShowNewNum();
                        }
                    }
                    // The open mail's content is refreshed only when the request in flight was
                    // ID_CmdEmail.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.EMAIL) && msgId == MsgId.ID_CmdEmail)
                    {
                        UIMail.instance.UpdateCurEmail(email);
                        UIMail.instance.ShowMailContent();
                        UIMail.instance.ShowNewNum();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.UpdateNewMail();
                    }
                }
                break;
            case Msg.MsgId.ID_DeleteEmail:
                {
                    Debuger.Log("ID_DeleteEmail");
                    Msg.DeleteEmail de = new Msg.DeleteEmail();
                    Msg.DeleteEmail.Deserialize(body, de);
                    // The count is logged before the removal, which helps when checking what was
                    // deleted.
                    Debuger.Log(UIGlobal.emailData.Emails.Count);
                    // Every email with the matching id is removed. After a RemoveAt the next index
                    // is not rechecked, so two adjacent copies leave one behind.
                    for (int i = 0; i < UIGlobal.emailData.Emails.Count; i++)
                    {
                        if (UIGlobal.emailData.Emails[i].EmailId == de.Id)
                        {
                            UIGlobal.emailData.Emails.RemoveAt(i);
                        }
                    }
                    // The mail view is told about the deletion only when the mail screen is
                    // current and the request was ID_CmdEmail.
                    if (UIGlobal.currentUI == UIGlobal.UI.EMAIL && msgId == MsgId.ID_CmdEmail)
                    {
                        UIMail.instance.DeleteMail(de.Id);
                        UIMail.instance.ShowNewNum();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.UpdateNewMail();
                    }
                }
                break;
            case Msg.MsgId.ID_Runes:
                {
                    Debuger.Log("ID_Runes");
                    Msg.Runes runes = new Msg.Runes();
                    Msg.Runes.Deserialize(body, runes);
                    // The whole rune record is replaced. OpenRune packets add ids to it later.
                    UIGlobal.runesData = runes;
                }
                break;
            case Msg.MsgId.ID_SetAllFormation:
                {
                    Msg.SetAllFormation saf = new Msg.SetAllFormation();
                    Msg.SetAllFormation.Deserialize(body, saf);
                    // The formation slots are replaced with the list from the message.
                    UIGlobal.heroTeam.Formation.Slot = saf.Format;
                }
                break;
            case Msg.MsgId.ID_VipInfo:
                {
                    // Each field below is written into UIGlobal.playerdata.Vip, so this packet
                    // needs player data with a Vip block already present.
                    Debuger.Log("VipInfo");
                    Msg.VipInfo vipInfo = new Msg.VipInfo();
                    Msg.VipInfo.Deserialize(body, vipInfo);
                    if (vipInfo.hasRmb)
                    {
                        UIGlobal.playerdata.Vip.Rmb = vipInfo.Rmb;
                    }
                    if (vipInfo.hasLv)
                    {
                        // The VIP level changes the main VIP label and the VIP shop's experience
                        // and info views.
                        UIGlobal.playerdata.Vip.Lv = vipInfo.Lv;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.UpdateVip();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VIP))
                        {
                            UIVipShop.instance.UpdateVIPExp();
                            UIVipShop.instance.ShowVipInfo();
                        }
                    }
                    if (vipInfo.hasPower)
                    {
                        UIGlobal.playerdata.Vip.Power = vipInfo.Power;
                    }
                    if (vipInfo.hasSilver)
                    {
                        // A silver change re-initialises the silver tree and plays its animation
                        // while that screen is open.
                        UIGlobal.playerdata.Vip.Silver = vipInfo.Silver;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.SILVERTREE))
                        {
                            UISilverTree.instance.Init();
                            UISilverTree.instance.TreeAnim();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetSilverTreeSign();
                        }
                    }
                    if (vipInfo.hasArenaNum)
                    {
                        UIGlobal.playerdata.Vip.ArenaNum = vipInfo.ArenaNum;
                    }
                    if (vipInfo.hasLvPrize)
                    {
                        // Level prizes show on the VIP screen and in the open-service VIP gift,
                        // whose panel refreshes only when visible.
                        UIGlobal.playerdata.Vip.LvPrize = vipInfo.LvPrize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VIP))
                        {
                            UIVipShop.instance.ShowVipInfo();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.UpdateVipGiftSign();
                            if (UIOpenServiceActivity.instance.ui_vipGift.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.ui_vipGift.UpdateMsg();
                            }
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    if (vipInfo.hasDatePrize)
                    {
                        // These VIP counters are stored without any screen refresh.
                        UIGlobal.playerdata.Vip.DatePrize = vipInfo.DatePrize;
                    }
                    if (vipInfo.hasFb)
                    {
                        UIGlobal.playerdata.Vip.Fb = vipInfo.Fb;
                    }
                    if (vipInfo.hasBsMon)
                    {
                        UIGlobal.playerdata.Vip.BsMon = vipInfo.BsMon;
                    }
                    if (vipInfo.hasBwMon)
                    {
                        UIGlobal.playerdata.Vip.BwMon = vipInfo.BwMon;
                    }
                    if (vipInfo.hasSjMon)
                    {
                        UIGlobal.playerdata.Vip.SjMon = vipInfo.SjMon;
                    }
                    if (vipInfo.hasCycleNum)
                    {
                        // The cycle count drives the lucky-roller count and the roller signs on
                        // the main and VIP screens.
                        UIGlobal.playerdata.Vip.CycleNum = vipInfo.CycleNum;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.LUCKYROOLER))
                        {
                            UILuckyRoller.instance.SetNum();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetVipRollerSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VIP))
                        {
                            UIVipShop.instance.SetRollerSign();
                        }
                    }
                }
                break;
            case MsgId.ID_ChangeServer:
                {
                    Debuger.Log("change server");
                    // Switching servers goes back to the gate, clears the open-screen list, resets
                    // the UI depth and loads the Login scene.
                    ReconnectGateServer();
                    // The screen state is reset before the Login scene loads, so nothing afterward
                    // treats the old screens as open.
                    UIGlobal.currentUI = UIGlobal.UI.LOGIN;
                    UIGlobal.openUI.Clear();
                    // curDepth goes back to 10.
                    UIGlobal.curDepth = 10;
                    // Application.LoadLevel loads the Login scene by name.
                    Application.LoadLevel("Login");
                }
                break;
            case Msg.MsgId.ID_Chat:
                {
                    Msg.Chat chat = new Msg.Chat();
                    Msg.Chat.Deserialize(body, chat);
                    // The channel type is logged before the switch stores the message.
                    Debuger.Log(chat.Type);
                    switch (chat.Type)
                    {
                        case 1://世界
                            {
                                // Each chat channel keeps at most 50 entries by dropping the
                                // oldest before the append. Unknown types are not stored but still
                                // reach the open screens.
                                if (UIGlobal.worldData.Count >= 50)
                                {
                                    // Removing index 0 drops the oldest entry. A full list of 50
                                    // stays at 50 after the append.
                                    UIGlobal.worldData.RemoveAt(0);
                                }
                                UIGlobal.worldData.Add(chat);
                            }
                            break;
                        case 2://仇人
                            {
                                if (UIGlobal.pvpData.Count >= 50)
                                {
                                    // The enemy channel keeps the same limit of 50.
                                    UIGlobal.pvpData.RemoveAt(0);
                                }
                                UIGlobal.pvpData.Add(chat);
                            }
                            break;
                        case 3://私聊
                            {
                                // The private channel keeps the same limit of 50.
                                if (UIGlobal.privateData.Count >= 50)
                                {
                                    UIGlobal.privateData.RemoveAt(0);
                                }
                                UIGlobal.privateData.Add(chat);
                            }
                            break;
                        case 4://系统
                            {
                                // The system channel keeps the same limit of 50.
                                if (UIGlobal.systemData.Count >= 50)
                                {
                                    UIGlobal.systemData.RemoveAt(0);
                                }
                                UIGlobal.systemData.Add(chat);
                            }
                            break;
                        case 5://房间
                            {
                                // The room channel keeps the same limit of 50.
                                if (UIGlobal.roomData.Count >= 50)
                                {
                                    UIGlobal.roomData.RemoveAt(0);
                                }
                                UIGlobal.roomData.Add(chat);
                            }
                            break;
                    }
                    // The open chat screen gets every message, whether or not its type was stored.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.CHAT))
                    {
                        UIChat.instance.AddChat(chat);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        // Only types 1 and 2 appear in the main screen's chat preview. The chat
                        // sign is set for every type.
                        if (chat.Type == 1 || chat.Type == 2)
                        {
                            UIChat.instance.MainChat(chat.Name, chat.Content);
                        }
                        UIMainMessage.instance.SetChatSign(chat);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAMPVP))
                    {
                        // The room view of the team PvP screen gets every message for its chat
                        // sign.
                        UITeamPVP.instance.ui_inRoom.SetChatSign(chat);
                    }
                    Debuger.Log(UIGlobal.currentUI);
                    // Room chat during a fight goes to the battle dialogue when a battle manager
                    // exists.
                    if (UIGlobal.currentUI == UIGlobal.UI.FIGHTING && chat.Type == 5)
                    {
                        if (HolyManager._instance != null)
                        {
                            // The battle dialogue gets the sender id with the text.
                            HolyManager._instance.SetVSDialogueData(chat.Id, chat.Content);
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_Friends:
                {
                    Debuger.Log("Friends");
                    Msg.Friends fs = new Msg.Friends();
                    Msg.Friends.Deserialize(body, fs);
                    // The full friend data replaces the old one. ReqFriend, AddFriend, BanFriend
                    // and DelFriend change its lists later.
                    UIGlobal.freinds = fs;
                }
                break;
            case Msg.MsgId.ID_Friend:
                {
                    Debuger.Log("Friend");
                    Msg.Friend f = new Msg.Friend();
                    // The single friend message is read and nothing is stored.
                    Msg.Friend.Deserialize(body, f);
                }
                break;
            case Msg.MsgId.ID_ReqFriend:
                {
                    Debuger.Log("ReqFriend");
                    Msg.ReqFriend rf = new Msg.ReqFriend();
                    Msg.ReqFriend.Deserialize(body, rf);
                    // Tips are shown only when the packet carries a result.
                    if (rf.hasResult)
                    {
                        // Result 0 to 5 have their own tip. Any other value shows the friend list
                        // as full.
                        if (rf.Result == 0)
                        {
                            UIBoxManager.instance.CommonTips("成功申请");
                        }
                        else if (rf.Result == 1)
                        {
                            UIBoxManager.instance.CommonTips("已经申请");
                        }
                        else if (rf.Result == 2)
                        {
                            UIBoxManager.instance.CommonTips("已经是好友");
                        }
                        else if (rf.Result == 3)
                        {
                            UIBoxManager.instance.CommonTips("对方屏蔽");
                        }
                        else if (rf.Result == 4)
                        {
                            UIBoxManager.instance.CommonTips("异常");
                        }
                        else if (rf.Result == 5)
                        {
                            UIBoxManager.instance.CommonTips("申请列表满了");
                        }
                        else
                        {
                            UIBoxManager.instance.CommonTips("好友已满了");
                        }
                    }
                    if (rf.hasRfriend)
                    {
                        // An incoming request joins the pending list and plays the chat sound.
                        UIGlobal.freinds.Reqfriends.Add(rf.Rfriend);
                        NGUITools.PlaySound(UISoundEffectManager.S_Chat);
                    }
                    // The friend screen rebuilds only when it is showing the request tab.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.FRIEND) && UIFriend.instance.curType == UIFriend.UIType.REQ)
                    {
                        UIFriend.instance.Init();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetFriendSign();
                    }
                }
                break;
            case Msg.MsgId.ID_AddFriend:
                {
                    Debuger.Log("AddFriend");
                    Msg.AddFriend af = new Msg.AddFriend();
                    Msg.AddFriend.Deserialize(body, af);
                    // Flag 1 accepts: a pending request is moved to the friend list, and a friend
                    // sent along is added. Any other flag drops the pending request.
                    if (af.Flag == 1)
                    {
                        // The pending request is moved by Fid. The foreach stops at once after
                        // changing the list, so the enumeration is not continued.
                        if (af.hasFid)
                        {
                            foreach (Msg.Friend f in UIGlobal.freinds.Reqfriends)
                            {
                                if (f.Fid == af.Fid)
                                {
                                    UIGlobal.freinds.Myfriends.Add(f);
                                    UIGlobal.freinds.Reqfriends.Remove(f);
                                    break;
                                }
                            }
                        }
                        if (af.hasRfriend)
                        {
                            UIGlobal.freinds.Myfriends.Add(af.Rfriend);
                            // A friend added with the packet marks hasNewFried and refreshes the
                            // main screen's friend sign.
                            UIState.hasNewFried = true;
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                            {
                                UIMainMessage.instance.SetFriendSign();
                            }
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.FRIEND))
                        {
                            // On acceptance, the friend screen rebuilds on the all-friends or
                            // request tab.
                            if (UIFriend.instance.curType == UIFriend.UIType.All || UIFriend.instance.curType == UIFriend.UIType.REQ)
                            {
                                UIFriend.instance.Init();
                            }
                        }
                    }
                    else
                    {
                        // Declining removes only the pending request. No friend is added.
                        foreach (Msg.Friend f in UIGlobal.freinds.Reqfriends)
                        {
                            if (f.Fid == af.Fid)
                            {
                                UIGlobal.freinds.Reqfriends.Remove(f);
                                break;
                            }
                        }
                    }
                    // The friend screen and the main sign are refreshed again for every AddFriend
                    // packet, whatever the flag.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.FRIEND))
                    {
                        UIFriend.instance.Init();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetFriendSign();
                    }
                }
                break;
            case Msg.MsgId.ID_BanFriend:
                {
                    Debuger.Log("BanFriend");
                    Msg.BanFriend bf = new Msg.BanFriend();
                    Msg.BanFriend.Deserialize(body, bf);
                    // Flag 1 blocks: the friend is moved to the ban list, and any sent friend is
                    // appended there. Any other flag lifts the block.
                    if (bf.Flag == 1)
                    {
                        if (bf.hasFid)
                        {
                            // The friend to block is found by Fid in the friend list and moved,
                            // then the loop stops at once.
                            foreach (Msg.Friend f in UIGlobal.freinds.Myfriends)
                            {
                                Debuger.Log(f.Fid + ":" + bf.Fid);
                                if (f.Fid == bf.Fid)
                                {
                                    Debuger.Log("Ban");
                                    UIGlobal.freinds.Banfriends.Add(f);
                                    UIGlobal.freinds.Myfriends.Remove(f);
                                    break;
                                }
                            }

                        }
                        if (bf.hasRfriend)
                        {
                            Debuger.Log("rfriend");
                            UIGlobal.freinds.Banfriends.Add(bf.Rfriend);
                        }
                    }
                    else
                    {
                        // Unblocking removes the entry from the ban list only. It does not go back
                        // to the friend list.
                        foreach (Msg.Friend f in UIGlobal.freinds.Banfriends)
                        {
                            if (f.Fid == bf.Fid)
                            {
                                UIGlobal.freinds.Banfriends.Remove(f);
                                break;
                            }
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetFriendSign();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.FRIEND))
                    {
                        // The friend screen rebuilds on the ban or all-friends tab.
                        if (UIFriend.instance.curType == UIFriend.UIType.BAN || UIFriend.instance.curType == UIFriend.UIType.All)
                        {
                            UIFriend.instance.Init();
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_DelFriend:
                {
                    Debuger.Log("DelFriend");
                    Msg.DelFriend df = new Msg.DelFriend();
                    Msg.DelFriend.Deserialize(body, df);
                    // The friend's Fid is compared with df.Id, and the first match is removed.
                    foreach (Msg.Friend f in UIGlobal.freinds.Myfriends)
                    {
                        Debuger.Log(f.Fid + ":" + df.Id);
                        if (f.Fid == df.Id)
                        {
                            UIGlobal.freinds.Myfriends.Remove(f);
                            break;
                        }
                    }
                    // Only the all-friends tab is rebuilt after a removal.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.FRIEND) && UIFriend.instance.curType == UIFriend.UIType.All)
                    {
                        UIFriend.instance.Init();
                    }
                }
                break;
            case Msg.MsgId.ID_SearchFriend:
                {
                    Debuger.Log("SearchFriend");
                    Msg.SearchFriend sf = new Msg.SearchFriend();
                    Msg.SearchFriend.Deserialize(body, sf);
                    // The friend screen instance is used directly, so a search result needs that
                    // screen to exist.
                    if (sf.hasSfriend)
                    {
                        UIFriend.instance.ShowSearchFriend(sf.Sfriend);
                    }
                }
                break;
            case Msg.MsgId.ID_TaskData:
                {
                    Debuger.Log("TaskData");
                    Msg.TaskData task = new Msg.TaskData();
                    Msg.TaskData.Deserialize(body, task);
                    // The full task list replaces the old one. Task packets patch it later.
                    UIGlobal.taskData = task;
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetTaskSign();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TASK))
                    {
                        UITask.instance.SetButtonCur();
                    }
                }
                break;
            case Msg.MsgId.ID_Task:
                {
                    Debuger.Log("Task");
                    Msg.Task task = new Msg.Task();
                    Msg.Task.Deserialize(body, task);
                    // Type 6 tasks are handled in the else branch with plain replace or add. For
                    // other types, state 1 removes the task, and otherwise the task replaces an
                    // entry with the same id or an entry whose id is this task's Pretask, so a
                    // follow-up task takes its predecessor's place.
                    if (task.Type != 6)//除新手外下发方式
                    {
                        // State 1 means finished. The task is removed and the open task screen
                        // shows the finish.
                        if (task.State == 1)
                        {
                            foreach (Msg.Task t in UIGlobal.taskData.Tasks)
                            {
                                if (t.TaskId == task.TaskId)
                                {
                                    UIGlobal.taskData.Tasks.Remove(t);
                                    break;
                                }
                            }
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.TASK))
                            {
                                UITask.instance.FinishTask(task);
                            }
                        }
                        else
                        {
                            bool isnew = true;
                            // Each entry is checked for the same id first, then for being this
                            // task's predecessor. Example: task 102 with Pretask 101 takes entry
                            // 101's place and keeps its position.
                            for (int i = 0; i < UIGlobal.taskData.Tasks.Count; i++)
                            {
                                if (task.TaskId == UIGlobal.taskData.Tasks[i].TaskId)
                                {
                                    UIGlobal.taskData.Tasks[i] = task;
                                    isnew = false;
                                    break;
                                }
                                if (task.Pretask == UIGlobal.taskData.Tasks[i].TaskId)
                                {
                                    UIGlobal.taskData.Tasks[i] = task;
                                    isnew = false;
                                    break;
                                }

                            }
                            if (!isnew)
                            {
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.TASK))
                                {
                                    // A replaced task refreshes its own entry and switches the
                                    // selection on an open task screen.
                                    UITask.instance.UpdateTask(task);
                                    UITask.instance.ChangeTask(task);
                                }
                            }
                            else
                            {
                                Debuger.Log("New");
                                // A task that matched nothing is appended at the end.
                                UIGlobal.taskData.Tasks.Add(task);
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.TASK))
                                {
                                    // A new task selects the current button only when the player's
                                    // level reaches the task's configured level.
                                    if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_task[task.TaskId].lv)
                                        UITask.instance.SetButtonCur();
                                }
                            }
                        }

                        // The dungeon and main task signs follow every task packet that is not
                        // type 6.
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
                        {
                            UIDungeonSection.instance.SetTaskSign();
                        }
                        if(UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetTaskSign();
                        }
                    }
                    else//新手
                    {
                        // Type 6 tasks are removed when finished, as in the branch above, but with
                        // no task-screen call.
                        if (task.State == 1)//完成任务移除
                        {
                            foreach (Msg.Task t in UIGlobal.taskData.Tasks)
                            {
                                if (t.TaskId == task.TaskId)
                                {
                                    UIGlobal.taskData.Tasks.Remove(t);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            bool isnew = true;
                            // Only the task's own id is matched here. Type 6 tasks do not replace
                            // their predecessor.
                            for (int i = 0; i < UIGlobal.taskData.Tasks.Count; i++)
                            {
                                if (task.TaskId == UIGlobal.taskData.Tasks[i].TaskId)
                                {
                                    UIGlobal.taskData.Tasks[i] = task;
                                    isnew = false;
                                    break;
                                }
                            }
                            if (isnew)
                            {
                                UIGlobal.taskData.Tasks.Add(task);
                            }
                        }
                        // Type 6 changes refresh the growth screen and its sign on the main
                        // screen.
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.HEROGROWUP))
                        {
                            UIHeroGrowUp.instance.UpdateMsgState();
                        }
                        if(UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetHeroGrowUpSign();
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_RankDatas:
                {
                    Debuger.Log("RankDatas");
                    Msg.RankDatas rd = new Msg.RankDatas();
                    Msg.RankDatas.Deserialize(body, rd);
                    // Types 1 to 3 always write to the hall-of-fame instance, whether or not that
                    // screen is open; type 4 is used only with the hero-arms screen open.
                    if (rd.Type == 1 || rd.Type == 2 || rd.Type == 3)
                    {
                        UIHallofFame.instance.curRankDatas = rd.Rank;
                    }
                    if (rd.Type == 4 && UIGlobal.openUI.Contains(UIGlobal.UI.HEROARMS))
                    {
                        UIHerosArms.instance.ShowRank(rd.Rank);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.HOF))
                    {
                        UIHallofFame.instance.Init();
                    }
                }
                break;
            case Msg.MsgId.ID_BossChange:
                {
                    Msg.BossChange bc = new Msg.BossChange();
                    Msg.BossChange.Deserialize(body, bc);
                    // The boss life is logged on arrival.
                    Debuger.Log("-==================" + bc.Con);
                    if(HolyManager._instance != null)
                    {
                        // The boss in battle is updated only while a battle manager exists and has
                        // a boss hero.
                        if (HolyManager._instance.BossHolyHero.BossHolyHero != null)
                        {
                            // The boss life shown in battle follows the server value, cast to int.
                            HolyManager._instance.BossHolyHero.BossHolyHero.Cur_lift = (int)bc.Con;
                            Debuger.Log("llllllllllllll==="+bc.Con);
                        }
                    }

                    if (UIGlobal.openUI.Contains(UIGlobal.UI.BOSS))
                    {
                        // The damage entry for the player is updated in place, or appended on
                        // first hit.
                        bool hasPlayer = false;
                        // The player entry in the boss damage ranking is matched by PlayerId.
                        foreach (PlayerBoss ps in UIBoss.instance.rank)
                        {
                            if (ps.PlayerId == bc.Change.PlayerId)
                            {
                                ps.Damage = bc.Change.Damage;
                                hasPlayer = true;
                                break;
                            }
                        }
                        if (!hasPlayer)
                        {
                            UIBoss.instance.rank.Add(bc.Change);
                        }
                        // The boss screen redraws the fight with the current boss id and the new
                        // life value.
                        UIBoss.instance.InitFight(UIGlobal.bossId, bc.Con);
                    }
                }
                break;
            case Msg.MsgId.ID_BossFinish:
                {
                    Debuger.Log("BossFinish");
                    Msg.BossFinish bf = new Msg.BossFinish();
                    Msg.BossFinish.Deserialize(body, bf);
                    // The battle is skipped to its end only when it is a boss battle.
                    if(HolyManager._instance && HolyManager._instance.wartype == Mes.WarType.BossMode)
                    {
                        HolyManager._instance.OnJumpOver();
                    }
                    // The result box is shown with damage, slot and items even when no battle is
                    // running.
                    UIBoxManager.instance.BossFinish(bf.Damage,bf.Slot,bf.Items);

                }
                break;
            case Msg.MsgId.ID_LookUpInfo:
                {
                    Debuger.Log("LookUpInfo");
                    Msg.LookUpInfo lui = new Msg.LookUpInfo();
                    Msg.LookUpInfo.Deserialize(body, lui);
                	// The player info popup shows the looked-up player directly.
                	UIPopupManager.instance.PlayerInfo(lui);
                }
                break;
            case Msg.MsgId.ID_Guide:
                {
                    Debuger.Log("Guide");
                    Msg.Guide gu = new Msg.Guide();
                    Msg.Guide.Deserialize(body, gu);
                    // The whole list of pending guides is replaced. FinishGuide removes ids from
                    // it.
                    UIGlobal.UIGuideId = gu.Guides;
                }
                break;
            case Msg.MsgId.ID_FinishGuide:
                {
                    Debuger.Log("FinishGuide");
                    Msg.FinishGuide fg = new Msg.FinishGuide();
                    Msg.FinishGuide.Deserialize(body, fg);
                    Debuger.Log("GuideId" + fg.Id);
                    // A finished guide is removed only if it is still pending. Finishing guide
                    // 3008 also sets backGuide.
                    if (UIGlobal.UIGuideId.Contains(fg.Id))
                    {
                        UIGlobal.UIGuideId.Remove(fg.Id);
                        if (fg.Id == 3008)
                        {
                            UIGlobal.backGuide = true;
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_Achievement:
                {
                    Debuger.Log("Achievement");
                    Msg.Achievement ach = new Msg.Achievement();
                    Msg.Achievement.Deserialize(body, ach);
                    bool isnew = true;
                    // An achievement replaces the entry with the same AchId or is appended.
                    for (int i = 0; i < UIGlobal.achievementData.Aches.Count; i++)
                    {
                        if (UIGlobal.achievementData.Aches[i].AchId == ach.AchId)
                        {
                            isnew = false;
                            UIGlobal.achievementData.Aches[i] = ach;
                            break;
                        }
                    }
                    if (isnew)
                    {
                        UIGlobal.achievementData.Aches.Add(ach);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.ACHIEVEMENT))
                    {
                        // The achievement screen gets the single changed achievement instead of a
                        // full rebuild.
                        UIAchievement.instance.UpdateAchievement(ach);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetAchievementSign();
                    }
                }
                break;
            case Msg.MsgId.ID_AchievementData:
                {
                    Debuger.Log("AchievementData");
                    Msg.AchievementData ad = new Msg.AchievementData();
                    Msg.AchievementData.Deserialize(body, ad);
                    // The full achievement data replaces the old one, and the main sign is
                    // refreshed.
                    UIGlobal.achievementData = ad;
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetAchievementSign();
                    }
                }
                break;
            case Msg.MsgId.ID_FinishAchievement:
                {
                    Debuger.Log("FinishAchievement");
                    Msg.FinishAchievement ach = new Msg.FinishAchievement();
                    // The finish message is read and nothing else is done with it.
                    Msg.FinishAchievement.Deserialize(body, ach);
                }
                break;
            case Msg.MsgId.ID_MsgTip:
                {
                    Msg.MsgTip mt = new Msg.MsgTip();
                    Msg.MsgTip.Deserialize(body, mt);
                    Debuger.Log("MsgTip" + mt.Tip);
                    // Tip 12058 opens a busy confirm box with the configured text. Every other tip
                    // id goes to the normal tip with its arguments.
                    if (mt.Tip != 12058)
                    {
                        // The tip's arguments arrive as a list and are passed on as a string
                        // array.
                        string[] shows = mt.Value.ToArray();
						UIBoxManager.instance.CommonTips(mt.Tip, shows);
                    }
                    else
                    {
                        if (UIPopupManager.instance)
                        {
                            // The busy dialog text comes from cfg_boxTip under key 12058, so that
                            // entry must exist.
                            UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.BUSY,"警告!!",ConfigsData.cfg_boxTip[mt.Tip].cncontent);
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_PkFightData:
                {
                    Debuger.Log("PkFightData");
                    Msg.PkFightData pfd = new Msg.PkFightData();
                    Msg.PkFightData.Deserialize(body, pfd);
                    Debuger.Log("ID_CampFightData:" + pfd.Slot);
                    // The fight data goes straight to UIMethod.EnterVSFight.
                    UIMethod.EnterVSFight(pfd);
                }
                break;
            case Msg.MsgId.ID_CampFightLog:
                {
                    Debuger.Log("CampFightLog");
                    Msg.CampFightLog cfl = new Msg.CampFightLog();
                    Msg.CampFightLog.Deserialize(body, cfl);
                    // Each log entry is appended to the stored list. The VS screen shows it only
                    // when open.
                    UIGlobal.campFightLogs.Add(cfl);
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.VS))
                    {
                        UIVS.instance.AddReport(cfl);
                    }
                }
                break;
            case Msg.MsgId.ID_CampFightInfo:
                {
                    Debuger.Log("CampFightInfo");
                    Msg.CampFightInfo cfi = new Msg.CampFightInfo();
                    Msg.CampFightInfo.Deserialize(body, cfi);
                    // UITimer.CheckTime runs before any camp field is stored.
                    UITimer.CheckTime();
                    if (cfi.hasBl)
                    {
                        // A new Bl list redraws the left side of the VS screen. A new Lm list
                        // redraws the right side.
                        UIGlobal.campFightInfo.Bl = cfi.Bl;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VS))
                        {
                            UIVS.instance.CreatLeft();
                        }
                    }
                    if (cfi.hasBlScore)
                    {
                        // Scores, the win flag and the player's own data are stored without their
                        // own refresh.
                        UIGlobal.campFightInfo.BlScore = cfi.BlScore;
                    }
                    if (cfi.hasLm)
                    {
                        UIGlobal.campFightInfo.Lm = cfi.Lm;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.VS))
                        {
                            UIVS.instance.CreatRight();
                        }
                    }
                    if (cfi.hasWin)
                    {
                        UIGlobal.campFightInfo.Win = cfi.Win;
                    }
                    if (cfi.hasLmScore)
                    {
                        UIGlobal.campFightInfo.LmScore = cfi.LmScore;
                    }
                    if (cfi.hasMydata)
                    {
                        UIGlobal.campFightInfo.Mydata = cfi.Mydata;
                    }
                    // The VS screen's self info and report are rebuilt for every camp info packet.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.VS))
                    {
                        UIVS.instance.SelfInfo();
                        UIVS.instance.CreatReport();
                    }
                }
                break;
            case Msg.MsgId.ID_FightPlayer:
                {
                    Debuger.Log("FightPlayer");
                    Msg.FightPlayer fp = new Msg.FightPlayer();
                    Msg.FightPlayer.Deserialize(body, fp);
                    bool isNew = true;
                    // Camp 1 goes to Lm, any other camp to Bl. A player already listed is neither
                    // added again nor sent to the VS screen.
                    if (fp.Camp == 1)
                    {
                        // The camp list is created if missing, so the duplicate check and the
                        // append work on the first arrival.
                        if (UIGlobal.campFightInfo.Lm == null)
                        {
                            UIGlobal.campFightInfo.Lm = new List<FightPlayer>();
                        }
                        foreach (Msg.FightPlayer p in UIGlobal.campFightInfo.Lm)
                        {
                            if (p.PlayerId == fp.PlayerId)
                            {
                                isNew = false;
                                break;
                            }
                        }
                        if (isNew)
                        {
                            UIGlobal.campFightInfo.Lm.Add(fp);
                        }
                    }
                    else
                    {
                        if (UIGlobal.campFightInfo.Bl == null)
                        {
                            UIGlobal.campFightInfo.Bl = new List<FightPlayer>();
                        }
                        // Any camp value other than 1 goes to Bl, with the same duplicate check by
                        // PlayerId.
                        foreach (Msg.FightPlayer p in UIGlobal.campFightInfo.Bl)
                        {
                            if (p.PlayerId == fp.PlayerId)
                            {
                                isNew = false;
                                break;
                            }
                        }
                        if (isNew)
                        {
                            UIGlobal.campFightInfo.Bl.Add(fp);
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.VS) && isNew)
                    {
                        UIVS.instance.AddPlayer(fp);
                    }
                }
                break;
            case Msg.MsgId.ID_ExitCampFight:
                {
                    Debuger.Log("ExitCampFight");
                    Msg.ExitCampFight ecf = new Msg.ExitCampFight();
                    Msg.ExitCampFight.Deserialize(body, ecf);
                    // The leaving player is searched in Lm first. hasPlayer keeps the Bl search
                    // from running after a match.
                    bool hasPlayer = false;
                    if (UIGlobal.campFightInfo.Lm != null)
                    {
                        foreach (Msg.FightPlayer f in UIGlobal.campFightInfo.Lm)
                        {
                            if (f.PlayerId == ecf.Id)
                            {
                                Debuger.Log("find");
                                hasPlayer = true;
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.VS))
                                {

                                    // The VS screen removes the player's view before the entry is
                                    // removed from the list.
                                    UIVS.instance.DelPlayer(f);
                                }
                                UIGlobal.campFightInfo.Lm.Remove(f);
                                break;
                            }
                        }
                    }
                    // Bl is searched only when the player was not found in Lm.
                    if (!hasPlayer && UIGlobal.campFightInfo.Bl != null)
                    {
                        foreach (Msg.FightPlayer f in UIGlobal.campFightInfo.Bl)
                        {
                            if (f.PlayerId == ecf.Id)
                            {
                                Debuger.Log("find");
                                if (UIGlobal.openUI.Contains(UIGlobal.UI.VS))
                                {
                                    UIVS.instance.DelPlayer(f);
                                }
                                // The removal is followed at once by a break, so the foreach is
                                // not continued after the change.
                                UIGlobal.campFightInfo.Bl.Remove(f);
                                break;
                            }
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_FriendPk:
                {
                    Debuger.Log("FriendPk");
                    Msg.FriendPk fp = new Msg.FriendPk();
                    Msg.FriendPk.Deserialize(body, fp);
                    // Invitations that arrive during a fight are dropped, not queued.
                    if (UIGlobal.currentUI != UIGlobal.UI.FIGHTING)
                    {
                        // The invitation is kept in friendPK so the confirm dialog can act on it.
                        UIGlobal.friendPK = fp;
                        UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.FRIENDPK, "切磋邀请", fp.Name + "申请和你切磋，是否同意？");
                    }
                }
                break;
            case MsgId.ID_OpenRune:
                {
                    Debuger.Log("OpenRune");
                    Msg.OpenRune or = new Msg.OpenRune();
                    // The rune id from the packet is checked against Openrune before anything is
                    // stored.
                    Msg.OpenRune.Deserialize(body, or);
                    // A rune id is added once. newRune is set only for a rune not seen before.
                    if (!UIGlobal.runesData.Openrune.Contains(or.Id))
                    {
                        UIGlobal.runesData.Openrune.Add(or.Id);
                        UIGlobal.newRune = or.Id;
                    }
                }
                break;
            case MsgId.ID_Rune:
                {
                }
                // ID_Rune is accepted and its body is not read.
                break;
            case Msg.MsgId.ID_SignPrize:
                {
                    Debuger.Log("SignPrize");
                    Msg.SignPrize sp = new Msg.SignPrize();
                    Msg.SignPrize.Deserialize(body, sp);
                    // Result 0 shows nothing. Results 1 and 2 each show a tip, and other values do
                    // nothing.
                    if (sp.Result == 1)
                    {
                        UIBoxManager.instance.CommonTips("数据异常");
                    }
                    else if (sp.Result == 2)
                    {
                        UIBoxManager.instance.CommonTips("次数不够");
                    }

                }
                break;
            case Msg.MsgId.ID_MyCityData:
                {
                    Debuger.Log("MyCityData");
                    Msg.MyCityData md = new Msg.MyCityData();
                    Msg.MyCityData.Deserialize(body, md);
                    if (md.hasOwnCity)
                    {
                        Debuger.Log("ownCity");
                        // The owned city is stored, and an active attack panel on the city screen
                        // is updated with it.
                        UIGlobal.cityData.OwnCity = md.OwnCity;
                        if (UIGlobal.currentUI == UIGlobal.UI.CITY)
                        {
                            if (UICity.instance.cityAttack.ui_attack.activeSelf)
                            {
                                UICity.instance.UpdateAttackCity(md.OwnCity);
                            }
                        }
                    }
                    if (md.hasShowCity)
                    {
                        Debuger.Log("hasShowCity");
                        // The shown cities are sorted by CityId before being stored, so the stored
                        // list is in id order.
                        md.ShowCity.Sort((c1, c2) => c1.CityId.CompareTo(c2.CityId));
                        UIGlobal.cityData.ShowCity = md.ShowCity;
                    }
                    if (md.hasTime)
                    {
                        UIGlobal.cityData.Time = md.Time;
                    }

                    // The city screen re-initialises for every city data packet while it is
                    // current.
                    if (UIGlobal.currentUI == UIGlobal.UI.CITY)
                    {
                        UICity.instance.Init();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetCitySign();
                    }
                }
                break;
            case Msg.MsgId.ID_StartActivityMon:
                {
                    Debuger.Log("StartActivityMon");
                    Msg.StartActivityMon sam = new Msg.StartActivityMon();
                    Msg.StartActivityMon.Deserialize(body, sam);
                    // A new section carrying only the dungeon id from the packet becomes the
                    // current section.
                    UIGlobal.curSection = new Section();
                    UIGlobal.curSection.SectionId = sam.Fb;
                    UIGlobal.WantedMonster = sam.Id;

                    //决定通缉令通关传递值
                    ConfigsData.TxtWanted wcon = ConfigsData.cfg_wanted[(int)UIGlobal.wantedType - 1][sam.Id];
                    // The row comes from the table chosen by wantedType − 1, under the monster id.
                    // Example: wantedType 1 reads table 0.
                    UIGlobal.Wantedintensity = wcon.intensity;

                    // The war type and the return screen are set before the game scene loads.
                    UIGlobal.warType = Mes.WarType.Wanted;
                    UIBackMainScene.RecUI(UIBackMainScene.BackUI.WANTED);
                    UIQuickEnter.LoadMainGame();
                }
                break;
            case Msg.MsgId.ID_Liveness:
                {
                    Debuger.Log("Liveness");
                    Msg.Liveness liveness = new Liveness();
                    Msg.Liveness.Deserialize(body, liveness);
                    // Each liveness field is stored only when present. Prize and score changes
                    // refresh their own parts of the liveness screen.
                    if (liveness.hasData)
                    {
                        UIGlobal.LivenessData.Data = liveness.Data;
                    }
                    if (liveness.hasPlayerId)
                    {
                        UIGlobal.LivenessData.PlayerId = liveness.PlayerId;
                    }
                    if (liveness.hasPrize)
                    {
                        UIGlobal.LivenessData.Prize = liveness.Prize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.LIVENESS))
                        {
                            UILiveness.instance.UpdateRewards();
                        }
                    }
                    if (liveness.hasScore)
                    {
                        UIGlobal.LivenessData.Score = liveness.Score;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.LIVENESS))
                        {
                            UILiveness.instance.UpdateSlider();
                        }
                    }
                    // The main activity signs are refreshed for every liveness packet.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIActivityInfo.instance.SetLivenessSign();
                        UIMainMessage.instance.SetActivitySign();
                    }
                }
                break;
            case Msg.MsgId.ID_LivenessData:
                {
                    Debuger.Log("LivenessData");
                    Msg.LivenessData ld = new Msg.LivenessData();
                    Msg.LivenessData.Deserialize(body, ld);
                    // One entry is replaced by Id. An unknown id is ignored and not appended.
                    for (int i = 0; i < UIGlobal.LivenessData.Data.Count; i++)
                    {
                        if (ld.Id == UIGlobal.LivenessData.Data[i].Id)
                        {
                            UIGlobal.LivenessData.Data[i] = ld;
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                            {
                                UIActivityInfo.instance.SetLivenessSign();
                                UIMainMessage.instance.SetActivitySign();
                            }
                            if (UIGlobal.openUI.Contains(UIGlobal.UI.LIVENESS))
                            {
                                UILiveness.instance.UpdateMsg(ld);
                            }
                            break;
                        }
                    }
                }
                break;
            case Msg.MsgId.ID_OnLinePrize:
                {
                    Msg.OnLinePrize op = new OnLinePrize();
                    Msg.OnLinePrize.Deserialize(body, op);
                    // The whole online prize record is replaced. The online rewards screen and the
                    // main signs follow.
                    UIGlobal.onlineData = op;
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.ONLINEREWARDS))
                    {
                        UIOnlineRewards.instance.UpdateState();
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetActivitySign();
                        UIActivityInfo.instance.SetOnlineSign();
                    }
                }
                break;
            case Msg.MsgId.ID_ActivityMonData:
                {
                    Debuger.Log("ActivityMon");
                    Msg.ActivityMonData data = new Msg.ActivityMonData();
                    Msg.ActivityMonData.Deserialize(body, data);
                    // The whole wanted data is replaced, and an open wanted screen re-initialises.
                    UIGlobal.wantedData = data;
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.WANTED))
                    {
                        UIWanted.instance.Init();
                    }
                }
                break;
            case Msg.MsgId.ID_ActivityMon:
                {
                    Debuger.Log("ActivityMon");
                    Msg.ActivityMon am = new Msg.ActivityMon();
                    Msg.ActivityMon.Deserialize(body, am);
                    // The list is created if missing, but the loop below only replaces entries. An
                    // unknown Type is not appended.
                    if (UIGlobal.wantedData.Data == null)
                    {
                        UIGlobal.wantedData.Data = new List<ActivityMon>();
                    }
                    for (int i = 0; i < UIGlobal.wantedData.Data.Count; i++)
                    {
                        if (UIGlobal.wantedData.Data[i].Type == am.Type)
                        {
                            UIGlobal.wantedData.Data[i] = am;
                            break;
                        }
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.WANTED))
                    {
                        // OnEnterType runs when the main panel is visible or the request was not
                        // ID_BuyTime. Example: after a buy-time request with the main panel
                        // hidden, only Init runs.
                        if (UIWanted.instance.ui_main.activeSelf || msgId != MsgId.ID_BuyTime)
                        {
                            Debuger.Log("购买通缉次数");
                            UIWanted.instance.OnEnterType();
                        }
                        UIWanted.instance.Init();
                    }
                }
                break;
            case Msg.MsgId.ID_HeroLoad:
                {
                    Debuger.Log("HeroLoad");
                    Msg.HeroLoad hl = new HeroLoad();
                    Msg.HeroLoad.Deserialize(body, hl);
                    // The whole hero road record is replaced. The arms screen and the main road
                    // signs follow.
                    UIGlobal.herosRoad = hl;
                    if(UIGlobal.openUI.Contains(UIGlobal.UI.HEROARMS))
                    {
                        UIHerosArms.instance.Init();
                    }
                    if(UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetHerosRoadSign();
                        UIHeroChallenge.instance.SetRoadIcon();
                    }
                }
                break;
            case Msg.MsgId.ID_ChangeHead:
                {
                    Debuger.Log("ChangeHead");
                    Msg.ChangeHead ch = new Msg.ChangeHead();
                    Msg.ChangeHead.Deserialize(body, ch);
                    // The head icon id is stored, and both main-screen icons are refreshed.
                    UIGlobal.playerdata.HeadIcon = ch.Id;
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetHeatIcon();
                        UIPlayerInfoMessage.instance.SetHeadIcon();
                    }
                }
                break;
            case Msg.MsgId.ID_ChessBoard:
                {
                    Debuger.Log("ChessBoard");
                    Msg.ChessBoard cb = new ChessBoard();
                    Msg.ChessBoard.Deserialize(body, cb);
                    uint recCnt = 0;
                    // The board record is created if missing, so the partial fields below can be
                    // stored on the first packet.
                    if (UIGlobal.CheckerboardData == null)
                    {
                        UIGlobal.CheckerboardData = new ChessBoard();
                    }
                    if (cb.hasNum)
                    {
                        // The count field is stored without a refresh of its own.
                        UIGlobal.CheckerboardData.Num = cb.Num;
                    }
                    // The previous post value is kept so the board can show how far it moved.
                    // Without a post update recCnt stays 0, and the board is given the absolute
                    // value.
                    if (cb.hasPost)
                    {
                        // The old post value is read before the store, so the difference can be
                        // computed after it.
                        recCnt = UIGlobal.CheckerboardData.Post;

                        UIGlobal.CheckerboardData.Post = cb.Post;
                    }

                    if (cb.hasTime)
                    {
                        UIGlobal.CheckerboardData.Time = cb.Time;
                    }

                    if (UIGlobal.openUI.Contains(UIGlobal.UI.CHECKERBOARD))
                    {
                        // The move shown is the new post minus the old one. Example: post 5 to 9
                        // gives 4.
                        UICheckerboard.instance.RecCnt = UIGlobal.CheckerboardData.Post - recCnt;
                        Debuger.Log(UICheckerboard.instance.RecCnt);
                        // The board waits 2 seconds before ending, to let the move play first.
                        UICheckerboard.instance.Invoke("OnEnd",2);
                    }
                }
                break;
            case MsgId.ID_ChessBoardItems:
                {
                    Debuger.Log("ChessBoardItems");
                    Msg.ChessBoardItems cbi = new ChessBoardItems();
                    Msg.ChessBoardItems.Deserialize(body, cbi);
                    // The board instance is used directly, so board items need that screen to
                    // exist.
                    UICheckerboard.instance.SetItems = cbi.Items;
                }
                break;
            case Msg.MsgId.ID_ActivityInfo:
                {
                    Msg.ActivityInfo actinfo = new Msg.ActivityInfo();
                    Msg.ActivityInfo.Deserialize(body, actinfo);
                    //累积签到
                    if (actinfo.hasAddprize)
                    {
                        // Each activity field is stored when present. The panels and signs that
                        // show it are refreshed afterward.
                        UIGlobal.activityInfo.Addprize = actinfo.Addprize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_addPay.UpdateMsg();
                            UIOpenServiceActivity.instance.UpdateAddSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //聚宝盆任务收到的银币
                    if (actinfo.hasCollectGold)
                    {
                        // The gold collected for the cornucopia updates only that panel's gold
                        // display.
                        UIGlobal.activityInfo.CollectGold = actinfo.CollectGold;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_cornucopia.UpdateAddGold();
                        }
                    }
                    //聚宝完成次数
                    if (actinfo.hasCollectNum)
                    {
                        // The cornucopia collect count updates only that panel's count.
                        UIGlobal.activityInfo.CollectNum = actinfo.CollectNum;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_cornucopia.UpdateNum();
                        }
                    }
                    //每日累充领取情况
                    if (actinfo.hasDatePrize)
                    {
                        UIGlobal.activityInfo.DatePrize = actinfo.DatePrize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_dayPay.UpdateMsg();
                            UIOpenServiceActivity.instance.UpdateDaySign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //每日累充完成情况     
                    if (actinfo.hasDateRmb)
                    {
                        // Daily recharge progress refreshes the same daily panel and sign as the
                        // daily prize state.
                        UIGlobal.activityInfo.DateRmb = actinfo.DateRmb;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_dayPay.UpdateMsg();
                            UIOpenServiceActivity.instance.UpdateDaySign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //循环充值领取情况
                    if (actinfo.hasLoopPrize)
                    {
                        UIGlobal.activityInfo.LoopPrize = actinfo.LoopPrize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // The loop-recharge panel refreshes only when visible. Its sign is
                            // refreshed either way.
                            if (UIOpenServiceActivity.instance.ui_loopPay.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.ui_loopPay.UpdateMsg();
                            }
                            UIOpenServiceActivity.instance.UpdateLoopSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //抽卡数量
                    if (actinfo.hasCycleNum)
                    {
                        // The draw count refreshes the lucky-roller item view and its sign in the
                        // activity screen.
                        UIGlobal.activityInfo.CycleNum = actinfo.CycleNum;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            UIOpenServiceActivity.instance.ui_luckyRoller.UpdateItem();
                            UIOpenServiceActivity.instance.UpdateRollerSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //等级礼包领取情况
                    if (actinfo.hasLvPrize)
                    {
                        UIGlobal.activityInfo.LvPrize = actinfo.LvPrize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // The level gift panel and its sign follow the prize state.
                            UIOpenServiceActivity.instance.ui_limLvUp.UpdateMsg();
                            UIOpenServiceActivity.instance.UpdateLvUpSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //累充连签领取情况
                    if (actinfo.hasSerialPrize)
                    {
                        UIGlobal.activityInfo.SerialPrize = actinfo.SerialPrize;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // The continuous-consume sign follows the serial prize state.
                            UIOpenServiceActivity.instance.UpdateCtsConsumeSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //等级变化时
                    if (actinfo.hasLv)
                    {
                        // The activity level is stored without any refresh.
                        UIGlobal.activityInfo.Lv = actinfo.Lv;
                    }
                    //每日消耗金币
                    if (actinfo.hasDateGold)
                    {
                        UIGlobal.activityInfo.DateGold = actinfo.DateGold;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // Daily gold spent feeds the consume-ranking count in the activity
                            // screen.
                            UIOpenServiceActivity.instance.ui_conRank.UpdateConsumeNum();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //循环充值已花费
                    if (actinfo.hasLoopRmb)
                    {
                        UIGlobal.activityInfo.LoopRmb = actinfo.LoopRmb;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            if (UIOpenServiceActivity.instance.ui_loopPay.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.ui_loopPay.UpdateMsg();
                            }
                            UIOpenServiceActivity.instance.UpdateLoopSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //累计充值花费钻石
                    if (actinfo.hasTotalRmb)
                    {
                        UIGlobal.activityInfo.TotalRmb = actinfo.TotalRmb;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // The total recharge refreshes the accumulated-pay panel only when
                            // visible. Its sign is refreshed either way.
                            if (UIOpenServiceActivity.instance.ui_addPay.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.ui_addPay.UpdateMsg();
                            }
                            UIOpenServiceActivity.instance.UpdateAddSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //在线冲值获得
                    if (actinfo.hasTimeRmb)
                    {
                        UIGlobal.activityInfo.TimeRmb = actinfo.TimeRmb;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                        {
                            // The online recharge panel refreshes only when visible. Its sign is
                            // refreshed either way.
                            if (UIOpenServiceActivity.instance.ui_dayGoldNum.gameObject.activeSelf)
                            {
                                UIOpenServiceActivity.instance.ui_dayGoldNum.UpdateMsg();
                            }
                            UIOpenServiceActivity.instance.UpdateDayGoldNumSign();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UIMainMessage.instance.SetOpenServicesSing();
                        }
                    }
                    //坑位抽卡领取情况
                    if (actinfo.hasOpengentry)
                    {
                        UIGlobal.activityInfo.Opengentry = actinfo.Opengentry;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.GENTRYACTIVITY))
                        {
                            // Both gentry prize states refresh the gentry activity screen and the
                            // main gentry button.
                            UIGentryActivity.instance.SetHasGet();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UISetMainButton.instance.OpenGentryAddGentryActivity();
                        }
                    }
                    //抽卡领取情况
                    if (actinfo.hasDategentry)
                    {
                        UIGlobal.activityInfo.Dategentry = actinfo.Dategentry;
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.GENTRYACTIVITY))
                        {
                            UIGentryActivity.instance.SetHasGet();
                        }
                        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                        {
                            UISetMainButton.instance.OpenGentryAddGentryActivity();
                        }
                    }

                }
                break;
            case MsgId.ID_CollectGold:
                {
                    Debuger.Log("CollectGold");
                    Msg.CollectGold cg = new Msg.CollectGold();
                    Msg.CollectGold.Deserialize(body, cg);
                    Debuger.Log("投放成功");
                    // The cornucopia effect plays before the tip, and the panel instance is used
                    // without an open-screen check.
                    UIOpenServiceActivity.instance.ui_cornucopia.PlayEff();
                    // The config row is chosen by the panel's recCornucopiaNum. Its magnification
                    // list decides the tip label.
                    ConfigsData.TxtCornucopia conf = ConfigsData.cfg_open_cornucopia[UIOpenServiceActivity.instance.ui_cornucopia.recCornucopiaNum];
                    List<uint> gain = conf.magnification;
                    string format = UIConstValue.Greed;
                    // The tip label depends on which position in the magnification list matches
                    // the returned value. The sum is gold × value / 100, rounded. Example: 1000 ×
                    // 150% gives 1500. With no match, only the prefix is shown.
                    for (int i = 0; i < gain.Count; i++)
                    {
                        if (gain[i] == cg.Value)
                        {
                            switch (i)
                            { 
                                case 0:
                                    format += "成功 ";
                                    break;
                                case 1:
                                    format += "大成功 ";
                                    break;
                                case 2:
                                    format += "完美 ";
                                    break;
                            }
                            format += conf.gold + "×" + cg.Value + "% = " + Math.Round(conf.gold * cg.Value / 100d);
                            break;
                        }
                    }
                    // The tip is shown even when no magnification matched, with only the prefix.
                    UIBoxManager.instance.CommonTips(format);
                }
                break;
            case Msg.MsgId.ID_BuyGrowUp:
                {
                    Debuger.Log("BuyGrowUp");
                    // The body is not read, and the purchase tip is shown.
                    UIBoxManager.instance.CommonTips("购买成功");
                }
                break;
            case Msg.MsgId.ID_GetSerialPrize:
                {
                    Debuger.Log("GetSerialPrize");
                    Msg.GetSerialPrize gs = new Msg.GetSerialPrize();
                    Msg.GetSerialPrize.Deserialize(body, gs);
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                    {
                        // The continuous-consume panel hands over the prize id the server
                        // returned.
                        UIOpenServiceActivity.instance.ui_ctsConsume.GetItem(gs.Id);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
                    {
                        UIMainMessage.instance.SetOpenServicesSing();
                    }
                }
                break;
            case Msg.MsgId.ID_BuyBill:
                {
                    Debuger.Log("BuyBill");
                    Msg.BuyBill buy = new Msg.BuyBill();
                    Msg.BuyBill.Deserialize(body, buy);
                    // Payment starts with the order id from the server and the amount, title, user
                    // id and zone from GameSDKConfig.
                    SdkConector.NLdoPayWithAmount((int)GameSDKConfig.amount, buy._Id, GameSDKConfig.Buytitle, GameSDKConfig.U_Id, GameSDKConfig.zoneId);
                }
                break;
            case Msg.MsgId.ID_ExBuyBill:
                {
                    Debuger.Log("ExBuyBill");
                    Msg.ExBuyBill buy = new Msg.ExBuyBill();
                    Msg.ExBuyBill.Deserialize(body, buy);
                    Debug.Log(buy._Id);
                    Debug.Log(buy.Time);
                    // This variant also passes the order time from the message to the payment
                    // call.
                    SdkConector.NLdoPayWithAmount((int)GameSDKConfig.amount, buy._Id, GameSDKConfig.Buytitle, GameSDKConfig.U_Id, GameSDKConfig.zoneId, buy.Time);
                }
                break;
            case Msg.MsgId.ID_ActConRank:
                {
                    Debuger.Log("ActConRank");
                    Msg.ActConRank rank = new Msg.ActConRank();
                    Msg.ActConRank.Deserialize(body, rank);
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.OPENSERVICEACTIVITY))
                    {
                        // The consume ranking is shown only while the activity screen is open.
                        UIOpenServiceActivity.instance.ui_conRank.Init(rank);
                    }
                }
                break;
            case Msg.MsgId.ID_ExSections:
                {
                    Debuger.Log("ExSections");
                    Msg.ExSections ex = new Msg.ExSections();
                    Msg.ExSections.Deserialize(body, ex);
                   // The whole list of extra sections replaces the old one and is sorted by
                   // SectionId.
                   UIGlobal.exSections = ex; 
                   UIGlobal.exSections.Sections.Sort((ex1, ex2) => ex1.SectionId.CompareTo(ex2.SectionId));
               }
                break;
            case Msg.MsgId.ID_ExSection:
                {
                    Debuger.Log("ExSection");
                    Msg.ExSection exs = new Msg.ExSection();
                    Msg.ExSection.Deserialize(body, exs);
                    bool isNew = true;
                    // Only the fields flagged present are copied into a known section. An unknown
                    // section is appended without sorting.
                    for (int i = 0; i < UIGlobal.exSections.Sections.Count; i++)
                    {
                        // Matching is by SectionId, so the hasSectionId copy below writes back the
                        // same value.
                        if (UIGlobal.exSections.Sections[i].SectionId == exs.SectionId)
                        {
                            isNew = false;
                            if (exs.hasBossNum)
                            {
                                Debuger.Log("hasBossNum");
                                UIGlobal.exSections.Sections[i].BossNum = exs.BossNum;
                            }
                            if (exs.hasPoints)
                            {
                                UIGlobal.exSections.Sections[i].Points = exs.Points;
                            }
                            if (exs.hasSectionId)
                            {
                                UIGlobal.exSections.Sections[i].SectionId = exs.SectionId;
                            }
                            if (exs.hasSid)
                            {
                                UIGlobal.exSections.Sections[i].Sid = exs.Sid;
                            }
                            break;
                        }
                    }
                    if (isNew)
                    {
                        UIGlobal.exSections.Sections.Add(exs);
                    }
                }
                break;
            case Msg.MsgId.ID_EnterMap:
                {
                    Debuger.Log("EnterMap");
                    Msg.EnterMap enter = new Msg.EnterMap();
                    Msg.EnterMap.Deserialize(body, enter);
                    if (UIGlobal.currentUI == UIGlobal.UI.EXPEDITION)
                    {
                        // Entering the map while on the expedition screen requests the next step
                        // forward at once.
                        m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GoForward);
                    }
                }
                break;
            case Msg.MsgId.ID_BloodPools:
                {
                    Debuger.Log("BloodPools");
                    Msg.BloodPools bp = new BloodPools();
                    Msg.BloodPools.Deserialize(body, bp);
                    UIGlobal.bloodPools = bp;
                    // The pools are sorted by slot after the full list is stored.
                    UIGlobal.bloodPools.Pool.Sort((b1, b2) => b1.Slot.CompareTo(b2.Slot));
                }
                break;
            case Msg.MsgId.ID_BloodPool:
                {
                    Debuger.Log("BloodPool");
                    Msg.BloodPool pool = new Msg.BloodPool();
                    Msg.BloodPool.Deserialize(body, pool);
                    // A pool update for a slot not yet known is ignored.
                    for (int i = 0; i < UIGlobal.bloodPools.Pool.Count; i++)
                    {
                        if (UIGlobal.bloodPools.Pool[i].Slot == pool.Slot)
                        {
                            // Only the fields flagged present are copied into the matching pool.
                            if (pool.hasId)
                            {
                                UIGlobal.bloodPools.Pool[i].Id = pool.Id;
                            }
                            if (pool.hasState)
                            {
                                UIGlobal.bloodPools.Pool[i].State = pool.State;
                            }
                            if (pool.hasTime)
                            {
                                UIGlobal.bloodPools.Pool[i].Time = pool.Time;
                            }
                            break;
                        }
                    }
                    // The expedition cure panel refreshes its slots only while visible.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.ui_cure.gameObject.activeSelf)
                    {
                        UIExpedition.instance.ui_cure.UpdataSlot();
                    }
                }
                break;
            case Msg.MsgId.ID_AddHeroLife:
                {
                    // The message is only logged, and its body is not read.
                    Debuger.Log("AddHeroLife");
                }
                break;
            case Msg.MsgId.ID_StartKnead:
                {
                    Debuger.Log("StartKnead");
                    Msg.StartKnead sk = new Msg.StartKnead();
                    Msg.StartKnead.Deserialize(body, sk);
                    // The healing timer gets the time cast to int.
                    UIExpedition.instance.ui_cure.SetTime((int)sk.Time);
                }
                break;
            case Msg.MsgId.ID_SlotUp:
                {
                    Debuger.Log("SlotUp");
                    Msg.SlotUp slotUp = new Msg.SlotUp();
                    Msg.SlotUp.Deserialize(body, slotUp);
                    // Any non-zero Cri value counts as a critical upgrade.
                    bool isCri = slotUp.Cri == 0 ? false : true;
                    // The exp-up effect plays on whichever formation panel is active, on the
                    // expedition screen, the team screen or both.
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.EXPEDITION) && UIExpedition.instance.format.ui_cur.activeSelf)
                    {
                        UIExpedition.instance.format.ExpUp(isCri);
                    }
                    if (UIGlobal.openUI.Contains(UIGlobal.UI.TEAM) && UITeamManager.instance.format.ui_cur.activeSelf)
                    {
                        UITeamManager.instance.format.ExpUp(isCri);
                    }
                }
                break;
			case Msg.MsgId.ID_ActControls:
				{
					Debuger.Log("ActControls");
					Msg.ActControls ActControls = new Msg.ActControls();
					Msg.ActControls.Deserialize(body,ActControls);
					// The whole activity control record is replaced, with no screen refresh.
					UIGlobal.actControls = ActControls;
				}
				break;
            case Msg.MsgId.ID_AddHeros:
                {
                    Debuger.Log("AddHeros");
                    Msg.AddHeros addhers = new Msg.AddHeros();
                    Msg.AddHeros.Deserialize(body, addhers);
                    // The first hero is shown only while guide 3001 is pending on the main screen.
                    // The list must then hold at least one hero.
                    if (UIGlobal.UIGuideId.Contains(3001) && UIGlobal.currentUI == UIGlobal.UI.MAIN)
                    {
                        // Only the first hero of the list is shown by the guide.
                        UIGuide.instance.ShowHero(addhers.Heros[0]);
                    }
                }                
                break;
            case Msg.MsgId.ID_BuyGentryShop:
                {
                    Debuger.Log("BuyGentryShop");
                    Msg.BuyGentryShop gentryshop = new Msg.BuyGentryShop(); 
                    Msg.BuyGentryShop.Deserialize(body,gentryshop);
                    if (UIGlobal.currentUI == UIGlobal.UI.GENTRYACTIVITY)
                    {
                        // Shop entries are converted to items so the common reward popup can show
                        // them, and only on the event screen.
                        List<Msg.Item> items =new List<Item>();
						// Each shop entry's Id and Num are copied into a new item.
						for (int i = 0; i < gentryshop.Items.Count; i++)
						{
							Msg.Item item = new Msg.Item();
							item.ItemId = gentryshop.Items[i].Id;
                            item.Num = gentryshop.Items[i].Num;
							items.Add(item);
						}
                        // The list built above goes to the common reward popup.
                        UIPopupManager.instance.ShowGetItems(items);
                    }                
                }
                break;
        }
    }
}
