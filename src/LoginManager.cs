/*
 * Drives the login scene. It registers AnsNetWork with NetworkMgr and handles server list, player
 * creation and player data messages. A server list is rebuilt by InitServer into a grid of server
 * buttons, plus up to four recent servers read from PlayerPrefs keys Server1 to Server4. TogoGame
 * moves the chosen server to the front of that recent list, copies the credentials and server
 * address into NetworkMgr and reconnects. The other methods show or hide the auto login, main
 * login and update panels, instantiating each prefab from Resources on first show.
 */
using UnityEngine;
using DALDANOR.BQ;
using System;
using Msg;
public class LoginManager : MonoBehaviour
{
    public GameObject autoLogin;
    public GameObject loginMainUI;
    public AudioClip clip;
    public GameObject updata;

    public bool IS_LoginView;
    public L_AutoLoginbase autoBase;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so other code sees null once this object is gone.
    /// </summary>
    public static LoginManager instance;
    /// <summary>
    /// Number of servers in the last received list.
    /// </summary>
    public int Sever = 0;
    private bool Is_vector;
    private int vector;
    private int e_vector;

    private int progress = 0;
    private bool getServerVer = false;
    private bool is_ok = false;
    private bool loadServer;
    /// <summary>
    /// Last received server list; InitServer reads it after sorting it in place.
    /// </summary>
    private Msg.ServerList msg;
    /// <summary>
    /// Account name kept so SetAuto can show it when the auto login panel is created later.
    /// </summary>
    public string Accaname;

    void Awake()
    {
        instance = this;
        //设置游戏时间倍速
        Time.timeScale = 1;
    }
    void Start()
    {
        UIGlobal.isEnterFromLogin = true;
        SoundBase.SoleBGAudioClip(clip);

        // Paired with DelDelegatePacketProc in OnDestroy, so the callback stays registered only
        // while this component exists.
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
    }

