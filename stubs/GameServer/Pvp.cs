// Answers of the server stand-in for the modes between signed-in players: the live arena's
// sign-up and pairing, the camp fight's battlefield (sign-up, pairing, results, log and ranks) and the team PvP hall and
// rooms (places, posts, kick, ready, the room's chat and invitation, the start of a team fight). The fights go through the
// PvP relay of Social.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;

public partial class Account
{
    /// <summary>
    /// The player's camp fight record (wins, losses, win streaks, the silver and reputation won there), from its first
    /// entry into the battlefield.
    /// </summary>
    public FightPlayer CampRecord;
}

public partial class GameServer
{
    internal partial class Session
    {
        /// <summary>
        /// Whether its player is signed up for the live arena; in the camp fight's battlefield and signed up for a fight
        /// there, how many camp fight logs its client has; whether it is in the team PvP hall, and its room. They go with
        /// the connection.
        /// </summary>
        internal bool ArenaQueued, InCamp, CampQueued, InHall;
        internal int CampLogs;
        internal Room Room;
    }

    /// <summary>
    /// The camps a player chooses from (HolyManager.lianmengVSbuluo): the alliance (联盟, the client's Lm, on the right of
    /// the camp fight) and the tribe (部落, Bl; the client counts every other camp with it).
    /// </summary>
    const uint ALLIANCE = 1, TRIBE = 2;
    /// <summary>
    /// The places of a room's team, the rooms of a hall's page (UITeamPVP asks for a page again while it shows fewer).
    /// </summary>
    const int TEAM = 3, ROOMS_PAGE = 9;
    // Msgtip rows of the rooms' answers; 12124, 12126 and 12127 are the client's own (not all ready, ready players stay,
    // no place on that side)
    const uint TIP_NO_ROOM = 14620, TIP_ROOM_FULL = 14621, TIP_ROOM_FIGHTING = 14622, TIP_NO_FREE_ROOM = 14623, TIP_PLACE_TAKEN = 14624,
        TIP_NO_FOE = 14625, TIP_NOT_READY = 12124, TIP_READY = 12126, TIP_NO_PLACE = 12127;
    /// <summary>
    /// The guide of the team PvP (UITeamPvpCreateRoom sends Guild 1 while it is pending).
    /// </summary>
    const uint TEAM_GUIDE = 3020;
    /// <summary>
    /// The prize of a PvP fight by its PkFightResult type (1 live arena, 3 camp fight, 4 team PvP): silver and reputation
    /// for a win, then for a loss.
    /// </summary>
    static readonly Dictionary<uint, uint[]> PK_PRIZES = new Dictionary<uint, uint[]>
    {
        { 1, new uint[] { 2000, 20, 500, 5 } },
        { 3, new uint[] { 2000, 20, 500, 5 } },
        { 4, new uint[] { 1500, 15, 500, 5 } },
    };
    readonly List<CampFightLog> campLogs = new List<CampFightLog>();
    uint lmScore, blScore, roomIds;
    readonly List<Room> rooms = new List<Room>();

