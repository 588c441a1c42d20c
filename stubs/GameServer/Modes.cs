// Answers of the server stand-in for the game modes: arena, world boss, city siege, heroes' road, expedition, wanted.
// Each mode's battle is played on the client (as the campaign's); the stand-in records the battle it started and pays only that battle's result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;

public partial class Account
{
    /// <summary>
    /// The arena's records of this account's fights, newest first; the arena slot of the opponent of the arena battle
    /// started and not finished yet (0: none).
    /// </summary>
    public List<ArenaRecord> ArenaRecords = new List<ArenaRecord>();
    public uint FightArena;
    /// <summary>
    /// The wanted monsters of the three wanted types (made at the first visit), and the type and monster of the wanted
    /// battle started and not finished yet.
    /// </summary>
    public ActivityMonData Wanted;
    public uint[] FightWanted;
    /// <summary>
    /// The heroes' road floor of the battle started and not finished yet (0: none).
    /// </summary>
    public uint FightFloor;
    /// <summary>
    /// The cities the city screen shows (City ids), the time of their next free refresh, the city of the attack started
    /// and not finished yet and the city won and not yet occupied (0: none).
    /// </summary>
    public List<uint> CitiesShown;
    public uint CityTime, FightCity, CityWon;
    /// <summary>
    /// Whether the account is at the world boss (entered its screen, or fighting it), and the boss's end it has not been
    /// told of yet (its damage, rank and rewards, given with it).
    /// </summary>
    public bool AtBoss, FightBoss;
    public BossFinish BossEnd;
    /// <summary>
    /// The expedition: the sections reached (the points of the last run in each, the boss's defeats), the healing pools;
    /// the run on (its section, the point reached and the point gone forward to; 0: none), the point of the battle
    /// started, and the hero kneaded (its Cid, the kneading's type and end).
    /// </summary>
    public ExSections Expedition;
    public BloodPools Pools;
    public uint MapSection, MapPoint, NextPoint, FightPoint;
    public StartKnead Knead;
}

public partial class GameServer
{
    /// <summary>
    /// The arena's computer opponents, who hold its first slots before any player joins; how many slots above the
    /// player's the arena offers to challenge; how long one challenge takes to come back (UIArena.recoverTime).
    /// </summary>
    const int ARENA_NPCS = 1000, ARENA_SHOWN = 5, ARENA_TOP = 10;
    const uint ARENA_RECOVER = 3600;
    /// <summary>
    /// The arena's slots in order: an account, or null for the computer opponent of that slot (UIArena builds its team
    /// from the slot); an account joins at the end when it first opens the arena.
    /// </summary>
    readonly List<Account> arena = new List<Account>(new Account[ARENA_NPCS]);
    /// <summary>
    /// The gold of a wanted refresh before its free time (UIConfirmTips.WANTEDREFRESH names no price), the wait for the next
    /// free one; the Msgtip of too little gold (the shops' 11801).
    /// </summary>
    const uint WANTED_FRESH_GOLD = 20, WANTED_FRESH_WAIT = 1800, TIP_NO_GOLD = 11801;
    /// <summary>
    /// The seconds a heroes' road sweep takes for each floor.
    /// </summary>
    const uint ROAD_SWEEP_FLOOR = 5;
    /// <summary>
    /// The city siege: the cities shown at once, the gold of a refresh before its free time (UICity's 20), the wait for the
    /// next free one; every CITY_PRODUCE seconds a city held produces its silver (City column 5) up to its most (column 6);
    /// the item of the orders an attack takes (城池令, which UICityAttack counts).
    /// </summary>
    const int CITIES_SHOWN = 3;
    const uint CITY_FRESH_GOLD = 20, CITY_FRESH_WAIT = 600, CITY_PRODUCE = 5, CITY_ORDER = 122012;
    /// <summary>
    /// The cities of the City table (each City's Id is its table id), their owners and the attacks on them, made at the
    /// first visit of a city screen.
    /// </summary>
    List<City> cities;
    /// <summary>
    /// The world boss: after each fight the player waits BOSS_WAIT seconds (or pays BOSS_RELIVE_GOLD) to fight again; a
    /// boss killed comes back (the next BossData row) BOSS_BACK seconds later; a fight pays silver, a twentieth of its damage
    /// (UIClosing.Boss shows it).
    /// </summary>
    const uint BOSS_WAIT = 60, BOSS_RELIVE_GOLD = 10, BOSS_BACK = 60, BOSS_SILVER = 20;
    /// <summary>
    /// The boss now (its HP and the damage of each player who fought it), and the last one killed (its killer and top ten)
    /// and when.
    /// </summary>
    BossData boss;
    RankBoss bossKilled;
    uint bossKillTime;
    /// <summary>
    /// The expedition: the power a step forward takes (UIExpeditionStart's 5), the seconds a healing pool takes for a
    /// hero's whole life (its speed-up costs UIExpeditionCureMsg.OnQuicken's 30 gold each POOL_SPEEDUP seconds left), the
    /// life ten taps of a kneading of type 1 give (types 2 and 3 give twice and three times as much, for KNEAD_TIME).
    /// </summary>
    const uint STEP_POWER = 5, POOL_FULL = 6 * 3600, POOL_SPEEDUP = 18000, POOL_SPEEDUP_GOLD = 30, KNEAD_TIME = 60;
    const float KNEAD_LIFE = 0.05f;