    /// <summary>
    /// 网络响应回调
    /// </summary>
    /// <param name="id"></param>
    /// <param name="body"></param>
    public void AnsNetWork(int id, System.IO.Stream body)
    {
        switch ((MsgId)id)
        {
            case MsgId.ID_ServerList:
                msg = new ServerList();
                Msg.ServerList.Deserialize(body, msg);
                Sever = msg.Servers.Count;
                InitServer();
                break;
            case MsgId.ID_CreatePlayer:
                //是否注册了新角色
                CreatePlayer createPlayer = new CreatePlayer();

                Msg.CreatePlayer.Deserialize(body, createPlayer);
                // Flag 1 means the character was created and the guide scene loads, 2 means the
                // name is taken, and any other value is logged as an error.
                if (createPlayer.Flag == 1)
                {
                    Debuger.Log("create player!!");
                    autoLogin.SetActive(false);
                    UIGlobal.OnLoade2("GuideGame");
                }
                else if (createPlayer.Flag == 2)
                {
                    Debuger.Log("name is used!!");
                }
                else
                {
                    Debuger.Log("system error!!");
                }
                break;
            case MsgId.ID_PlayerData:


                // Receiving player data only hides the auto login panel.
                autoLogin.SetActive(false);
                break;
        }
    }
    public void InitServer()
    {
        // An empty or missing list leaves the current panel untouched.
        if (msg != null && msg.Servers.Count > 0)
        {
            SetAuto();
            // Sorts by descending _Id, so the highest id gets index 0 and the distinct sprite pair
            // chosen below.
            msg.Servers.Sort(delegate(Server a, Server b)
            {
                return b._Id.CompareTo(a._Id);
            });
            autoBase.serverList.Clear();
            autoBase.lastTimeServerList.Clear();
            for (int i = 0; i < msg.Servers.Count; i++)
            {
                GameObject a = Instantiate(autoBase.serverInfo) as GameObject;
                string fl,fl2;
                if (i == 0)
                {
                    fl = "ui_fwqlb_xqdk";
                    fl2 = "ui_fwqlb_xq";                
                }
                else
                {
                    fl = "ui_jrdl_hbdk";
                    fl2 = "ui_jrdl_hb";
                }

                a.GetComponent<UIServerInfo>().SetValue(msg.Servers[i].Ip, msg.Servers[i].Port, msg.Servers[i].Name,fl2 ,fl, i, (int)msg.Servers[i]._Id);
                a.transform.parent = autoBase.serverInfoPos.transform;
				// Two columns 340 apart and rows 100 apart, using integer division: index 3 sits
				// at x = -170 + 1*340 = 170, y = 110 - 1*100 = 10.
				a.transform.localPosition = new Vector3 ((-170+i%2*340), ( 110-i/2*100), 0);
                a.transform.localScale = new Vector3(1, 1, 1);
                autoBase.serverList.Add(a);			
            }
            int lastTimenum = 0;
            // Each stored index is used only while it is still below the new list's count; a
            // larger stale index is skipped.
            if (PlayerPrefs.HasKey("Server1") && autoBase.serverList.Count > PlayerPrefs.GetInt("Server1"))
            {
                GameObject cloneGameObject = Instantiate(autoBase.serverList[PlayerPrefs.GetInt("Server1")]) as GameObject;
                cloneGameObject.transform.parent = autoBase.serverInfoPos.transform;
				// lastTimenum counts clones placed so far, so a missing key leaves no gap: with
				// only Server1 and Server3 present, the second clone lands at x = 170, y = 340.
				cloneGameObject.transform.localPosition = new Vector3((-170+lastTimenum%2*340),(340-lastTimenum/2*100), 0);
                cloneGameObject.transform.localScale = new Vector3(1, 1, 1);
                lastTimenum++;
                autoBase.lastTimeServerList.Add(cloneGameObject);		
            }
            if (PlayerPrefs.HasKey("Server2") && autoBase.serverList.Count > PlayerPrefs.GetInt("Server2"))
            {
                GameObject cloneGameObject = Instantiate(autoBase.serverList[PlayerPrefs.GetInt("Server2")]) as GameObject;
                cloneGameObject.transform.parent = autoBase.serverInfoPos.transform;
				cloneGameObject.transform.localPosition = new Vector3((-170+lastTimenum%2*340),(340-lastTimenum/2*100), 0);
                cloneGameObject.transform.localScale = new Vector3(1, 1, 1);
                lastTimenum++;
                autoBase.lastTimeServerList.Add(cloneGameObject);		
            }
            if (PlayerPrefs.HasKey("Server3") && autoBase.serverList.Count > PlayerPrefs.GetInt("Server3"))
            {
                GameObject cloneGameObject = Instantiate(autoBase.serverList[PlayerPrefs.GetInt("Server3")]) as GameObject;
                cloneGameObject.transform.parent = autoBase.serverInfoPos.transform;
				cloneGameObject.transform.localPosition = new Vector3((-170+lastTimenum%2*340),(340-lastTimenum/2*100), 0);
                cloneGameObject.transform.localScale = new Vector3(1, 1, 1);
                lastTimenum++;
                autoBase.lastTimeServerList.Add(cloneGameObject);		
            }
            if (PlayerPrefs.HasKey("Server4") && autoBase.serverList.Count > PlayerPrefs.GetInt("Server4"))
            {
                GameObject cloneGameObject = Instantiate(autoBase.serverList[PlayerPrefs.GetInt("Server4")]) as GameObject;
                cloneGameObject.transform.parent = autoBase.serverInfoPos.transform;
				cloneGameObject.transform.localPosition = new Vector3((-170+lastTimenum%2*340),(340-lastTimenum/2*100), 0);
                cloneGameObject.transform.localScale = new Vector3(1, 1, 1);
                lastTimenum++;
                autoBase.lastTimeServerList.Add(cloneGameObject);		
            }
         
            // Click handlers and the select button are enabled only after both lists are filled.
            autoBase.AddOnClickEvent();
            autoBase.bt_selectServer.isEnabled = true;
        }

    }
    void SetAuto()
    {
        // Acts only when autoBase is missing; the panel prefab is instantiated only if no panel
        // object exists yet.
        if (autoBase == null)
        {
            if (autoLogin == null)
            {
                autoLogin = (GameObject)Instantiate(Resources.Load("GameScene/UI/AutoLogin"));
                autoLogin.transform.parent = gameObject.transform;
                autoLogin.transform.localPosition = new Vector3(0f, 0f, 0f);
                autoLogin.transform.localScale = Vector3.one;
            }
            autoLogin.SetActive(true);
            if (autoBase == null)
            {
                autoBase = autoLogin.GetComponent<L_AutoLoginbase>();
            }
            autoBase = autoLogin.GetComponent<L_AutoLoginbase>();
            // Shows the name saved earlier by SetautBase.
            autoBase.Playnange.text = Accaname;
          
        }

    }


