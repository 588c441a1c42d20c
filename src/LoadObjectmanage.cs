/// <summary>
/// Builds the streaming-asset URL for a named object by choosing a per-platform base folder and
/// then a file pattern by object type.
/// </summary>
public class LoadObjectmanage  {

    public static string PathURL = string.Empty;
    public static string GetPath(string Objectname,int Objecttype)
    {
        // The base URL is also stored in the static PathURL. Android uses a jar: URL into the
        // package's assets, the other platforms use file: URLs, and unlisted platforms fall back
        // to the Mac folder.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            PathURL = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/Android/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
            PathURL = "file://" + UnityEngine.Application.streamingAssetsPath + "/Mac/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
            PathURL = "file://" + UnityEngine.Application.dataPath + "/StreamingAssets/Mac/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            PathURL = "file://" + UnityEngine.Application.dataPath + "/Raw/IOS/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor ||
            UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer||
            UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WP8Player
           )
        {
            PathURL = "file://" + UnityEngine.Application.dataPath + "/StreamingAssets/Windows32/";
        }
        else
        {                   
            PathURL = "file://" + UnityEngine.Application.dataPath + "/StreamingAssets/Mac/";
        }
        string path = string.Empty;
        // Only type 1 is handled, producing PathURL + "Assets.ZSceneMap.<name>.assetbundle"; any
        // other type returns an empty string.
        switch(Objecttype)
        {
            case 1:      
                path = PathURL + "Assets.ZSceneMap." + Objectname + ".assetbundle";
                break;
        }
        return path;
    } 
}
