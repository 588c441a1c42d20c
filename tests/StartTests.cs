/*
 * Drives the game's start-up through StandIn, which loads scenes, advances frames and collects
 * thrown exceptions. Each test loads a scene, runs frames, then checks singletons, config tables,
 * UI state and the exception list. The constructor resets static state that outlives a test
 * instance: the socket, the config flag, the UI globals and the prefs file. After
 * LoadLevel("Login"), Login must be called before the first frame, so that NetworkMgr's Start
 * connects to the closed port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DALDANOR.BQ;
using UnityEngine;
using Xunit;

// The start of the game on the shipped manifest and config tables: splash, config load, loading screen.
public class StartTests
{
	public StartTests()
	{
		StandIn.Log = false;
		StandIn.ResourcesPath = null;
		StandIn.Reset();
		// A fresh GUID file per test instance keeps prefs written by one test from being read by
		// the next.
		StandIn.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "StartTests", Guid.NewGuid() + ".txt");
		// The previous test's socket is closed and replaced, so no connection or state carries
		// over.
		NetworkMgr.sock.CloseSocket(true);
		NetworkMgr.sock = new BQSocket();
		ConfigsData.init_ok = false;
		UIGlobal.currentUI = UIGlobal.UI.LOGIN;
		UIGlobal.openUI.Clear();
		UIGlobal.LoadMap = null;
		UIBackMainScene.backUI = UIBackMainScene.BackUI.NULL;
	}

	// The Login scene just built: NetworkMgr points at a port where nothing listens, before its Start connects.
	static void Login()
	{
		// Port 0 lets the OS pick a free port. Stopping the listener right after recording it
		// leaves that port closed, so the connect attempt fails locally.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		NetworkMgr.instance.GatePort = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
	}

	[Fact]
	public void SplashSwitchesToLoginAfterTwoSeconds()
	{
		Application.LoadLevel("Logo");
		StandIn.Run(1.9f);
		Assert.Equal("Logo", Application.loadedLevelName);
		// After 1.9 s, up to 20 frames are allowed to cross the two-second mark. The loop stops on
		// the first frame where the level has changed.
		for (int i = 0; i < 20 && Application.loadedLevelName == "Logo"; i++)
			StandIn.Frame();
		Assert.Equal("Login", Application.loadedLevelName);
		Login();
		StandIn.Frame();
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(UILogo)));
		Assert.True(NetworkMgr.instance && LoginManager.instance && ConfigsData.instance);
		Assert.Empty(StandIn.Exceptions);
	}

	[Fact]
	public void LoginSceneLoadsEveryShippedTableThenShowsTheLoginPanel()
	{
		// The tables are emptied so the checks below prove this load filled them, not an earlier
		// test.
		ConfigsData.cfg_hero.Clear();
		ConfigsData.cfg_loadingTips.Clear();
		ConfigsData.cfg_Exp.Clear();
		ConfigsData.cfg_LocalData.Clear();
		Application.LoadLevel("Login");
		Login();
		StandIn.Frame();
		Assert.Empty(StandIn.Exceptions);
		Assert.True(ConfigsData.init_ok);
		// The first comma-separated cell of each non-empty row is parsed as the key. Every key
		// must have been loaded.
		foreach (string row in File.ReadAllLines(Path.Combine(StandIn.ResourcesPath, "Config", "Hero.txt")).Where(r => r.Length > 0))
			Assert.True(ConfigsData.cfg_hero.ContainsKey(uint.Parse(row.Split(',')[0])));
		Assert.NotEmpty(ConfigsData.cfg_loadingTips);
		Assert.NotEmpty(ConfigsData.cfg_Exp);
		Assert.NotEmpty(ConfigsData.cfg_LocalData["GuideMapID"]);
		StandIn.Frame();
		Assert.True(LoginManager.instance.autoLogin.activeSelf);
	}

	[Fact]
	public void ABadNumberInAStrictColumnStopsTheLoadAndTheLogin()
	{
		string dir = Path.Combine(Path.GetTempPath(), "StartTests", Guid.NewGuid().ToString());
		Directory.CreateDirectory(Path.Combine(dir, "Config"));
		foreach (string f in Directory.GetFiles(Path.Combine(StandIn.ResourcesPath, "Config")))
			File.Copy(f, Path.Combine(dir, "Config", Path.GetFileName(f)));
		File.Copy(Path.Combine(StandIn.ResourcesPath, "Manifest.txt"), Path.Combine(dir, "Manifest.txt"));
		string hero = Path.Combine(dir, "Config", "Hero.txt");
		string[] rows = File.ReadAllLines(hero);
		string[] cells = rows[0].Split(',');
		// The third cell of the first row becomes non-numeric. Exactly one FormatException then
		// shows the load threw at that value and went no further.
		cells[2] = "x";
		rows[0] = string.Join(",", cells);
		File.WriteAllLines(hero, rows);
		// The finally block restores null so later tests read the shipped files again, and deletes
		// the copied folder.
		StandIn.ResourcesPath = dir;
		try
		{
			Application.LoadLevel("Login");
			Login();
			StandIn.Run(1);
			Assert.False(ConfigsData.init_ok);
			Assert.IsType<FormatException>(Assert.Single(StandIn.Exceptions));
			// autoLogin is still null, so the login panel was never set up.
			Assert.Null(LoginManager.instance.autoLogin);
		}
		finally
		{
			StandIn.ResourcesPath = null;
			Directory.Delete(dir, true);
		}
	}

	// As after login: the player and the empty replies the server sent (lists made by deserialising).
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LoadingScreenBringsUpMainUIOnceItHasStartedAndThenGoes(bool two)
	{
		Application.LoadLevel("Login");
		Login();
		StandIn.Frame();
		byte[] none = new byte[0];
		UIGlobal.playerdata = new Msg.PlayerData { Nickname = "p", Lv = 1, Faction = 1, Vip = new Msg.VipInfo() };
		UIGlobal.heroTeam = Msg.HeroTeam.Deserialize(none);
		UIGlobal.heroTeam.Formation = Msg.Formation.Deserialize(none);
		UIGlobal.actControls = Msg.ActControls.Deserialize(none);
		UIGlobal.herosRoad = Msg.HeroLoad.Deserialize(none);
		UIGlobal.taskData = Msg.TaskData.Deserialize(none);
		UIGlobal.emailData = Msg.EmailData.Deserialize(none);
		UIGlobal.dungeronData = Msg.DungeonData.Deserialize(none);
		UIGlobal.freinds = Msg.Friends.Deserialize(none);
		Type screen = two ? typeof(CUILoad2) : typeof(CUILoad);
		if (two)
			UIGlobal.OnLoade2("MainUI");
		else
			UIGlobal.OnLoade("MainUI");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(screen));
		// LoadRun is false before any frame runs. The load therefore starts during the frames run
		// below.
		Assert.False(LocalData.instance.LoadRun);
		StandIn.Run(5);
		Assert.Empty(StandIn.Exceptions);
		Assert.True(LocalData.instance.Load && LocalData.instance.LoadRun);
		Assert.True(UIMainMessage.instance && UIMainMessage.instance.ui_cur.activeSelf);
		// The loading screen is gone once MainUI is up, and the current UI has switched to MAIN.
		Assert.Null(UnityEngine.Object.FindObjectOfType(screen));
		Assert.True(NetworkMgr.instance && UIAtlasManager.instance.finish);
		Assert.Equal(UIGlobal.UI.MAIN, UIGlobal.currentUI);
	}
}
