/*
 * Checks for updated resources at startup and downloads them before login starts. On platforms
 * other than Windows, WP8 or a test SDK it fetches the server's Version.xml and the stored one,
 * and when their Version numbers differ it fetches both ResourceXML lists, queues every entry
 * missing locally or with another VerNum, downloads the queue one file at a time and then saves
 * the new Version.xml. Coroutines only set flags and fill fields; GAmeUpate, called every frame,
 * watches those flags, moves DownState forward and calls LoginManager and ConfigsData when done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DownLoad : MonoBehaviour {

    public enum LoadState
    {
        None,
        DownVling,
        ResourceXMLing,
        DownResing,
        ConfigLoad,
        End,
        Finish,
        ReDownload,
    }
    /// <summary>
    /// After Start, GAmeUpate advances this in the order DownVling, ResourceXMLing, DownResing,
    /// Finish, or straight from DownVling to Finish when no update is needed.
    /// </summary>
    public LoadState DownState = LoadState.DownVling;
    public float F_GameVector =1.0f;
    /// <summary>
    /// Raw bytes of the server Version.xml, kept so they can be written to disk once all downloads
    /// are saved.
    /// </summary>
    byte[] D_verData = null;
    public bool BD_version = false;
    public bool BB_version = false;
    /// <summary>
    /// Built in Start from the current minute and day of year and appended as the tmp query, so
    /// server URLs vary between runs.
    /// </summary>
    private string ll = "";
   
    public bool OneLoad = false;
    public string Server_URL = "http://192.168.1.159:8080/Unity/";
    public string APPMode = string.Empty;
    public string D_url = "http://192.168.1.159:8080/Unity/Windows32/Version.xml";
    public string B_url = ";";
    public string DB_url = string.Empty;
    public Dictionary<string, string> D_Ver = new Dictionary<string, string>();
    public Dictionary<string, string> B_Ver = new Dictionary<string, string>();

    public string DownRXML = string.Empty;
    public bool B_DResXML = false;
    Dictionary<string, Mes.DownResourceXMl> DownRxmlVersion = new Dictionary<string, Mes.DownResourceXMl>();

    public string DBResXML=string.Empty;
    public bool B_BResXML = false;
    Dictionary<string, Mes.DownResourceXMl> DownDBRxmlVersion = new Dictionary<string, Mes.DownResourceXMl>();

    public string BResXML = string.Empty; 
    public bool B_DownASSave = false;
    /// <summary>
    /// Queue of resource entries to download, filled by CreatDownData and emptied from the front by
    /// AsyncObjectLoadCoroutine.
    /// </summary>
    public List<Mes.DownResourceXMl> XTDownDBRxmlVersion = new List<Mes.DownResourceXMl>();
    /// <summary>
    /// N_Sun is the queue length when downloading starts and N_XZ the length when the current file
    /// began, which DownDataProgress turns into a fraction.
    /// </summary>
    float N_Sun = 1;
    float N_XZ = 1;
    WWW load = null;


    private IEnumerator GetDVersion(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // A failed request retries the same URL two seconds later, with no limit on attempts.
            Invoke("RGetDVersion", 2);
        }
        else
        {
            D_verData = www.bytes;
            D_Ver = L_wwwLoad.ReadVersionFile(www.text);
            BD_version = true;
        }
        if (www!=null)
        {
            www = null;
        }
    }
    private void RGetDVersion() 
    {
        StartCoroutine(GetDVersion(D_url));
    }
    private IEnumerator GetDBVersion(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // The stored copy is read first; when it is missing or fails to parse, the copy
            // packaged with the app at B_url is used.
            StartCoroutine(GetBVersion(B_url));
        }
        else
        {
            try
            {
                B_Ver = L_wwwLoad.ReadVersionFile(www.text);
                BB_version = true;
            }
            catch
            {
                BB_version = false;
                StartCoroutine(GetBVersion(B_url));
            }
        }
        if (www != null)
        {
            www = null;
        }
    }

    private IEnumerator GetBVersion(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // Here the error is only logged, so BB_version stays false and the DownVling state
            // does not move on.
            Debuger.LogError("网络太差无法下载");
        }
        else
        {
            B_Ver = L_wwwLoad.ReadVersionFile(www.text);
            BB_version = true;
        }
        www = null;
    }

    // Use this for initialization
    void Start () {

        string path = Application.temporaryCachePath;

        try
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Temporary cache contents are removed at every launch, and a failure here is
                // ignored.
                L_wwwLoad.DeleteFolder(path);
            }
        }
        catch
        {

        }
        ll = System.DateTime.Now.Minute.ToString() + System.DateTime.Now.DayOfYear.ToString();
        DownState = LoadState.DownVling;

        APPMode = L_wwwLoad.GetAppMode();
        BD_version = false;
        BB_version = false;
        B_DResXML = false;
        B_BResXML = false;
        // URLs depend on APPMode and ll, so both must be set first; InitSDK must run before the
        // check below, which reads GameSDKConfig.TestSdK.
        InitPathUrl();
        InitSDK();
        // These platforms and the test SDK skip the version check and go straight to Finish
        // without encryption.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WP8Player || GameSDKConfig.TestSdK)
        {
            GameSDKConfig.Encryption = false;
            LoginManager.instance.InitServer();
            DownState = LoadState.Finish;
            ConfigsData.instance.Init();
        }
        else
        {

            GameSDKConfig.Encryption = true;
            // Both version files load in parallel, and GAmeUpate waits until both flags are set.
            StartCoroutine(GetDVersion(D_url));
            StartCoroutine(GetDBVersion(DB_url));
        }
    }
    /// <summary>
    /// 平台的路径
    /// </summary>
    void InitPathUrl()
    {
        D_url = Server_URL + APPMode + "Version.xml?tmp=" + ll;
        DB_url = L_wwwLoad.GetReadPath() + "Version.xml";
        B_url = L_wwwLoad.GetAssetPath(Mes.LoadType.None) + "Version.xml";

        DownRXML = Server_URL + APPMode + "ResourceXML.xml?tmp=" + ll;
        DBResXML = L_wwwLoad.GetReadPath() + "ResourceXML.xml";
        BResXML = L_wwwLoad.GetAssetPath(Mes.LoadType.None) + "ResourceXML.xml";
    }
    // Update is called once per frame
    void Update () {
        GAmeUpate();
    }
    private void GAmeUpate()
    {
        switch (DownState)
        {
            case LoadState.DownVling:
                if (BB_version && BD_version)
                {
                    float v = L_wwwLoad.floatParse(D_Ver["GameVector"]);
                    SdkConector.SDK_init();
                    int d_ver = L_wwwLoad.intParse(D_Ver["Version"]);
                    int b_ver = L_wwwLoad.intParse(B_Ver["Version"]);
                    // Any difference between the integer Version values, higher or lower, triggers
                    // an update, e.g. 12 on the server against 11 stored.
                    if (d_ver != b_ver)
                    {
                        StartCoroutine(DDonwResourceXML(DownRXML));
                        StartCoroutine(DBDonwResourceXML(DBResXML));
                        DownState = LoadState.ResourceXMLing;
                    }
                    else
                    {
                        // Same version: nothing is downloaded and login setup starts at once.
                        LoginManager.instance.InitServer();
                        DownState = LoadState.Finish;
                        ConfigsData.instance.Init();
                    }
                }
                break;
            case LoadState.ResourceXMLing:
                if (B_DResXML && B_BResXML)
                {
                    // The queue is built once, from both resource lists, before the download
                    // coroutine starts reading it.
                    CreatDownData();
                    StartCoroutine(AsyncObjectLoadCoroutine());
                    DownState = LoadState.DownResing;
                    LoginManager.instance.ShowUpdata(true);
                }
                break;
            case LoadState.DownResing:
                LoginManager.instance.ShowPrgress(DownDataProgress());
                if (B_DownASSave)
                {
                    DownState = LoadState.Finish;
                    LoginManager.instance.ShowUpdata(false);
                    LoginManager.instance.InitServer();
                    ConfigsData.instance.Init();
                    LoginManager.instance.CreatAutoLogin(true);
                }
                break;
            case LoadState.Finish:
                // Runs once configs report ready, whichever path led to Finish.
                if (ConfigsData.init_ok&&!OneLoad)
                {
                    DownState = LoadState.Finish;
                    LoginManager.instance.InitServer();
                    LoginManager.instance.ShowUpdata(false);
                    LoginManager.instance.CreatAutoLogin(true);
                    // Setting OneLoad keeps this block from running again on later frames.
                    OneLoad = true;
                }
                break;
            case LoadState.ReDownload:
                LoginManager.instance.ShowPrgress(GetAndroidprogress());
                break;
        }
    }

    #region 加载资源更新
    IEnumerator DDonwResourceXML(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // Retries the server list two seconds later, without limit.
            Invoke("RDonwResourceXML",2);
            yield break;
        }
        Debuger.Log(www.text);
        DownRxmlVersion = L_wwwLoad.DownVersionFileXML(www.text);
        B_DResXML = true;
        if (www!=null)
        {
            www = null;
        }
    }
    private void RDonwResourceXML()
    {
        StartCoroutine(DDonwResourceXML(DownRXML));
    }

    IEnumerator DBDonwResourceXML(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // If the stored list cannot be read or parsed, the packaged list is loaded a second
            // later.
            Invoke("RBDonwResourceXML",1);
            yield break;
        }
        try
        {
            DownDBRxmlVersion = L_wwwLoad.DownVersionFileXML(www.text);
            B_BResXML = true;
        }
        catch 
        {
            B_BResXML = false;
            Invoke("RBDonwResourceXML", 1);
        }
        yield break;
    }
    IEnumerator BDonwResourceXML(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            // The flag is set even on failure, leaving the local list as it was, empty if nothing
            // loaded before, so every server entry is then queued.
            B_BResXML = true;
            yield break;
        }
        DownDBRxmlVersion = L_wwwLoad.DownVersionFileXML(www.text);
        B_BResXML = true;
        if (www!=null)
        {
            www = null;
        }
        
    }

    void RBDonwResourceXML()
    {
        StartCoroutine(BDonwResourceXML(BResXML));
    }
    private void CreatDownData()
    {
        Debuger.Log("DownRxmlVersion=" + DownRxmlVersion.Count);
        Debuger.Log("XTDownDBRxmlVersion=" +XTDownDBRxmlVersion.Count);
        foreach (Mes.DownResourceXMl item in DownRxmlVersion.Values)
        {
            if (DownDBRxmlVersion.ContainsKey(item.ObjName))
            {
                // Example: server a at version 2 and b at 1, with local a at 1 and b at 1, queue
                // only a; an entry absent locally is always queued.
                if (item.VerNum != DownDBRxmlVersion[item.ObjName].VerNum)
                {
                    XTDownDBRxmlVersion.Add(item);
                }
            }
            else
            {
                XTDownDBRxmlVersion.Add(item);
            }
        }
    }
    IEnumerator AsyncObjectLoadCoroutine()
    {
        Debuger.Log(XTDownDBRxmlVersion.Count);
        N_Sun = XTDownDBRxmlVersion.Count;
        bool saveFailed = false;
        while (XTDownDBRxmlVersion.Count >0)
        {
            if (XTDownDBRxmlVersion.Count > 0)
            {
                N_XZ = XTDownDBRxmlVersion.Count;
                Mes.DownResourceXMl data = XTDownDBRxmlVersion[0];
                // Entries whose path or name is rooted, has invalid characters or a '..' part are
                // dropped without being requested.
                if (!IsRelativeResName(data.Downpath) || !IsRelativeResName(data.ResName))
                {
                    XTDownDBRxmlVersion.Remove(data);
                    continue;
                }
                // The file URL joins the server root, APPMode, Downpath and ResName, with the same
                // tmp query as the version files.
                string A_name = Server_URL +APPMode+ data.Downpath + "/" + data.ResName + "?tmp=" + ll;
                string B_name = data.ResName;

                WWW www = new WWW(A_name);
                load = www;
                yield return www;
                if (www.error == null)
                {
                    if (www.isDone && (www != null) && (www.error == null) && (www.progress == 1))
                    {
                        try
                        {
                            L_wwwLoad.CreateFileOnject(www.bytes, data.ResName, www.bytes.Length, data.Downpath);
                            // The local list is updated and passed to SaveVersionNumXML after
                            // every file rather than once at the end.
                            DownDBRxmlVersion[data.ObjName] = data;
                          
                            Debuger.Log("下载好==============" + B_name);
                            L_wwwLoad.SaveVersionNumXML(DownDBRxmlVersion);
                            XTDownDBRxmlVersion.Remove(data);
                        }
                        catch (System.Exception e)
                        {
                            Debuger.LogError("保存失败 " + B_name + " " + e.Message);
                            XTDownDBRxmlVersion.Remove(data);
                            // A failed save drops the entry but marks saveFailed, which keeps the
                            // new Version.xml from being written below, so the versions still
                            // differ on the next launch.
                            saveFailed = true;
                        }
                       
                        www = null;
                    }
                }
                else
                {
                    // A network error leaves the entry at the head of the queue, so it is
                    // requested again after 0.2 seconds.
                    Debuger.LogError("出错");
                    yield return new WaitForSeconds(0.2f);
                }
                if (www != null)
                {
                    try
                    {
                        // Any asset bundle the request holds is unloaded without unloading objects
                        // already loaded from it; exceptions are ignored.
                        www.assetBundle.Unload(false);
                    }
                    catch
                    {
                    }                   
                    www = null;
                }
            }
        }
        if (!saveFailed)
            L_wwwLoad.CreateFileOnject(D_verData, "Version.xml",D_verData.Length,string.Empty);
        // This flag ends the DownResing state in GAmeUpate, whether or not every file was saved.
        B_DownASSave = true;
    }
    private static bool IsRelativeResName(string name)
    {
        // Empty names count as relative; e.g. 'ui/a.png' passes, while '/ui/a.png' and
        // 'ui/../a.png' fail.
        if (string.IsNullOrEmpty(name))
        {
            return true;
        }
        if (name.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0 || System.IO.Path.IsPathRooted(name))
        {
            return false;
        }
        foreach (string part in name.Split('/', '\\'))
        {
            if (part == "..")
            {
                return false;
            }
        }
        return true;
    }
    float DownDataProgress()
    {
        float downsix,progress;
        try
        {
            // Guards the division when the queue was empty, e.g. zero files gives N_Sun 1.
            if (N_Sun<=0)
            {
                N_Sun = 1;
            }
            downsix = N_Sun - N_XZ;
            // Completed files plus the current request's share, e.g. 10 files with 4 left and the
            // current one half done give 6/10 + 0.5/10 = 0.65.
            progress = load.progress / N_Sun + downsix / N_Sun;
        }
        catch
        {
            // Before the first request load is null, so only completed files count.
            if (N_Sun <= 0)
            {
                N_Sun = 1;
            }
            downsix = N_Sun - N_XZ;
            progress = progress = downsix / N_Sun;
        }
        return progress;
    }
    #endregion

    #region 安卓游戏更新
    void AndroidUpdataGame() 
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            LocalData.instance.InitAndroid();
            activity = LocalData.instance.activity;
            StartCoroutine(GetAndroidVersion());
        }
    }

    IEnumerator GetAndroidVersion()
    {
        yield return new WaitForSeconds(0.1f);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Polls the Java activity every half second until GetActivity reports true.
            while (!activity.Call<bool>("GetActivity"))
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
        InitAndroid();

    }

    AndroidJavaObject activity;
   
    void InitAndroid()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("SetcancelUpdate",false);
            activity.Call<bool>("GetUseSdK");
            activity.Call("SetSavePath", "HolySword");
            activity.Call("SetSaveName", "HolySword");
            // Needs D_Ver already loaded, since it reads the GameVector entry.
            activity.Call("SetLoadPath", D_Ver["GameVector"]);
            activity.Call("SetGame", "dallavio.HolySword");
        }
        // A false GetUseSdK shows the error panel and returns before CreatSave is called.
        if (!activity.Call<bool>("GetUseSdK"))
        {
            LoginManager.instance.ShowsdErr(true);
            return;
        }
        int InitNum = 0;
        InitNum = activity.Call<int>("CreatSave");
        if (InitNum == 10)
        {
            LoginManager.instance.ShowsdErr(false);
        }
    }
    float GetAndroidprogress()
    {

        int AndroidNum;
        float Apregress = 0;
        AndroidNum = activity.Call<int>("Getprogress");
        // Divides the Java integer by 100000 for ShowPrgress, e.g. 50000 gives 0.5.
        Apregress = AndroidNum / 100000f;
        return Apregress;
    }
    #endregion

    #region SDK面板隐藏
    public bool is_SDK = false;
    public Mes.CGameSdk SDK;
    public bool TestSdK = false;
    public GameObject Bt_loing;
    void InitSDK()
    {
        // Copies inspector choices into GameSDKConfig and LocalData, and hides the login button
        // when is_SDK is set.
        GameSDKConfig.platformSDk = SDK;
        LocalData.instance.IS_SDK = is_SDK;
        if (is_SDK && Bt_loing != null)
        {
            Bt_loing.SetActive(false);
        }
        GameSDKConfig.TestSdK = TestSdK;
    }
    #endregion
}
