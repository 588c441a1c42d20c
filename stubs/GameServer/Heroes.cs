// Answers of the server stand-in for the hero and team screens: heroes, items they use, compound, formation, equipment, runes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;

public partial class GameServer
{
    /// <summary>
    /// The exp one formation slot upgrade (SlotUp) adds; a critical upgrade, one in ten, adds three times as much.
    /// </summary>
    const uint SLOT_UP_EXP = 10;

    bool AnswerHeroes(Session s, MsgId id, Stream body)
    {
        switch (id)
        {
            case MsgId.ID_UseItem: Use(s, UseItem.Deserialize(body)); break;
            case MsgId.ID_QuickUseItem: QuickUse(s, QuickUseItem.Deserialize(body)); break;
            case MsgId.ID_SaleItem: Sell(s, SaleItem.Deserialize(body)); break;
            case MsgId.ID_CompoundItem: Compound(s, CompoundItem.Deserialize(body)); break;
            case MsgId.ID_HeroAdvance: Advance(s, HeroAdvance.Deserialize(body).Netid); break;
            case MsgId.ID_EquiptJewel: Inlay(s, EquiptJewel.Deserialize(body)); break;
            case MsgId.ID_CancelJewel: Uninlay(s, CancelJewel.Deserialize(body)); break;
            case MsgId.ID_HeroFight: Fight(s, HeroFight.Deserialize(body)); break;
            case MsgId.ID_CancelFight: Rest(s, CancelFight.Deserialize(body).Slot); break;
            case MsgId.ID_HeroLeader: Lead(s, HeroLeader.Deserialize(body).Slot); break;
            case MsgId.ID_SetAllFormation: Arrange(s, SetAllFormation.Deserialize(body).Format); break;
            case MsgId.ID_SlotUp: UpgradeCell(s, SlotUp.Deserialize(body)); break;
            case MsgId.ID_EquiptIntensify: Strengthen(s, EquiptIntensify.Deserialize(body)); break;
            case MsgId.ID_OpenSlotRefine: OpenRefine(s, OpenSlotRefine.Deserialize(body)); break;
            case MsgId.ID_SlotRefine: Refine(s, SlotRefine.Deserialize(body)); break;
            case MsgId.ID_UpEquipt: Evolve(s, UpEquipt.Deserialize(body)); break;
            case MsgId.ID_Rune: PlaceRune(s, Rune.Deserialize(body)); break;
            default: return false;
        }
        return true;
    }

    static uint N(string cell)
    {
        uint n;
        return uint.TryParse(cell, out n) ? n : 0;
    }

    static Item Stack(Account a, uint netId)
    {
        return a.Items.Items.FirstOrDefault(i => i.NetId == netId);
    }

    static Hero HeroOf(Account a, uint cid)
    {
        return a.Heroes.Hero.FirstOrDefault(h => h.Cid == cid);
    }

    static TeamData SlotOf(Account a, uint slot)
    {
        return a.Team.Team.FirstOrDefault(t => t.Slot == slot);
    }

    /// <summary>
    /// Takes a price of several currencies and items when the account holds all of it; false, and nothing taken, otherwise.
    /// </summary>
    static bool Pay(Session s, params (uint id, uint num)[] price)
    {
        var sums = price.Where(p => p.id != 0 && p.num != 0).GroupBy(p => p.id).Select(g => (id: g.Key, num: (uint)g.Sum(p => (long)p.num))).ToList();
        if (sums.Any(p => Count(s.account, p.id) < p.num))
            return false;
        foreach (var p in sums)
            Take(s, p.id, p.num);
        return true;
    }

    static void SendSlot(Session s, TeamData t, int field)
    {
        Send(s, MsgId.ID_TeamData, Only(TeamData.SerializeToBytes(t), TeamData.SlotFieldID, field));
    }

    /// <summary>
    /// Using an item gives Value (column 6) times num of the VirtualItem its Sstype (column 5) names; hero exp goes to the
    /// target hero, or with no target to the formation's heroes. Items whose Sstype is no VirtualItem are not used.
    /// </summary>
    static void Use(Session s, UseItem req)
    {
        Account a = s.account;
        Item it = Stack(a, req.Id);
        string[] row = it == null ? null : ItemRow(it.ItemId);
        uint what = row == null ? 0 : N(row[5]);
        Hero target = HeroOf(a, req.Target);
        if (req.Num == 0 || Account.Table("VirtualItem").All(r => Account.U(r[0]) != what) || req.Target != 0 && (what != HERO_EXP || target == null))
            return;
        if (!Pay(s, (it.ItemId, req.Num)))
            return;
        if (target != null)
            AddHeroExp(s, target, N(row[6]) * req.Num);
        else
            Give(s, what, N(row[6]) * req.Num);
    }