    bool AnswerModes(Session s, MsgId id, Stream body)
    {
        switch (id)
        {
            case MsgId.ID_ArenaData:
                Send(s, id, ArenaData.SerializeToBytes(ArenaOf(s)));
                break;
            case MsgId.ID_ArenaInfo:
                Send(s, id, ArenaInfo.SerializeToBytes(new ArenaInfo { Slot = ArenaSlot(s.account) }));
                break;
            case MsgId.ID_ChallengeArena:
                Send(s, id, ChallengeArena.SerializeToBytes(Challenge(s, ChallengeArena.Deserialize(body).Slot)));
                break;
            case MsgId.ID_ChallengeResult:
                ArenaResult(s, ChallengeResult.Deserialize(body).Result);
                break;
            case MsgId.ID_ActivityMonData:
                Send(s, id, ActivityMonData.SerializeToBytes(WantedOf(s.account)));
                break;
            case MsgId.ID_FreshActivityMon:
                {
                    FreshActivityMon req = FreshActivityMon.Deserialize(body);
                    FreshWanted(s, WantedOf(s.account).Data.FirstOrDefault(m => m.Type == req.Type), req.Way);
                }
                break;
            case MsgId.ID_StartActivityMon:
                StartWanted(s, StartActivityMon.Deserialize(body));
                break;
            case MsgId.ID_FinishActivityMon:
                FinishWanted(s, FinishActivityMon.Deserialize(body).Result);
                break;
            case MsgId.ID_ActivityMonPrize:
                WantedPrize(s, ActivityMonPrize.Deserialize(body));
                break;
            case MsgId.ID_StartHeroLoad:
                {
                    uint floor = StartHeroLoad.Deserialize(body).Id;
                    Send(s, id, StartHeroLoad.SerializeToBytes(new StartHeroLoad { Id = floor, Result = StartFloor(s, floor) }));
                }
                break;
            case MsgId.ID_HeroLoadResult:
                FloorResult(s, HeroLoadResult.Deserialize(body).Result);
                break;
            case MsgId.ID_CleanHeroLoad:
                SweepRoad(s);
                break;
            case MsgId.ID_CleanHeroLoadPrize:
                SweepPrize(s);
                break;
            case MsgId.ID_ResetHeroLoad:
                ResetRoad(s);
                break;
            case MsgId.ID_MyCityData:
                SendCities(s);
                break;
            case MsgId.ID_FreshCity:
                FreshCities(s);
                break;
            case MsgId.ID_AttackCity:
                Send(s, id, AttackCity.SerializeToBytes(Attack(s, AttackCity.Deserialize(body).Id)));
                break;
            case MsgId.ID_AttackCityResult:
                AttackResult(s, AttackCityResult.Deserialize(body).Result);
                break;
            case MsgId.ID_GetCityProduce:
                {
                    City c = OwnCity(s.account);
                    if (c == null)
                        break;
                    Give(s, SILVER, Produced(c));
                    c.ProTime = Now();
                    SendCities(s);
                }
                break;
            case MsgId.ID_EnterCity:
                {
                    uint way = EnterCity.Deserialize(body).Result;
                    if (s.account.CityWon == 0)
                        break;
                    if (way == 1)
                        Occupy(s, s.account.CityWon);
                    s.account.CityWon = 0;
                    Send(s, id, EnterCity.SerializeToBytes(new EnterCity { Result = way }));
                    SendCities(s);
                }
                break;
            case MsgId.ID_GiveUpCity:
                {
                    uint city = GiveUpCity.Deserialize(body).Id;
                    City c = OwnCity(s.account);
                    if (c == null || c.Id != city)
                        break;
                    c.Owner = new PlayerCity { Name = "" };
                    Send(s, id, GiveUpCity.SerializeToBytes(new GiveUpCity { Id = city }));
                    SendCities(s);
                }
                break;
            case MsgId.ID_EnterBoss:
                EnterBoss(s);
                break;
            case MsgId.ID_ExitBoss:
                s.account.AtBoss = false;
                break;
            case MsgId.ID_BossFight:
                Send(s, id, BossFight.SerializeToBytes(new BossFight { Result = FightBoss(s) }));
                break;
            case MsgId.ID_BossFightResult:
                BossResult(s, BossFightResult.Deserialize(body).Damage);
                break;
            case MsgId.ID_Relive:
                {
                    PlayerData p = s.account.Player;
                    bool paid = p.ReliveTime <= Now() || Take(s, GOLD, BOSS_RELIVE_GOLD);
                    if (paid)
                    {
                        p.ReliveTime = Now() - 1;
                        SendChange(s, PlayerChange.ReliveTimeFieldID);
                    }
                    Send(s, id, Relive.SerializeToBytes(new Relive { Result = paid ? 0 : 1u }));
                }
                break;
            case MsgId.ID_EnterMap:
                EnterMap(s, Msg.EnterMap.Deserialize(body).Id);
                break;
            case MsgId.ID_GoForward:
                GoForward(s);
                break;
            case MsgId.ID_AttackPoint:
                AttackPoint(s);
                break;
            case MsgId.ID_AttackPointResult:
                PointResult(s, AttackPointResult.Deserialize(body));
                break;
            case MsgId.ID_ExitMap:
                s.account.MapSection = s.account.MapPoint = s.account.NextPoint = 0;
                break;
            case MsgId.ID_PutPool:
                {
                    PutPool req = PutPool.Deserialize(body);
                    BloodPool pool = PoolOf(s.account, req.Slot);
                    Hero h = s.account.Heroes.Hero.FirstOrDefault(x => x.Cid == req.Id);
                    if (pool == null || pool.State != 1 || pool.Id != 0 || h == null || h.Fight != 0 || h.CurLife >= 1 || s.account.Pools.Pool.Any(x => x.Id == h.Cid))
                        break;
                    pool.Id = h.Cid;
                    pool.StartTime = Now();
                    pool.Time = Now() + (uint)Math.Ceiling((1 - h.CurLife) * POOL_FULL);
                    Send(s, MsgId.ID_BloodPool, BloodPool.SerializeToBytes(pool));
                }
                break;
            case MsgId.ID_OutPool:
                {
                    BloodPool pool = PoolOf(s.account, OutPool.Deserialize(body).Slot);
                    Hero h = pool == null ? null : s.account.Heroes.Hero.FirstOrDefault(x => x.Cid == pool.Id);
                    if (h == null)
                        break;
                    Heal(s, h, (float)(Math.Min(Now(), pool.Time) - pool.StartTime) / POOL_FULL);
                    pool.Id = pool.Time = pool.StartTime = 0;
                    Send(s, MsgId.ID_BloodPool, BloodPool.SerializeToBytes(pool));
                }
                break;
            case MsgId.ID_QuickPool:
                {
                    BloodPool pool = PoolOf(s.account, QuickPool.Deserialize(body).Slot);
                    if (pool == null || pool.Id == 0 || pool.Time <= Now())
                        break;
                    if (!Take(s, GOLD, POOL_SPEEDUP_GOLD * (pool.Time - Now()) / POOL_SPEEDUP))
                    {
                        Tip(s, TIP_NO_GOLD);
                        break;
                    }
                    pool.StartTime -= pool.Time - Now();
                    pool.Time = Now();
                    Send(s, MsgId.ID_BloodPool, BloodPool.SerializeToBytes(pool));
                }
                break;
            case MsgId.ID_OpenPoolSlot:
                {
                    BloodPool pool = PoolOf(s.account, OpenPoolSlot.Deserialize(body).Slot);
                    string[] row = pool == null ? null : Account.Table("ExpeditionCureSlotOpen").First(r => Account.U(r[0]) == pool.Slot);
                    if (pool == null || pool.State != 0)
                        break;
                    if (!Take(s, Account.U(row[1]), Account.U(row[2])))
                    {
                        Tip(s, TIP_NO_GOLD);
                        break;
                    }
                    pool.State = 1;
                    Send(s, MsgId.ID_BloodPool, BloodPool.SerializeToBytes(pool));
                }
                break;
            case MsgId.ID_StartKnead:
                {
                    StartKnead req = StartKnead.Deserialize(body);
                    if (req.Type < 1 || req.Type > 3 || !s.account.Heroes.Hero.Any(h => h.Cid == req.Id && h.Fight == 0))
                        break;
                    s.account.Knead = new StartKnead { Id = req.Id, Type = req.Type, Time = req.Type == 1 ? 0 : Now() + KNEAD_TIME };
                    Send(s, id, StartKnead.SerializeToBytes(s.account.Knead));
                }
                break;
            case MsgId.ID_AddHeroLife:
                {
                    StartKnead k = s.account.Knead;
                    Hero h = k == null ? null : s.account.Heroes.Hero.FirstOrDefault(x => x.Cid == k.Id);
                    if (h == null)
                        break;
                    Heal(s, h, KNEAD_LIFE * (k.Time == 0 || k.Time > Now() ? k.Type : 1));
                    Send(s, id, new byte[0]);
                }
                break;
            case MsgId.ID_OverKnead:
                s.account.Knead = null;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// The account's arena slot; an account not in the arena yet joins at its end, with the day's challenges of its VIP
    /// level (Vip column 6).
    /// </summary>
    uint ArenaSlot(Account a)
    {
        if (!arena.Contains(a))
        {
            arena.Add(a);
            a.Player.ArenaChallenge = Account.U(VipRow(a.Player.Vip.Lv)[6]);
        }
        return (uint)arena.IndexOf(a) + 1;
    }

    /// <summary>
    /// The level and number of heroes of the computer opponent of a slot, as UIArena.get_npc_hp_list makes it.
    /// </summary>
    static uint[] NpcTeam(uint slot)
    {
        return slot > 1 && slot <= 10 ? new uint[] { 48, 5 } : slot > 10 && slot <= 100 ? new uint[] { 35, 5 } : slot > 100 && slot <= 500 ? new uint[] { 20, 5 } : new uint[] { 10, 4 };
    }

    /// <summary>
    /// The arena's row of a slot: its account's player, or the computer opponent (its fight as an account's, of its heroes).
    /// </summary>
    Arena ArenaRow(uint slot)
    {
        Account a = arena[(int)slot - 1];
        if (a == null)
            return new Arena { _Id = "", Slot = slot, Name = "竞技者" + slot, Lv = NpcTeam(slot)[0], Fight = NpcTeam(slot)[0] * NpcTeam(slot)[1] * 100, Record = new List<ArenaRecord>() };
        return new Arena { _Id = "", Slot = slot, PlayerId = a.Player.PlayerId, Name = a.Player.Nickname, Lv = a.Player.Lv, Fight = Fight(a), Head = a.Player.HeadIcon, Num = a.Player.ArenaNum, Record = a.ArenaRecords };
    }

    /// <summary>
    /// An account's team as its opponents fight it.
    /// </summary>
    static FightData TeamOf(Account a)
    {
        return new FightData { Team = a.Team, Hero = a.Heroes.Hero, Rune = a.Runes.Rune };
    }

    /// <summary>
    /// The arena of the session's player: the ten first slots, its own and the ARENA_SHOWN above it that it may challenge;
    /// challenges used come back one per ARENA_RECOVER since the last came back (PlayerData.ArenaTime), up to the day's.
    /// </summary>
    ArenaData ArenaOf(Session s)
    {
        PlayerData p = s.account.Player;
        uint slot = ArenaSlot(s.account), max = Account.U(VipRow(p.Vip.Lv)[6]), back = (Now() - p.ArenaTime) / ARENA_RECOVER;
        if (p.ArenaChallenge < max && back > 0)
        {
            p.ArenaChallenge = Math.Min(max, p.ArenaChallenge + back);
            p.ArenaTime += back * ARENA_RECOVER;
        }
        SendChange(s, PlayerChange.ArenaChallengeFieldID, PlayerChange.ArenaTimeFieldID);
        return new ArenaData { Time = Now(), Ten = Enumerable.Range(1, ARENA_TOP).Select(i => ArenaRow((uint)i)).ToList(),
            Arena = Enumerable.Range((int)Math.Max(1, slot - ARENA_SHOWN), (int)Math.Min(slot, ARENA_SHOWN + 1)).Select(i => ArenaRow((uint)i)).ToList() };
    }

    /// <summary>
    /// A challenge of a slot above the player's within ARENA_SHOWN (else result 3, as with no challenge left): a
    /// challenge is used and the battle is on, against the account there (result 0, its team) or the computer
    /// opponent (1, made by the client from the slot).
    /// </summary>
    ChallengeArena Challenge(Session s, uint target)
    {
        PlayerData p = s.account.Player;
        uint slot = ArenaSlot(s.account);
        if (target >= slot || target + ARENA_SHOWN < slot || p.ArenaChallenge == 0)
            return new ChallengeArena { Slot = target, Result = 3 };
        if (p.ArenaChallenge-- == Account.U(VipRow(p.Vip.Lv)[6]))
            p.ArenaTime = Now();
        SendChange(s, PlayerChange.ArenaChallengeFieldID, PlayerChange.ArenaTimeFieldID);
        s.account.FightArena = target;
        Arena row = ArenaRow(target);
        Account o = arena[(int)target - 1];
        FightData data = o == null ? new FightData() : TeamOf(o);
        data.Info = new HeadInfo { Name = row.Name, Lv = row.Lv, Head = row.Head, Score = row.Fight, Id = row.PlayerId };
        TaskProgress(s, 4, 1);
        LivenessProgress(s, 6, 1);
        return new ChallengeArena { Slot = target, Data = data, Result = o == null ? 1u : 0 };
    }

    /// <summary>
    /// The result of the arena battle started last: a win takes the opponent's slot if it is still above the player's
    /// (the opponent gets the player's), and the win streak (ArenaNum) grows, a loss ends it; both are recorded for
    /// the player and an account opponent. Either pays as many cards as UIClosing.SetAreanRank names for the slot (3
    /// past 100, 4 to 11, 5 in the first ten), different rewards of group 50001 (a win) or 50002 (a loss).
    /// </summary>
    void ArenaResult(Session s, uint result)
    {
        Account a = s.account;
        if (a.FightArena == 0)
            return;
        uint target = a.FightArena, slot = ArenaSlot(a);
        a.FightArena = 0;
        Account o = arena[(int)target - 1];
        bool won = result == 1;
        if (won && target < slot)
        {
            arena[(int)target - 1] = a;
            arena[(int)slot - 1] = o;
            slot = target;
        }
        a.Player.ArenaNum = won ? a.Player.ArenaNum + 1 : 0;
        SendChange(s, PlayerChange.ArenaNumFieldID);
        a.ArenaRecords.Insert(0, new ArenaRecord { Type = 1, Way = 2, Result = won ? 1u : 0, Time = Now(), Name = o == null ? ArenaRow(target).Name : o.Player.Nickname, Slot = slot });
        if (o != null)
            o.ArenaRecords.Insert(0, new ArenaRecord { Type = 2, Way = 2, Result = won ? 0 : 1u, Time = Now(), Name = a.Player.Nickname, Slot = ArenaSlot(o) });
        List<ItemList> items = Rewards(a, won ? 50001u : 50002, 1, REWARD_TABLES).GroupBy(i => i.Id).Select(g => g.First()).OrderBy(i => random.Next()).Take(slot > 100 ? 3 : slot > 10 ? 4 : 5).ToList();
        Give(s, items);
        if (won)
            TaskProgress(s, 7, 1);
        Send(s, MsgId.ID_ChallengeResult, ChallengeResult.SerializeToBytes(new ChallengeResult { Result = result, Items = items, Slot = slot }));
    }

    static string[] WantedRow(uint type, uint monster)
    {
        return Account.Table("Wanted").First(r => Account.U(r[0]) == type && Account.U(r[1]) == monster);
    }

    /// <summary>
    /// The monsters of a wanted type (Wanted rows of the type), each waiting in one of the player's opened campaign
    /// sections, whose battle it ends (state 0: to fight).
    /// </summary>
    static List<MonData> WantedMonsters(Account a, uint type)
    {
        return Account.Table("Wanted").Where(r => Account.U(r[0]) == type).Select(r => new MonData { Id = Account.U(r[1]), Fb = a.Dungeon.Sections[random.Next(a.Dungeon.Sections.Count)].SectionId }).ToList();
    }

    /// <summary>
    /// The account's wanted monsters: at the first visit each type's, with the attempts of the VIP level (Vip column 5).
    /// </summary>
    static ActivityMonData WantedOf(Account a)
    {
        return a.Wanted ?? (a.Wanted = new ActivityMonData { Data = Account.Table("Wanted").Select(r => Account.U(r[0])).Distinct().Select(type => new ActivityMon { _Id = "", PlayerId = a.Accid, Type = type,
            Mondata = WantedMonsters(a, type), Num = Account.U(VipRow(a.Player.Vip.Lv)[5]) }).ToList() });
    }

    /// <summary>
    /// New monsters of a wanted type: free (way 0) once its time has come, else (way 1) for WANTED_FRESH_GOLD; the next
    /// free one is WANTED_FRESH_WAIT later.
    /// </summary>
    static void FreshWanted(Session s, ActivityMon mon, uint way)
    {
        if (mon == null || way == 0 && Now() < mon.Time)
            return;
        if (way != 0 && !Take(s, GOLD, WANTED_FRESH_GOLD))
        {
            Tip(s, TIP_NO_GOLD);
            return;
        }
        mon.Mondata = WantedMonsters(s.account, mon.Type);
        mon.Time = Now() + WANTED_FRESH_WAIT;
        Send(s, MsgId.ID_ActivityMon, ActivityMon.SerializeToBytes(mon));
    }

    /// <summary>
    /// A wanted type's attempt bought (Items' BuyTime types 5–7 for the types 1–3).
    /// </summary>
    static void WantedBought(Session s, uint type)
    {
        ActivityMon mon = WantedOf(s.account).Data.First(m => m.Type == type);
        mon.Num++;
        Send(s, MsgId.ID_ActivityMon, ActivityMon.SerializeToBytes(mon));
    }

    /// <summary>
    /// The battle of a wanted monster still to fight, with an attempt of its type left (which it takes); else no answer.
    /// </summary>
    static void StartWanted(Session s, StartActivityMon req)
    {
        ActivityMon mon = WantedOf(s.account).Data.FirstOrDefault(m => m.Type == req.Type);
        MonData m = mon == null ? null : mon.Mondata.FirstOrDefault(x => x.Id == req.Id);
        if (m == null || m.State != 0 || mon.Num == 0)
            return;
        mon.Num--;
        Send(s, MsgId.ID_ActivityMon, ActivityMon.SerializeToBytes(mon));
        s.account.FightWanted = new[] { req.Type, req.Id };
        Send(s, MsgId.ID_StartActivityMon, StartActivityMon.SerializeToBytes(new StartActivityMon { Type = req.Type, Id = req.Id, Fb = m.Fb }));
    }

    /// <summary>
    /// The result of the wanted battle started last: the monster's prize waits to be taken (state 1) after a win, a loss
    /// marks it failed (3).
    /// </summary>
    static void FinishWanted(Session s, uint result)
    {
        uint[] f = s.account.FightWanted;
        if (f == null)
            return;
        s.account.FightWanted = null;
        ActivityMon mon = WantedOf(s.account).Data.First(m => m.Type == f[0]);
        mon.Mondata.First(m => m.Id == f[1]).State = result == 1 ? 1u : 3;
        Send(s, MsgId.ID_ActivityMon, ActivityMon.SerializeToBytes(mon));
        Send(s, MsgId.ID_FinishActivityMon, FinishActivityMon.SerializeToBytes(new FinishActivityMon { Result = result, Items = new List<ItemList>() }));
    }

    /// <summary>
    /// The prize of a wanted monster beaten (state 1): its item (Wanted column 6), as many as column 7 plus column 8 for
    /// each level past the first, as UIWantedMsg shows it; the monster is then killed (2).
    /// </summary>
    static void WantedPrize(Session s, ActivityMonPrize req)
    {
        ActivityMon mon = WantedOf(s.account).Data.FirstOrDefault(m => m.Type == req.Type);
        MonData m = mon == null ? null : mon.Mondata.FirstOrDefault(x => x.Id == req.Id);
        if (m == null || m.State != 1)
            return;
        string[] row = WantedRow(req.Type, req.Id);
        Give(s, Account.U(row[6]), Account.U(row[7]) + (s.account.Player.Lv - 1) * Account.U(row[8]));
        m.State = 2;
        Send(s, MsgId.ID_ActivityMon, ActivityMon.SerializeToBytes(mon));
    }

    static string[] FloorRow(uint floor)
    {
        return Account.Table("HerosRoad").FirstOrDefault(r => Account.U(r[0]) == floor);
    }

    /// <summary>
    /// A floor's battle, when it is the road's current floor and no sweep is on: 0; else 1.
    /// </summary>
    static uint StartFloor(Session s, uint floor)
    {
        HeroLoad road = s.account.Road;
        if (floor != road.CurFloor || road.State != 0 || FloorRow(floor) == null)
            return 1;
        s.account.FightFloor = floor;
        LivenessProgress(s, 8, 1);
        return 0;
    }

    /// <summary>
    /// What a floor gives (given here): its fixed rewards (HerosRoad column 2) and one of its drops (column 3), of
    /// HerosRoadRewards at the floor's level (column 9).
    /// </summary>
    static List<ItemList> FloorPrize(Session s, uint floor)
    {
        string[] row = FloorRow(floor);
        return Prize(s, Account.U(row[2]), Account.U(row[3]), Account.U(row[9]), "HerosRoadRewards");
    }

    /// <summary>
    /// The result of the floor's battle started last: a win pays the floor, makes the next floor the current one (the
    /// last floor stays) and raises the highest floor won; a loss gives nothing.
    /// </summary>
    static void FloorResult(Session s, uint result)
    {
        Account a = s.account;
        uint floor = a.FightFloor;
        if (floor == 0)
            return;
        a.FightFloor = 0;
        HeroLoadResult answer = new HeroLoadResult { Result = result, Items = new List<ItemList>() };
        if (result == 1)
        {
            answer.Items = FloorPrize(s, floor);
            a.Road.MaxFloor = Math.Max(a.Road.MaxFloor, floor);
            if (FloorRow(floor + 1) != null)
                a.Road.CurFloor = floor + 1;
            Send(s, MsgId.ID_HeroLoad, HeroLoad.SerializeToBytes(a.Road));
            TaskProgress(s, 8, 1);
        }
        Send(s, MsgId.ID_HeroLoadResult, HeroLoadResult.SerializeToBytes(answer));
    }

    /// <summary>
    /// A sweep of the floors won before, from the current one to the highest (else nothing): it runs (state 1) for
    /// ROAD_SWEEP_FLOOR seconds a floor, then is over (state 2), which the account's client is told if it is online.
    /// </summary>
    void SweepRoad(Session s)
    {
        Account a = s.account;
        HeroLoad road = a.Road;
        if (road.State != 0 || road.CurFloor > road.MaxFloor)
            return;
        road.State = 1;
        road.CleanStart = road.CurFloor;
        road.CleanOver = road.MaxFloor;
        road.CleanTime = Now() + (road.MaxFloor - road.CurFloor + 1) * ROAD_SWEEP_FLOOR;
        Send(s, MsgId.ID_HeroLoad, HeroLoad.SerializeToBytes(road));
        System.Threading.Tasks.Task.Delay((int)(road.CleanTime - Now()) * 1000).ContinueWith(_ =>
        {
            lock (accounts)
            {
                road.State = 2;
                Session o = Online(a.Accid);
                if (o != null)
                    Send(o, MsgId.ID_HeroLoad, HeroLoad.SerializeToBytes(road));
            }
        });
    }

    /// <summary>
    /// The prize of a sweep over (state 2): each floor swept pays as if won; the floor after the last one swept is then
    /// the current one.
    /// </summary>
    static void SweepPrize(Session s)
    {
        HeroLoad road = s.account.Road;
        if (road.State != 2)
            return;
        List<ItemList> items = new List<ItemList>();
        for (uint f = road.CleanStart; f <= road.CleanOver; f++)
            items.AddRange(FloorPrize(s, f));
        TaskProgress(s, 20, road.CleanOver - road.CleanStart + 1);
        road.CurFloor = FloorRow(road.CleanOver + 1) != null ? road.CleanOver + 1 : road.CleanOver;
        road.State = road.CleanStart = road.CleanOver = road.CleanTime = 0;
        Send(s, MsgId.ID_HeroLoad, HeroLoad.SerializeToBytes(road));
        Send(s, MsgId.ID_CleanHeroLoadPrize, CleanHeroLoadPrize.SerializeToBytes(new CleanHeroLoadPrize { Items = items }));
    }

    /// <summary>
    /// The road back to its first floor, once (HeroLoad.Reset 1), when no sweep is on; the floors won stay won, to sweep.
    /// </summary>
    static void ResetRoad(Session s)
    {
        HeroLoad road = s.account.Road;
        if (road.State != 0 || road.Reset != 1)
            return;
        road.Reset = 0;
        road.CurFloor = Account.U(Account.Table("HerosRoad")[0][0]);
        Send(s, MsgId.ID_HeroLoad, HeroLoad.SerializeToBytes(road));
    }

    static string[] CityRow(uint city)
    {
        return Account.Table("City").First(r => Account.U(r[0]) == city);
    }

    /// <summary>
    /// The city held by an account, or null.
    /// </summary>
    City OwnCity(Account a)
    {
        return Cities().FirstOrDefault(c => c.Owner.Id == a.Accid);
    }

    List<City> Cities()
    {
        return cities ?? (cities = Account.Table("City").Select(r => new City { _Id = "", Id = Account.U(r[0]), CityId = Account.U(r[0]), CityType = Account.U(r[2]), Owner = new PlayerCity { Name = "" } }).ToList());
    }

    /// <summary>
    /// The silver a city held has produced since it was taken or its produce collected (ProTime).
    /// </summary>
    static uint Produced(City c)
    {
        string[] row = CityRow(c.CityId);
        return c.Owner.Id == 0 ? 0 : Math.Min(Account.U(row[6]), (Now() - c.ProTime) / CITY_PRODUCE * Account.U(row[5]));
    }

    /// <summary>
    /// The city screen's data: the city held (an empty one if none), the cities shown (CITIES_SHOWN drawn at the first
    /// visit and at each refresh), with their produce, and the next free refresh.
    /// </summary>
    void SendCities(Session s)
    {
        Account a = s.account;
        if (a.CitiesShown == null)
            a.CitiesShown = Cities().OrderBy(c => random.Next()).Take(CITIES_SHOWN).Select(c => c.Id).ToList();
        foreach (City c in Cities())
            c.Produce = Produced(c);
        City own = OwnCity(a) ?? new City { _Id = "", Owner = new PlayerCity { Name = "" } };
        Send(s, MsgId.ID_MyCityData, MyCityData.SerializeToBytes(new MyCityData { OwnCity = own, ShowCity = Cities().Where(c => a.CitiesShown.Contains(c.Id)).ToList(), Time = a.CityTime }));
    }

    /// <summary>
    /// Other cities shown: free once the refresh's time has come, else for CITY_FRESH_GOLD; the next free one is
    /// CITY_FRESH_WAIT later.
    /// </summary>
    void FreshCities(Session s)
    {
        Account a = s.account;
        if (Now() < a.CityTime && !Take(s, GOLD, CITY_FRESH_GOLD))
        {
            Tip(s, TIP_NO_GOLD);
            return;
        }
        a.CitiesShown = null;
        a.CityTime = Now() + CITY_FRESH_WAIT;
        SendCities(s);
    }

    /// <summary>
    /// An attack on a city shown, which takes its orders (City column 7 of CITY_ORDER): result 1 when the player holds
    /// a city, 2 when another player's attack on it is on, 3 when the orders are short, 4 for a city not shown; else the
    /// battle is on (0) against its lord's team, or with no lord against its guards (CityMap, which the client picks).
    /// </summary>
    AttackCity Attack(Session s, uint city)
    {
        Account a = s.account;
        City c = Cities().FirstOrDefault(x => x.Id == city);
        AttackCity answer = new AttackCity { Id = city, Owner = new FightData() };
        if (OwnCity(a) != null)
            answer.Result = 1;
        else if (c == null || a.CitiesShown == null || !a.CitiesShown.Contains(city))
            answer.Result = 4;
        else if (c.State == 1 && accounts.Values.Any(o => o != a && o.FightCity == city))
            answer.Result = 2;
        else if (!Take(s, CITY_ORDER, Account.U(CityRow(c.CityId)[7])))
            answer.Result = 3;
        else
        {
            c.State = 1;
            c.Attacktime = Now();
            a.FightCity = city;
            Account lord = accounts.Values.FirstOrDefault(o => o.Accid == c.Owner.Id);
            if (lord != null)
                answer.Owner = TeamOf(lord);
            TaskProgress(s, 6, 1);
            LivenessProgress(s, 7, 1);
        }
        return answer;
    }

    /// <summary>
    /// The result of the city attack started last: a win pays its silver (City column 5) and lets the player occupy it
    /// (EnterCity, which the occupy view sends after the battle); the city is then no longer attacked.
    /// </summary>
    void AttackResult(Session s, uint result)
    {
        Account a = s.account;
        City c = Cities().FirstOrDefault(x => x.Id == a.FightCity);
        if (c == null)
            return;
        a.FightCity = 0;
        c.State = 0;
        AttackCityResult answer = new AttackCityResult { Result = result };
        if (result == 1)
        {
            a.CityWon = c.Id;
            answer.Silver = Account.U(CityRow(c.CityId)[5]);
            Give(s, SILVER, answer.Silver);
            TaskProgress(s, 18, 1);
        }
        Send(s, MsgId.ID_AttackCityResult, AttackCityResult.SerializeToBytes(answer));
    }

    /// <summary>
    /// The player becomes the lord of a city won (EnterCity 1): the lord before loses it, and is told if online.
    /// </summary>
    void Occupy(Session s, uint city)
    {
        Account a = s.account;
        City c = Cities().First(x => x.Id == city);
        Session lord = Online(c.Owner.Id);
        c.Owner = new PlayerCity { Id = a.Accid, Name = a.Player.Nickname, Lv = a.Player.Lv, Camp = a.Player.Faction, Time = Now(), FightScore = Fight(a) };
        c.ProTime = Now();
        if (lord != null && lord != s)
            SendCities(lord);
    }

    /// <summary>
    /// The boss screen: a boss's end not told yet (with its rewards), then the boss alive (its HP and the damage ranks) or,
    /// while it is dead, its killer and top ten; the first boss (BossData's first row) comes at the first visit, the next
    /// BOSS_BACK seconds after one is killed.
    /// </summary>
    void EnterBoss(Session s)
    {
        Account a = s.account;
        a.AtBoss = true;
        if (a.BossEnd != null)
        {
            Send(s, MsgId.ID_BossFinish, BossFinish.SerializeToBytes(a.BossEnd));
            a.BossEnd = null;
        }
        List<string[]> rows = Account.Table("BossData");
        if (boss == null && (bossKilled == null || Now() >= bossKillTime + BOSS_BACK))
        {
            string[] row = bossKilled == null ? rows[0] : rows[(rows.FindIndex(r => Account.U(r[0]) == bossKilled.BossId) + 1) % rows.Count];
            boss = new BossData { Id = Account.U(row[0]), Con = Account.U(row[7]), Rank = new List<PlayerBoss>() };
        }
        if (boss != null)
            Send(s, MsgId.ID_BossData, BossData.SerializeToBytes(boss));
        else
            Send(s, MsgId.ID_RankBoss, RankBoss.SerializeToBytes(bossKilled));
    }

    /// <summary>
    /// A fight with the boss: 1 while the player waits to fight again (PlayerData.ReliveTime), 2 with no boss alive; else
    /// the battle is on (0).
    /// </summary>
    uint FightBoss(Session s)
    {
        if (s.account.Player.ReliveTime > Now())
            return 1;
        if (boss == null)
            return 2;
        s.account.FightBoss = true;
        TaskProgress(s, 12, 1);
        LivenessProgress(s, 16, 1);
        return 0;
    }

    /// <summary>
    /// The result of the boss fight started last: its damage (at most the HP left) lowers the boss's HP and adds to the
    /// player's rank, pays BOSS_SILVER's share in silver and makes the player wait BOSS_WAIT; every player at the boss is
    /// told the HP and the player's damage (BossChange). The blow that kills it ends it for all (BossEnd).
    /// </summary>
    void BossResult(Session s, uint damage)
    {
        Account a = s.account;
        if (!a.FightBoss)
            return;
        a.FightBoss = false;
        a.Player.ReliveTime = Now() + BOSS_WAIT;
        SendChange(s, PlayerChange.ReliveTimeFieldID);
        damage = boss == null ? 0 : (uint)Math.Min(damage, boss.Con);
        Give(s, SILVER, damage / BOSS_SILVER);
        Send(s, MsgId.ID_BossFightResult, BossFightResult.SerializeToBytes(new BossFightResult { Result = 1, Damage = damage }));
        if (boss == null)
            return;
        PlayerBoss me = boss.Rank.FirstOrDefault(r => r.PlayerId == a.Accid);
        if (me == null)
            boss.Rank.Add(me = new PlayerBoss { PlayerId = a.Accid, Name = a.Player.Nickname, Head = a.Player.HeadIcon, Lv = a.Player.Lv });
        me.Damage += damage;
        boss.Con -= damage;
        uint slot = 1;
        foreach (PlayerBoss r in boss.Rank.OrderByDescending(r => r.Damage))
            r.Slot = slot++;
        TaskProgress(s, 13, damage);
        foreach (Session o in sessions.Where(o => o.account.AtBoss || o.account.FightBoss || o == s).ToList())
            Send(o, MsgId.ID_BossChange, BossChange.SerializeToBytes(new BossChange { Con = boss.Con, Change = me }));
        if (boss.Con == 0)
            BossEnd(me);
    }

    /// <summary>
    /// The boss killed: each player who fought it gets its rank's rewards (BossRewards: 1 the first, 2 the first ten, 3
    /// the others), told at once if online, else at the next visit.
    /// </summary>
    void BossEnd(PlayerBoss killer)
    {
        List<PlayerBoss> rank = boss.Rank.OrderByDescending(r => r.Damage).ToList();
        bossKilled = new RankBoss { _Id = "", Kill = killer, Ten = rank.Take(10).ToList(), BossId = boss.Id };
        bossKillTime = Now();
        boss = null;
        List<string[]> rewards = Account.Table("BossRewards");
        for (int i = 0; i < rank.Count; i++)
        {
            Account a = accounts.Values.First(x => x.Accid == rank[i].PlayerId);
            rank[i].Slot = (uint)i + 1;
            a.BossEnd = new BossFinish { Damage = rank[i].Damage, Slot = rank[i].Slot, Items = Rewards(a, Account.U(rewards[i == 0 ? 0 : i < 10 ? 1 : 2][1]), 1, REWARD_TABLES) };
            Session o = Online(a.Accid);
            Give(o ?? new Session { account = a, stream = Stream.Null }, a.BossEnd.Items);
            if (o != null)
            {
                Send(o, MsgId.ID_BossFinish, BossFinish.SerializeToBytes(a.BossEnd));
                a.BossEnd = null;
            }
        }
    }

    static string[] PointRow(uint point)
    {
        return Account.Table("ExpeditionPos").First(r => Account.U(r[0]) == point);
    }

    static BloodPool PoolOf(Account a, uint slot)
    {
        return a.Pools.Pool.FirstOrDefault(p => p.Slot == slot);
    }

    /// <summary>
    /// Called by SendPlayer: the expedition's sections reached (at first the ExpeditionSection table's first) and its
    /// healing pools (ExpeditionCureSlotOpen; a slot that costs nothing is open), which the client reads before its screen.
    /// </summary>
    static void SendExpedition(Session s, Account a)
    {
        if (a.Expedition == null)
        {
            a.Expedition = new ExSections { Sections = Account.Table("ExpeditionSection").Take(1).Select(r => new ExSection { _Id = "", PlayerId = a.Accid, SectionId = Account.U(r[0]), Points = new List<uint>() }).ToList() };
            a.Pools = new BloodPools { Pool = Account.Table("ExpeditionCureSlotOpen").Select(r => new BloodPool { _Id = "", PlayerId = a.Accid, Slot = Account.U(r[0]), State = r[2] == "0" ? 1u : 0 }).ToList() };
        }
        Send(s, MsgId.ID_ExSections, ExSections.SerializeToBytes(a.Expedition));
        Send(s, MsgId.ID_BloodPools, BloodPools.SerializeToBytes(a.Pools));
    }

    /// <summary>
    /// A hero's life (a fraction of its whole, Hero.CurLife) raised by an amount, to at most its whole.
    /// </summary>
    static void Heal(Session s, Hero h, float life)
    {
        h.CurLife = Math.Max(0, Math.Min(1, h.CurLife + life));
        SendHero(s, h, Hero.CurLifeFieldID);
    }

    /// <summary>
    /// A run of a section reached: it starts at the section's start point (UIConstValue.ExStartSection, the section's
    /// point of type 0), with no point passed yet.
    /// </summary>
    static void EnterMap(Session s, uint section)
    {
        Account a = s.account;
        ExSection se = a.Expedition.Sections.FirstOrDefault(x => x.SectionId == section);
        string[] start = Account.Table("ExpeditionPos").FirstOrDefault(r => Account.U(r[2]) == section && r[3] == "0");
        if (se == null || start == null)
            return;
        a.MapSection = section;
        a.MapPoint = Account.U(start[0]);
        a.NextPoint = 0;
        se.Points = new List<uint>();
        Send(s, MsgId.ID_ExSection, ExSection.SerializeToBytes(se));
        Send(s, MsgId.ID_EnterMap, Msg.EnterMap.SerializeToBytes(new EnterMap { Id = section }));
    }

    /// <summary>
    /// A step forward from the point reached, for STEP_POWER: the first of its routes (ExpeditionPos columns 5–20, four of
    /// route, condition, value, text) whose condition holds, or its last: condition 0 always, 1 the player's level at least
    /// the value, 2 at least the value of the team's heroes alive. The answer names the point and its route's number.
    /// </summary>
    static void GoForward(Session s)
    {
        Account a = s.account;
        if (a.MapSection == 0 || a.NextPoint != 0 || !Take(s, POWER, STEP_POWER))
            return;
        string[] row = PointRow(a.MapPoint);
        int alive = a.Team.Team.Count(t => a.Heroes.Hero.Any(h => h.Cid == t.HeroId && h.CurLife > 0));
        List<string[]> routes = Enumerable.Range(0, 4).Select(i => row.Skip(5 + 4 * i).Take(4).ToArray()).Where(r => r[0] != "" && r[0] != "0").ToList();
        if (routes.Count == 0)
            return;
        int n = routes.FindIndex(r => r[1] == "0" || r[1] == "1" && a.Player.Lv >= Account.U(r[2]) || r[1] == "2" && alive >= Account.U(r[2]));
        n = n < 0 ? routes.Count - 1 : n;
        a.NextPoint = Account.U(routes[n][0]);
        Send(s, MsgId.ID_GoForward, Msg.GoForward.SerializeToBytes(new GoForward { Id = a.NextPoint, Num = (uint)n + 1 }));
    }

    /// <summary>
    /// The point gone forward to: a battle (type 2) or the section's boss (3) starts a battle with its monsters; the
    /// other points happen at once (PassPoint).
    /// </summary>
    static void AttackPoint(Session s)
    {
        Account a = s.account;
        if (a.NextPoint == 0)
            return;
        string[] row = PointRow(a.NextPoint);
        if (row[3] == "2" || row[3] == "3")
        {
            a.FightPoint = a.NextPoint;
            Send(s, MsgId.ID_AttackPoint, Msg.AttackPoint.SerializeToBytes(new AttackPoint { Point = a.NextPoint }));
            return;
        }
        List<ItemList> items = new List<ItemList>();
        uint value = Account.U(row[4]);
        foreach (Hero h in a.Team.Team.Where(t => t.HeroId != 0).Select(t => a.Heroes.Hero.First(x => x.Cid == t.HeroId)))
            if (row[3] == "5" || row[3] == "6")
                Heal(s, h, (row[3] == "5" ? -1 : 1) * value / 100f);
        if (row[3] == "4")
            items = PointPrize(s, row);
        PassPoint(s, new AttackPointResult { Result = 1, Section = a.MapSection, Point = a.NextPoint, Items = items, Blood = new List<HeroBlood>() });
    }

    /// <summary>
    /// What a point gives (given here): its fixed rewards (ExpeditionPos column 24) and one of its drops (column 25).
    /// </summary>
    static List<ItemList> PointPrize(Session s, string[] row)
    {
        return Prize(s, Account.U(row[24]), Account.U(row[25]), 1, REWARD_TABLES);
    }

    /// <summary>
    /// The result of the point's battle started last: the team's heroes keep the life they ended with (HeroBlood, a
    /// fraction); a win pays the point and passes it, a loss does not (the run ends on the client).
    /// </summary>
    static void PointResult(Session s, AttackPointResult req)
    {
        Account a = s.account;
        if (a.FightPoint == 0)
            return;
        foreach (HeroBlood b in req.Blood)
        {
            Hero h = a.Heroes.Hero.FirstOrDefault(x => x.Cid == b.Id);
            if (h != null)
                Heal(s, h, b.Cur - h.CurLife);
        }
        AttackPointResult answer = new AttackPointResult { Result = req.Result, Section = a.MapSection, Point = a.FightPoint, Items = new List<ItemList>(), Blood = req.Blood };
        a.FightPoint = 0;
        if (req.Result == 1)
        {
            answer.Items = PointPrize(s, PointRow(answer.Point));
            PassPoint(s, answer);
        }
        else
        {
            a.NextPoint = 0;
            Send(s, MsgId.ID_AttackPointResult, AttackPointResult.SerializeToBytes(answer));
        }
    }

    /// <summary>
    /// The point gone forward to is passed: it is the point reached and joins the section's points; the section's boss
    /// beaten as often as its value (column 4) opens the next section (ExpeditionSection column 3).
    /// </summary>
    static void PassPoint(Session s, AttackPointResult answer)
    {
        Account a = s.account;
        string[] row = PointRow(answer.Point);
        ExSection se = a.Expedition.Sections.First(x => x.SectionId == a.MapSection);
        a.MapPoint = answer.Point;
        a.NextPoint = 0;
        se.Points.Add(answer.Point);
        if (row[3] == "3" && ++se.BossNum == Account.U(row[4]))
        {
            uint next = Account.U(Account.Table("ExpeditionSection").First(r => Account.U(r[0]) == se.SectionId)[3]);
            if (next != 0 && !a.Expedition.Sections.Any(x => x.SectionId == next))
            {
                ExSection ns = new ExSection { _Id = "", PlayerId = a.Accid, SectionId = next, Points = new List<uint>() };
                a.Expedition.Sections.Add(ns);
                Send(s, MsgId.ID_ExSection, ExSection.SerializeToBytes(ns));
            }
        }
        Send(s, MsgId.ID_ExSection, ExSection.SerializeToBytes(se));
        Send(s, MsgId.ID_AttackPointResult, AttackPointResult.SerializeToBytes(answer));
    }
}