    bool AnswerPvp(Session s, MsgId id, Stream body)
    {
        Account a = s.account;
        switch (id)
        {
            case MsgId.ID_JoinArenaPk:
                {
                    // from the arena's level on (OpenLv 4), paired with the player who signed up first
                    bool open = a.Player.Lv >= Account.U(Row("OpenLv", 4)[1]);
                    Session foe = open ? sessions.FirstOrDefault(x => x.ArenaQueued && x != s && !Fighting(x)) : null;
                    s.ArenaQueued = open && foe == null;
                    if (foe != null)
                    {
                        foe.ArenaQueued = false;
                        StartPk(foe, s, 1);
                    }
                }
                return true;
            case MsgId.ID_CancelArenaPk:
                s.ArenaQueued = false;
                return true;
            case MsgId.ID_CampFightInfo:
                if (!s.InCamp)
                    foreach (Session x in InCamp())
                        SendTo(x, MsgId.ID_FightPlayer, FightPlayer.SerializeToBytes(CampPlayer(a)));
                s.InCamp = true;
                SendCamp(s);
                return true;
            case MsgId.ID_JoinCampFight:
                {
                    Session foe = InCamp().FirstOrDefault(x => x.CampQueued && (x.account.Player.Faction == ALLIANCE) != (a.Player.Faction == ALLIANCE) && !Fighting(x));
                    s.CampQueued = s.InCamp && foe == null;
                    if (s.InCamp && foe != null)
                    {
                        foe.CampQueued = false;
                        StartPk(foe, s, 3);
                    }
                }
                return true;
            case MsgId.ID_CancelCampFight:
                s.CampQueued = false;
                return true;
            case MsgId.ID_ExitCampFight:
                ExitCamp(s);
                return true;
            case MsgId.ID_EnterHall:
                SendHall(s, 0, 1);
                return true;
            case MsgId.ID_ExitHall:
                s.InHall = false;
                return true;
            case MsgId.ID_RoomsData:
                {
                    RoomsData req = RoomsData.Deserialize(body);
                    SendHall(s, req.Type, req.Cpage);
                }
                return true;
            case MsgId.ID_CreateRoom:
                {
                    CreateRoom req = CreateRoom.Deserialize(body);
                    uint type = req.Type == 1 ? 1u : 2;
                    Room r = new Room { Id = ++roomIds, Pid = "", Name = req.Name, Password = req.Password ?? "", Type = type, Ftype = req.Ftype, MaxNum = type * TEAM,
                        Owner = a.Accid, Players = new List<RoomPlayer>() };
                    rooms.Add(r);
                    if (req.Guild == 1)
                        Finish(s, TEAM_GUIDE);
                    Seat(s, r);
                }
                return true;
            case MsgId.ID_EnterRoom:
                {
                    Room r = rooms.FirstOrDefault(x => x.Id == EnterRoom.Deserialize(body).Id);
                    if (r == null)
                        Tip(s, TIP_NO_ROOM);
                    else if (r == s.Room)
                        Send(s, MsgId.ID_Room, Room.SerializeToBytes(r));
                    else if (r.State != 0)
                        Tip(s, TIP_ROOM_FIGHTING);
                    else if (r.CurNum >= r.MaxNum)
                        Tip(s, TIP_ROOM_FULL);
                    else
                        Seat(s, r);
                }
                return true;
            case MsgId.ID_QuickGame:
                {
                    Room r = rooms.FirstOrDefault(x => x != s.Room && x.State == 0 && x.CurNum < x.MaxNum && x.Password == "");
                    if (r == null)
                        Tip(s, TIP_NO_FREE_ROOM);
                    else
                        Seat(s, r);
                }
                return true;
            case MsgId.ID_BackRoom:
                if (s.Room == null)
                    SendHall(s, 0, 1);
                else
                    Send(s, MsgId.ID_Room, Room.SerializeToBytes(s.Room));
                return true;
            case MsgId.ID_ExitRoom:
                Leave(s);
                return true;
            case MsgId.ID_KickPlayer:
                {
                    uint kicked = KickPlayer.Deserialize(body).Id;
                    Session x = s.Room == null || s.Room.Owner != a.Accid || kicked == a.Accid ? null : Members(s.Room).FirstOrDefault(m => m.account.Accid == kicked);
                    if (x == null)
                        Tip(s, TIP_NO_ROOM);
                    else
                        Leave(x, true);
                }
                return true;
            case MsgId.ID_RoomSlot:
                {
                    RoomSlot req = RoomSlot.Deserialize(body);
                    RoomPlayer p = Me(s);
                    if (p == null)
                        Tip(s, TIP_NO_ROOM);
                    else if (p.Ready == 1)
                        Tip(s, TIP_READY);
                    else if (req.Team < 1 || req.Team > s.Room.Type || req.Slot < 1 || req.Slot > TEAM)
                        Tip(s, TIP_NO_PLACE);
                    else if (s.Room.Players.Any(x => x.Team == req.Team && x.Slot == req.Slot))
                        Tip(s, TIP_PLACE_TAKEN);
                    else
                    {
                        if (req.Team != p.Team)
                            p.Post = Free(s.Room, req.Team, x => x.Post);
                        p.Team = req.Team;
                        p.Slot = req.Slot;
                        Tell(s.Room, MsgId.ID_RoomPlayer, RoomPlayer.SerializeToBytes(p));
                    }
                }
                return true;
            case MsgId.ID_SelectPost:
                {
                    uint post = SelectPost.Deserialize(body).Post;
                    RoomPlayer p = Me(s);
                    if (p == null)
                        Tip(s, TIP_NO_ROOM);
                    else if (post < 1 || post > TEAM || s.Room.Players.Any(x => x != p && x.Team == p.Team && x.Post == post))
                        Tip(s, TIP_PLACE_TAKEN);
                    else
                    {
                        p.Post = post;
                        Tell(s.Room, MsgId.ID_RoomPlayer, RoomPlayer.SerializeToBytes(p));
                    }
                }
                return true;
            case MsgId.ID_RoomReady:
                Ready(s);
                return true;
            case MsgId.ID_CancleReady:
                {
                    RoomPlayer p = Me(s);
                    if (p == null)
                    {
                        Tip(s, TIP_NO_ROOM);
                        return true;
                    }
                    p.Ready = 0;
                    Tell(s.Room, MsgId.ID_RoomPlayer, RoomPlayer.SerializeToBytes(p));
                }
                return true;
            case MsgId.ID_NoticePVP:
                {
                    Room r = s.Room;
                    if (r == null || r.Id != NoticePVP.Deserialize(body).Id)
                        Tip(s, TIP_NO_ROOM);
                    else if (r.CurNum >= r.MaxNum)
                        Tip(s, TIP_ROOM_FULL);
                    else
                    {
                        Chat line = Line(s, 2, a.Player.Nickname + " 邀请你加入组队房间 " + r.Name);
                        line.BtnValue = new List<string> { r.Id.ToString() };
                        foreach (Session x in sessions.Where(x => x.account.Player != null).ToList())
                            SendTo(x, MsgId.ID_Chat, Chat.SerializeToBytes(line));
                    }
                }
                return true;
        }
        return false;
    }

