// Answers of the server stand-in for the shops and item screens: shops, VIP shop and recharge, altar, lucky wheel, checkerboard, gentry, silver tree, the test grant panel.
// Shop rows come from ShopData, the VIP shop and recharge rows from PayShop (the layout of ConfigsData.InitPayShop), prizes
// from the reward tables; payment is never confirmed here (the stand-in's payment platform never pays), so bills stay open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Msg;

public partial class Account
{
    /// <summary>
    /// The shops asked for (ShopData ids: 1008 silver, 1009 gold, 1001 arena), the altar, the checkerboard and the
    /// recharge bills not paid; the altar and board are made at the first login (SendItems).
    /// </summary>
    public List<ShopData> Shops = new List<ShopData>();
    public Altar Altar;
    public ChessBoard Board;
    public List<BuyBill> Bills = new List<BuyBill>();
}

public partial class GameServer
{
    /// <summary>
    /// Price rows of ConsumeTime that UICommonShop and UISilverTree read (maxTime): later purchases pay the last one.
    /// </summary>
    const uint PRICE_ROWS = 10;
    /// <summary>
    /// What UICommonShop's power offer, UIAltar's recruits (no ticket) and a checkerboard roll name or need.
    /// </summary>
    const uint POWER_BOUGHT = 50, COMMON_GOLD = 88, ADVANCED_GOLD = 288, ALTAR_FREE = 2, ALTAR_GUARANTEE = 10, BOARD_SQUARES = 100;
    /// <summary>
    /// Waits after a free altar recruit, and the board rolls a new player gets.
    /// </summary>
    const uint COMMON_WAIT = 600, ADVANCED_WAIT = 2 * 24 * 3600, BOARD_ROLLS = 5;
    /// <summary>
    /// VipInfo's wire fields of the counts these answers change (VipInfo has no FieldID constants).
    /// </summary>
    const int VIP_LVPRIZE = 14, VIP_CYCLENUM = 15;

    /// <summary>
    /// What ID_BuyTime buys by its Type (UISilverTree, UICommonShop; 5–7 are the wanted types 1–3): the VipInfo count
    /// (Silver and Power count the purchases left, the others those made), its wire field, the Vip column of the day's
    /// allowance and the ConsumeTime column of the price.
    /// </summary>
    static readonly Dictionary<uint, Tuple<string, int, int, int>> BUY_TIMES = new Dictionary<uint, Tuple<string, int, int, int>>
    {
        { 1, Tuple.Create("Silver", 6, 2, 1) }, { 2, Tuple.Create("Power", 7, 3, 2) }, { 3, Tuple.Create("ArenaNum", 12, 6, 5) },
        { 5, Tuple.Create("SjMon", 11, 5, 4) }, { 6, Tuple.Create("BwMon", 10, 5, 4) }, { 7, Tuple.Create("BsMon", 9, 5, 4) },
    };