    /// <summary>
    /// UIHeroLvUp's quick use: the exp items (by item id) used up at once on one hero.
    /// </summary>
    static void QuickUse(Session s, QuickUseItem req)
    {
        Hero h = HeroOf(s.account, req.Id);
        string[][] rows = req.Items.Select(i => ItemRow(i.Id)).ToArray();
        if (h == null || req.Items.Count == 0 || rows.Any(r => r == null || N(r[5]) != HERO_EXP) || !Pay(s, req.Items.Select(i => (i.Id, i.Num)).ToArray()))
            return;
        AddHeroExp(s, h, (uint)req.Items.Select((i, n) => (long)i.Num * N(rows[n][6])).Sum());
    }

    /// <summary>
    /// Silver by the item's SalePrice (column 11) times num.
    /// </summary>
    static void Sell(Session s, SaleItem req)
    {
        Item it = Stack(s.account, req.Id);
        if (it == null || req.Num == 0 || !Pay(s, (it.ItemId, req.Num)))
            return;
        Give(s, SILVER, N(ItemRow(it.ItemId)[11]) * req.Num);
    }

    /// <summary>
    /// num times: composeValue pieces and composeMoney silver of the item's table (Stype 2 material, 3 debris, 4 soul stone,
    /// 5 gem) make what compose names: a CompoundReward group, or for soul stones the hero of that id, refused while a hero of
    /// its type (the stone's Sstype) is owned.
    /// </summary>
    static void Compound(Session s, CompoundItem req)
    {
        Account a = s.account;
        Item it = Stack(a, req.Id);
        string[] row = it == null ? null : ItemRow(it.ItemId);
        int col = row == null ? 0 : new Dictionary<uint, int> { { 2, 16 }, { 3, 13 }, { 4, 13 }, { 5, 26 } }.GetValueOrDefault(N(row[4]));
        uint made = col == 0 ? 0 : N(row[col + 2]);
        bool hero = col != 0 && N(row[4]) == 4;
        List<ItemList> rewards = Rewards(a, made, 1, "CompoundReward");
        if (made == 0 || req.Num == 0 || N(row[col]) == 0 || (hero ? a.Heroes.Hero.Any(h => Account.Table("Hero").First(r => Account.U(r[0]) == h.ActorId)[6] == row[5]) || req.Num > 1 : rewards.Count == 0))
            return;
        if (!Pay(s, (it.ItemId, N(row[col]) * req.Num), (SILVER, N(row[col + 1]) * req.Num)))
            return;
        if (hero)
        {
            AddHero(s, made);
            Finish(s, GUIDE_SUMMON);
        }
        else
            foreach (ItemList r in rewards)
                Give(s, r.Id, r.Num * req.Num);
    }

    /// <summary>
    /// The hero becomes the Hero row of its type with the next quality, once its level reaches advanced_Lv (column 39), for
    /// advanced_money silver (40) and the advanced_items (41–46).
    /// </summary>
    void Advance(Session s, uint cid)
    {
        Hero h = HeroOf(s.account, cid);
        List<string[]> heroes = Account.Table("Hero");
        string[] row = h == null ? null : heroes.First(r => Account.U(r[0]) == h.ActorId);
        string[] next = row == null ? null : heroes.FirstOrDefault(r => r[6] == row[6] && Account.U(r[7]) == h.Quality + 1);
        if (next == null || h.Lv < N(row[39]))
            return;
        if (!Pay(s, (SILVER, N(row[40])), (N(row[41]), N(row[42])), (N(row[43]), N(row[44])), (N(row[45]), N(row[46]))))
            return;
        h.ActorId = Account.U(next[0]);
        h.Quality = Account.U(next[7]);
        SendHero(s, h, Hero.QualityFieldID, Hero.ActorIdFieldID);
        Announce(s.account.Player.Nickname + " 的英雄进阶为 " + next[1]);
    }

