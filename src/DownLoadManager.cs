/*
 * Loads asset bundles over WWW by name and type, and keeps each started download in a static cache
 * of per-type buckets so that repeat requests share one download. GetWWWAsset creates the entries,
 * and the Set* methods pass them to UI textures through the LoadTexture coroutine. The Remove*
 * methods and OnDestroy unload bundles and drop entries. The cache is static, but the delayed
 * unload runs on the single instance set in Awake. GetAssetPath only builds platform folder URLs
 * and never touches the cache.
 */
using Mes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownLoadManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. A second component logs an error and still replaces
    /// the first.
    /// </summary>
    public static DownLoadManager instance;
    public static string assetServerPath = string.Empty;
    /// <summary>
    /// Keyed first by the int of a LoadType and then by asset name. Init creates buckets only for 1
    /// to 7 (TE_HeroCard through AL_HEROICON), so any other LoadType indexes a missing key.
    /// </summary>
    private static Dictionary<int, Dictionary<string, WWWData>> wwws = new Dictionary<int, Dictionary<string, WWWData>>();

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogError(base.GetType().ToString() + " more than one! at GameObject:" + base.gameObject);
        }
        instance = this;
    }

    private void Start()
    {
        Init();
    }

    /// <summary>
    /// Overwrites the shared assetServerPath on every call, then appends the folder for the type. A
    /// type without a case, such as None or SOUND, is logged and gets the bare platform folder.
    /// </summary>
    public static string GetAssetPath(LoadType type)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            assetServerPath = "jar:file://" + Application.dataPath + "!/assets/Android/";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            assetServerPath = "file://" + Application.streamingAssetsPath + "/Mac/";
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            assetServerPath = "file://" + Application.dataPath + "/StreamingAssets/IOS/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            assetServerPath = "file://" + Application.dataPath + "/Raw/IOS/";
        }
        else if ((Application.platform == RuntimePlatform.WindowsPlayer) || ((Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.WP8Player)))
        {
            // The Windows player, the Windows editor and WP8 all read the Android asset folder.
            assetServerPath = "file://" + Application.dataPath + "/StreamingAssets/Android/";
        }
        else
        {
            assetServerPath = "file://" + Application.dataPath + "/StreamingAssets/IOS/";
        }
        switch (type)
        {
            case LoadType.TE_HeroBg:
                return (assetServerPath + "Texture/HeroBg/");

            case LoadType.TE_HeroCard:
                return (assetServerPath + "Texture/Hero/");

            case LoadType.TE_Map:
                return (assetServerPath + "Texture/Map/");

            case LoadType.GO_UI:
                return (assetServerPath + "UIPrefabs/");

            case LoadType.TE_HeroColor:
                return (assetServerPath + "Texture/HeroColor/");

            case LoadType.TE_City:
                return (assetServerPath + "Texture/City/");

            case LoadType.AL_HEROICON:
                return (assetServerPath + "Atlases/");

            case LoadType.TXT_CONFIG:
                return (assetServerPath + "Config/");
        }
        Debuger.Log(assetServerPath);
        return assetServerPath;
    }

    /// <summary>
    /// Returns the cached entry whenever the name is already in the type's bucket, whether that
    /// download is running, done or failed. Otherwise it starts a WWW from the local path, or from
    /// the web read path when web is true, and caches it. The same name under two types makes two
    /// separate entries.
    /// </summary>
    public static WWWData GetWWWAsset(string name, LoadType type, bool web)
    {
        Init();
        WWWData data = null;
        if (wwws[(int) type].ContainsKey(name))
        {
            return wwws[(int) type][name];
        }
        string url = L_wwwLoad.GetPath(name, type);
        if (web)
        {
            url = L_wwwLoad.WGetReadPath(name, type);
        }
        WWW www = new WWW(url);
        data = WWWData.getElementByType(type);
        data.www = www;
        data.name = name;
        data.type = type;
        wwws[(int) type].Add(name, data);
        return data;
    }

    /// <summary>
    /// Fills the buckets only while the outer dictionary is empty. It therefore runs once at
    /// startup and again after OnDestroy has cleared everything, although GetWWWAsset calls it on
    /// every request.
    /// </summary>
    public static void Init()
    {
        if (wwws.Keys.Count == 0)
        {
            int num = 8;
            for (int i = 1; i < num; i++)
            {
                wwws.Add(i, new Dictionary<string, WWWData>());
            }
            Debuger.Log("InitDownLoadManager");
        }
    }

    /// <summary>
    /// Clear(false) unloads each bundle but keeps any objects already loaded from it. Emptying wwws
    /// makes the next Init rebuild the buckets.
    /// </summary>
    private void OnDestroy()
    {
        instance = null;
        int num = 8;
        for (int i = 1; i < num; i++)
        {
            foreach (KeyValuePair<string, WWWData> pair in wwws[i])
            {
                pair.Value.Clear(false);
            }
            wwws[i].Clear();
        }
        wwws.Clear();
        LocalData.instance.Tex_HeroHead.Clear();
        Resources.UnloadUnusedAssets();
    }

    public static void RemoveWWWAsset(WWWData element)
    {
        if (element != null)
        {
            RemoveWWWAsset(element.name, element.type);
        }
    }

    /// <summary>
    /// Unloads the bundle at once, but reaches Resources.UnloadUnusedAssets only through the
    /// delayed coroutine on instance. An unknown name skips the removal and still schedules that
    /// unload.
    /// </summary>
    public static void RemoveWWWAsset(string name, LoadType type)
    {
        if (wwws[(int) type].ContainsKey(name))
        {
            wwws[(int) type][name].Clear(false);
            wwws[(int) type].Remove(name);
        }
        instance.unloadunuse();
    }

    public static void RemoveWWWAssets(LoadType type)
    {
        // Covers the time before Init and after OnDestroy, when no buckets exist.
        if ((wwws == null) || (wwws.Count == 0))
        {
            return;
        }
        foreach (KeyValuePair<string, WWWData> pair in wwws[(int) type])
        {
            pair.Value.Clear(false);
        }
        wwws[(int) type].Clear();
        if (type == LoadType.TE_HeroCard)
        {
            LocalData.instance.Tex_HeroHead.Clear();
        }
        // Unlike RemoveWWWAsset, this unloads unused assets at once rather than two frames later.
        Resources.UnloadUnusedAssets();
    }

    public void SetCityBg(UITexture te, uint cityId)
    {
        string str = ConfigsData.cfg_city[cityId].cityIcon;
        base.StartCoroutine(this.LoadTexture(te, str, LoadType.TE_City));
    }

    /// <summary>
    /// Maps hero colors 2 to 5 to a background name. Any other color keeps str empty, and that
    /// empty name is requested and cached like any other.
    /// </summary>
    public void SetHeroBg(UITexture te, uint heroId)
    {
        string str = string.Empty;
        switch (ConfigsData.cfg_hero[heroId].color)
        {
            case 2:
                str = str + "herobg_lv_01";
                break;

            case 3:
                str = str + "herobg_lan_02";
                break;

            case 4:
                str = str + "herobg_zi_03";
                break;

            case 5:
                str = str + "herobg_cheng_04";
                break;
        }
        base.StartCoroutine(this.LoadTexture(te, str, LoadType.TE_HeroBg));
    }

    public void SetHeroCard(UITexture te, uint heroId)
    {
        try
        {
            // The catch only covers exceptions thrown while the call is set up, such as a failing
            // cfg_hero lookup for heroId.
            base.StartCoroutine(LocalData.instance.LoadTexture(te, ConfigsData.cfg_hero[heroId].card));
        }
        catch
        {
            Debuger.Log("HeroId" + heroId + "No Texture!");
        }
    }

    public void SetHeroColor(UITexture te, uint heroId)
    {
        string str = string.Empty;
        switch (ConfigsData.cfg_hero[heroId].color)
        {
            case 2:
                str = "ui_kp_l";
                break;

            case 3:
                str = str + "ui_kp_ls";
                break;

            case 4:
                str = str + "ui_kp_z";
                break;

            case 5:
                str = str + "ui_kp_c";
                break;
        }
        base.StartCoroutine(this.LoadTexture(te, str, LoadType.TE_HeroColor));
    }

    /// <summary>
    /// Polls once per frame until the entry reports loaded, which a failed download also does. On
    /// failure the entry is removed without unloading, so a later request downloads again. Only
    /// TE_HeroCard swaps in a fallback name. For other types GetAsset on the failed entry returns
    /// null, so te gets no texture.
    /// </summary>
    private IEnumerator LoadTexture(UITexture te, string name, LoadType type)
    {
        WWWData asset = GetWWWAsset(name, type, false);
        while (!asset.IsLoaded)
        {
            yield return 0;
        }
        if (!string.IsNullOrEmpty(asset.www.error))
        {
            Debuger.Log("没有此资源!!");
            wwws[(int) type].Remove(name);
            if (type == LoadType.TE_HeroCard)
            {
                asset = GetWWWAsset("hero_nvjing_09", type, false);
            }
            while (!asset.IsLoaded)
            {
                yield return 0;
            }
        }
        te.mainTexture = asset.GetAsset() as Texture;
    }

    public void unloadunuse()
    {
        base.StartCoroutine(this.UnloadDelay());
    }

    /// <summary>
    /// Waits two frames, so Resources.UnloadUnusedAssets runs after the frame that removed the
    /// entry has finished.
    /// </summary>
    private IEnumerator UnloadDelay()
    {
        yield return 0;
        yield return 0;
        Resources.UnloadUnusedAssets();
    }
}