    bool AnswerItems(Session s, MsgId id, Stream body)
    {
        Account a = s.account;
        PlayerData p = a.Player;
        switch (id)
        {
            case MsgId.ID_ShopData:
                Send(s, id, ShopData.SerializeToBytes(Shop(a, ShopData.Deserialize(body).Id)));
                break;
            case MsgId.ID_BuyItem:
                {
                    BuyItem req = BuyItem.Deserialize(body);
                    ShopItem it = Shop(a, req.ShopId).Items.FirstOrDefault(x => x.Slot == req.Slot);
                    string[] row = it == null ? null : Account.Table("ShopData").First(r => Account.U(r[0]) == it.Id);
                    if (it == null || it.Flag != 1 || !Take(s, Account.U(row[3]), Account.U(row[4]) / (it.Discount == 1 ? 2u : 1u)))
                        break;
                    Give(s, Account.U(row[2]), Account.U(row[5]));
                    it.Flag = 0;
                    Send(s, MsgId.ID_ShopItem, ShopItem.SerializeToBytes(it));
                }
                break;
            case MsgId.ID_FreshShop:
                {
                    // UIShop: the gold of the refresh numbered Fresh (the last row past the table), by the shop's column
                    ShopData d = Shop(a, FreshShop.Deserialize(body).Id);
                    List<string[]> fresh = Account.Table("ShopFresh");
                    int column = d.Id == 1008 ? 1 : d.Id == 1009 ? 2 : 0;
                    if (column == 0 || !Take(s, GOLD, Account.U(fresh[(int)Math.Min(d.Fresh, fresh.Count) - 1][column])))
                        break;
                    Restock(a, d);
                    d.Fresh++;
                    Send(s, MsgId.ID_ShopData, ShopData.SerializeToBytes(d));
                }
                break;
            case MsgId.ID_BuyTime:
                {
                    uint type = BuyTime.Deserialize(body).Type;
                    Tuple<string, int, int, int> t;
                    if (!BUY_TIMES.TryGetValue(type, out t))
                        break;
                    PropertyInfo count = typeof(VipInfo).GetProperty(t.Item1);
                    uint n = (uint)count.GetValue(p.Vip), limit = Account.U(VipRow(p.Vip.Lv)[t.Item3]), made = type < 3 ? limit - n : n;
                    if (made >= limit || !Take(s, GOLD, Account.U(Account.Table("ConsumeTime").First(r => Account.U(r[0]) == Math.Min(made + 1, PRICE_ROWS))[t.Item4])))
                        break;
                    count.SetValue(p.Vip, type < 3 ? n - 1 : n + 1);
                    if (type == 1)
                        ShakeTree(s);
                    else if (type == 2)
                        Give(s, POWER, POWER_BOUGHT);
                    else if (type == 3)
                    {
                        p.ArenaChallenge++;
                        SendChange(s, PlayerChange.ArenaChallengeFieldID);
                    }
                    else
                        WantedBought(s, type - 4);
                    SendVip(s, t.Item2);
                }
                break;
            case MsgId.ID_ECShopDatas:
                {
                    ECShopDatas req = ECShopDatas.Deserialize(body);
                    req.Datas = Account.Table("PayShop").Where(r => Account.U(r[1]) == req.Type && Account.U(r[2]) == req.Stype).Select(EcShop).ToList();
                    Send(s, id, ECShopDatas.SerializeToBytes(req));
                }
                break;
            case MsgId.ID_BuyECShopItem:
                {
                    ECShop e = EcShop(BuyECShopItem.Deserialize(body).Id);
                    if (e != null && e.Type == 2 && Take(s, GOLD, e.Sprice))
                        Give(s, e.ItemId, e.Num);
                }
                break;
            case MsgId.ID_BuyBill:
                {
                    // a recharge row of PayShop gets a bill; the client hands it to the payment SDK
                    BuyBill req = BuyBill.Deserialize(body);
                    ECShop e = EcShop(req.Buyid);
                    if (e == null || e.Type != 1)
                        break;
                    BuyBill bill = new BuyBill { _Id = a.Accid + "-" + (a.Bills.Count + 1), Pf = req.Pf, PlayerId = a.Accid, Buyid = req.Buyid, Time = Now() };
                    a.Bills.Add(bill);
                    // SdkConector: channel 110 pays with the bill's time, sent in ExBuyBill
                    if (req.Pf == 110)
                        Send(s, MsgId.ID_ExBuyBill, ExBuyBill.SerializeToBytes(new ExBuyBill { _Id = bill._Id, Time = bill.Time.ToString() }));
                    else
                        Send(s, id, BuyBill.SerializeToBytes(bill));
                }
                break;
            case MsgId.ID_PayOk:
                // the client's word is no payment: gold comes only with the payment platform's notice, which never comes here
                break;
            case MsgId.ID_GetFirstGift:
                // FirstGift 1: paid and not taken (UIVipShop.SetFristGift); refused before any payment
                if (p.FirstGift != 1)
                    break;
                GiveReward(s, UIConstValue.frisPayPrizeId);
                p.FirstGift = 2;
                SendChange(s, PlayerChange.FirstGiftFieldID);
                break;
            case MsgId.ID_VipPrize:
                {
                    // Result 0 given, 1 VIP level too low, 2 taken before, 3 no gift at that level (tips 12117–12120)
                    VipPrize req = VipPrize.Deserialize(body);
                    string[] vip = VipRow(req.Lv);
                    uint bit = req.Lv == 0 ? 0 : 1u << (int)(req.Lv - 1);
                    req.Result = vip == null || vip[10] == "0" || req.Type != 2 ? 3u : p.Vip.Lv < req.Lv || p.Vip.Lv == 0 ? 1u : (p.Vip.LvPrize & bit) != 0 ? 2u : 0u;
                    if (req.Result == 0)
                    {
                        GiveReward(s, Account.U(vip[10]));
                        p.Vip.LvPrize |= bit;
                        SendVip(s, VIP_LVPRIZE);
                    }
                    Send(s, id, VipPrize.SerializeToBytes(req));
                }
                break;
            case MsgId.ID_AltarReward:
                Recruit(s, AltarReward.Deserialize(body));
                break;
            case MsgId.ID_Roulette:
                {
                    // a turn of the wheel costs one of the VIP level's turns
                    if (p.Vip.CycleNum == 0)
                        break;
                    List<string[]> rows = Account.Table("LuckyRoller");
                    string[] row = rows[random.Next(rows.Count)];
                    p.Vip.CycleNum--;
                    SendVip(s, VIP_CYCLENUM);
                    Give(s, Account.U(row[1]), Account.U(row[2]));
                    Send(s, id, Roulette.SerializeToBytes(new Roulette { Id = Account.U(row[0]) }));
                }
                break;
            case MsgId.ID_ChessBoard:
                {
                    // a roll of as many faces as CheckerboardAngle has moves the piece; the square it lands on gives its prize
                    ChessBoard b = a.Board;
                    if (b.Num == 0 || b.Post >= BOARD_SQUARES)
                        break;
                    b.Post = Math.Min(BOARD_SQUARES, b.Post + (uint)random.Next(1, Account.Table("CheckerboardAngle").Count + 1));
                    b.Num--;
                    List<ItemList> got = Account.Table("Checkerboard").Where(r => Account.U(r[0]) == b.Post).Select(r => new ItemList { Id = Account.U(r[1]), Num = Account.U(r[2]) }).ToList();
                    Give(s, got);
                    Send(s, MsgId.ID_ChessBoardItems, ChessBoardItems.SerializeToBytes(new ChessBoardItems { Items = got }));
                    Send(s, id, ChessBoard.SerializeToBytes(b));
                }
                break;
            case MsgId.ID_BuyGentryShop:
                {
                    // type 1 is bought once (ActivityInfo.Opengentry), the others once a day (Dategentry)
                    BuyGentryShop req = BuyGentryShop.Deserialize(body);
                    string[] row = Account.Table("GentryShop").FirstOrDefault(r => Account.U(r[0]) == req.Type);
                    bool open = req.Type == 1;
                    if (row == null || (open ? a.Activity.Opengentry : a.Activity.Dategentry) != 0 || p.Vip.Lv < Account.U(row[5]) || !Take(s, GOLD, Account.U(row[4])))
                        break;
                    if (open)
                        a.Activity.Opengentry = 1;
                    else
                        a.Activity.Dategentry = 1;
                    Send(s, MsgId.ID_ActivityInfo, Only(ActivityInfo.SerializeToBytes(a.Activity), open ? ActivityInfo.OpengentryFieldID : ActivityInfo.DategentryFieldID));
                    req.Items = Rewards(a, Account.U(row[2]), 1, REWARD_TABLES);
                    Give(s, req.Items);
                    Send(s, id, BuyGentryShop.SerializeToBytes(req));
                }
                break;
            case MsgId.ID_AddItem:
                {
                    AddItem req = AddItem.Deserialize(body);
                    // gold is what a payment buys: refused as an unknown id is
                    if (req.Id != GOLD && (ItemRow(req.Id) != null || HeroRow(req.Id) != null))
                        Give(s, req.Id, req.Num);
                }
                break;
            case MsgId.ID_AddHero:
                {
                    uint hero = Msg.AddHero.Deserialize(body).Id;
                    if (HeroRow(hero) != null)
                        AddHero(s, hero);
                }
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// What a new player's client keeps of these screens, before its PlayerData: the VIP level's purchases and wheel
    /// turns (seeded at the first login), the altar and the checkerboard.
    /// </summary>
    static void SendItems(Session s, Account a)
    {
        if (a.Altar == null)
        {
            string[] vip = VipRow(a.Player.Vip.Lv);
            a.Player.Vip.Silver = Account.U(vip[2]);
            a.Player.Vip.Power = Account.U(vip[3]);
            a.Player.Vip.CycleNum = Account.U(vip[8]);
            a.Altar = new Altar { PlayerId = a.Accid, NormalState = 1, FreeNum = ALTAR_FREE, HighState = 1 };
            a.Board = new ChessBoard { PlayerId = a.Accid, Num = BOARD_ROLLS };
        }
        Send(s, MsgId.ID_Altar, Altar.SerializeToBytes(AltarNow(a)));
        Send(s, MsgId.ID_ChessBoard, ChessBoard.SerializeToBytes(a.Board));
    }

    static string[] VipRow(uint lv)
    {
        return Account.Table("Vip").FirstOrDefault(r => Account.U(r[0]) == lv);
    }

    static string[] HeroRow(uint id)
    {
        return Account.Table("Hero").FirstOrDefault(r => Account.U(r[0]) == id);
    }

    static void SendVip(Session s, int field)
    {
        Send(s, MsgId.ID_VipInfo, Only(VipInfo.SerializeToBytes(s.account.Player.Vip), field));
    }

    /// <summary>
    /// A shop of the account, restocked for free when its time has come (each day at midnight of the client's clock,
    /// UITimer: UTC+8); Fresh is the number of the next paid refresh.
    /// </summary>
    static ShopData Shop(Account a, uint id)
    {
        ShopData d = a.Shops.FirstOrDefault(x => x.Id == id);
        if (d == null)
            a.Shops.Add(d = new ShopData { Id = id });
        if (Now() >= d.Time)
        {
            Restock(a, d);
            d.Fresh = 1;
            d.Time = (Now() + 8 * 3600) / 86400 * 86400 + 86400 - 8 * 3600;
        }
        return d;
    }

    /// <summary>
    /// The shop's ShopData rows that the player's level and VIP level allow, all for sale.
    /// </summary>
    static void Restock(Account a, ShopData d)
    {
        d.Items = Account.Table("ShopData").Where(r => Account.U(r[1]) == d.Id && Account.U(r[7]) <= a.Player.Lv && Account.U(r[8]) <= a.Player.Vip.Lv)
            .Select((r, i) => new ShopItem { Slot = (uint)i + 1, Id = Account.U(r[0]), Flag = 1 }).ToList();
    }

    /// <summary>
    /// A PayShop row (id, type: 1 recharge, 2 gold shop; stype: the page; slot, itemId, num, money, discount, discountPercent).
    /// </summary>
    static ECShop EcShop(string[] r)
    {
        return new ECShop { Id = Account.U(r[0]), Type = Account.U(r[1]), Page = Account.U(r[2]), Post = Account.U(r[3]), ItemId = Account.U(r[4]), Num = Account.U(r[5]), Sprice = Account.U(r[6]), Discount = Account.U(r[7]), Value = Account.U(r[8]) };
    }

    static ECShop EcShop(uint id)
    {
        return Account.Table("PayShop").Where(r => Account.U(r[0]) == id).Select(EcShop).FirstOrDefault();
    }

    /// <summary>
    /// The silver tree: silver between the tree level's ExpLv least and most, and growth (10, 10 more with a month card,
    /// the VIP level's treeExp above VIP 0, as UISilverTree lists them) that raises the tree's level by ExpLv treeExp.
    /// </summary>
    static void ShakeTree(Session s)
    {
        PlayerData p = s.account.Player;
        List<string[]> rows = Account.Table("ExpLv");
        string[] row = rows.First(r => Account.U(r[0]) == p.SilverLv);
        Give(s, SILVER, (uint)random.Next((int)Account.U(row[5]), (int)Account.U(row[6]) + 1));
        p.SilverExp += 10 + (p.MonthTime > Now() ? 10u : 0) + (p.Vip.Lv > 0 ? Account.U(VipRow(p.Vip.Lv)[7]) : 0);
        while ((row = rows.FirstOrDefault(r => Account.U(r[0]) == p.SilverLv)) != null && p.SilverExp >= Account.U(row[4]) && rows.Any(r => Account.U(r[0]) == p.SilverLv + 1))
        {
            p.SilverExp -= Account.U(row[4]);
            p.SilverLv++;
        }
        SendChange(s, PlayerChange.SilverExpFieldID, PlayerChange.SilverLvFieldID);
    }

    /// <summary>
    /// The altar with its free recruits come back once their wait is over.
    /// </summary>
    static Altar AltarNow(Account a)
    {
        Altar t = a.Altar;
        if (t.NormalState == 2 && t.FreeNum > 0 && Now() >= t.NormalTime)
            t.NormalState = 1;
        if (t.HighState != 1 && Now() >= t.HighTime)
            t.HighState = 1;
        return t;
    }

    /// <summary>
    /// An altar recruit (Type 1 common, 2 advanced; Pay 1 free, 2 paid with a ticket or gold) from the heroes of Resolve:
    /// a common one gives a soul stone of one of them (a hero while the guide that teaches it, 3002, is pending: it waits for
    /// the hero card), an advanced one a hero; each tenth recruit of a kind after the tip's count (Num, NormalNum) gives a
    /// hero, of the best colour for an advanced one. A hero of a type already held comes as its Resolve stones (Prob 2), a
    /// new one joins the list (Prob 1), an item has Prob 0.
    /// </summary>
    static void Recruit(Session s, AltarReward req)
    {
        Altar t = AltarNow(s.account);
        bool common = req.Type == 1;
        if (req.Pay == 1)
        {
            if (common ? t.NormalState != 1 || t.FreeNum == 0 : t.HighState != 1)
                return;
            if (common)
            {
                t.FreeNum--;
                t.NormalState = 2;
                t.NormalTime = Now() + COMMON_WAIT;
            }
            else
            {
                t.HighState = 2;
                t.HighTime = Now() + ADVANCED_WAIT;
            }
        }
        else if (common && t.SilverPrize > 0)
            t.SilverPrize--;
        else if (!common && t.GoldPrize > 0)
            t.GoldPrize--;
        else if (!Take(s, GOLD, common ? COMMON_GOLD : ADVANCED_GOLD))
            return;
        uint count = common ? t.NormalNum : t.Num, next = count == ALTAR_GUARANTEE ? 0 : count + 1;
        if (common)
            t.NormalNum = next;
        else
            t.Num = next;
        List<string[]> pool = Account.Table("Resolve").Where(r => HeroRow(Account.U(r[0])) != null).ToList();
        string[] row = !common && next == 0 ? pool.OrderByDescending(r => Account.U(HeroRow(Account.U(r[0]))[8])).First() : pool[random.Next(pool.Count)];
        ItemList got = new ItemList { Id = Account.U(row[0]), Num = 1 };
        if (common && next != 0 && !s.account.Guides.Guides.Contains(GUIDE_COMMON_RECRUIT))
        {
            got.Id = Account.U(row[1]);
            Give(s, got.Id, 1);
        }
        else if (HeroTypes(s.account, Account.Table("Hero")).Contains(HeroRow(got.Id)[6]))
        {
            got.Prob = 2;
            Give(s, Account.U(row[1]), Account.U(row[2]));
        }
        else
        {
            got.Prob = 1;
            AddHero(s, got.Id);
        }
        Send(s, MsgId.ID_Altar, Altar.SerializeToBytes(t));
        Finish(s, common ? GUIDE_COMMON_RECRUIT : GUIDE_ADVANCED_RECRUIT);
        req.Items = new List<ItemList> { got };
        Send(s, MsgId.ID_AltarReward, AltarReward.SerializeToBytes(req));
    }
}