    /// <summary>
    /// A gem goes into the awakening slot of its type (Sstype) of a team slot, a gem already there back to the bag.
    /// </summary>
    static void Inlay(Session s, EquiptJewel req)
    {
        TeamData t = SlotOf(s.account, req.SlotId);
        Item it = Stack(s.account, req.JewelId);
        string[] row = it == null ? null : ItemRow(it.ItemId);
        JewelSlot js = t == null || row == null || N(row[4]) != 5 ? null : t.Jewel.Slots.FirstOrDefault(j => j.Slot == N(row[5]));
        if (js == null || !Pay(s, (it.ItemId, 1)))
            return;
        if (js.Id != 0)
            Give(s, js.Id, 1);
        js.Id = it.ItemId;
        SendJewel(s, t);
    }

    static void Uninlay(Session s, CancelJewel req)
    {
        TeamData t = SlotOf(s.account, req.Slot);
        JewelSlot js = t == null ? null : t.Jewel.Slots.FirstOrDefault(j => j.Slot == req.JewelSlot && j.Id != 0);
        if (js == null)
            return;
        Give(s, js.Id, 1);
        js.Id = 0;
        SendJewel(s, t);
    }

    /// <summary>
    /// The slot's property: the sum of its gems' stats (Jewel columns 13–23, Con to Pen).
    /// </summary>
    static void SendJewel(Session s, TeamData t)
    {
        string[] stats = { "Con", "Attack", "Phydef", "Magdef", "Hit", "Rat", "Cri", "Criadd", "Res", "Blo", "Pen" };
        Property p = new Property();
        for (int i = 0; i < stats.Length; i++)
            typeof(Property).GetProperty(stats[i]).SetValue(p, (uint)t.Jewel.Slots.Where(j => j.Id != 0).Sum(j => (long)N(ItemRow(j.Id)[13 + i])));
        t.Jewel.Property = p;
        SendSlot(s, t, TeamData.JewelFieldID);
    }

    /// <summary>
    /// The hero goes into an open team slot: a hero from the bench takes the place (and formation cell) of the slot's hero,
    /// which goes to the bench, or the first free open formation cell; a hero of another team slot swaps with this slot's.
    /// </summary>
    static void Fight(Session s, HeroFight req)
    {
        Account a = s.account;
        Hero h = HeroOf(a, req.Id);
        TeamData t = SlotOf(a, req.Slot), from = h == null ? null : a.Team.Team.FirstOrDefault(x => x.HeroId == h.Cid);
        if (h == null || t == null || t.Lock != 1 || from == t)
            return;
        FormatSlot cell = null;
        if (from != null)
        {
            from.HeroId = t.HeroId;
            SendSlot(s, from, TeamData.HeroIdFieldID);
        }
        else
        {
            Hero old = HeroOf(a, t.HeroId);
            List<uint> open = Account.Table("Formation").Where(r => Account.U(r[1]) <= a.Player.Lv).Select(r => Account.U(r[0])).ToList();
            cell = a.Team.Formation.Slot.FirstOrDefault(f => old != null ? f.Id == old.Cid : f.Id == 0 && open.Contains(f.Slot));
            if (old != null)
            {
                old.Fight = 0;
                SendHero(s, old, Hero.FightFieldID);
            }
            h.Fight = 1;
            SendHero(s, h, Hero.FightFieldID);
        }
        t.HeroId = h.Cid;
        SendSlot(s, t, TeamData.HeroIdFieldID);
        if (cell != null)
        {
            cell.Id = h.Cid;
            Send(s, MsgId.ID_FormatSlot, FormatSlot.SerializeToBytes(cell));
        }
    }

    /// <summary>
    /// The hero of a team slot goes to the bench, off its formation cell (the expedition's lineup); the team keeps one hero
    /// at least, and its leader.
    /// </summary>
    static void Rest(Session s, uint slot)
    {
        Account a = s.account;
        TeamData t = SlotOf(a, slot);
        Hero h = t == null ? null : HeroOf(a, t.HeroId);
        if (h == null || a.Team.Team.Count(x => x.HeroId != 0) < 2)
            return;
        t.HeroId = h.Fight = 0;
        SendSlot(s, t, TeamData.HeroIdFieldID);
        SendHero(s, h, Hero.FightFieldID);
        FormatSlot cell = a.Team.Formation.Slot.FirstOrDefault(f => f.Id == h.Cid);
        if (cell != null)
        {
            cell.Id = 0;
            Send(s, MsgId.ID_FormatSlot, FormatSlot.SerializeToBytes(cell));
        }
        if (t.Leader == 1)
            Lead(s, a.Team.Team.First(x => x.HeroId != 0).Slot);
    }

