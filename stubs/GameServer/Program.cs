// Stand-in for the gate server and the game server the client (NetworkMgr, BQSocket) talks to:
// one program listening on 127.0.0.1, framing as SendHandler.Send does, answering from a small in-memory state.
// Run: GameServer <gatePort> <gamePort> [LEVEL]: LEVEL is the level a newly created player starts with (1);
// the lines "stop" and "start" on its standard input stop it and start it again, its accounts kept in memory.
// The answers of each part of the game are in the files beside this one (partial class GameServer).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Msg;

public partial class GameServer
{
    TcpListener gate, game;
    readonly List<TcpClient> clients = new List<TcpClient>();
    /// <summary>
    /// The sessions signed in to an account, for what one player's request tells another.
    /// </summary>
    readonly List<Session> sessions = new List<Session>();
    readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
    readonly uint startTime = Now();

    public int GatePort { get { return ((IPEndPoint)gate.LocalEndpoint).Port; } }
    public int GamePort { get { return ((IPEndPoint)game.LocalEndpoint).Port; } }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer();
        // the config tables in ConfigsData, as the game loads them (its log unprinted), for the game's own reckoning (Account.Scored)
        UnityEngine.StandIn.Log = false;
        new UnityEngine.GameObject("ConfigsData").AddComponent<ConfigsData>().Init();
        if (args.Length > 2)
            Account.NewLevel = uint.Parse(args[2]);
        server.Start(int.Parse(args[0]), int.Parse(args[1]));
        Console.WriteLine("gate 127.0.0.1:" + server.GatePort + ", game 127.0.0.1:" + server.GamePort);
        // "stop" on standard input drops the connections and stops listening, "start" listens again: the accounts stay
        for (string line; (line = Console.ReadLine()) != null; )
            if (line == "stop")
                server.Stop();
            else if (line == "start")
                server.Start(int.Parse(args[0]), int.Parse(args[1]));
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>
    /// Port 0 picks a free port (see GatePort, GamePort).
    /// </summary>
    public void Start(int gatePort, int gamePort)
    {
        gate = Listen(gatePort);
        game = Listen(gamePort);
    }

    public void Stop()
    {
        gate.Stop();
        game.Stop();
        lock (clients)
        {
            foreach (TcpClient c in clients)
                c.Close();
        }
    }