    /// <summary>
    /// A room's chat line (Chat type 5) reaches the players of the speaker's room.
    /// </summary>
    void RoomChat(Session s, Chat line)
    {
        if (s.Room == null)
            Tip(s, TIP_NO_ROOM);
        else
            Tell(s.Room, MsgId.ID_Chat, Chat.SerializeToBytes(line));
    }

    /// <summary>
    /// The camp a new player joins: the one chosen, or for none (0) or a random one (3) the camp with fewer players (the
    /// alliance on a tie).
    /// </summary>
    uint Camp(uint chosen)
    {
        if (chosen == ALLIANCE || chosen == TRIBE)
            return chosen;
        return Players().Count(o => o.Player.Faction == ALLIANCE) <= Players().Count(o => o.Player.Faction == TRIBE) ? ALLIANCE : TRIBE;
    }

    /// <summary>
    /// A connection gone: its player leaves the camp fight's battlefield and its room.
    /// </summary>
    void Gone(Session s)
    {
        if (s.InCamp)
            ExitCamp(s);
        Leave(s);
    }

    List<Session> InCamp()
    {
        return sessions.Where(x => x.InCamp).ToList();
    }

    /// <summary>
    /// A player's line in the camp fight's lists: its record with its name, camp, level, head and fight score.
    /// </summary>
    static FightPlayer CampPlayer(Account o)
    {
        FightPlayer r = o.CampRecord ?? (o.CampRecord = new FightPlayer());
        r.PlayerId = o.Accid;
        r.Name = o.Player.Nickname;
        r.Camp = o.Player.Faction;
        r.Lv = o.Player.Lv;
        r.Head = o.Player.HeadIcon;
        r.Score = Fight(o);
        return r;
    }

