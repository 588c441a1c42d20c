/*
 * Backs a login screen with a selectable server list. Start restores the saved server index and
 * account name from PlayerPrefs. AddOnClickEvent must run after serverList and lastTimeServerList
 * are filled: it wires SelectServer to every entry's button and preloads the connection target
 * from the saved index. SelectServer then overwrites ip, port, the shown name and the state
 * sprites from whichever entry was clicked, and closes the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginMessage : MonoBehaviour
{
    public UIButton bt_selectServer;
    public UIButton bt_account;
    public UIButton bt_creatPlayer;
    public UILabel lb_updata;
    public GameObject banben;
    public GameObject bt_progress;
    public UISlider sl_download;
    public UILabel lb_download;
    public UILabel lb_ver;
    public GameObject go_sdErr;
    public UIInput input_account;
    public UIInput input_password;
    public UIInput input_name;
    public GameObject serverInfoPos;
    public GameObject serverInfo;
    public UILabel lb_serverName;
    public UISprite sp_stateIcon;
    public UISprite sp_stateLabel;
    public GameObject go_serverListOb;
    public GameObject go_slider;
    public UISlider sd_load;
    public UILabel lb_Name;

    [HideInInspector]
    public int curServer;
    private string Sole = string.Empty;

    public List<GameObject> serverList = new List<GameObject>();
    public uint selectCamp = 3;
    public List<GameObject> lastTimeServerList = new List<GameObject>();

    [HideInInspector]
    public string ip = "192.168.1.133";
    [HideInInspector]
    public uint port = 8001;

    void Awake()
    {
        // The select-server button is switched off in Awake, before Start or any list setup runs.
        bt_selectServer.isEnabled = false;
    }

	// Use this for initialization
	void Start () 
	{
		Sole = SystemInfo.deviceUniqueIdentifier;
        // PlayerPrefs.GetInt returns 0 when the key is absent, so a first launch selects the first
        // list entry.
        curServer = PlayerPrefs.GetInt("Server1");
        Debuger.Log(curServer);
        if (PlayerPrefs.HasKey("Account"))
        {
            lb_Name.text = PlayerPrefs.GetString("Account");
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    void SelectServer()
    {
        // UIButton.current is only set while a button's click event is firing, so this must stay a
        // click callback, and the clicked entry must carry a UIServerInfo.
        UIServerInfo selectWait = UIButton.current.GetComponent<UIServerInfo>();

        ip = selectWait.ip;
        port = (uint)selectWait.port;
        lb_serverName.text = selectWait.mName;
        sp_stateIcon.spriteName = selectWait.sp_stateIcon.spriteName;
        sp_stateLabel.spriteName = selectWait.sp_stateLabel.spriteName;
        Debuger.Log("id:" + ip);
        Debuger.Log("port:" + selectWait.port);

        go_serverListOb.SetActive(false);
        curServer = selectWait.serverId;
    }

    //添加按钮回调
    public void AddOnClickEvent()
    {
        foreach (GameObject server in serverList)
        {
            EventDelegate.Add(server.GetComponent<UIButton>().onClick, new EventDelegate.Callback(SelectServer));
        }
        foreach (GameObject last in lastTimeServerList)
        {
            EventDelegate.Add(last.GetComponent<UIButton>().onClick, new EventDelegate.Callback(SelectServer));
        }

        Debuger.Log(curServer);
        UIServerInfo selectWait;
        // A saved index past the end of the list falls back to entry 0: curServer 5 with three
        // servers selects serverList[0]. An empty serverList makes this fallback throw.
        if (serverList.Count > curServer)
        {
            selectWait = serverList[curServer].GetComponent<UIServerInfo>();
        }
        else {
            selectWait = serverList[0].GetComponent<UIServerInfo>();
        }
        ip = selectWait.ip;
        port = (uint)selectWait.port;
        lb_serverName.text = selectWait.mName;
        sp_stateIcon.spriteName = selectWait.sp_stateIcon.spriteName;
        sp_stateLabel.spriteName = selectWait.sp_stateLabel.spriteName;
    }
}