    TcpListener Listen(int port)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    lock (clients)
                        clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
        }) { IsBackground = true }.Start();
        return l;
    }

    internal partial class Session
    {
        public Stream stream;
        public Account account;
    }

    void Serve(TcpClient c)
    {
        Session s = new Session { stream = c.GetStream() };
        byte[] head = new byte[4];
        try
        {
            while (Read(s.stream, head))
            {
                byte[] text = new byte[(head[0] << 8) | head[1]];
                if (!Read(s.stream, text))
                    break;
                MemoryStream body = new MemoryStream(Convert.FromBase64String(Encoding.UTF8.GetString(text)));
                lock (accounts)
                    Answer(s, (MsgId)((head[2] << 8) | head[3]), body);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e)
        {
            Console.WriteLine("GameServer: " + e);
        }
        lock (accounts)
        {
            Gone(s);
            sessions.Remove(s);
        }
        c.Close();
    }

    static bool Read(Stream s, byte[] buf)
    {
        for (int n = 0, r; n < buf.Length; n += r)
            if ((r = s.Read(buf, n, buf.Length - n)) == 0)
                return false;
        return true;
    }

    static void Send(Session s, MsgId id, byte[] pb)
    {
        byte[] text = Encoding.UTF8.GetBytes(Convert.ToBase64String(pb));
        byte[] frame = new byte[4 + text.Length];
        frame[0] = (byte)(text.Length >> 8);
        frame[1] = (byte)text.Length;
        frame[2] = (byte)((int)id >> 8);
        frame[3] = (byte)id;
        text.CopyTo(frame, 4);
        s.stream.Write(frame, 0, frame.Length);
    }

    static uint Now()
    {
        return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Both ports answer alike: the client sends the gate only SrvVersion (no answer) and ServerList.
    /// </summary>
    void Answer(Session s, MsgId id, Stream body)
    {
        switch (id)
        {
            case MsgId.ID_ServerList:
                {
                    Server entry = new Server { _Id = 1, Ip = "127.0.0.1", Port = (uint)GamePort, Name = "1服", Node = "", Flag = 1 };
                    Send(s, id, ServerList.SerializeToBytes(new ServerList { Servers = new List<Server> { entry } }));
                }
                break;
            case MsgId.ID_Login:
                {
                    Login req = Login.Deserialize(body);
                    Account a;
                    if (!accounts.TryGetValue(req.Uid, out a))
                        accounts[req.Uid] = a = new Account { Password = req.Tokenkey, Accid = 1000 + (uint)accounts.Count };
                    int result = a.Password == req.Tokenkey ? 0 : 3;
                    if (result == 0)
                    {
                        s.account = a;
                        sessions.Remove(s);
                        SignedInElsewhere(s);
                        sessions.Add(s);
                    }
                    Send(s, id, Login.SerializeToBytes(new Login { Result = result, Accid = a.Accid, Uid = req.Uid }));
                }
                break;
            case MsgId.ID_PlayerData:
                {
                    Account a = Find(PlayerData.Deserialize(body).Accid, s);
                    if (a == null)
                        break;
                    if (a.Player == null)
                        Send(s, MsgId.ID_CreatePlayer, CreatePlayer.SerializeToBytes(new CreatePlayer { Accid = a.Accid, Flag = 1 }));
                    else
                        SendPlayer(s, a);
                }
                break;
            case MsgId.ID_CreatePlayer:
                {
                    CreatePlayer req = CreatePlayer.Deserialize(body);
                    Account a = Find(req.Accid, s);
                    if (a == null || a.Player != null)
                        break;
                    if (Taken(req.Name))
                    {
                        Send(s, id, CreatePlayer.SerializeToBytes(new CreatePlayer { Accid = req.Accid, Name = req.Name, Flag = 2 }));
                        break;
                    }
                    a.Create(req.Name, Camp(req.Faction));
                    SendPlayer(s, a);
                }
                break;
            case MsgId.ID_GetRandName:
                {
                    uint n = s.account.Accid;
                    while (Taken("勇者" + n))
                        n++;
                    Send(s, id, GetRandName.SerializeToBytes(new GetRandName { Name = "勇者" + n }));
                }
                break;
            case MsgId.ID_HeartBeat:
                // keeps the session; the client has no handler for an answer
                break;
            case MsgId.ID_MsgServerTime:
                Send(s, id, MsgServerTime.SerializeToBytes(new MsgServerTime { Servertime = Now(), StartTime = startTime }));
                break;
            default:
                if (s.account == null || s.account.Player == null)
                    break;
                if (!(AnswerHeroes(s, id, body) || AnswerItems(s, id, body) || AnswerBattle(s, id, body) || AnswerModes(s, id, body) || AnswerPvp(s, id, body) || AnswerDaily(s, id, body) || AnswerSocial(s, id, body)))
                    Console.WriteLine("GameServer: no answer to " + id);
                break;
        }
    }

    /// <summary>
    /// The account of a request's Accid, only for the session logged in to it.
    /// </summary>
    static Account Find(uint accid, Session s)
    {
        return s.account != null && s.account.Accid == accid ? s.account : null;
    }

    bool Taken(string name)
    {
        foreach (Account o in accounts.Values)
            if (o.Player != null && o.Player.Nickname == name)
                return true;
        return false;
    }

    /// <summary>
    /// What the client keeps after login (HeroTeam before HeroData, which reads it), then PlayerData with the team's fight score.
    /// </summary>
    static void SendPlayer(Session s, Account a)
    {
        SendDaily(s, a);
        Send(s, MsgId.ID_HeroTeam, HeroTeam.SerializeToBytes(a.Team));
        Send(s, MsgId.ID_HeroData, HeroData.SerializeToBytes(a.Heroes));
        Send(s, MsgId.ID_ItemData, ItemData.SerializeToBytes(a.Items));
        Send(s, MsgId.ID_DungeonData, DungeonData.SerializeToBytes(a.Dungeon));
        Send(s, MsgId.ID_EmailData, EmailData.SerializeToBytes(a.Mail));
        Send(s, MsgId.ID_Runes, Runes.SerializeToBytes(a.Runes));
        Send(s, MsgId.ID_TaskData, TaskData.SerializeToBytes(a.Tasks));
        Send(s, MsgId.ID_HeroLoad, HeroLoad.SerializeToBytes(a.Road));
        Send(s, MsgId.ID_ActControls, ActControls.SerializeToBytes(a.Acts));
        Send(s, MsgId.ID_Friends, Friends.SerializeToBytes(a.Friends));
        Send(s, MsgId.ID_ActivityInfo, ActivityInfo.SerializeToBytes(a.Activity));
        Send(s, MsgId.ID_Liveness, Liveness.SerializeToBytes(a.Liveness));
        SendItems(s, a);
        Send(s, MsgId.ID_Guide, Guide.SerializeToBytes(a.Guides));
        SendExpedition(s, a);
        a.Player.FightCapability = Fight(a);
        Send(s, MsgId.ID_PlayerData, PlayerData.SerializeToBytes(a.Player));
    }
}