    /// <summary>
    /// The camp fight as the client keeps it: the logs it has not had yet (ID_CampFightLog), then the battlefield's players
    /// by camp, the three best win streaks, the player's record and the camps' scores.
    /// </summary>
    void SendCamp(Session s)
    {
        foreach (CampFightLog log in campLogs.Skip(s.CampLogs))
            SendTo(s, MsgId.ID_CampFightLog, CampFightLog.SerializeToBytes(log));
        s.CampLogs = campLogs.Count;
        List<Account> field = InCamp().Select(x => x.account).ToList();
        SendTo(s, MsgId.ID_CampFightInfo, CampFightInfo.SerializeToBytes(new CampFightInfo { Mydata = CampPlayer(s.account), LmScore = lmScore, BlScore = blScore,
            Lm = field.Where(o => o.Player.Faction == ALLIANCE).Select(CampPlayer).ToList(), Bl = field.Where(o => o.Player.Faction != ALLIANCE).Select(CampPlayer).ToList(),
            Win = Players().Where(o => o.CampRecord != null && o.CampRecord.MaxWinning > 0).OrderByDescending(o => o.CampRecord.MaxWinning).ThenBy(o => o.Accid).Take(3).Select(CampPlayer).ToList() }));
    }

    /// <summary>
    /// A player leaves the camp fight's battlefield (and its sign-up): the others' lists lose it.
    /// </summary>
    void ExitCamp(Session s)
    {
        s.InCamp = s.CampQueued = false;
        foreach (Session x in InCamp())
            SendTo(x, MsgId.ID_ExitCampFight, ExitCampFight.SerializeToBytes(new ExitCampFight { Id = s.account.Accid }));
    }

    /// <summary>
    /// The prize of a PvP fight's result for a side that was in the fight (PK_PRIZES), given. A live arena's result counts in
    /// the player's fights and wins (PvpNum, PvpWin); a camp fight's result also goes into the player's record, a win into
    /// its camp's score and the log (LogPlayer Flag 1 the winner, 2 the loser), and the battlefield is told; a team fight
    /// counts for the tasks, and frees its room once all its players are done.
    /// </summary>
    List<ItemList> PkPrize(Session s, PkFightResult req)
    {
        uint[] prize;
        if (s.Fight == null || !PK_PRIZES.TryGetValue(req.Type, out prize))
            return new List<ItemList>();
        bool win = req.Result == 1;
        List<ItemList> items = new List<ItemList> { new ItemList { Id = SILVER, Num = prize[win ? 0 : 2] }, new ItemList { Id = REPUTATION, Num = prize[win ? 1 : 3] } };
        Give(s, items);
        if (req.Type == 1)
        {
            s.account.Player.PvpNum++;
            s.account.Player.PvpWin += win ? 1u : 0;
            SendChange(s, PlayerChange.PvpNumFieldID, PlayerChange.PvpWinFieldID);
            return items;
        }
        if (req.Type == 4)
        {
            TaskProgress(s, 21, 1);
            Room r = s.Room;
            if (r != null && Members(r).All(x => x == s || x.Fight != s.Fight))
            {
                r.State = 0;
                ToHall(r);
            }
            return items;
        }
        FightPlayer me = CampPlayer(s.account);
        me.Silver += items[0].Num;
        me.Reputation += items[1].Num;
        if (win)
        {
            me.Win++;
            me.MaxWinning = Math.Max(me.MaxWinning, ++me.Winning);
            if (me.Camp == ALLIANCE)
                lmScore++;
            else
                blScore++;
            FightPlayer foe = CampPlayer(s.Fight.First(x => x != s).account);
            campLogs.Add(new CampFightLog { Players = new[] { me, foe }.Select((p, i) => new LogPlayer { Id = p.PlayerId, Name = p.Name, Camp = p.Camp, Win = p.Winning, Flag = (uint)i + 1 }).ToList() });
        }
        else
        {
            me.Lost++;
            me.Winning = 0;
        }
        LivenessProgress(s, 15, 1);
        foreach (Session x in InCamp().Union(new[] { s }))
            SendCamp(x);
        return items;
    }

