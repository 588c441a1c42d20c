/*
 * Tests the client's networking against GameServer and against a bare TcpListener that plays the
 * gate. Fresh and Restart reset the game's static state between sign-ins. LoadLogin, LogIn and
 * EnterMainCity walk the login from the scene load to the main city. Frame builds the wire format:
 * a two-byte big-endian length of the Base64 text, a two-byte message id, then the Base64 of the
 * protobuf body. RawGate checks the client's first frames and hands back the stream, so tests can
 * send split or joined frames. The constructor calls Fresh, and xUnit makes a new instance for
 * each test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DALDANOR.BQ;
using Msg;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    public NetworkTests()
    {
        Fresh();
    }

    /// <summary>
    /// A new PlayerPrefs file, no account, and as after quitting the game.
    /// </summary>
    internal static void Fresh()
    {
        StandIn.Log = false;
        StandIn.ResourcesPath = null;
        // A new file for each call keeps one test's saved account and password away from the next.
        StandIn.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "NetworkTests", Guid.NewGuid() + ".txt");
        UIGlobal.AccID = 0;
        Restart();
    }

    /// <summary>
    /// As after quitting the game: no objects, a new socket, no player nor the pushed data it starts without, no open screens
    /// nor one to return to, no chat lines, the guide check armed.
    /// </summary>
    static void Restart()
    {
        StandIn.Reset();
        // The old socket is closed before it is replaced, so no connection stays open into the
        // next sign-in.
        NetworkMgr.sock.CloseSocket(true);
        NetworkMgr.sock = new BQSocket();
        NetworkMgr.m_connet_time = 0;
        UIGlobal.playerdata = null;
        UIGlobal.heroData = new HeroData();
        UIGlobal.heroTeam = null;
        UIGlobal.herosRoad = null;
        UIGlobal.cityData = new MyCityData();
        UIGlobal.actControls = new ActControls();
        UIGlobal.freinds = new Friends();
        UIGlobal.activityInfo = new ActivityInfo();
        UIGlobal.openUI.Clear();
        UIGlobal.currentUI = UIGlobal.UI.LOGIN;
        UIBackMainScene.backUI = UIBackMainScene.BackUI.NULL;
        UIGlobal.commonTips.Clear();
        UIGlobal.LoadMap = null;
        UIGlobal.isChechGuide = true;
        UIGlobal.curGuideId = 0;
        UIGlobal.isGuideDialouge = false;
        UIGlobal.isLvUpNow = false;
        UIGlobal.isAltarNow = false;
        // Each chat list is cleared in place rather than replaced.
        foreach (List<Chat> chat in new[] { UIGlobal.worldData, UIGlobal.privateData, UIGlobal.pvpData, UIGlobal.systemData, UIGlobal.roomData })
            chat.Clear();
    }

    /// <summary>
    /// The same polling as in Play: frames with a 1 ms pause, failing with the message after 10
    /// seconds.
    /// </summary>
    internal static void Until(Func<bool> done, string what)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(sw.ElapsedMilliseconds < 10000, "timed out: " + what);
            StandIn.Frame();
            Thread.Sleep(1);
        }
    }

    /// <summary>
    /// The Login scene with NetworkMgr pointed at the gate on gatePort, and the account in PlayerPrefs.
    /// </summary>
    static void LoadLogin(int gatePort, string account, string password)
    {
        PlayerPrefs.SetString("Account", account);
        PlayerPrefs.SetString("PassWord", password);
        Application.LoadLevel("Login");
        // The port is set before any frame has run, so the login's first connection goes to this
        // gate.
        NetworkMgr.instance.GatePort = gatePort;
    }

    static void LogIn(GameServer server, string account, string password)
    {
        LoadLogin(server.GatePort, account, password);
        // Waits for the configs and a one-entry server list, then runs one more frame before
        // choosing that server.
        Until(() => ConfigsData.init_ok && LoginManager.instance.autoBase != null && LoginManager.instance.autoBase.serverList.Count == 1, "server list");
        StandIn.Frame();
        LoginManager.instance.autoBase.bt_selectServer.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    static bool MainCityUp()
    {
        return UIMainMessage.instance && LocalData.instance.LoadRun;
    }

    /// <summary>
    /// A new account's player made in the game, then a new start signing in with it until the loading screen brings up the main city.
    /// </summary>
    internal static void EnterMainCity(GameServer server, string account, string name)
    {
        LogIn(server, account, "pw");
        Until(() => UIGlobal.LoadMap == "GuideGame", "CreatePlayer Flag 1");
        // A new account lands on the GuideGame map, and the player is then created directly with
        // faction 1.
        NetworkMgr.m_pSend.SEND_CG_REQ_CREATE_PLAYER(UIGlobal.AccID, name, 1);
        Until(() => UIGlobal.playerdata != null, "PlayerData");
        // The player now exists, so a second sign-in from a reset game goes to the main city.
        Restart();
        LogIn(server, account, "pw");
        Until(MainCityUp, "main city");
    }

    [Fact]
    public void NewAccountLogsInThroughTheGateCreatesItsPlayerAndGetsItsData()
    {
        GameServer server = new GameServer();
        server.Start(0, 0);
        try
        {
            LogIn(server, "alice", "pw");
            Until(() => UIGlobal.LoadMap == "GuideGame", "CreatePlayer Flag 1");
            NetworkMgr.m_pSend.SEND_CG_REQ_CREATE_PLAYER(UIGlobal.AccID, "阿丽", 1);
            Until(() => UIGlobal.playerdata != null, "PlayerData");
            Assert.Equal("阿丽", UIGlobal.playerdata.Nickname);
            Assert.Equal(UIGlobal.AccID, UIGlobal.playerdata.Accid);
            Assert.Equal("alice", PlayerPrefs.GetString("Account"));
            Assert.NotEmpty(UIGlobal.heroData.Hero);
            Assert.Equal(UIGlobal.heroData.Hero[0].Cid, UIGlobal.heroTeam.Team[0].HeroId);
            Assert.True(CHeroData.heros.ContainsKey(UIGlobal.heroData.Hero[0].Cid));
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void KnownAccountGetsTheTipForAWrongPasswordAndItsPlayerForTheRightOne()
    {
        GameServer server = new GameServer();
        server.Start(0, 0);
        try
        {
            LogIn(server, "bob", "right");
            Until(() => UIGlobal.LoadMap == "GuideGame", "CreatePlayer Flag 1");
            NetworkMgr.m_pSend.SEND_CG_REQ_CREATE_PLAYER(UIGlobal.AccID, "鲍勃", 2);
            Until(() => UIGlobal.playerdata != null, "PlayerData");
            Restart();
            LogIn(server, "bob", "wrong");
            // The password tip may still be queued in commonTips or already shown on a label, and
            // either one counts.
            Until(() => UIGlobal.commonTips.Contains("密码错误") || StandIn.Objects.Any(g => g.GetComponents<UILabel>().Any(l => l.text == "密码错误")), "password tip");
            Assert.Null(UIGlobal.playerdata);
            Restart();
            LogIn(server, "bob", "right");
            Until(() => UIGlobal.playerdata != null, "PlayerData");
            Assert.Equal("鲍勃", UIGlobal.playerdata.Nickname);
            // Faction 2 was passed when the player was made.
            Assert.Equal(2u, UIGlobal.playerdata.Faction);
            Assert.Equal("MainUI", UIGlobal.LoadMap);
            Until(MainCityUp, "main city");
            StandIn.Run(1);
            // A second of frames in the main city must record no exceptions.
            Assert.Empty(StandIn.Exceptions);
        }
        finally
        {
            server.Stop();
        }
    }

    static byte[] Frame(MsgId id, byte[] pb)
    {
        byte[] text = System.Text.Encoding.UTF8.GetBytes(Convert.ToBase64String(pb));
        // Example: a 3-byte body becomes 4 Base64 characters, so the header is 0, 4, then the id's
        // high and low bytes.
        return new byte[] { (byte)(text.Length >> 8), (byte)text.Length, (byte)((int)id >> 8), (byte)id }.Concat(text).ToArray();
    }

    /// <summary>
    /// A raw gate: checks the client's first frames (SrvVersion, then ServerList with no body) and hands
    /// back the stream; received packets are recorded as "id:name".
    /// </summary>
    static NetworkStream RawGate(TcpListener gate, List<string> got)
    {
        LoadLogin(((IPEndPoint)gate.LocalEndpoint).Port, "carol", "pw");
        // Each packet is logged as id:name for GetRandName and as id:body length for the rest.
        NetworkMgr.instance.AddDelegatePacketProc((id, body) => got.Add(id + ":" + (id == (int)MsgId.ID_GetRandName ? GetRandName.Deserialize(body).Name : body.Length.ToString())));
        Until(() => gate.Pending(), "connect");
        NetworkStream s = gate.AcceptTcpClient().GetStream();
        // Expected: the SrvVersion frame carrying the client's own version, then a frame with
        // length 0 and id bytes 0, 7.
        byte[] sent = Frame(MsgId.ID_SrvVersion, SrvVersion.SerializeToBytes(new SrvVersion { Version = NetworkMgr.instance._verson })).Concat(new byte[] { 0, 0, 0, 7 }).ToArray();
        MemoryStream read = new MemoryStream();
        Until(() =>
        {
            // Reads only what has already arrived, so the poll never blocks while waiting for the
            // client.
            while (s.DataAvailable)
                read.WriteByte((byte)s.ReadByte());
            return read.Length >= sent.Length;
        }, "SrvVersion and ServerList");
        // The client must send exactly these bytes, with no extra frame before them.
        Assert.Equal(sent, read.ToArray());
        return s;
    }

    [Fact]
    public void AFrameSplitOverTwoReadsIsHandledOnceWhole()
    {
        TcpListener gate = new TcpListener(IPAddress.Loopback, 0);
        gate.Start();
        try
        {
            List<string> got = new List<string>();
            NetworkStream s = RawGate(gate, got);
            byte[] f = Frame(MsgId.ID_GetRandName, GetRandName.SerializeToBytes(new GetRandName { Name = "分两次到达" }));
            s.Write(f, 0, f.Length / 2);
            // Twenty frames with only half the frame sent must handle nothing: the partial bytes
            // stay buffered.
            Thread.Sleep(20);
            for (int i = 0; i < 20; i++)
                StandIn.Frame();
            Assert.Empty(got);
            s.Write(f, f.Length / 2, f.Length - f.Length / 2);
            Until(() => got.Count > 0, "split frame");
            // After the rest arrives, the frame is handled once as id 19 with its name.
            Assert.Equal(new[] { "19:分两次到达" }, got);
        }
        finally
        {
            gate.Stop();
        }
    }

    [Fact]
    public void TwoFramesInOneReadAreBothHandledInOrder()
    {
        TcpListener gate = new TcpListener(IPAddress.Loopback, 0);
        gate.Start();
        try
        {
            List<string> got = new List<string>();
            NetworkStream s = RawGate(gate, got);
            // A heartbeat with an empty body and a name frame go in one write.
            byte[] two = Frame(MsgId.ID_HeartBeat, new byte[0]).Concat(Frame(MsgId.ID_GetRandName, GetRandName.SerializeToBytes(new GetRandName { Name = "二" }))).ToArray();
            s.Write(two, 0, two.Length);
            Until(() => got.Count > 0, "two frames");
            // Both are handled in the order sent; the heartbeat logs id 1 with body length 0.
            Assert.Equal(new[] { "1:0", "19:二" }, got);
        }
        finally
        {
            gate.Stop();
        }
    }
}
