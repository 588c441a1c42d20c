// The host's part (Unity's player): points the engine stand-in at Resources and a PlayerPrefs file,
// loads the first scene and runs frames, reading commands from standard input so that the game plays as text.
// Run from the repository root: Example [PREFS_FILE] [--account NAME --password PW] [--log]
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program
{
	const float Dt = 1 / 30f;

	static void Main(string[] args)
	{
		string prefs = "example/PlayerPrefs.txt", account = null, password = null;
		StandIn.Log = false;
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--account") account = args[++i];
			else if (args[i] == "--password") password = args[++i];
			else if (args[i] == "--log") StandIn.Log = true;
			else prefs = args[i];
		StandIn.ResourcesPath = "Resources";
		StandIn.PlayerPrefsPath = prefs;
		// like a device's saved settings: NetworkMgr signs in with these (and makes an account up without them)
		if (account != null) PlayerPrefs.SetString("Account", account);
		if (password != null) PlayerPrefs.SetString("PassWord", password);
		Application.LoadLevel("Logo");
		string line;
		while (!StandIn.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Run(0.2f);
			var p = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0) continue;
			if (Console.IsInputRedirected) Console.WriteLine("> " + line.Trim());
			if (p[0] == "quit") break;
			if (p[0] == "wait" && p.Length == 2) Run(float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture));
			else if (p[0] == "show")
				foreach (var g in Active().Where(x => p.Length == 1 || ("/" + Path(x) + "/").Contains("/" + p[1] + "/")))
				{
					var l = g.GetComponents<UILabel>().FirstOrDefault();
					var i = g.GetComponents<UIInput>().FirstOrDefault();
					var s = g.GetComponents<UISprite>().FirstOrDefault(x => !string.IsNullOrEmpty(x.spriteName));
					Console.WriteLine(Path(g) + (l != null ? "  \"" + l.text + "\"" : "") + (i != null ? "  [" + i.value + "]" : "") + (s != null ? "  <" + s.spriteName + ">" : ""));
				}
			else if (p[0] == "click" && p.Length > 1 || p[0] == "type" && p.Length == 3 || p[0] == "drag" && p.Length == 3)
			{
				var g = Find(p[1]);
				var t = p[0] == "drag" ? Find(p[2]) : g;
				if (g == null || t == null) Console.WriteLine("no active object " + (g == null ? p[1] : p[2]));
				else if (p[0] == "click") g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				else if (p[0] == "drag") Drag(g, t);
				else if (g.GetComponents<UISlider>().Length > 0) g.GetComponents<UISlider>()[0].value = float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture);
				else if (g.GetComponents<UIInput>().Length == 0) Console.WriteLine(p[1] + " is no UIInput");
				else g.GetComponents<UIInput>()[0].value = p[2];
			}
			else Console.WriteLine("commands: show [NAME], click NAME, type NAME TEXT, drag NAME TARGET, wait SECONDS, quit");
		}
	}

	// frames in real time, so that the server's answers arrive as they would on a device
	static void Run(float seconds)
	{
		var clock = System.Diagnostics.Stopwatch.StartNew();
		for (float t = Dt; t < seconds + Dt / 2; t += Dt)
		{
			StandIn.Frame(Dt);
			Thread.Sleep(Math.Max(0, (int)(t * 1000 - clock.ElapsedMilliseconds)));
		}
	}

	// as NGUI's UICamera sends a drag: the press (which may make the dragged object), its start, the target as the
	// object under the finger, its end, the release
	static void Drag(GameObject g, GameObject target)
	{
		UICamera.currentTouch.dragged = g;
		g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		var d = UICamera.currentTouch.dragged;
		d.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
		UICamera.hoveredObject = target;
		d.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
		g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		UICamera.hoveredObject = null;
	}

	// NAME#N: the N-th match (of a list's items, which share a name)
	static GameObject Find(string name)
	{
		int h = name.LastIndexOf('#'), n = h > 0 ? int.Parse(name.Substring(h + 1)) : 1;
		if (h > 0) name = name.Substring(0, h);
		return Active().Where(x => x.name == name || Path(x) == name || Path(x).EndsWith("/" + name)).Skip(n - 1).FirstOrDefault();
	}

	static GameObject[] Active()
	{
		return StandIn.Objects.Where(On).ToArray();
	}

	static bool On(GameObject g)
	{
		return g.activeSelf && (g.transform.parent == null || On(g.transform.parent.gameObject));
	}

	static string Path(GameObject g)
	{
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}
}
