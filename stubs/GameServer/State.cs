// Player state of the gate/game server stand-in: one Account per login, its player seeded from the config tables
// (Resources/Config, read with the game's ToolCSV.ReadTXT); a missing table gives an empty part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;
using UnityEngine;

public partial class Account
{
    const int START_HEROES = 3;
    /// <summary>
    /// The level of a newly created player (the server's command line sets it) and its VIP level (0; only a test's own call sets it).
    /// </summary>
    public static uint NewLevel = 1, NewVip = 0;
    public string Password;
    public uint Accid;
    public PlayerData Player;
    public HeroData Heroes;
    public HeroTeam Team;
    public ItemData Items;
    public DungeonData Dungeon;
    public EmailData Mail;
    public Runes Runes;
    public TaskData Tasks;
    public HeroLoad Road;
    public ActControls Acts;
    public Friends Friends;
    public ActivityInfo Activity;
    public Liveness Liveness;

    internal static List<string[]> Table(string name)
    {
        string path = Path.Combine(StandIn.ResourcesPath, "Config", name + ".txt");
        return File.Exists(path) ? ToolCSV.ReadTXT(File.ReadAllText(path)) : new List<string[]>();
    }

    internal static uint U(string cell)
    {
        return uint.Parse(cell);
    }

    /// <summary>
    /// The hero with its fight score as the game reckons it: UIMethod.Power at its level, by the tables in ConfigsData.
    /// </summary>
    internal static Hero Scored(Hero h)
    {
        h.FightCapability = (uint)UIMethod.Power(h.Lv, h.ActorId);
        return h;
    }

