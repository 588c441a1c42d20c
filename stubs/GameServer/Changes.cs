// What the answers of the server stand-in change in an account and tell its client: the player's fields, items,
// currencies (VirtualItem ids), exp and levels (ExpLv), and heroes. The Msg classes write every field, while the client
// applies a field of PlayerChange or Hero only when it is on the wire, so these send only the fields that changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;
using SilentOrbit.ProtocolBuffers;

public partial class GameServer
{
    public const uint SILVER = 1001, GOLD = 1002, REPUTATION = 1005, EXP = 1006, HERO_EXP = 1007, POWER = 1008;
    /// <summary>
    /// The tables of ConfigsData.cfg_Reward, where UIMethod.GetReward finds a reward id.
    /// </summary>
    static readonly Random random = new Random();
    static readonly string[] REWARD_TABLES = { "FB_NormalReward", "FB_EliteReward", "BoxRewards", "GiftBagReward", "ArenaReward", "BossReward" };

    /// <summary>
    /// The wire fields of a serialized message whose numbers are given, in their order on the wire.
    /// </summary>
    static byte[] Only(byte[] pb, params int[] fields)
    {
        MemoryStream input = new MemoryStream(pb), output = new MemoryStream();
        int b;
        while ((b = input.ReadByte()) >= 0)
        {
            long start = input.Position - 1;
            Key key = ProtocolParser.ReadKey((byte)b, input);
            ProtocolParser.SkipKey(input, key);
            if (Array.IndexOf(fields, (int)key.Field) >= 0)
                output.Write(pb, (int)start, (int)(input.Position - start));
        }
        return output.ToArray();
    }

    /// <summary>
    /// A PlayerChange with the named fields (PlayerChange.*FieldID) of the account's player.
    /// </summary>
    static void SendChange(Session s, params int[] fields)
    {
        PlayerChange pc = new PlayerChange();
        foreach (System.Reflection.PropertyInfo p in typeof(PlayerChange).GetProperties())
        {
            System.Reflection.PropertyInfo from = typeof(PlayerData).GetProperty(p.Name);
            if (from != null && from.PropertyType == p.PropertyType)
                p.SetValue(pc, from.GetValue(s.account.Player));
        }
        Send(s, MsgId.ID_PlayerChange, Only(PlayerChange.SerializeToBytes(pc), fields));
    }

    /// <summary>
    /// The hero's Cid and fight score (Account.Scored) with its named fields (Hero.*FieldID); a hero the client does not know yet is sent whole.
    /// </summary>
    static void SendHero(Session s, Hero h, params int[] fields)
    {
        byte[] pb = Hero.SerializeToBytes(Account.Scored(h));
        Send(s, MsgId.ID_Hero, fields.Length == 0 ? pb : Only(pb, fields.Concat(new[] { Hero.CidFieldID, Hero.FightCapabilityFieldID }).ToArray()));
    }

    static readonly string[] ITEM_TABLES = { "Consume", "Equipt", "Jewel", "Material", "HeroSoul", "Debris", "VirtualItem" };
    static Dictionary<uint, string[]> itemRows;

    /// <summary>
    /// The row of an item in its table (the client's cfg_ItemData draws on the same tables), or null.
    /// </summary>
    internal static string[] ItemRow(uint itemId)
    {
        if (itemRows == null)
        {
            Dictionary<uint, string[]> rows = new Dictionary<uint, string[]>();
            foreach (string t in ITEM_TABLES)
                foreach (string[] r in Account.Table(t))
                    rows[Account.U(r[0])] = r;
            itemRows = rows;
        }
        string[] row;
        return itemRows.TryGetValue(itemId, out row) ? row : null;
    }

    /// <summary>
    /// The player's field that a currency id stands for, or null for an item.
    /// </summary>
    static string Currency(uint id)
    {
        switch (id)
        {
            case SILVER: return "Silver";
            case GOLD: return "Gold";
            case REPUTATION: return "Reputation";
            case POWER: return "Power";
        }
        return null;
    }

    static int FieldOf(string property)
    {
        return (int)typeof(PlayerChange).GetField(property + "FieldID").GetValue(null);
    }

    /// <summary>
    /// How much of a currency or an item (all its stacks) the account holds.
    /// </summary>
    internal static uint Count(Account a, uint id)
    {
        string field = Currency(id);
        if (field != null)
            return (uint)typeof(PlayerData).GetProperty(field).GetValue(a.Player);
        return (uint)a.Items.Items.Where(i => i.ItemId == id).Sum(i => i.Num);
    }