    static void Lead(Session s, uint slot)
    {
        if (SlotOf(s.account, slot) == null || SlotOf(s.account, slot).HeroId == 0)
            return;
        foreach (TeamData t in s.account.Team.Team.Where(t => t.Leader != (t.Slot == slot ? 1u : 0)))
        {
            t.Leader = t.Slot == slot ? 1u : 0;
            SendSlot(s, t, TeamData.LeaderFieldID);
        }
    }

    /// <summary>
    /// The team's heroes placed anew on the open formation cells (Formation minLv, column 1), each once.
    /// </summary>
    static void Arrange(Session s, List<FormatSlot> format)
    {
        Account a = s.account;
        List<uint> open = Account.Table("Formation").Where(r => Account.U(r[1]) <= a.Player.Lv).Select(r => Account.U(r[0])).ToList();
        List<uint> placed = format.Where(f => f.Id != 0).Select(f => f.Id).ToList();
        List<uint> team = a.Team.Team.Where(t => t.HeroId != 0).Select(t => t.HeroId).ToList();
        if (format.Any(f => f.Id != 0 && !open.Contains(f.Slot) || a.Team.Formation.Slot.All(c => c.Slot != f.Slot)) || placed.Distinct().Count() != placed.Count || placed.Count != team.Count || placed.Except(team).Any())
            return;
        foreach (FormatSlot c in a.Team.Formation.Slot)
            c.Id = format.Where(f => f.Slot == c.Slot).Select(f => f.Id).FirstOrDefault();
        Send(s, MsgId.ID_SetAllFormation, SetAllFormation.SerializeToBytes(new SetAllFormation { Format = a.Team.Formation.Slot }));
    }

    /// <summary>
    /// One upgrade of a stat of a formation cell from the level of OpenLv 28 on, for the price of its level in FormatIntensify
    /// (silver, column 6, or gold, column 7, by Way): SLOT_UP_EXP, and each level's exp (column 5) passed raises it by one.
    /// </summary>
    static void UpgradeCell(Session s, SlotUp req)
    {
        Account a = s.account;
        FormatSlot cell = a.Team.Formation.Slot.FirstOrDefault(f => f.Slot == req.Slot);
        Msg.SlotProperty p = cell == null ? null : cell.Value.FirstOrDefault(v => v.Type == req.Type);
        List<string[]> rows = Account.Table("FormatIntensify");
        Func<uint, string[]> level = lv => rows.FirstOrDefault(r => Account.U(r[0]) == lv);
        if (p == null || level(p.Lv + 1) == null || a.Player.Lv < N(Account.Table("OpenLv").First(r => r[0] == "28")[1]) || req.Way != 1 && req.Way != 2)
            return;
        if (!Pay(s, (req.Way == 1 ? SILVER : GOLD, N(level(p.Lv)[req.Way == 1 ? 6 : 7]))))
            return;
        bool cri = random.Next(10) == 0;
        p.Exp += cri ? 3 * SLOT_UP_EXP : SLOT_UP_EXP;
        while (level(p.Lv + 1) != null && p.Exp >= N(level(p.Lv)[5]))
            p.Exp -= N(level(p.Lv++)[5]);
        Send(s, MsgId.ID_FormatSlot, FormatSlot.SerializeToBytes(cell));
        Send(s, MsgId.ID_SlotUp, SlotUp.SerializeToBytes(new SlotUp { Slot = req.Slot, Type = req.Type, Way = req.Way, Cri = cri ? 1u : 0 }));
    }

    static EqSlot EqOf(Account a, uint slot, uint eqSlot)
    {
        TeamData t = SlotOf(a, slot);
        EqSlot e = t == null ? null : t.Eq.FirstOrDefault(x => x.Slot == eqSlot);
        return e == null || e.Eq.Id == 0 ? null : e;
    }

    /// <summary>
    /// Up to num levels, each below the player's level and from the level of OpenLv 2 on, for the silver EquiptStreng names
    /// for the next level and the item's color (columns 1–5).
    /// </summary>
    static void Strengthen(Session s, EquiptIntensify req)
    {
        Account a = s.account;
        EqSlot e = EqOf(a, req.Slot, req.Eqslot);
        if (e == null || a.Player.Lv < N(Account.Table("OpenLv").First(r => r[0] == "2")[1]))
            return;
        uint color = N(ItemRow(e.Eq.Id)[7]), lv = e.Eq.Lv, cost = 0;
        for (uint n = 0; n < req.Num && lv < a.Player.Lv; n++, lv++)
        {
            string[] row = Account.Table("EquiptStreng").FirstOrDefault(r => Account.U(r[0]) == lv + 1);
            uint price = row == null ? uint.MaxValue : color >= 1 && color <= 5 ? N(row[color]) : 0;
            if (Count(a, SILVER) < cost + price)
                break;
            cost += price;
        }
        if (lv == e.Eq.Lv || !Pay(s, (SILVER, cost)))
            return;
        e.Eq.Lv = lv;
        SendSlot(s, SlotOf(a, req.Slot), TeamData.EqFieldID);
        Finish(s, GUIDE_STRENGTHEN);
    }