    /// <summary>
    /// The hall's rooms of a type (0: all), ROOMS_PAGE a page, for a player now in the hall.
    /// </summary>
    void SendHall(Session s, uint type, uint page)
    {
        List<Room> shown = rooms.Where(r => type == 0 || r.Type == type).ToList();
        uint pages = (uint)Math.Max(1, (shown.Count + ROOMS_PAGE - 1) / ROOMS_PAGE);
        page = Math.Min(Math.Max(page, 1), pages);
        s.InHall = true;
        Send(s, MsgId.ID_RoomsData, RoomsData.SerializeToBytes(new RoomsData { Type = type, Num = (uint)shown.Count, Cpage = page, Tpage = pages,
            Rooms = shown.Skip((int)(page - 1) * ROOMS_PAGE).Take(ROOMS_PAGE).Select(HallOf).ToList() }));
    }

    /// <summary>
    /// A room as the hall shows it (its password too: UITeamPvpPassword checks the one typed).
    /// </summary>
    static HallRoom HallOf(Room r)
    {
        return new HallRoom { Id = r.Id, Name = r.Name, Password = r.Password, Type = r.Type, Ftype = r.Ftype, State = r.State, CurNum = r.CurNum, MaxNum = r.MaxNum };
    }

    /// <summary>
    /// Tells the players in the hall and in no room that a room changed (ID_HallRoom), or went (ID_RemoveHallRoom).
    /// </summary>
    void ToHall(Room r)
    {
        byte[] pb = rooms.Contains(r) ? HallRoom.SerializeToBytes(HallOf(r)) : RemoveHallRoom.SerializeToBytes(new RemoveHallRoom { Id = r.Id });
        foreach (Session x in sessions.Where(x => x.InHall && x.Room == null).ToList())
            SendTo(x, rooms.Contains(r) ? MsgId.ID_HallRoom : MsgId.ID_RemoveHallRoom, pb);
    }

    List<Session> Members(Room r)
    {
        return sessions.Where(x => x.Room == r).ToList();
    }

    /// <summary>
    /// Tells every player of a room.
    /// </summary>
    void Tell(Room r, MsgId id, byte[] pb)
    {
        foreach (Session x in Members(r))
            SendTo(x, id, pb);
    }

    static RoomPlayer Me(Session s)
    {
        return s.Room == null ? null : s.Room.Players.FirstOrDefault(p => p.PlayerId == s.account.Accid);
    }

    /// <summary>
    /// The first place (Slot) or post (Post, the order in which the team fights) of a team that no player has.
    /// </summary>
    static uint Free(Room r, uint team, Func<RoomPlayer, uint> place)
    {
        return Enumerable.Range(1, TEAM).Select(i => (uint)i).First(i => !r.Players.Any(p => p.Team == team && place(p) == i));
    }

    /// <summary>
    /// A player leaves its room for another: it takes the first free place and post of team 1 (in a 3v3 room, of the team
    /// with fewer players) and gets the room (ID_Room); the others get it (ID_RoomPlayer), and the hall the room's number.
    /// </summary>
    void Seat(Session s, Room r)
    {
        Leave(s);
        uint team = r.Type == 2 && r.Players.Count(p => p.Team == 2) < r.Players.Count(p => p.Team == 1) ? 2u : 1;
        PlayerData pd = s.account.Player;
        RoomPlayer me = new RoomPlayer { PlayerId = s.account.Accid, Name = pd.Nickname, Lv = pd.Lv, Head = pd.HeadIcon, Camp = pd.Faction, FightScore = Fight(s.account),
            Team = team, Slot = Free(r, team, p => p.Slot), Post = Free(r, team, p => p.Post) };
        Tell(r, MsgId.ID_RoomPlayer, RoomPlayer.SerializeToBytes(me));
        r.Players.Add(me);
        r.CurNum = (uint)r.Players.Count;
        s.Room = r;
        Send(s, MsgId.ID_Room, Room.SerializeToBytes(r));
        ToHall(r);
    }