    /// <summary>
    /// Takes num of a currency or an item and tells the client (gold taken counts as spent); false, and nothing taken, when
    /// the account has less.
    /// </summary>
    static bool Take(Session s, uint id, uint num)
    {
        Account a = s.account;
        if (Count(a, id) < num)
            return false;
        if (num == 0)
            return true;
        string field = Currency(id);
        if (field != null)
        {
            typeof(PlayerData).GetProperty(field).SetValue(a.Player, Count(a, id) - num);
            SendChange(s, FieldOf(field));
            if (id == GOLD)
                Spend(s, num);
            return true;
        }
        List<Item> changed = new List<Item>();
        foreach (Item i in a.Items.Items.Where(i => i.ItemId == id).ToList())
        {
            uint n = Math.Min(num, i.Num);
            i.Num -= n;
            num -= n;
            if (i.Num == 0)
            {
                a.Items.Items.Remove(i);
                Send(s, MsgId.ID_DeleteItem, DeleteItem.SerializeToBytes(new DeleteItem { NetId = i.NetId }));
            }
            else
                changed.Add(i);
            if (num == 0)
                break;
        }
        if (changed.Count > 0)
            Send(s, MsgId.ID_ItemChange, ItemChange.SerializeToBytes(new ItemChange { Items = changed }));
        return true;
    }

    /// <summary>
    /// Gives num of what an id names and tells the client: a currency, player exp (EXP), exp for each hero of the
    /// formation (HERO_EXP), a hero (a Hero table id; num heroes), or else an item (stacked when its table allows more than one).
    /// </summary>
    static void Give(Session s, uint id, uint num)
    {
        Account a = s.account;
        string field = Currency(id);
        if (num == 0)
            return;
        if (field != null)
        {
            typeof(PlayerData).GetProperty(field).SetValue(a.Player, Count(a, id) + num);
            SendChange(s, FieldOf(field));
        }
        else if (id == EXP)
            AddExp(s, num);
        else if (id == HERO_EXP)
        {
            foreach (FormatSlot f in a.Team.Formation.Slot.Where(f => f.Id != 0))
                AddHeroExp(s, a.Heroes.Hero.First(h => h.Cid == f.Id), num);
        }
        else if (ItemRow(id) == null && Account.Table("Hero").Any(r => Account.U(r[0]) == id))
        {
            for (uint n = 0; n < num; n++)
                AddHero(s, id);
        }
        else
        {
            string[] row = ItemRow(id);
            bool single = row != null && row.Length > 10 && row[10] == "1";
            Item stack = single ? null : a.Items.Items.FirstOrDefault(i => i.ItemId == id);
            List<Item> changed = new List<Item>();
            if (stack != null)
            {
                stack.Num += num;
                changed.Add(stack);
            }
            else
                for (uint n = 0; n < (single ? num : 1); n++)
                {
                    Item i = new Item { PlayerId = a.Accid, NetId = a.Items.Items.Select(x => x.NetId).DefaultIfEmpty(0u).Max() + 1, ItemId = id, Num = single ? 1 : num };
                    a.Items.Items.Add(i);
                    changed.Add(i);
                }
            Send(s, MsgId.ID_ItemChange, ItemChange.SerializeToBytes(new ItemChange { Items = changed }));
        }
    }

    /// <summary>
    /// A new hero of a Hero table row (its quality from the row), with the next Cid.
    /// </summary>
    static Hero AddHero(Session s, uint actorId)
    {
        Account a = s.account;
        string[] row = Account.Table("Hero").First(r => Account.U(r[0]) == actorId);
        Hero h = new Hero { PlayerId = a.Accid, Cid = a.Heroes.Hero.Select(x => x.Cid).DefaultIfEmpty(0u).Max() + 1, ActorId = actorId, Lv = 1, Quality = Account.U(row[7]), CurLife = 1 };
        a.Heroes.Hero.Add(h);
        SendHero(s, h);
        return h;
    }

