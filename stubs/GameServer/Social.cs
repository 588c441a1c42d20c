// Answers of the server stand-in for the social and system screens: mail, chat, friends and the PvP
// relay between two signed-in players, hall of fame, settings and account, player info, notices and broadcasts, the
// guide. A refusal is a MsgTip of a Msgtip (cfg_boxTip) row, as the client shows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;

public partial class Account
{
    /// <summary>
    /// World-chat lines a new player has free; past them a line takes a small horn (VirtualItem 1003).
    /// </summary>
    const uint FREE_TALK = 10;
    /// <summary>
    /// Whether a new player has the guides still to do (tests of other screens start past them).
    /// </summary>
    public static bool NewGuides = true;
    public string Email;
    public Guide Guides;
    public readonly HashSet<string> UsedCodes = new HashSet<string>();

    /// <summary>
    /// The social parts of a new player: its mails unread, a newer mail with items, the free chat lines, and every
    /// guide of GuideDialouge (rows id*1000+n) to do.
    /// </summary>
    void CreateSocial(uint now)
    {
        Mail.Emails.Insert(0, new Email { EmailId = 2, Rid = Accid, Name = "系统", Title = "新手礼包", Content = "新手礼包，请收下。", Createtime = now,
            Items = Table("Consume").Take(1).Select(r => new ItemList { Id = Account.U(r[0]), Num = 2 }).Concat(new[] { new ItemList { Id = GameServer.SILVER, Num = 500 } }).ToList(), Value = new List<string>() });
        Mail.Emails.ForEach(e => e.State = 1);
        Player.TalkNum = FREE_TALK;
        Guides = new Guide { PlayerId = Accid, Guides = Table("GuideDialouge").Where(r => NewGuides).Select(r => Account.U(r[0]) / 1000).Distinct().OrderBy(g => g).ToList() };
    }
}

public partial class GameServer
{
    internal partial class Session
    {
        /// <summary>
        /// The player who asked this session's player for a friend duel; the sessions of its PvP fight (itself among
        /// them), and whether this side's PkFightStart has come. They go with the connection.
        /// </summary>
        internal uint PkAsker;
        internal List<Session> Fight;
        internal bool PkReady;
    }

    const uint HORN = 1003, CHAT_ACTION = 33, GUIDE_HERO = 3001;
    /// <summary>
    /// The guides (UIGuide.IDxxxx) that the client never finishes itself, finished by the answers of the actions they teach.
    /// </summary>
    const uint GUIDE_COMMON_RECRUIT = 3002, GUIDE_ADVANCED_RECRUIT = 3003, GUIDE_DUNGEON = 3008, GUIDE_EVOLVE = 3009, GUIDE_STRENGTHEN = 3010,
        GUIDE_SUMMON = 3017, GUIDE_RUNE = 3018, GUIDE_ACTIVITY_FB = 3019, GUIDE_SWEEP = 3024;
    // Msgtip rows of the social answers
    const uint TIP_NO_PLAYER = 14601, TIP_OFFLINE = 14602, TIP_CHAT_LV = 14603, TIP_NO_HORN = 14604, TIP_BANNED = 14605,
        TIP_NO_ITEMS = 14606, TIP_PK_SENT = 14607, TIP_PK_REFUSED = 14608, TIP_HEAD = 14609, TIP_CODE = 14610, TIP_CODE_USED = 14611, TIP_BUSY = 14612;
    const int MAX_FRIENDS = 50;

    /// <summary>
    /// The stand-in's gift codes: what each gives (ids and numbers as Give takes them), once to each account.
    /// </summary>
    static readonly Dictionary<string, uint[]> GIFT_CODES = new Dictionary<string, uint[]>
    {
        { "XINSHOU888", new uint[] { SILVER, 1000, 121001, 3 } },
        { "YINGXIONG666", new uint[] { 203002, 1, EXP, 300 } },
    };

