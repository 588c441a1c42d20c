using UnityEngine;
using System.IO;

/// <summary>
/// Loads a downloaded bundle at once (L_wwwLoad.WGetReadPath).
/// </summary>
public class ResLoad
{
	public static ResLoad Instance = new ResLoad();

	/// <summary>
	/// The bundle's main asset, or null when it has not been downloaded.
	/// </summary>
	public Object StarLoad(string url)
	{
		string path = url.Substring("file://".Length);
		if (!File.Exists(path))
			return null;
		return AssetBundle.CreateFromFile(path).mainAsset;
	}
}