    /// <summary>
    /// Player exp: each level's ExpLv exp (column 1) passed raises the level by one and refills the power to at
    /// least the new level's most (column 3) and opens the runes of the new level; the last row's level is the highest.
    /// </summary>
    static void AddExp(Session s, uint exp)
    {
        PlayerData p = s.account.Player;
        List<string[]> rows = Account.Table("ExpLv");
        uint lv = p.Lv;
        p.Exp += exp;
        string[] row;
        while ((row = rows.FirstOrDefault(r => Account.U(r[0]) == p.Lv)) != null && p.Exp >= Account.U(row[1]) && rows.Any(r => Account.U(r[0]) == p.Lv + 1))
        {
            p.Exp -= Account.U(row[1]);
            p.Lv++;
        }
        if (p.Lv == lv)
        {
            SendChange(s, PlayerChange.ExpFieldID);
            return;
        }
        p.Power = Math.Max(p.Power, Account.U(rows.First(r => Account.U(r[0]) == p.Lv)[3]));
        SendChange(s, PlayerChange.ExpFieldID, PlayerChange.LvFieldID, PlayerChange.PowerFieldID);
        OpenRunes(s);
    }

    /// <summary>
    /// Hero exp as UIHeroLvUp previews it: each level's ExpLv hero exp (column 2) passed raises the level by one, up to
    /// level 10, or to the player's level once the hero has reached 10; at that cap the exp stays full.
    /// </summary>
    static void AddHeroExp(Session s, Hero h, uint exp)
    {
        List<string[]> rows = Account.Table("ExpLv");
        Func<uint, uint> need = lv => Account.U(rows.First(r => Account.U(r[0]) == lv)[2]);
        uint old = h.Lv;
        h.Exp += exp;
        while (h.Exp > need(h.Lv))
        {
            if (h.Lv >= (h.Lv < 10 ? 10 : s.account.Player.Lv))
            {
                h.Exp = need(h.Lv);
                break;
            }
            h.Exp -= need(h.Lv);
            h.Lv++;
        }
        if (h.Lv == old)
            SendHero(s, h, Hero.ExpFieldID);
        else
        {
            SendHero(s, h, Hero.ExpFieldID, Hero.LvFieldID);
            TaskProgress(s, 9, h.Lv - old);
        }
    }

    /// <summary>
    /// A tip of the Msgtip table (cfg_boxTip) with its values, as the client shows a refusal.
    /// </summary>
    static void Tip(Session s, uint tip, params string[] values)
    {
        Send(s, MsgId.ID_MsgTip, MsgTip.SerializeToBytes(new MsgTip { Tip = tip, Value = values.ToList() }));
    }

    /// <summary>
    /// The signed-in session of an account, or null.
    /// </summary>
    Session Online(uint accid)
    {
        return sessions.FirstOrDefault(x => x.account.Accid == accid);
    }

    /// <summary>
    /// The items of a reward group (a row with an id starts it, rows with an empty id add to it) of the tables, as
    /// UIMethod.GetReward scales them: add type 1 by the player's level, 3 by lv (the section's level).
    /// </summary>
    static List<ItemList> Rewards(Account a, uint group, uint lv, params string[] tables)
    {
        List<ItemList> items = new List<ItemList>();
        foreach (string t in tables)
        {
            string at = "";
            foreach (string[] r in Account.Table(t))
            {
                at = r[0] == "" ? at : r[0];
                if (group == 0 || at != group.ToString())
                    continue;
                uint num = Account.U(r[4]), add = Account.U(r[7]);
                items.Add(new ItemList { Id = Account.U(r[2]), Num = num + (r[6] == "1" ? (a.Player.Lv - 1) * add : r[6] == "3" ? (lv - 1) * add : 0) });
            }
        }
        return items;
    }

    static void Give(Session s, List<ItemList> items)
    {
        foreach (ItemList i in items)
            Give(s, i.Id, i.Num);
    }

    /// <summary>
    /// Gives a battle's prize and returns it: the items of its fixed reward group and one of its drop group's (Rewards, at
    /// level lv).
    /// </summary>
    static List<ItemList> Prize(Session s, uint fix, uint drop, uint lv, params string[] tables)
    {
        List<ItemList> items = Rewards(s.account, fix, lv, tables);
        List<ItemList> drops = Rewards(s.account, drop, lv, tables);
        if (drops.Count > 0)
            items.Add(drops[random.Next(drops.Count)]);
        Give(s, items);
        return items;
    }

    /// <summary>
    /// Gives the items of a reward group of the cfg_Reward tables, scaled by the player's level.
    /// </summary>
    static void GiveReward(Session s, uint group)
    {
        Give(s, Rewards(s.account, group, 1, REWARD_TABLES));
    }
}