    bool AnswerSocial(Session s, MsgId id, Stream body)
    {
        Account a = s.account;
        switch (id)
        {
            case MsgId.ID_CmdEmail:
                AnswerMail(s, CmdEmail.Deserialize(body));
                return true;
            case MsgId.ID_Chat:
                return AnswerChat(s, Chat.Deserialize(body));
            case MsgId.ID_SearchFriend:
                {
                    string name = SearchFriend.Deserialize(body).Sname;
                    List<Friend> found = Players().Where(o => o != a && o.Player.Nickname == name).Select(FriendOf).ToList();
                    if (found.Count == 0)
                        Tip(s, TIP_NO_PLAYER, name);
                    else
                        Send(s, id, SearchFriend.SerializeToBytes(new SearchFriend { Sfriend = found }));
                }
                return true;
            case MsgId.ID_ReqFriend:
                AskFriend(s, PlayerById(ReqFriend.Deserialize(body).Fid));
                return true;
            case MsgId.ID_AddFriend:
                {
                    AddFriend req = AddFriend.Deserialize(body);
                    Friend asked = a.Friends.Reqfriends.FirstOrDefault(f => f.Fid == req.Fid);
                    Account o = PlayerById(req.Fid);
                    if (asked == null || o == null)
                    {
                        Tip(s, TIP_NO_PLAYER, req.Fid.ToString());
                        return true;
                    }
                    a.Friends.Reqfriends.Remove(asked);
                    // a request of a friend already (each asked the other) is dropped
                    bool added = req.Flag == 1 && !a.Friends.Myfriends.Any(f => f.Fid == req.Fid) && a.Friends.Myfriends.Count < MAX_FRIENDS && o.Friends.Myfriends.Count < MAX_FRIENDS;
                    if (added)
                    {
                        a.Friends.Myfriends.Add(FriendOf(o));
                        o.Friends.Myfriends.Add(FriendOf(a));
                        Push(o, id, Only(AddFriend.SerializeToBytes(new AddFriend { Rfriend = FriendOf(a), Flag = 1 }), AddFriend.RfriendFieldID, AddFriend.FlagFieldID));
                    }
                    Send(s, id, Only(AddFriend.SerializeToBytes(new AddFriend { Fid = req.Fid, Flag = added ? 1u : 2 }), AddFriend.FidFieldID, AddFriend.FlagFieldID));
                }
                return true;
            case MsgId.ID_BanFriend:
                {
                    BanFriend req = BanFriend.Deserialize(body);
                    Friend friend = a.Friends.Myfriends.FirstOrDefault(f => f.Fid == req.Fid);
                    Account o = PlayerById(req.Fid);
                    if (req.Flag == 1 && friend != null)
                    {
                        // a blocked friend is no longer a friend on either side
                        a.Friends.Myfriends.Remove(friend);
                        a.Friends.Banfriends.Add(friend);
                        Send(s, id, Only(BanFriend.SerializeToBytes(new BanFriend { Fid = req.Fid, Flag = 1 }), BanFriend.FidFieldID, BanFriend.FlagFieldID));
                        if (o != null && o.Friends.Myfriends.RemoveAll(f => f.Fid == a.Accid) > 0)
                            Push(o, MsgId.ID_DelFriend, DelFriend.SerializeToBytes(new DelFriend { Id = a.Accid }));
                    }
                    else if (req.Flag == 1 && o != null && o != a && !a.Friends.Banfriends.Any(f => f.Fid == req.Fid))
                    {
                        // a request of the blocked player goes, as a refused one
                        if (a.Friends.Reqfriends.RemoveAll(f => f.Fid == req.Fid) > 0)
                            Send(s, MsgId.ID_AddFriend, Only(AddFriend.SerializeToBytes(new AddFriend { Fid = req.Fid, Flag = 2 }), AddFriend.FidFieldID, AddFriend.FlagFieldID));
                        a.Friends.Banfriends.Add(FriendOf(o));
                        Send(s, id, Only(BanFriend.SerializeToBytes(new BanFriend { Rfriend = FriendOf(o), Flag = 1 }), BanFriend.RfriendFieldID, BanFriend.FlagFieldID));
                    }
                    else if (req.Flag == 2 && a.Friends.Banfriends.RemoveAll(f => f.Fid == req.Fid) > 0)
                        Send(s, id, Only(BanFriend.SerializeToBytes(new BanFriend { Fid = req.Fid, Flag = 2 }), BanFriend.FidFieldID, BanFriend.FlagFieldID));
                    else
                        Tip(s, TIP_NO_PLAYER, req.Fid.ToString());
                }
                return true;
            case MsgId.ID_DelFriend:
                {
                    uint fid = DelFriend.Deserialize(body).Id;
                    Account o = PlayerById(fid);
                    if (a.Friends.Myfriends.RemoveAll(f => f.Fid == fid) == 0 || o == null)
                    {
                        Tip(s, TIP_NO_PLAYER, fid.ToString());
                        return true;
                    }
                    o.Friends.Myfriends.RemoveAll(f => f.Fid == a.Accid);
                    Send(s, id, DelFriend.SerializeToBytes(new DelFriend { Id = fid }));
                    Push(o, id, DelFriend.SerializeToBytes(new DelFriend { Id = a.Accid }));
                }
                return true;
            case MsgId.ID_LookUpInfo:
                {
                    uint pid = LookUpInfo.Deserialize(body).Id;
                    Account o = PlayerById(pid);
                    if (o == null)
                        Tip(s, TIP_NO_PLAYER, pid.ToString());
                    else
                        Send(s, id, LookUpInfo.SerializeToBytes(new LookUpInfo { Id = pid, Info = new Pinfo { PlayerId = pid, Name = o.Player.Nickname, Lv = o.Player.Lv,
                            HeadIcon = o.Player.HeadIcon, Camp = o.Player.Faction, FightScore = Fight(o), Vip = o.Player.Vip.Lv },
                            Heros = o.Team.Team.Where(t => t.HeroId != 0).Select(t => o.Heroes.Hero.First(h => h.Cid == t.HeroId)).Select(h => new HeroInfo { Id = h.Cid, HeroId = h.ActorId, Lv = h.Lv, Leader = o.Team.Team.First(t => t.HeroId == h.Cid).Leader }).ToList() }));
                }
                return true;
            case MsgId.ID_FriendPk:
                {
                    Session o = Online(FriendPk.Deserialize(body).Id);
                    if (o == null || o == s)
                        Tip(s, TIP_OFFLINE);
                    else if (o.account.Friends.Banfriends.Any(f => f.Fid == a.Accid))
                        Tip(s, TIP_BANNED);
                    else if (Fighting(o) || Fighting(s))
                        Tip(s, TIP_BUSY, o.account.Player.Nickname);
                    else
                    {
                        o.PkAsker = a.Accid;
                        SendTo(o, id, FriendPk.SerializeToBytes(new FriendPk { Id = a.Accid, Name = a.Player.Nickname }));
                        Tip(s, TIP_PK_SENT, o.account.Player.Nickname);
                    }
                }
                return true;
            case MsgId.ID_AnsFriendPk:
                {
                    AnsFriendPk req = AnsFriendPk.Deserialize(body);
                    Session o = Online(req.Id);
                    bool asked = s.PkAsker == req.Id;
                    s.PkAsker = 0;
                    if (o == null || !asked)
                        Tip(s, TIP_OFFLINE);
                    else if (req.Res != 1)
                        Tip(o, TIP_PK_REFUSED, a.Player.Nickname);
                    else if (Fighting(o))
                        Tip(s, TIP_BUSY, o.account.Player.Nickname);
                    else
                        StartPk(o, s, 2);
                }
                return true;
            case MsgId.ID_PkFightStart:
                {
                    s.PkReady = true;
                    bool all = Fighting(s) && s.Fight.All(x => x.PkReady && x.Fight == s.Fight);
                    Send(s, id, PkFightStart.SerializeToBytes(new PkFightStart { Type = all ? 1u : 0 }));
                    if (all)
                        foreach (Session x in s.Fight.Where(x => x != s))
                            SendTo(x, id, PkFightStart.SerializeToBytes(new PkFightStart { Type = 1 }));
                }
                return true;
            case MsgId.ID_SyncPkFight:
                // to every player of the fight, both sides: the side that computes a turn plays it when it comes back
                if (Fighting(s))
                    foreach (Session x in s.Fight.Where(x => x.Fight == s.Fight).ToList())
                        SendTo(x, id, ((MemoryStream)body).ToArray());
                return true;
            case MsgId.ID_PkFightResult:
                {
                    PkFightResult req = PkFightResult.Deserialize(body);
                    Send(s, id, PkFightResult.SerializeToBytes(new PkFightResult { Type = req.Type, Result = req.Result, Items = PkPrize(s, req) }));
                    if (req.Type == 2 && s.Fight != null && req.Result == 1)
                        Announce(a.Player.Nickname + " 在切磋中战胜了 " + s.Fight.First(x => x != s).account.Player.Nickname);
                    s.Fight = null;
                    s.PkReady = false;
                }
                return true;
            case MsgId.ID_RankDatas:
                {
                    uint type = RankDatas.Deserialize(body).Type;
                    List<RankData> rank = Players().Select(o => new RankData { PlayerId = o.Accid, Name = o.Player.Nickname, Lv = o.Player.Lv, Camp = o.Player.Faction, Head = o.Player.HeadIcon,
                        Value = type == 1 ? Fight(o) : type == 2 ? (uint)o.Heroes.Hero.Count : type == 3 ? (uint)o.Heroes.Hero.Sum(h => h.Quality) : o.Road.MaxFloor })
                        .OrderByDescending(r => r.Value).ThenByDescending(r => r.Lv).ThenBy(r => r.PlayerId).Take(50).ToList();
                    for (int i = 0; i < rank.Count; i++)
                        rank[i].Slot = (uint)i + 1;
                    Send(s, id, RankDatas.SerializeToBytes(new RankDatas { Type = type, Rank = rank }));
                }
                return true;
            case MsgId.ID_GloryDatas:
                {
                    List<Glory> shows = new List<Glory>();
                    foreach (string[] r in Account.Table("HOFGlory"))
                    {
                        Account first = Players().OrderBy(o => o.Accid).FirstOrDefault(o => Account.U(r[2]) == 1 ? Cleared(o, Account.U(r[3])) : o.Player.Lv >= Account.U(r[3]));
                        if (first != null)
                            shows.Add(new Glory { EvtId = Account.U(r[0]), Event = Account.U(r[2]), Num = Account.U(r[3]), PlayerId = first.Accid, Name = first.Player.Nickname, Head = first.Player.HeadIcon });
                    }
                    Send(s, id, GloryDatas.SerializeToBytes(new GloryDatas { Shows = shows }));
                }
                return true;
            case MsgId.ID_EmailRegister:
                {
                    EmailRegister req = EmailRegister.Deserialize(body);
                    uint result = a.Email != null ? 2u : accounts.ContainsKey(req.Accname) ? 3u : 0;
                    if (result == 0)
                    {
                        a.Email = req.Accname;
                        a.Password = req.Password;
                        accounts[req.Accname] = a;
                    }
                    Send(s, id, EmailRegister.SerializeToBytes(new EmailRegister { Accid = a.Accid, Accname = req.Accname, Result = result }));
                }
                return true;
            case MsgId.ID_ChangePassword:
                a.Password = ChangePassword.Deserialize(body).Pass;
                Send(s, id, ChangePassword.SerializeToBytes(new ChangePassword { Pass = a.Password, Result = 0 }));
                return true;
            case MsgId.ID_GetGiftWord:
                {
                    string word = GetGiftWord.Deserialize(body).Word;
                    uint[] gift;
                    if (!GIFT_CODES.TryGetValue(word, out gift))
                        Tip(s, TIP_CODE, word);
                    else if (!a.UsedCodes.Add(word))
                        Tip(s, TIP_CODE_USED, word);
                    else
                        for (int i = 0; i < gift.Length; i += 2)
                        {
                            Give(s, gift[i], gift[i + 1]);
                            string[] hero = Account.Table("Hero").FirstOrDefault(r => Account.U(r[0]) == gift[i]);
                            if (hero != null)
                                Announce(a.Player.Nickname + " 领取礼包获得了英雄 " + hero[1]);
                        }
                }
                return true;
            case MsgId.ID_ChangeHead:
                {
                    uint head = ChangeHead.Deserialize(body).Id;
                    string[] row = Account.Table("HeadIcon").FirstOrDefault(r => Account.U(r[0]) == head);
                    if (row == null || !HeroTypes(a, Account.Table("Hero")).Contains(row[0]) || Account.U(row[1]) > a.Player.Vip.Lv)
                    {
                        Tip(s, TIP_HEAD, row == null ? "0" : row[1]);
                        return true;
                    }
                    a.Player.HeadIcon = head;
                    Send(s, id, ChangeHead.SerializeToBytes(new ChangeHead { Id = head, Result = 0 }));
                }
                return true;
            case MsgId.ID_FinishGuide:
                {
                    uint guide = FinishGuide.Deserialize(body).Id;
                    if (guide == GUIDE_HERO && a.Guides.Guides.Contains(guide))
                    {
                        // the guide's hero (shown on its card while the guide is still pending): one of a type the player lacks
                        // and holds no soul stones of (those are summoned, guide 3017)
                        List<string[]> heroes = Account.Table("Hero");
                        HashSet<string> owned = HeroTypes(a, heroes);
                        owned.UnionWith(Account.Table("HeroSoul").Where(r => a.Items.Items.Any(i => i.ItemId == Account.U(r[0]))).Select(r => r[5]));
                        uint actor = Account.U((heroes.FirstOrDefault(r => !owned.Contains(r[6])) ?? heroes.First())[0]);
                        AddHero(s, actor);
                        Send(s, MsgId.ID_AddHeros, AddHeros.SerializeToBytes(new AddHeros { Heros = new List<uint> { actor } }));
                    }
                    if (!Finish(s, guide))
                        Send(s, id, FinishGuide.SerializeToBytes(new FinishGuide { Id = guide }));
                }
                return true;
        }
        return false;
    }