    /// <summary>
    /// A player of NewLevel and NewVip: the first row of the first hero types (Hero column 6) in the open team slots and formation
    /// cells (TeamSlotOpenLv, Formation; each slot with the first equipment of each EquiptmentType and a gem slot per
    /// gem type), the first consumable and equipment, the first chapter, a welcome mail, the runes no section opens,
    /// the first tasks, the first floor of the heroes' road (with its reset), the open-service prizes not yet won (LimitedLvUp, CtsConsume,
    /// LoopPay, DayGoldNum; the cornucopia horns), each Liveness task at 0, the open-service schedule (Schedule); no friends yet;
    /// what the hero screens start with (SeedHeroes).
    /// </summary>
    public void Create(string name, uint faction)
    {
        uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        List<string[]> exp = Table("ExpLv");
        Player = new PlayerData { Accid = Accid, PlayerId = Accid, Nickname = name, Faction = faction, Lv = NewLevel, SilverLv = 1, Silver = 10000, Gold = 100,
            Power = exp.Where(r => U(r[0]) == NewLevel).Select(r => U(r[3])).DefaultIfEmpty(60u).First(), Vip = new VipInfo { PlayerId = Accid, Lv = NewVip }, RegTime = now };

        Heroes = new HeroData { Hero = Table("Hero").GroupBy(r => r[6]).Take(START_HEROES).Select((g, i) => Scored(new Hero { PlayerId = Accid, Cid = (uint)i + 1, ActorId = U(g.First()[0]), Lv = 1, Quality = U(g.First()[7]), CurLife = 1 })).ToList() };
        List<string[]> slots = Table("TeamSlotOpenLv");
        if (slots.Count == 0)
            slots = Heroes.Hero.Select(h => new[] { h.Cid.ToString(), "1" }).ToList();
        List<string[]> cells = Table("Formation");
        if (cells.Count == 0)
            cells = slots;
        List<string[]> equipts = Table("Equipt");
        List<uint> gemTypes = Table("Jewel").Select(r => U(r[5])).Distinct().ToList();
        List<uint> placed = new List<uint>();
        Team = new HeroTeam { PlayerId = Accid, Team = new List<TeamData>() };
        foreach (string[] r in slots)
        {
            bool open = U(r[1]) <= Player.Lv;
            uint cid = open && placed.Count < Heroes.Hero.Count ? Heroes.Hero[placed.Count].Cid : 0;
            Team.Team.Add(new TeamData { Slot = U(r[0]), Lock = open ? 1u : 0, HeroId = cid, Leader = cid == 1 ? 1u : 0,
                Eq = Enum.GetValues(typeof(EquiptmentType)).Cast<EquiptmentType>().Select(t => new EqSlot { Slot = (uint)t, Eq = new Equiptment { Id = equipts.Where(e => U(e[4]) == (uint)t).Select(e => U(e[0])).FirstOrDefault(), Lv = 1 } }).ToList(),
                Jewel = new Jewel { Slots = gemTypes.Select(g => new JewelSlot { Slot = g }).ToList(), Property = new Property() } });
            if (cid != 0)
                placed.Add(cid);
        }
        Team.Formation = new Formation { Id = 1, Slot = cells.Select((r, i) => new FormatSlot { Slot = U(r[0]), Id = U(r[1]) <= Player.Lv && i < placed.Count ? placed[i] : 0, Value = new List<Msg.SlotProperty>() }).ToList() };

        Items = new ItemData { Items = new List<Item>() };
        foreach (string[] r in new[] { "Consume", "Equipt" }.SelectMany(t => Table(t).Take(1)))
            Items.Items.Add(new Item { PlayerId = Accid, NetId = (uint)Items.Items.Count + 1, ItemId = U(r[0]), Num = 1 });

        Dungeon = new DungeonData { Chapters = Table("FB_Chapter").Take(1).Select(r => new Chapter { PlayerId = Accid, ChapterId = U(r[0]), State = 2 }).ToList(), Sections = new List<Section>() };
        Mail = new EmailData { Emails = new List<Email> { new Email { EmailId = 1, Rid = Accid, Name = "系统", Title = "欢迎", Content = name + "，欢迎来到游戏！", Createtime = now, Items = new List<ItemList>(), Value = new List<string>() } } };
        CreateSocial(now);

        Runes = new Runes { PlayerId = Accid, Rune = new List<Rune>(), Openrune = LevelRunes(Player.Lv).ToList() };

        Tasks = new TaskData { Tasks = FirstTasks().ToList() };

        Road = new HeroLoad { PlayerId = Accid, CurFloor = Table("HerosRoad").Select(r => U(r[0])).FirstOrDefault(), Reset = 1 };
        Acts = Schedule(now);
        Liveness = new Liveness { PlayerId = Accid, Data = Table("Liveness").Select(r => new LivenessData { Id = U(r[0]) }).ToList() };
        Friends = new Friends { PlayerId = Accid, Myfriends = new List<Friend>(), Reqfriends = new List<Friend>(), Banfriends = new List<Friend>() };
        Activity = new ActivityInfo { PlayerId = Accid, LvPrize = Table("LimitedLvUp").Select(r => new LvTime { Id = U(r[0]) }).ToList(),
            SerialPrize = Table("CtsConsume").Select(r => new SerialCon { Id = U(r[0]) }).ToList(), LoopPrize = Table("LoopPay").Select(r => new LoopPrize { Cn = U(r[0]), NextRmb = U(r[1]) }).ToList(),
            TimeRmb = Table("DayGoldNum").Select(r => new SerialCon { Id = U(r[0]) }).ToList(), CollectNum = (uint)Table("Cornucopia").Count };
        SeedHeroes();
        SeedBattle();
    }

    /// <summary>
    /// The first task of each chain of Task and HeroGrowUpTask (a row no other names as its next, column 15) that the
    /// player's level allows (column 5).
    /// </summary>
    internal IEnumerable<Task> FirstTasks()
    {
        List<string[]> tasks = Table("Task").Concat(Table("HeroGrowUpTask")).ToList();
        HashSet<uint> later = new HashSet<uint>(tasks.Select(r => U(r[15])));
        return tasks.Where(r => U(r[5]) <= Player.Lv && !later.Contains(U(r[0]))).Select(r => new Task { PlayerId = Accid, TaskId = U(r[0]), Type = U(r[3]) });
    }
}