    /// <summary>
    /// The refine list of a tier (2 green, 3 blue, 4 purple: Refine1–3) of an item of at least that color.
    /// </summary>
    static List<Refine> Refines(EqSlot e, uint tier)
    {
        if (e == null || tier < 2 || tier > 4 || N(ItemRow(e.Eq.Id)[7]) < tier)
            return null;
        return tier == 2 ? e.Eq.Refine1 : tier == 3 ? e.Eq.Refine2 : e.Eq.Refine3;
    }

    /// <summary>
    /// A refine of a tier: a stat (Type, by the row of Refine_Value among the tier's), one of its ranges (Num) and a value in it.
    /// </summary>
    static Refine NewRefine(uint tier, uint slot)
    {
        List<string[]> rows = Account.Table("Refine_Value").Where(r => Account.U(r[0]) == tier).ToList();
        int type = random.Next(rows.Count);
        uint[][] ranges = rows[type].Skip(2).Take(5).Where(c => c != "").Select(c => c.Trim('[', ']').Split('，').Select(N).ToArray()).ToArray();
        int num = random.Next(ranges.Length);
        return new Refine { Slot = slot, Type = (uint)type + 1, Num = (uint)num + 1, Value = (uint)random.Next((int)ranges[num][0], (int)ranges[num][1] + 1) };
    }

    /// <summary>
    /// The next of the three refine slots of a tier, for Refine_Open's silver by the item's color and the slots open;
    /// Result 1 refused by the rules, 2 too little silver.
    /// </summary>
    static void OpenRefine(Session s, OpenSlotRefine req)
    {
        EqSlot e = EqOf(s.account, req.Slot, req.Eqslot);
        List<Refine> list = Refines(e, req.Color);
        req.Result = list == null || list.Count >= 3 ? 1u : !Pay(s, (SILVER, N(Account.Table("Refine_Open").First(r => r[0] == ItemRow(e.Eq.Id)[7])[1 + list.Count]))) ? 2u : 0;
        if (req.Result == 0)
        {
            list.Add(NewRefine(req.Color, (uint)list.Count + 1));
            SendSlot(s, SlotOf(s.account, req.Slot), TeamData.EqFieldID);
        }
        Send(s, MsgId.ID_OpenSlotRefine, OpenSlotRefine.SerializeToBytes(req));
    }

    /// <summary>
    /// The unlocked refines of a tier drawn anew, for a free refine or Refine_Consume's silver by the tier and the locks
    /// (at most 2 count); Result 1 refused by the rules, 2 too little silver.
    /// </summary>
    static void Refine(Session s, SlotRefine req)
    {
        Account a = s.account;
        List<Refine> list = Refines(EqOf(a, req.Slot, req.Eqslot), req.Color);
        int locks = list == null ? 0 : Math.Min(2, list.Count(r => req.Lock.Contains(r.Slot)));
        req.Result = list == null || list.Count == 0 || locks == list.Count ? 1u : 0;
        if (req.Result == 0 && a.Player.FreeRefine > 0)
        {
            a.Player.FreeRefine--;
            SendChange(s, PlayerChange.FreeRefineFieldID);
        }
        else if (req.Result == 0 && !Pay(s, (SILVER, N(Account.Table("Refine_Consume").First(r => Account.U(r[0]) == req.Color)[1 + locks]))))
            req.Result = 2;
        if (req.Result == 0)
        {
            for (int i = 0; i < list.Count; i++)
                if (!req.Lock.Contains(list[i].Slot))
                    list[i] = NewRefine(req.Color, list[i].Slot);
            SendSlot(s, SlotOf(a, req.Slot), TeamData.EqFieldID);
        }
        Send(s, MsgId.ID_SlotRefine, SlotRefine.SerializeToBytes(req));
    }

