// Stands in for NGUI 3.6's static helpers NGUITools, NGUIText and RealTime.
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume { get { return PlayerPrefs.GetFloat("Sound", 1f); } set { PlayerPrefs.SetFloat("Sound", value); } }

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null) Attach(go, parent);
		return go;
	}
	static void Attach(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}
	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		GameObject child = new GameObject("Sprite");
		Attach(child, go);
		UISprite sprite = child.AddComponent<UISprite>();
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}
	/// <summary>
	/// Plays nothing and gives null, unlike NGUI, which plays the clip through an audio source and
	/// returns that source.
	/// </summary>
	public static AudioSource PlaySound(AudioClip clip) { return null; }
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is GameObject) ((GameObject)obj).transform.parent = null;
		Object.Destroy(obj);
	}
	public static T FindInParents<T>(GameObject go) where T : Component { return FindInParents<T>(go.transform); }
	public static T FindInParents<T>(Transform trans) where T : Component
	{
		T comp = null;
		for (Transform t = trans; t != null && comp == null; t = t.parent) comp = t.GetComponent<T>();
		return comp;
	}
	public static GameObject GetRoot(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}
	public static void MarkParentAsChanged(GameObject go) { }
	public static void MakePixelPerfect(Transform t) { }
}

public static class NGUIText
{
	static readonly Regex mSymbol = new Regex(@"\G\[(-|/?[biusc]|/?su[bp]|/url|url=[^\]]*|[0-9a-fA-F]{2}|[0-9a-fA-F]{6}|[0-9a-fA-F]{8})\]");

	// Moves index past the markup tag ([ff0000], [-], [b], [url=…] …) that starts there.
	public static bool ParseSymbol(string text, ref int index)
	{
		Match m = mSymbol.Match(text, index);
		if (m.Success) index += m.Length;
		return m.Success;
	}
}

public static class RealTime
{
	/// <summary>
	/// This is scaled game time, so Time.timeScale changes it, unlike NGUI's RealTime, which
	/// follows real time.
	/// </summary>
	public static float time { get { return Time.time; } }
	public static float deltaTime { get { return Time.deltaTime; } }
}