    /// <summary>
    /// 连接游戏服务器
    /// </summary>
    /// <param name="account"></param>
    /// <param name="password"></param>
    public void TogoGame(string account, string password,uint pt=0, uint lj=0, string liid="")
    {
        // Shifts the recent servers down one place and puts the chosen one first; a missing key
        // reads as 0 through GetInt's default.
        PlayerPrefs.SetInt("Server4", PlayerPrefs.GetInt("Server3"));
        PlayerPrefs.SetInt("Server3", PlayerPrefs.GetInt("Server2"));
        PlayerPrefs.SetInt("Server2", PlayerPrefs.GetInt("Server1"));
        PlayerPrefs.SetInt("Server1", autoBase.curServer);
        LocalData.instance.ServerID = autoBase.curServer;
        // Removes duplicates from oldest to newest. For example, with 5,3,7,2 stored and 3 chosen,
        // the shift gives 3,5,3,7; Server3 is then deleted as a copy of Server1, leaving 3, 5 and
        // 7 for InitServer to show.
        if (PlayerPrefs.GetInt("Server4") == PlayerPrefs.GetInt("Server3") || PlayerPrefs.GetInt("Server4") == PlayerPrefs.GetInt("Server2") || PlayerPrefs.GetInt("Server4") == PlayerPrefs.GetInt("Server1"))
        {
            PlayerPrefs.DeleteKey("Server4");
        }
        if (PlayerPrefs.GetInt("Server3") == PlayerPrefs.GetInt("Server2") || PlayerPrefs.GetInt("Server3") == PlayerPrefs.GetInt("Server1"))
        {
            PlayerPrefs.DeleteKey("Server3");
        }
        if (PlayerPrefs.GetInt("Server2") == PlayerPrefs.GetInt("Server1"))
        {
            PlayerPrefs.DeleteKey("Server2");
        }	
        //游戏登陆账户


        NetworkMgr.instance.AccType = 2;
        NetworkMgr.instance.Account = account;
        NetworkMgr.instance.PassWord = password;
        NetworkMgr.instance._pf = pt;
        NetworkMgr.instance._channel = lj;
        NetworkMgr.instance._luid = liid;
        NetworkMgr.instance._tokenKey = password;
        NetworkMgr.instance._uid = account;
        NetworkMgr.instance._sid = (uint)autoBase.serverId;
        // Address and zone all come from the server chosen in the auto login panel, so autoBase
        // must be set before this call.
        NetworkMgr.instance.SetServer(autoBase.ip, (int)autoBase.port, NetworkMgr.ServerType.Server_Game);

        GameSDKConfig.zoneId = autoBase.serverId;
        GameSDKConfig.zoneName = autoBase.lb_serverName.text;
        // Connects only after every field above is set.
        NetworkMgr.instance.Reconnect(NetworkMgr.ServerType.Server_Game);
    }

    public void OnSaveAccout()
    {
        Debuger.Log("SaveAccout");
        // Writes the values TogoGame placed in NetworkMgr.
        PlayerPrefs.SetString("Account", NetworkMgr.instance.Account);
        PlayerPrefs.SetString("PassWord", NetworkMgr.instance.PassWord);
        PlayerPrefs.SetInt("AccType", NetworkMgr.instance.AccType);
    }
    void OnDestroy()
    {
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        instance = null;
    }
    public void CreatAutoLogin(bool Isshow)
    {
        if (Isshow)
        {
            // Reuses an existing panel; autoBase is looked up only when the panel is newly created
            // here.
            if (autoLogin)
            {
                autoLogin.SetActive(true);
            }
            else
            {
                autoLogin = (GameObject)Instantiate(Resources.Load("GameScene/UI/AutoLogin"));
                autoLogin.transform.parent = gameObject.transform;
                autoLogin.transform.localPosition = new Vector3(0f, 0f, 0f);
                autoLogin.transform.localScale = Vector3.one;
                autoLogin.SetActive(true);
                if (autoBase == null)
                {
                    autoBase = autoLogin.GetComponent<L_AutoLoginbase>();
                }
            }

        }
        else
        {
            // The hide branch expects autoLogin to be set already.
            autoLogin.SetActive(false);
        }
    }

    public void CreatloginMainUI(bool Isshow)
    {
        if (Isshow)
        {
            if (loginMainUI)
            {
                loginMainUI.SetActive(true);
            }
            else
            {
                loginMainUI = (GameObject)Instantiate(Resources.Load("GameScene/UI/LoginMainUI"));
                loginMainUI.transform.parent = gameObject.transform;
                loginMainUI.transform.localPosition = new Vector3(0f, 0f, 0f);
                loginMainUI.transform.localScale = Vector3.one;
                loginMainUI.SetActive(true);
          
            }
        }
        else
        {
            if (loginMainUI)
            {
                loginMainUI.SetActive(false);
            }
            
        }

    }
    public void SetautBase(string Accame)
    {
        Accaname = Accame;
        // If the panel does not exist yet, SetAuto applies the name when it creates the panel.
        if (autoBase)
        {
            autoBase.Playnange.text = Accame;
        }
    
    }
    public void DownLoadGame(string url)
    {

    }
    public void ShowUpdata(bool Isshow)
    {
        if (Isshow)
        {
            if (updata)
            {
                updata.SetActive(true);
            }
            else
            {
                // Created on first show and then only toggled; later calls reuse the same object.
                updata = (GameObject)Instantiate(Resources.Load("GameScene/UI/GameUpdata"));
                updata.transform.parent = gameObject.transform;
                updata.transform.localPosition = new Vector3(0f, 0f, 0f);
                updata.transform.localScale = Vector3.one;
                updata.SetActive(true);
            }

        }
        else
        {
            if (updata != null)
            {
                updata.SetActive(false);
            }

        }
    }

    public void ShowPrgress(float data)
    {
        // Progress reaches the update panel only while it exists and is active;
        // DontRequireReceiver avoids an error when no GetProgress handler exists.
        if (updata != null && updata.activeSelf)
             updata.SendMessage("GetProgress", data, SendMessageOptions.DontRequireReceiver);
    }

    public void ShowsdErr(bool show)
    {
        // Shows the panel first, creating it if needed, so the message has a receiver object.
        ShowUpdata(true);
        if (updata.activeSelf)
            updata.SendMessage("GetSdEFF", show, SendMessageOptions.DontRequireReceiver);
    }
}