    /// <summary>
    /// The accounts that have a player (an account registered under an e-mail name too is counted once).
    /// </summary>
    IEnumerable<Account> Players()
    {
        return accounts.Values.Distinct().Where(o => o.Player != null);
    }

    Account PlayerById(uint accid)
    {
        return Players().FirstOrDefault(o => o.Accid == accid);
    }

    Friend FriendOf(Account o)
    {
        return new Friend { Fid = o.Accid, Fname = o.Player.Nickname, Head = o.Player.HeadIcon, Lv = o.Player.Lv, Fight = Fight(o), State = Online(o.Accid) != null ? 1u : 0 };
    }

    /// <summary>
    /// The Hero table types (column 6) of a player's heroes: its heads (HeadIcon ids).
    /// </summary>
    static HashSet<string> HeroTypes(Account o, List<string[]> heroes)
    {
        return new HashSet<string>(heroes.Where(r => o.Heroes.Hero.Any(h => h.ActorId == Account.U(r[0]))).Select(r => r[6]));
    }

    /// <summary>
    /// A player's fight score as the client sums it (UIMethod.AllFightCapability): the heroes in its team slots.
    /// </summary>
    static uint Fight(Account o)
    {
        return (uint)o.Team.Team.Where(t => t.HeroId != 0).Sum(t => o.Heroes.Hero.First(h => h.Cid == t.HeroId).FightCapability);
    }

