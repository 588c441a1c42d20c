using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// A job's test: the server stand-in and a new player (of the given level and VIP level, with the guides still to do
/// only when asked) in the main city, played as the example plays it: clicks and typing on the active objects, frames
/// in between.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly GameServer server = new GameServer();

	protected Play(uint level = 1, uint vip = 0, bool guides = false)
	{
		NetworkTests.Fresh();
		Account.NewLevel = level;
		Account.NewVip = vip;
		Account.NewGuides = guides;
		server.Start(0, 0);
		NetworkTests.EnterMainCity(server, "dave", "大卫");
	}

	public virtual void Dispose()
	{
		server.Stop();
		Account.NewLevel = 1;
		Account.NewVip = 0;
		Account.NewGuides = true;
	}

	static bool On(GameObject g)
	{
		return g.activeSelf && (g.transform.parent == null || On(g.transform.parent.gameObject));
	}

	static string Path(GameObject g)
	{
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}

	/// <summary>
	/// The first active object of a name or a path (or the end of one), or with NAME#N the Nth, as the example finds it;
	/// the game runs until it is there (an answer of the server may bring it).
	/// </summary>
	protected static GameObject Find(string name)
	{
		int n, k = name.LastIndexOf('#');
		if (k < 0 || !int.TryParse(name.Substring(k + 1), out n))
			n = 1;
		else
			name = name.Substring(0, k);
		GameObject g = null;
		Until(() => (g = StandIn.Objects.Where(On).Where(x => x.name == name || Path(x) == name || Path(x).EndsWith("/" + name)).Skip(n - 1).FirstOrDefault()) != null, "no active object " + name);
		return g;
	}

	protected static void Click(string name, float seconds = 0.5f)
	{
		Find(name).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		StandIn.Run(seconds);
	}

	/// <summary>
	/// A drag as the example sends it: press, drag start, the target as the hovered object, drag end, release.
	/// </summary>
	protected static void Drag(string name, string target)
	{
		GameObject g = Find(name);
		UICamera.currentTouch.dragged = g;
		g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		GameObject d = UICamera.currentTouch.dragged;
		d.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
		UICamera.hoveredObject = Find(target);
		d.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
		g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		UICamera.hoveredObject = null;
	}

	protected static void Type(string name, string text)
	{
		Find(name).GetComponent<UIInput>().value = text;
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	protected static void Until(Func<bool> done, string what)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(sw.ElapsedMilliseconds < 10000, "timed out: " + what);
			StandIn.Frame();
			Thread.Sleep(1);
		}
	}
}