    /// <summary>
    /// The equipment becomes its evolveId (Equipt column 27) once its level reaches evolveLv (34), for the evolveItems (28–33).
    /// </summary>
    static void Evolve(Session s, UpEquipt req)
    {
        EqSlot e = EqOf(s.account, req.Tslot, req.Eqslot);
        string[] row = e == null ? null : ItemRow(e.Eq.Id);
        if (row == null || N(row[27]) == 0 || e.Eq.Lv < N(row[34]) || !Pay(s, (N(row[28]), N(row[29])), (N(row[30]), N(row[31])), (N(row[32]), N(row[33]))))
            return;
        e.Eq.Id = N(row[27]);
        SendSlot(s, SlotOf(s.account, req.Tslot), TeamData.EqFieldID);
        Finish(s, GUIDE_EVOLVE);
    }

    /// <summary>
    /// An open rune put into a slot (1 to the highest RuneSkill slot, column 20), in place of the one there; the client shows
    /// the change itself and reads no answer.
    /// </summary>
    static void PlaceRune(Session s, Rune req)
    {
        Runes runes = s.account.Runes;
        if (!runes.Openrune.Contains(req.Id) || req.Slot == 0 || req.Slot > Account.Table("RuneSkill").Max(r => Account.U(r[20])))
            return;
        runes.Rune.RemoveAll(r => r.Slot == req.Slot || r.Id == req.Id);
        runes.Rune.Add(new Rune { Slot = req.Slot, Id = req.Id });
        Finish(s, GUIDE_RUNE);
    }

    /// <summary>
    /// Opens the runes the player's level opens that are not open yet, each with its OpenRune popup.
    /// </summary>
    static void OpenRunes(Session s)
    {
        Runes runes = s.account.Runes;
        foreach (uint id in Account.LevelRunes(s.account.Player.Lv).Except(runes.Openrune).ToList())
        {
            runes.Openrune.Add(id);
            Send(s, MsgId.ID_OpenRune, OpenRune.SerializeToBytes(new OpenRune { Id = id }));
        }
    }
}

public partial class Account
{
    /// <summary>
    /// What the hero and item screens start with, besides the first consumable and equipment: exp books, advance stones and
    /// their pieces, the soul stones of the hero type not in the team, gems of two types and a player exp potion.
    /// </summary>
    static readonly uint[][] START_ITEMS = { new uint[] { 122001, 10 }, new uint[] { 122004, 2 }, new uint[] { 122002, 5 }, new uint[] { 122003, 5 },
        new uint[] { 124003, 10 }, new uint[] { 125001, 4 }, new uint[] { 125002, 2 }, new uint[] { 121003, 1 } };

    /// <summary>
    /// The runes a level opens: RuneSkill rows of that open level or lower (column 2) that no section opens (OpenRune).
    /// </summary>
    internal static IEnumerable<uint> LevelRunes(uint lv)
    {
        HashSet<uint> bySection = new HashSet<uint>(Table("OpenRune").Select(r => U(r[1])));
        return Table("RuneSkill").Where(r => U(r[2]) <= lv && !bySection.Contains(U(r[0]))).Select(r => U(r[0])).Distinct();
    }

    /// <summary>
    /// The START_ITEMS; the team's heroes in battle (Fight 1); each formation cell with its four stats (SlotUp Type 1–4) at
    /// level 0; each equipment with its three refine lists, empty; each open rune in the slot its RuneSkill row names (column 20), the first one for each slot.
    /// </summary>
    void SeedHeroes()
    {
        foreach (uint[] it in START_ITEMS)
            Items.Items.Add(new Item { PlayerId = Accid, NetId = (uint)Items.Items.Count + 1, ItemId = it[0], Num = it[1] });
        foreach (TeamData t in Team.Team.Where(t => t.HeroId != 0))
            Heroes.Hero.First(h => h.Cid == t.HeroId).Fight = 1;
        foreach (FormatSlot f in Team.Formation.Slot)
            f.Value = Enumerable.Range(1, 4).Select(i => new Msg.SlotProperty { Type = (uint)i }).ToList();
        foreach (Equiptment e in Team.Team.SelectMany(t => t.Eq).Select(e => e.Eq))
        {
            e.Refine1 = new List<Refine>();
            e.Refine2 = new List<Refine>();
            e.Refine3 = new List<Refine>();
        }
        Runes.Rune = Table("RuneSkill").Where(r => U(r[20]) != 0 && Runes.Openrune.Contains(U(r[0]))).GroupBy(r => U(r[20])).Select(g => new Rune { Slot = g.Key, Id = U(g.First()[0]) }).ToList();
    }
}
