using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

/// <summary>
/// Paths and files of the resource download. A bundle "name" of a LoadType is "name.assetbundle" in that type's folder
/// (DownLoadManager.GetAssetPath): shipped under StreamingAssets (GetPath), downloaded under persistentDataPath
/// (WGetReadPath), where Version.xml and ResourceXML.xml of the downloaded copies are kept too.
/// Version.xml: &lt;Ver&gt;&lt;GameVector&gt;1.0&lt;/GameVector&gt;&lt;Version&gt;3&lt;/Version&gt;&lt;/Ver&gt;
/// ResourceXML.xml: &lt;ResourceXML&gt;&lt;Res ObjName="config" ResName="config.assetbundle" Downpath="Config" VerNum="2" TypeResource="9" /&gt;...
/// </summary>
public class L_wwwLoad
{
	/// <summary>
	/// Platform folder of the download server.
	/// </summary>
	public static string GetAppMode()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.Android:
				return "Android/";
			case RuntimePlatform.IPhonePlayer:
				return "IOS/";
			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.OSXPlayer:
				return "Mac/";
			default:
				return "Windows32/";
		}
	}

	public static string GetAssetPath(Mes.LoadType type)
	{
		return DownLoadManager.GetAssetPath(type);
	}

	/// <summary>
	/// URL of the download folder.
	/// </summary>
	public static string GetReadPath()
	{
		return "file://" + Application.persistentDataPath + "/";
	}

	public static string GetPath(string name, Mes.LoadType type)
	{
		return GetAssetPath(type) + name + ".assetbundle";
	}

	public static string WGetReadPath(string name, Mes.LoadType type)
	{
		// GetAssetPath leaves the platform folder in assetServerPath; the rest is the type's sub-folder.
		string path = GetAssetPath(type);
		return GetReadPath() + path.Substring(DownLoadManager.assetServerPath.Length) + name + ".assetbundle";
	}

	public static Dictionary<string, string> ReadVersionFile(string text)
	{
		Dictionary<string, string> ver = new Dictionary<string, string>();
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text);
		foreach (XmlNode node in doc.DocumentElement.ChildNodes)
		{
			if (node is XmlElement)
				ver[node.Name] = node.InnerText.Trim();
		}
		return ver;
	}

	public static Dictionary<string, Mes.DownResourceXMl> DownVersionFileXML(string text)
	{
		Dictionary<string, Mes.DownResourceXMl> res = new Dictionary<string, Mes.DownResourceXMl>();
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text);
		foreach (XmlNode node in doc.DocumentElement.ChildNodes)
		{
			XmlElement e = node as XmlElement;
			if (e == null)
				continue;
			Mes.DownResourceXMl data = new Mes.DownResourceXMl();
			data.ObjName = e.GetAttribute("ObjName");
			data.ResName = e.GetAttribute("ResName");
			data.Downpath = e.GetAttribute("Downpath");
			data.VerNum = intParse(e.GetAttribute("VerNum"));
			data.TypeResource = intParse(e.GetAttribute("TypeResource"));
			res[data.ObjName] = data;
		}
		return res;
	}

	/// <summary>
	/// Writes the versions of the downloaded bundles to the download folder's ResourceXML.xml.
	/// </summary>
	public static void SaveVersionNumXML(Dictionary<string, Mes.DownResourceXMl> downDBRxmlVersion)
	{
		XmlDocument doc = new XmlDocument();
		XmlElement root = doc.CreateElement("ResourceXML");
		doc.AppendChild(root);
		foreach (Mes.DownResourceXMl data in downDBRxmlVersion.Values)
		{
			XmlElement e = doc.CreateElement("Res");
			e.SetAttribute("ObjName", data.ObjName);
			e.SetAttribute("ResName", data.ResName);
			e.SetAttribute("Downpath", data.Downpath);
			e.SetAttribute("VerNum", data.VerNum.ToString());
			e.SetAttribute("TypeResource", data.TypeResource.ToString());
			root.AppendChild(e);
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		doc.Save(Path.Combine(Application.persistentDataPath, "ResourceXML.xml"));
	}

	/// <summary>
	/// Saves the first length bytes as file name in the download folder's sub-folder path ("" for the folder itself).
	/// </summary>
	public static void CreateFileOnject(byte[] data, string name, int length, string path)
	{
		string dir = Path.Combine(Application.persistentDataPath, path);
		Directory.CreateDirectory(dir);
		using (FileStream fs = new FileStream(Path.Combine(dir, name), FileMode.Create))
		{
			fs.Write(data, 0, length);
		}
	}

	/// <summary>
	/// Empties the folder.
	/// </summary>
	public static void DeleteFolder(string path)
	{
		foreach (string file in Directory.GetFiles(path))
			File.Delete(file);
		foreach (string dir in Directory.GetDirectories(path))
			Directory.Delete(dir, true);
	}

	/// <summary>
	/// 0 when the text is no number.
	/// </summary>
	public static int intParse(string s)
	{
		int v;
		int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
		return v;
	}

	public static float floatParse(string s)
	{
		float v;
		float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
		return v;
	}
}