    /// <summary>
    /// Whether every section of a chapter (FB_Section column 3) has stars.
    /// </summary>
    static bool Cleared(Account o, uint chapter)
    {
        return Account.Table("FB_Section").Where(r => Account.U(r[3]) == chapter).All(r => o.Dungeon.Sections.Any(x => x.SectionId == Account.U(r[0]) && x.Score > 0));
    }

    /// <summary>
    /// Sends to a session that may be another player's: one whose connection has gone is left to its reader to drop.
    /// </summary>
    static void SendTo(Session x, MsgId id, byte[] pb)
    {
        try
        {
            Send(x, id, pb);
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
    }

    /// <summary>
    /// Sends to an account's session if it is signed in; what it misses it gets with its data at the next login.
    /// </summary>
    void Push(Account o, MsgId id, byte[] pb)
    {
        Session x = Online(o.Accid);
        if (x != null)
            SendTo(x, id, pb);
    }

    /// <summary>
    /// An account signed in again: its older session is sent back to the gate and the Login scene (ChangeServer).
    /// </summary>
    void SignedInElsewhere(Session s)
    {
        foreach (Session old in sessions.Where(x => x.account == s.account).ToList())
        {
            sessions.Remove(old);
            SendTo(old, MsgId.ID_ChangeServer, new byte[0]);
        }
    }

    /// <summary>
    /// Shows every signed-in player a broadcast (type 1: the emergency one, first in the client's queue): what the
    /// stand-in announces when something happens, for the answers of any part of the game.
    /// </summary>
    internal void Announce(string content, uint type = 0)
    {
        foreach (Session x in sessions.ToList())
            SendTo(x, MsgId.ID_BroadCast, BroadCast.SerializeToBytes(new BroadCast { Type = type, Content = content }));
    }

    /// <summary>
    /// A guide step done: kept out of the pending guides (ID_Guide at the next login) and told to the client; false if it
    /// was not pending. The client sends ID_FinishGuide itself for some guides; the answers of the actions a guide
    /// teaches call this for the others.
    /// </summary>
    static bool Finish(Session s, uint guide)
    {
        if (!s.account.Guides.Guides.Remove(guide))
            return false;
        Send(s, MsgId.ID_FinishGuide, FinishGuide.SerializeToBytes(new FinishGuide { Id = guide }));
        return true;
    }

    /// <summary>
    /// CmdEmail: command 1 reads an unread mail (state 2 while it still holds items, else 3), command 2 gives its items
    /// and deletes it.
    /// </summary>
    void AnswerMail(Session s, CmdEmail req)
    {
        Email mail = s.account.Mail.Emails.FirstOrDefault(e => e.EmailId == req.Id);
        if (mail == null || req.Cmd == 2 && mail.Items.Count == 0)
        {
            Tip(s, TIP_NO_ITEMS);
            return;
        }
        if (req.Cmd == 1)
        {
            mail.State = mail.Items.Count > 0 ? 2u : 3;
            mail.Readtime = Now();
            Send(s, MsgId.ID_Email, Email.SerializeToBytes(mail));
            return;
        }
        foreach (ItemList item in mail.Items)
            Give(s, item.Id, item.Num);
        s.account.Mail.Emails.Remove(mail);
        Send(s, MsgId.ID_DeleteEmail, DeleteEmail.SerializeToBytes(new DeleteEmail { Id = mail.EmailId }));
    }

    /// <summary>
    /// A world line (type 1) reaches every signed-in player who has not blocked the speaker; it needs the level of OpenLv
    /// action 33 and takes a free line (TalkNum) or else a small horn. A private line (type 3) reaches the player named
    /// in Tname and the speaker. A team PvP room's line (type 5) reaches the speaker's room (RoomChat).
    /// </summary>
    bool AnswerChat(Session s, Chat req)
    {
        if (req.Type != 1 && req.Type != 3 && req.Type != 5)
            return false;
        PlayerData p = s.account.Player;
        Chat line = Line(s, req.Type, req.Content);
        if (req.Type == 5)
        {
            RoomChat(s, line);
            return true;
        }
        if (req.Type == 3)
        {
            Account o = Players().FirstOrDefault(x => x.Player.Nickname == req.Tname);
            Session to = o == null ? null : Online(o.Accid);
            if (to == null)
                Tip(s, o == null ? TIP_NO_PLAYER : TIP_OFFLINE, req.Tname);
            else if (o.Friends.Banfriends.Any(f => f.Fid == s.account.Accid))
                Tip(s, TIP_BANNED);
            else
            {
                line.Tname = req.Tname;
                line.Tid = o.Accid;
                foreach (Session x in new[] { to, s }.Distinct())
                    SendTo(x, MsgId.ID_Chat, Chat.SerializeToBytes(line));
            }
            return true;
        }
        uint lv = Account.Table("OpenLv").Where(r => Account.U(r[0]) == CHAT_ACTION).Select(r => Account.U(r[1])).FirstOrDefault();
        if (p.Lv < lv)
        {
            Tip(s, TIP_CHAT_LV, lv.ToString());
            return true;
        }
        if (p.TalkNum > 0)
        {
            p.TalkNum--;
            SendChange(s, PlayerChange.TalkNumFieldID);
        }
        else if (!Take(s, HORN, 1))
        {
            Tip(s, TIP_NO_HORN);
            return true;
        }
        foreach (Session x in sessions.Where(x => x.account.Player != null && (x == s || !x.account.Friends.Banfriends.Any(f => f.Fid == s.account.Accid))).ToList())
            SendTo(x, MsgId.ID_Chat, Chat.SerializeToBytes(line));
        return true;
    }

    /// <summary>
    /// A chat line of a type (Chat.Type) that the session's player speaks.
    /// </summary>
    static Chat Line(Session s, uint type, string content)
    {
        PlayerData p = s.account.Player;
        return new Chat { Type = type, Name = p.Nickname, Id = s.account.Accid, Vip = p.Vip.Lv, Camp = p.Faction, Content = content, Lv = p.Lv, Head = p.HeadIcon };
    }

    /// <summary>
    /// ReqFriend: the request joins the other player's requests (shown at once if signed in); Result as the client reads
    /// it: 1 asked already, 2 friends already, 3 blocked by the other, 4 no such player, 5 the other's requests full,
    /// 6 the friend list full.
    /// </summary>
    void AskFriend(Session s, Account o)
    {
        Account a = s.account;
        uint result = o == null || o == a ? 4u
            : a.Friends.Myfriends.Any(f => f.Fid == o.Accid) ? 2u
            : o.Friends.Banfriends.Any(f => f.Fid == a.Accid) ? 3u
            : o.Friends.Reqfriends.Any(f => f.Fid == a.Accid) ? 1u
            : o.Friends.Reqfriends.Count >= MAX_FRIENDS ? 5u
            : a.Friends.Myfriends.Count >= MAX_FRIENDS ? 6u : 0;
        if (result == 0)
        {
            Friend me = FriendOf(a);
            o.Friends.Reqfriends.Add(me);
            Push(o, MsgId.ID_ReqFriend, Only(ReqFriend.SerializeToBytes(new ReqFriend { Rfriend = me }), ReqFriend.RfriendFieldID));
        }
        Send(s, MsgId.ID_ReqFriend, Only(ReqFriend.SerializeToBytes(new ReqFriend { Result = result }), ReqFriend.ResultFieldID));
    }

    /// <summary>
    /// Starts a PvP fight of a PkFightData type (1 arena, 2 friend duel, 3 camp fight) between two signed-in players:
    /// each gets the other's team, a on the left (slot 1, the side that computes the turns), b on the right.
    /// </summary>
    internal void StartPk(Session a, Session b, uint type)
    {
        Join(new List<Session> { a, b });
        SendTo(a, MsgId.ID_PkFightData, PkFightData.SerializeToBytes(new PkFightData { Type = type, Slot = 1, Data = FightOf(b.account) }));
        SendTo(b, MsgId.ID_PkFightData, PkFightData.SerializeToBytes(new PkFightData { Type = type, Slot = 2, Data = FightOf(a.account) }));
    }

    /// <summary>
    /// Makes the sessions the players of one PvP fight (two, or a team fight's): then PkFightStart answers Type 1 once
    /// all of them have sent it, SyncPkFight goes to all of them as it came, and each side's PkFightResult is answered
    /// (with its prize, PkPrize) and ends the fight for it.
    /// </summary>
    static void Join(List<Session> fight)
    {
        foreach (Session x in fight)
        {
            x.Fight = fight;
            x.PkReady = false;
        }
    }

    /// <summary>
    /// Whether a session is in a PvP fight where another player is still signed in and in it.
    /// </summary>
    bool Fighting(Session s)
    {
        return s.Fight != null && s.Fight.Any(x => x != s && x.Fight == s.Fight && sessions.Contains(x));
    }

    static FightData FightOf(Account o)
    {
        return new FightData { Team = o.Team, Hero = o.Heroes.Hero, Rune = o.Runes.Rune,
            Info = new HeadInfo { Name = o.Player.Nickname, Lv = o.Player.Lv, Head = o.Player.HeadIcon, Camp = o.Player.Faction, Score = Fight(o), Id = o.Accid } };
    }
}
