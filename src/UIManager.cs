using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registry of the screens, keyed by class name. It is a component of the MainUI scene ("UI Root", before the screens
/// of that scene, whose Awake registers them); it goes with the scene, and then the registry is emptied, which is why
/// the screens' OnDestroy checks instance.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager instance;
	public static Dictionary<string, UIBase> mUIScript = new Dictionary<string, UIBase>();
	public static List<UIBase> openUIScript = new List<UIBase>();	// open screens, the top one last
	public static UIBase curScript;
	public static UIBase recScript;	// the screen that was on top before curScript

	void Awake()
	{
		instance = this;
	}

	public void RegisterUI(UIBase ui)
	{
		mUIScript[ui.GetType().Name] = ui;
	}

	public void UnRegisterUI(string name)
	{
		mUIScript.Remove(name);
	}

	void OnDestroy()
	{
		instance = null;
		mUIScript.Clear();
		openUIScript.Clear();
		curScript = null;
		recScript = null;
	}
}