    /// <summary>
    /// A player leaves its room (kicked: told so too): the others lose it (ID_DelRoomPlayer) and, if it owned the room, get
    /// the room with its next player as owner; a room left empty goes.
    /// </summary>
    void Leave(Session s, bool kicked = false)
    {
        Room r = s.Room;
        if (r == null)
            return;
        byte[] gone = DelRoomPlayer.SerializeToBytes(new DelRoomPlayer { Id = s.account.Accid });
        if (kicked)
            SendTo(s, MsgId.ID_DelRoomPlayer, gone);
        s.Room = null;
        r.Players.RemoveAll(p => p.PlayerId == s.account.Accid);
        r.CurNum = (uint)r.Players.Count;
        Tell(r, MsgId.ID_DelRoomPlayer, gone);
        if (r.Players.Count == 0)
            rooms.Remove(r);
        else if (r.Owner == s.account.Accid)
        {
            r.Owner = r.Players[0].PlayerId;
            Tell(r, MsgId.ID_Room, Room.SerializeToBytes(r));
        }
        ToHall(r);
    }

    /// <summary>
    /// RoomReady: a player readies or unreadies; the owner starts once every other player is ready: a 3v3 room's fight
    /// when both teams have players, or a 3-player room waits, all ready, for another waiting one (CancleReady stops it).
    /// </summary>
    void Ready(Session s)
    {
        Room r = s.Room;
        RoomPlayer p = Me(s);
        if (p == null)
            Tip(s, TIP_NO_ROOM);
        else if (r.Owner != p.PlayerId)
        {
            p.Ready = p.Ready == 1 ? 0u : 1;
            Tell(r, MsgId.ID_RoomPlayer, RoomPlayer.SerializeToBytes(p));
        }
        else if (r.Players.Any(x => x != p && x.Ready == 0))
            Tip(s, TIP_NOT_READY);
        else if (r.Type == 2 && r.Players.Select(x => x.Team).Distinct().Count() < 2)
            Tip(s, TIP_NO_FOE);
        else if (r.Type == 2)
            StartTeam(r, r);
        else
        {
            p.Ready = 1;
            Tell(r, MsgId.ID_RoomPlayer, RoomPlayer.SerializeToBytes(p));
            Room other = rooms.FirstOrDefault(x => x != r && x.Type == 1 && x.State == 0 && x.Players.All(y => y.Ready == 1));
            if (other != null)
                StartTeam(other, r);
        }
    }

    /// <summary>
    /// A team fight (TeamPkData, the same to every player) between the teams of a 3v3 room (team 1 on the left) or of two
    /// 3-player rooms (the one that waited on the left), each side in the order of its posts: the first player on the left
    /// computes the turns. The rooms fight (State 1) until their players' results, their players no longer ready.
    /// </summary>
    void StartTeam(Room left, Room right)
    {
        Func<Room, uint, List<FightData>> side = (r, team) => r.Players.Where(p => p.Team == team).OrderBy(p => p.Post).Select(p => FightOf(PlayerById(p.PlayerId))).ToList();
        byte[] pb = TeamPkData.SerializeToBytes(new TeamPkData { Lplayers = side(left, 1), Rplayers = side(right, left == right ? 2u : 1) });
        List<Session> fight = sessions.Where(x => x.Room == left || x.Room == right).ToList();
        Join(fight);
        foreach (Room r in new[] { left, right }.Distinct())
        {
            r.State = 1;
            r.Players.ForEach(p => p.Ready = 0);
            ToHall(r);
        }
        foreach (Session x in fight)
            SendTo(x, MsgId.ID_TeamPkData, pb);
    }
}
