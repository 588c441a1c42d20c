/*
 * Process-wide cache and settings holder, reached through the lazily created LocalData.instance.
 * It caches hero models and effects as GameHero entries with use counts. Model misses load through
 * ResLoad with a Resources fallback, and effect misses go through SoundBase.CreatEFF; the OnCleat
 * methods drop those lists and let Unity unload unused assets. Volume properties wrap NGUITools
 * and PlayerPrefs. Config-backed properties read ConfigsData and supply built-in text when a key
 * is empty. LoadTexture is a coroutine that fetches hero card textures into a small cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Mes;
using Object = UnityEngine.Object;

/// <summary>
/// Cache entry: name is the lookup key, obj the loaded asset, and num a counter raised on each
/// fetch.
/// </summary>
public class GameHero {
	public string name;
	public Object obj;
	public int num;
}
public class LocalData {

    public List<GameHero> heros = new List<GameHero>();
	public List<GameHero> Effhe = new List<GameHero>();
	public Camera uiCamera;
    public Camera GameCamera;

    public int k = 0;

    public bool IS_SDK = false;
    public int ServerID = 0;

    private bool mLoaded = false;
    private float music = 1;
    private float mBG_Music = 0.5f;    

    public Dictionary<string, Texture> Tex_HeroHead = new Dictionary<string, Texture>();

    public bool Load = false;
    public bool LoadRun = false;

    //---IA战斗-----
    public bool m_IaAIplay = false;
    public CRunebaseAI cRunebaseAI;
    public int AllFightCapability = 0;

    private static LocalData _instance = null;
    public static LocalData instance
    {
        get
        {
            // Created on first access, with a log line marking creation.
            if (_instance == null)
            {
                Debuger.Log("LocalData:1.0.1");
                _instance = new LocalData();
            }
            return _instance;
        }
    }
    /// <summary>
    /// The getter re-reads NGUITools.soundVolume each time, so it reflects changes made elsewhere;
    /// the setter writes both places.
    /// </summary>
    public float Music
    {
        get
        {
            music = NGUITools.soundVolume;
            return music;
        }
        set
        {
            NGUITools.soundVolume = value;
            music = value;
        }
    }

    /// <summary>
    /// The first get loads the "Music" PlayerPrefs key once, defaulting to 1. The setter ignores
    /// equal values, otherwise saves the value and applies it through SoundBase.OpensourceBG. A set
    /// to 0.5 before any get matches the initial field and is ignored, so the next get still loads
    /// the stored value.
    /// </summary>
    public float BG_Music
    {
        get
        {
            if (!mLoaded)
            {
                mLoaded = true;
                mBG_Music = PlayerPrefs.GetFloat("Music", 1f);
            }
            return mBG_Music;
        }
        set
        {
            if (mBG_Music != value)
            {
                mLoaded = true;
                mBG_Music = value;
                PlayerPrefs.SetFloat("Music", value);
                SoundBase.OpensourceBG(value);
            }
        }
    }

    public bool IsPlay
    {
        get 
        {
            bool IsPlay = true;
            // False only when HolyManager exists, its IsPlay is false and warstate is not War;
            // with no HolyManager it is true.
            if (HolyManager._instance != null && !HolyManager._instance.IsPlay && HolyManager._instance.warstate !=  WarState.War)
            {
                IsPlay = false;
            }
            return IsPlay;
        }
    }

    void OnClear()
    {
    }

    /// <summary>
    /// A hit returns the cached object and raises num. A miss loads through AddHeromoxing, which
    /// stores num 1, and the second lookup raises it to 2. The returned object can itself be null
    /// when both loaders failed.
    /// </summary>
    public Object FinGetObj(string car)
    {
        if (heros != null)
        {
            for (int i = 0; i < heros.Count; i++)
            {
                if (car == heros[i].name)
                {
                    Object obj = heros[i].obj;
                    heros[i].num += 1;
                    return obj;
                }
            }
        }
        // Also recreates heros if OnCleat or OnCleat2 set it to null.
        AddHeromoxing(car);
        for (int i = 0; i < heros.Count; i++)
        {
            if (car == heros[i].name)
            {
                Object obj = heros[i].obj;
                heros[i].num += 1;
                return obj;
            }
        }
        return null;
    }
    /// <summary>
    /// A miss calls AddHeroEff with num 0; whether an entry appears depends on SoundBase.CreatEFF,
    /// and null is returned when none does.
    /// </summary>
    public Object FindFinGetObjEff(string car)
    {
        if (Effhe != null)
        {
            for (int i = 0; i < Effhe.Count; i++)
            {
                if (car == Effhe[i].name)
                {
                    Object obj = Effhe[i].obj;
                    Effhe[i].num += 1;
                    return obj;
                }
            }
        }
        Debuger.Log("找不到特效===================" + car);
        AddHeroEff(car, 0);
        if (Effhe != null)
        {
            for (int i = 0; i < Effhe.Count; i++)
            {
                if (car == Effhe[i].name)
                {
                    Object obj = Effhe[i].obj;
                    Effhe[i].num += 1;
                    return obj;
                }
            }
        }
        return null;
    }
	/// <summary>
	/// Does nothing for a name already cached, so an existing entry's num is unchanged. It tries
	/// the L_wwwLoad HERO_MODE path first, then Resources "Holy/&lt;car&gt;". An entry is stored
	/// even when both return null, so that name is not loaded again until the cache is cleared.
	/// </summary>
	public void AddHeromoxing(string car,int num = 1)
	{
        if (heros == null)
        {
            heros = new List<GameHero>();
        }
		for (int i = 0; i < heros.Count; i++)
		{
			if (car == heros[i].name)
			{
				return;
			}
		}
        Object obj = ResLoad.Instance.StarLoad(L_wwwLoad.WGetReadPath(car,LoadType.HERO_MODE));
        if (obj == null)
        {
            obj = Resources.Load("Holy/" + car) as Object;
        }        
        GameHero _gameobj = new GameHero();
        if (_gameobj != null)
        {
            _gameobj.name = car;
            _gameobj.obj = obj;
            _gameobj.num = num;
            heros.Add(_gameobj);
        }
	}
    public void AddHeroEff(string car, int num = 1)
    {
        if (Effhe == null)
        {
            Effhe = new List<GameHero>();
        }
        for (int i = 0; i < Effhe.Count; i++)
        {
            if (car == Effhe[i].name)
            {
                return;
            }
        }
        SoundBase.CreatEFF(Effhe, car);
    }
    /// <summary>
    /// Setting Effhe to null is handled by later lookups, because AddHeroEff recreates the list.
    /// </summary>
    public void OnCleatEff()
    {
        if (Effhe != null)
        {
            Effhe.Clear();
            Effhe = null;
        }
        Resources.UnloadUnusedAssets();
    }
	/// <summary>
	/// Clears both caches; FinGetObj and FindFinGetObjEff rebuild the lists on their next miss.
	/// </summary>
	public void OnCleat()
    {
        if (heros != null)
        {
            heros.Clear();
            heros = null;
        }
        if (Effhe != null)
        {
            Effhe.Clear();
            Effhe = null;
        }
        heros = null;
        Effhe = null;
        Resources.UnloadUnusedAssets();
    }
    //---
    public void OnCleat2()
    {
        if (heros != null)
        {
            heros.Clear();
            heros = null;
            Resources.UnloadUnusedAssets();
        }
    }
    void OnDestroy()
    {
        heros = null;
        Effhe = null;
        Resources.UnloadUnusedAssets();
    }

    #region ConfigsDataData
    public string SoundWarChapter { get { return ConfigsData.cfg_LocalData["SoundWarChapter"]; } }
    public string SoundWarContend { get { return ConfigsData.cfg_LocalData["SoundWarContend"]; } }
    public string SoundWarArena { get { return ConfigsData.cfg_LocalData["SoundWarArena"]; } }
    public string SoundWin { get { return ConfigsData.cfg_LocalData["SoundWin"]; } }
    public string SoundFail { get { return ConfigsData.cfg_LocalData["SoundFail"]; } }

    public uint ArenaID
    {
        get
        {
            string data = ConfigsData.cfg_LocalData["ArenaID"];
            uint dataType = uintParse(data);
            return dataType;
        }
    }
    public uint BossMapID
    {
        get
        {
            string data = ConfigsData.cfg_LocalData["BossMapID"]; 
            uint dataType = uintParse(data);
            return dataType;
        }
    }
    public uint GuideMapID
    {
        get
        {
            string data = ConfigsData.cfg_LocalData["GuideMapID"]; 
            uint dataType = uintParse(data);
            return dataType;
        }
    }
    /// <summary>
    /// Ids 10001–10007 map to CityMap1ID..CityMap7ID, and any other id falls back to CityMap7ID.
    /// For example, 10003 reads CityMap3ID and the result goes through uintParse.
    /// </summary>
    public uint CityMapID(uint id)
    {
        string data = null;
        switch (id)
        {
            case 10001:
                data = ConfigsData.cfg_LocalData["CityMap1ID"];
                break;
            case 10002:
                data = ConfigsData.cfg_LocalData["CityMap2ID"];
                break;
            case 10003:
                data = ConfigsData.cfg_LocalData["CityMap3ID"];
                break;
            case 10004:
                data = ConfigsData.cfg_LocalData["CityMap4ID"];
                break;
            case 10005:
                data = ConfigsData.cfg_LocalData["CityMap5ID"];
                break;
            case 10006:
                data = ConfigsData.cfg_LocalData["CityMap6ID"];
                break;
            case 10007:
                data = ConfigsData.cfg_LocalData["CityMap7ID"];
                break;              
            default:
                data = ConfigsData.cfg_LocalData["CityMap7ID"];
                break;
        }
       
        uint dataType = uintParse(data);
        return dataType;
    }
    #endregion

    public string Speed_Swar
    {
        get
        {
            // These text properties share one pattern: they read through Getcfg_LocalData and use
            // the built-in text when the value is null or empty.
            string text = ConfigsData.Getcfg_LocalData("Speed_Swar");
            if (string.IsNullOrEmpty(text))
            {
                text = "快速结束";
            }
            return text;
        }
    }
    public string AI_AIWar
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("AI_AIWar");
            if (string.IsNullOrEmpty(text))
            {
                text = "自动战斗";
            }
            return text;
        }
    }
    public string Speed_Swar2
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("Speed_Swar2");
            if (string.IsNullOrEmpty(text))
            {
                text = "加速战斗  ×2";
            }
            return text;
        }
    }

    public string exitgame
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("exitgame");
            if (string.IsNullOrEmpty(text))
            {
                text = "退出游戏";
            }
            return text;
        }
    }

    public string Continue
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("Continue");
            if (string.IsNullOrEmpty(text))
            {
                text = "继续游戏";
            }
            return text;
        }
    }

    public string PASS
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("PASS");
            if (string.IsNullOrEmpty(text))
            {
                text = "跳过";
            }
            return text;
        }
    }
    public string OnWaitplayer
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("OnWaitplayer");
            if (string.IsNullOrEmpty(text))
            {
                text = "等带其他玩家。。。";
            }
            return text;
        }
    }
    public string OnWait
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("OnWait");
            if (string.IsNullOrEmpty(text))
            {
                text = "对方有人掉线了";
            }
            return text;
        }
    }

    public string PASSyou
    {
        get
        {
            string text = ConfigsData.Getcfg_LocalData("PASSyou");
            if (string.IsNullOrEmpty(text))
            {
                text = "你已经掉线";
            }
            return text;
        }
    }

    /// <summary>
    /// 根据字符串key获取本地化字符
    /// </summary>
    /// <param name="Str">KEY</param>
    /// <returns></returns>
    public string GetLocalString(string Str)
    {
        // Returns an empty string rather than null when the key has no text.
        string txt = ConfigsData.Getcfg_LocalData(Str);
        if (!string.IsNullOrEmpty(txt))
        {
            return txt;
        }
        return string.Empty;
    }

    /// <summary>
    /// 根据字符串key获取本地化数字
    /// </summary>
    /// <param name="Str">KEY</param>
    /// <returns></returns>
    public float GetLocalUint(string Str)
    {
        uint data = 0;
        string Values = ConfigsData.Getcfg_LocalData(Str);
        // Any parse failure, including null or negative text, is swallowed and gives 0; the uint
        // is then widened to float.
        try
        {
            data = uint.Parse(Values);
        }
        catch { }
        return (float)data;
    }

    public uint uintParse(string s)
    {
        uint data = 0;
        // Empty text returns 0 without logging. Other unparsable text, including null, returns 0
        // and is logged through LogDebuger.
        if (s == string.Empty)
        {
            return data = 0;
        }
        try
        {
            data = uint.Parse(s);
        }
        catch
        {
            LogDebuger.instance.OnDebuger("Uint" + s);
        }
        return data;
    }

    public IEnumerator LoadTexture(UITexture te, string name)
    {
        // A cache hit assigns the texture at once. A miss tries the read path and, if that request
        // reports an error, retries once with L_wwwLoad.GetPath. Load errors are swallowed.
        if (!Tex_HeroHead.ContainsKey(name))
        {
            string path = L_wwwLoad.WGetReadPath(name, LoadType.TE_HeroCard);
            WWW www = new WWW(path);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                www = null;
                www = new WWW(L_wwwLoad.GetPath(name, LoadType.TE_HeroCard));
                yield return www;
            }
            try
            {
                if (www.isDone)
                {
                    te.mainTexture = www.assetBundle.Load(name) as Texture;
                    Tex_HeroHead[name] = www.assetBundle.Load(name) as Texture;
                }
            }
            catch { }
            // The cache is cleared as a whole once it holds more than 5 textures, so the sixth
            // distinct name empties it, including the texture just added.
            if (Tex_HeroHead.Count > 5)
            {
                Tex_HeroHead.Clear();
                SoundBase.GameGCCollect();
            }
            // Alpha is set to 1 even when loading failed.
            te.alpha = 1;
            try
            {
                // Unloading with false frees the bundle but keeps the loaded texture usable.
                www.assetBundle.Unload(false);
            }
            catch { }
            www = null;
            Resources.UnloadUnusedAssets();
        }
        else
        {
            te.mainTexture = Tex_HeroHead[name];
            yield break;
        }
    }

    //--------------
    public double getMemory()
    {
        double avaialbeMemory = 0;
		// activity is fetched lazily, as in InitAndroid. The getAvailMemory call runs through JNI,
		// and its result is divided by 1024*1024.
		if (activity == null) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
        if (activity != null)
        {
			avaialbeMemory = activity.Call<double>("getAvailMemory") / (1024 * 1024);
        }
        return avaialbeMemory;
    }
    //--
    public double getUseMemory()
    {       
        // Always returns 0.
        double avaialbeMemory = 0;
        return avaialbeMemory;
    }
    //--
    public double getInactiveMemory()
    {
        double avaialbeMemory = 0;       
        return avaialbeMemory;
    }
    //---
    public AndroidJavaObject activity;//安卓
	/// <summary>
	/// Caches the UnityPlayer currentActivity in activity; getMemory does the same lookup if this
	/// has not run yet.
	/// </summary>
	public void InitAndroid(){
		//创建AndroidJavaClass对象，找到unity的activity：UnityPlayer对象
		if (activity == null) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}
}
