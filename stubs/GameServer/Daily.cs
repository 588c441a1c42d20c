// Answers of the server stand-in for the daily and event screens: quiz, tasks and achievements, liveness, online, level-up and growth rewards, check-in, open-service events.
// Days and months are those of the client's clock (UTC+8, UITimer); a player's daily marks are cleared at the first login of a new day.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;

public partial class Account
{
    public AchievementData Achievements;
    public OnLinePrize Online;
    /// <summary>
    /// The day of the daily marks (Today).
    /// </summary>
    public uint Day;

    /// <summary>
    /// The open-service events, the checkerboard, the hero growth and the gentry daily pack (UIConstValue.ActivityEvent 1 to
    /// 10, 12 to 14) from the start of the day of creation for a week, but the repeating top-up (LOOPPAY), which ended the day
    /// before; the other events have no window (always open).
    /// </summary>
    static ActControls Schedule(uint now)
    {
        uint day = now - (now + 8 * 3600) % 86400, week = 7 * 86400;
        return new ActControls { Controls = new uint[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 13, 14 }.Select(id => new ActControl { Id = id,
            StartTime = id == 4 ? day - week : day, OverTime = (id == 4 ? day : day + week) - 1 }).ToList() };
    }
}

public partial class GameServer
{
    /// <summary>
    /// Msgtip ids of the refusals, the client's own for the same case: gold, VIP, quiz done, plan bought, signed today, the
    /// wheel's spins to go (UIOpenSerLuckyRoller.OnGet); a prize not yet won and one already taken are the VIP gift's (no
    /// gift to take, taken before: UIVipShop's VipPrize results 3 and 2).
    /// </summary>
    const uint TIP_NOT_YET = 12120, TIP_TAKEN = 12119, TIP_GOLD = 11801, TIP_VIP = 12044, TIP_QUIZ_DONE = 12077, TIP_BOUGHT = 12085, TIP_SIGNED = 12106, TIP_SPINS = 12107;
    /// <summary>
    /// The growth plan's VIP level (UIGrowUp.OnBuy) and price (the stand-in's: no table has one), a gold wheel spin
    /// (UIOpenSerLuckyRoller.useSilver) and the reward of ten spins (UIOpenSerLuckyRoller.UpdateItem).
    /// </summary>
    const uint GROWUP_VIP = 3, GROWUP_GOLD = 50, ROULETTE_GOLD = 50, ROULETTE_BONUS = 49022;
    /// <summary>
    /// How long after registration the limited level-up counts (UIOpenServiceLimitedLvUp.UpdateTime).
    /// </summary>
    const uint LIMITED_LV_TIME = 24 * 3600;
    const uint CTSCONSUME = 10; // UIConstValue.ActivityEvent
    /// <summary>
    /// Task and achievement event types (column 6) counted on this branch: the tip-only types of UITaskMsg.OnGoUI, read as
    /// the events of the activity screens.
    /// </summary>
    public const uint EVENT_CHECKIN = 14, EVENT_QUIZ = 15, EVENT_ONLINE = 19;
    /// <summary>
    /// Liveness event types (column 2), as UILivenessMsg leads to their screens.
    /// </summary>
    public const uint LIVENESS_QUIZ = 3, LIVENESS_TASK = 9;
    static readonly string[] TASK_TABLES = { "Task", "HeroGrowUpTask", "MainTaskData", "WeekTask" };

    static uint Today()
    {
        return (Now() + 8 * 3600) / 86400;
    }

    static bool Bit(uint value, int n)
    {
        return (value >> (n - 1) & 1) == 1;
    }

    static uint Row0(string[] r)
    {
        return Account.U(r[0]);
    }

    static string[] Row(string table, uint id)
    {
        return Account.Table(table).FirstOrDefault(r => Row0(r) == id);
    }

    static string[] TaskRow(uint id)
    {
        return TASK_TABLES.Select(t => Row(t, id)).FirstOrDefault(r => r != null);
    }

    static void SendActivity(Session s, params int[] fields)
    {
        Send(s, MsgId.ID_ActivityInfo, Only(ActivityInfo.SerializeToBytes(s.account.Activity), fields));
    }

    /// <summary>
    /// Gives the prize pairs of a task or achievement row (columns 9 to 14): items, or for a hero growth task (type 6) the
    /// reward group its screen shows.
    /// </summary>
    static void GiveTaskPrize(Session s, string[] row)
    {
        for (int i = 9; i < 15; i += 2)
            if (row[i] != "" && row[i] != "0" && row[i + 1] != "0")
            {
                if (row[3] == "6")
                    GiveReward(s, Account.U(row[i]));
                else
                    Give(s, Account.U(row[i]), Account.U(row[i + 1]));
            }
    }

    static AchievementData Achievements(Account a)
    {
        return a.Achievements ?? (a.Achievements = new AchievementData { Aches = Account.Table("AchievementData").Select(r => new Achievement { PlayerId = a.Accid, AchId = Row0(r), Type = Account.U(r[3]) }).ToList() });
    }

    /// <summary>
    /// The next online prize (OnlineReward; its wait in seconds in column 5, read by the stand-in only) due after that wait from now.
    /// </summary>
    static OnLinePrize NextOnline(Account a, uint id)
    {
        string[] row = Row("OnlineReward", id);
        return new OnLinePrize { PlayerId = a.Accid, Id = id, Time = Now() + (row != null && row.Length > 5 ? Account.U(row[5]) : 0) };
    }

    static void SendOnline(Session s)
    {
        OnLinePrize o = s.account.Online;
        o.State = Row("OnlineReward", o.Id) != null && Now() >= o.Time ? 1u : 0;
        Send(s, MsgId.ID_OnLinePrize, OnLinePrize.SerializeToBytes(o));
    }

    /// <summary>
    /// Called by SendPlayer before it sends the player's data: a new day clears the daily marks (today's check-ins, the
    /// quiz, liveness, today's spending; a new month the monthly check-in) and begins the daily tasks (Type 1) and the
    /// online prizes anew as a new player's, the limited level-up prizes reached within
    /// their time become claimable, and the online prize and the achievements are sent.
    /// </summary>
    static void SendDaily(Session s, Account a)
    {
        PlayerData p = a.Player;
        uint today = Today();
        if (a.Day != today)
        {
            DateTime epoch = new DateTime(1970, 1, 1);
            p.Sign &= ~(1u << 7);
            p.MonSign = epoch.AddDays(a.Day).ToString("yyyyMM") == epoch.AddDays(today).ToString("yyyyMM") ? p.MonSign & ~(1u << 31) : 0;
            p.Answer = 0;
            a.Liveness.Score = a.Liveness.Prize = 0;
            a.Liveness.Data.ForEach(d => d.Num = d.State = 0);
            a.Activity.DateGold = 0;
            a.Tasks.Tasks.RemoveAll(t => t.Type == 1);
            a.Tasks.Tasks.AddRange(a.FirstTasks().Where(t => t.Type == 1));
            a.Online = null;
            a.Day = today;
        }
        a.Activity.Lv = p.Lv;
        foreach (LvTime t in a.Activity.LvPrize.Where(t => t.State == 0 && LimitedLv(a, t.Id)))
            t.State = 1;
        if (a.Online == null)
            a.Online = NextOnline(a, Account.Table("OnlineReward").Select(Row0).DefaultIfEmpty(1u).First());
        SendOnline(s);
        Send(s, MsgId.ID_AchievementData, AchievementData.SerializeToBytes(Achievements(a)));
    }

    /// <summary>
    /// Whether the player reached a limited level-up row's level (LimitedLvUp) within its time after registration.
    /// </summary>
    static bool LimitedLv(Account a, uint id)
    {
        string[] row = Row("LimitedLvUp", id);
        return row != null && a.Player.Lv >= Account.U(row[1]) && Now() < a.Player.RegTime + LIMITED_LV_TIME;
    }

    /// <summary>
    /// Counts an event for the account's unclaimed tasks and achievements of its type (column 6; a row with a target in
    /// column 7 counts only the events of that target), up to their count (column 8), and tells the client. The event
    /// types, as UITaskMsg.OnGoUI leads to their screens: 1 altar, 2 dungeon section won, 3 elite section won, 4 and 7
    /// arena, 5 activity dungeon, 6 and 18 city, 8 and 20 heroes' road, 9 hero level-up, 10 hero advance, 12 and 13 world
    /// boss, 17 equipment strengthened, 21 team PvP; and EVENT_CHECKIN, EVENT_QUIZ, EVENT_ONLINE.
    /// </summary>
    static void TaskProgress(Session s, uint type, uint amount, uint target = 0)
    {
        Func<string[], uint, uint> count = (row, num) => Account.U(row[6]) == type && (row[7] == "0" || Account.U(row[7]) == target) ? Math.Min(Account.U(row[8]), num + amount) : num;
        foreach (Task t in s.account.Tasks.Tasks.Where(t => t.State == 0))
        {
            uint num = count(TaskRow(t.TaskId), t.Num);
            if (num != t.Num)
            {
                t.Num = num;
                Send(s, MsgId.ID_Task, Task.SerializeToBytes(t));
            }
        }
        foreach (Achievement c in Achievements(s.account).Aches.Where(c => c.State == 0))
        {
            uint num = count(Row("AchievementData", c.AchId), c.Num);
            if (num != c.Num)
            {
                c.Num = num;
                Send(s, MsgId.ID_Achievement, Achievement.SerializeToBytes(c));
            }
        }
    }

    /// <summary>
    /// Counts an event for the liveness tasks of its type (Liveness column 2, the screens of UILivenessMsg.OnClick: 1 equipment
    /// refine, 2 strengthen, 3 quiz, 4 dungeon, 5 activity dungeon, 6 arena, 7 city, 8 heroes' road, 9 task, 10 to 13 shops, 14
    /// power bought, 15 camp fight, 16 world boss, 17 altar, 18 gem compound) up to their count (column 4); a task done adds
    /// its points (column 5) to the score.
    /// </summary>
    static void LivenessProgress(Session s, uint type, uint amount)
    {
        Liveness l = s.account.Liveness;
        foreach (string[] r in Account.Table("Liveness").Where(r => Account.U(r[2]) == type))
        {
            LivenessData d = l.Data.First(x => x.Id == Row0(r));
            uint need = Account.U(r[4]);
            if (d.Num >= need)
                continue;
            d.Num = Math.Min(need, d.Num + amount);
            Send(s, MsgId.ID_LivenessData, LivenessData.SerializeToBytes(d));
            if (d.Num == need)
            {
                l.Score += Account.U(r[5]);
                Send(s, MsgId.ID_Liveness, Only(Liveness.SerializeToBytes(l), Liveness.ScoreFieldID));
            }
        }
    }

    /// <summary>
    /// Gold spent: today's spending (the spending rank) and that of the day of the spending streak (CTSCONSUME, days from its
    /// start) grow.
    /// </summary>
    static void Spend(Session s, uint gold)
    {
        ActivityInfo i = s.account.Activity;
        ActControl act = s.account.Acts.Controls.FirstOrDefault(c => c.Id == CTSCONSUME);
        i.DateGold += gold;
        SerialCon day = act == null ? null : i.SerialPrize.FirstOrDefault(c => c.Id == Today() - (act.StartTime + 8 * 3600) / 86400 + 1);
        if (day != null)
            day.Gold += gold;
        SendActivity(s, ActivityInfo.DateGoldFieldID, ActivityInfo.SerialPrizeFieldID);
    }

    bool AnswerDaily(Session s, MsgId id, Stream body)
    {
        Account a = s.account;
        PlayerData p = a.Player;
        switch (id)
        {
            case MsgId.ID_AnswerActivity:
                {
                    AnswerActivity req = AnswerActivity.Deserialize(body);
                    string[] row = Row("DailyQuizReward", req.Num);
                    if (p.Answer != 0)
                        Tip(s, TIP_QUIZ_DONE);
                    else if (!Take(s, GOLD, req.Gold))
                        Tip(s, TIP_GOLD);
                    else
                    {
                        p.Answer = 1;
                        SendChange(s, PlayerChange.AnswerFieldID);
                        if (row != null)
                            Give(s, GOLD, Account.U(row[1]));
                        TaskProgress(s, EVENT_QUIZ, 1);
                        LivenessProgress(s, LIVENESS_QUIZ, 1);
                    }
                }
                return true;
            case MsgId.ID_FinishTask:
                {
                    uint taskId = FinishTask.Deserialize(body).Id;
                    Task t = a.Tasks.Tasks.FirstOrDefault(x => x.TaskId == taskId && x.State == 0);
                    string[] row = t == null ? null : TaskRow(taskId);
                    if (row == null || t.Num < Account.U(row[8]))
                    {
                        Tip(s, TIP_NOT_YET);
                        return true;
                    }
                    GiveTaskPrize(s, row);
                    t.State = 1;
                    a.Tasks.Tasks.Remove(t);
                    Send(s, MsgId.ID_Task, Task.SerializeToBytes(t));
                    string[] next = TaskRow(Account.U(row[15]));
                    if (next != null)
                    {
                        Task n = new Task { PlayerId = a.Accid, TaskId = Row0(next), Type = Account.U(next[3]), Pretask = taskId };
                        a.Tasks.Tasks.Add(n);
                        Send(s, MsgId.ID_Task, Task.SerializeToBytes(n));
                    }
                    LivenessProgress(s, LIVENESS_TASK, 1);
                }
                return true;
            case MsgId.ID_FinishAchievement:
                {
                    uint achId = FinishAchievement.Deserialize(body).Id;
                    Achievement c = Achievements(a).Aches.FirstOrDefault(x => x.AchId == achId && x.State == 0);
                    string[] row = c == null ? null : Row("AchievementData", achId);
                    if (row == null || c.Num < Account.U(row[8]))
                    {
                        Tip(s, TIP_NOT_YET);
                        return true;
                    }
                    GiveTaskPrize(s, row);
                    c.State = 1;
                    Send(s, MsgId.ID_Achievement, Achievement.SerializeToBytes(c));
                    Send(s, id, FinishAchievement.SerializeToBytes(new FinishAchievement { Id = achId }));
                }
                return true;
            case MsgId.ID_GetLivenessPrize:
                {
                    uint score = GetLivenessPrize.Deserialize(body).Score;
                    string[] row = Account.Table("LivenessReward").FirstOrDefault(r => Row0(r) == score);
                    int slot = (int)score / 20;
                    if (row == null || a.Liveness.Score < score)
                        Tip(s, TIP_NOT_YET);
                    else if (Bit(a.Liveness.Prize, slot))
                        Tip(s, TIP_TAKEN);
                    else
                    {
                        Give(s, Account.U(row[1]), Account.U(row[2]));
                        a.Liveness.Prize |= 1u << (slot - 1);
                        Send(s, MsgId.ID_Liveness, Only(Liveness.SerializeToBytes(a.Liveness), Liveness.PrizeFieldID));
                    }
                }
                return true;
            case MsgId.ID_OnLinePrize:
                {
                    string[] row = Row("OnlineReward", a.Online.Id);
                    if (row == null || Now() < a.Online.Time)
                    {
                        Tip(s, TIP_NOT_YET);
                        return true;
                    }
                    Give(s, Account.U(row[1]), Account.U(row[2]));
                    Give(s, Account.U(row[3]), Account.U(row[4]));
                    a.Online = NextOnline(a, Account.Table("OnlineReward").Select(Row0).Where(x => x > a.Online.Id).DefaultIfEmpty(a.Online.Id + 1).First());
                    SendOnline(s);
                    TaskProgress(s, EVENT_ONLINE, 1);
                }
                return true;
            case MsgId.ID_LvPrize:
                {
                    uint lv = LvPrize.Deserialize(body).Lv;
                    string[] row = Row("LevelUpRewards", lv);
                    if (row == null || p.Lv < lv)
                        Tip(s, TIP_NOT_YET);
                    else if (Bit(p.PrizeLv, (int)lv / 10))
                        Tip(s, TIP_TAKEN);
                    else
                    {
                        GiveReward(s, Account.U(row[1]));
                        p.PrizeLv |= 1u << ((int)lv / 10 - 1);
                        SendChange(s, PlayerChange.PrizeLvFieldID);
                    }
                }
                return true;
            case MsgId.ID_MonSignPrize:
                {
                    int day = Enumerable.Range(1, 31).First(d => d == 31 || !Bit(p.MonSign, d));
                    string[] row = Row("MonCheckInRewards", (uint)day);
                    if (Bit(p.MonSign, 32))
                        Tip(s, TIP_SIGNED);
                    else if (row == null || p.Lv < Account.U(Row("OpenLv", 26)[1]))
                        Tip(s, TIP_NOT_YET);
                    else
                    {
                        string[] prize = day % 7 == 0 && day < 29 ? Row("MonCheckInChange", (uint)new DateTime(1970, 1, 1).AddDays(Today()).Month) : row.Skip(2).ToArray();
                        uint times = Account.U(row[1]) != 0 && p.Vip.Lv >= Account.U(row[1]) ? Account.U(row[2]) : 1;
                        Give(s, Account.U(prize[1]), Account.U(prize[2]) * times);
                        p.MonSign |= 1u << (day - 1) | 1u << 31;
                        SendChange(s, PlayerChange.MonSignFieldID);
                        TaskProgress(s, EVENT_CHECKIN, 1);
                    }
                }
                return true;
            case MsgId.ID_BuyGrowUp:
                if (p.Vip.Lv < GROWUP_VIP)
                    Tip(s, TIP_VIP);
                else if (Bit(p.Growup, 16))
                    Tip(s, TIP_BOUGHT);
                else if (!Take(s, GOLD, GROWUP_GOLD))
                    Tip(s, TIP_GOLD);
                else
                {
                    p.Growup |= 1u << 15;
                    SendChange(s, PlayerChange.GrowupFieldID);
                    Send(s, id, new byte[0]);
                }
                return true;
            case MsgId.ID_GetGrowUpPrize:
                {
                    uint prizeId = GetGrowUpPrize.Deserialize(body).Id;
                    string[] row = Row("GrowUp", prizeId);
                    if (row == null || !Bit(p.Growup, 16) || p.Lv < Account.U(row[1]))
                        Tip(s, TIP_NOT_YET);
                    else if (Bit(p.Growup, (int)prizeId))
                        Tip(s, TIP_TAKEN);
                    else
                    {
                        Give(s, Account.U(row[2]), Account.U(row[3]));
                        p.Growup |= 1u << ((int)prizeId - 1);
                        SendChange(s, PlayerChange.GrowupFieldID);
                    }
                }
                return true;
            case MsgId.ID_SignPrize:
                {
                    int day = Enumerable.Range(1, 7).FirstOrDefault(d => !Bit(p.Sign, d));
                    List<string[]> rows = Account.Table("CheckInRewards").Where(r => r[0] == "1").ToList();
                    uint result = Bit(p.Sign, 8) ? 2u : day == 0 || day > rows.Count ? 1u : 0;
                    if (result == 0)
                    {
                        Give(s, Account.U(rows[day - 1][3]), Account.U(rows[day - 1][4]));
                        p.Sign |= 1u << (day - 1) | 1u << 7;
                        SendChange(s, PlayerChange.SignFieldID);
                        TaskProgress(s, EVENT_CHECKIN, 1);
                    }
                    Send(s, id, SignPrize.SerializeToBytes(new SignPrize { Result = result }));
                }
                return true;
            case MsgId.ID_CollectGold:
                {
                    ActivityInfo i = a.Activity;
                    string[] row = Row("Cornucopia", 11 - i.CollectNum);
                    if (i.CollectNum == 0 || row == null || p.Vip.Lv < Account.U(row[5]) || p.Vip.Lv == 0 && p.Lv < Account.U(row[6]))
                        Tip(s, TIP_NOT_YET);
                    else if (!Take(s, GOLD, Account.U(row[1])))
                        Tip(s, TIP_GOLD);
                    else
                    {
                        uint times = Account.U(row[2 + random.Next(3)]), gain = (uint)Math.Round(Account.U(row[1]) * times / 100d);
                        Give(s, GOLD, gain);
                        i.CollectNum--;
                        i.CollectGold += gain;
                        Send(s, id, CollectGold.SerializeToBytes(new CollectGold { Value = times }));
                        SendActivity(s, ActivityInfo.CollectNumFieldID, ActivityInfo.CollectGoldFieldID);
                    }
                }
                return true;
            case MsgId.ID_GetSerialPrize:
                {
                    uint day = GetSerialPrize.Deserialize(body).Id;
                    SerialCon c = a.Activity.SerialPrize.FirstOrDefault(x => x.Id == day);
                    string[] row = Row("CtsConsume", day);
                    List<uint> left = Account.Table("CtsConsumeReward").Select(Row0).Where(r => a.Activity.SerialPrize.All(x => x.Prize != r)).ToList();
                    if (c == null || row == null || c.Gold < Account.U(row[1]) || left.Count == 0)
                        Tip(s, TIP_NOT_YET);
                    else if (c.Prize != 0)
                        Tip(s, TIP_TAKEN);
                    else
                    {
                        c.Prize = left[random.Next(left.Count)];
                        string[] prize = Row("CtsConsumeReward", c.Prize);
                        Give(s, Account.U(prize[1]), Account.U(prize[2]));
                        SendActivity(s, ActivityInfo.SerialPrizeFieldID);
                        Send(s, id, GetSerialPrize.SerializeToBytes(new GetSerialPrize { Id = c.Prize }));
                    }
                }
                return true;
            case MsgId.ID_TimeRmbPrize:
                {
                    uint slot = TimeRmbPrize.Deserialize(body).Id;
                    SerialCon c = a.Activity.TimeRmb.FirstOrDefault(x => x.Id == slot);
                    if (c == null || c.Prize != 1)
                        Tip(s, c != null && c.Prize > 1 ? TIP_TAKEN : TIP_NOT_YET);
                    else
                    {
                        GiveReward(s, Account.U(Row("DayGoldNum", slot)[2]));
                        c.Prize = 2;
                        SendActivity(s, ActivityInfo.TimeRmbFieldID);
                    }
                }
                return true;
            case MsgId.ID_GetActivityPrize:
                {
                    GetActivityPrize req = GetActivityPrize.Deserialize(body);
                    ActivityInfo i = a.Activity;
                    string[] row = req.Type >= 1 && req.Type <= 3 ? Row(new[] { "AddPay", "DayPay", "LoopPay" }[req.Type - 1], req.Slot) : null;
                    LoopPrize loop = i.LoopPrize.FirstOrDefault(x => x.Cn == req.Slot);
                    float rmb = req.Type == 1 ? i.TotalRmb : req.Type == 2 ? i.DateRmb : i.LoopRmb;
                    uint taken = req.Type == 1 ? i.Addprize : i.DatePrize;
                    if (row == null || rmb < (req.Type == 3 ? (loop == null ? float.MaxValue : loop.NextRmb) : Account.U(row[1])))
                        Tip(s, TIP_NOT_YET);
                    else if (req.Type != 3 && Bit(taken, (int)req.Slot))
                        Tip(s, TIP_TAKEN);
                    else if (req.Type == 3)
                    {
                        for (uint n = (uint)(rmb - loop.NextRmb) / 100 + 1; n > 0; n--, loop.NextRmb += 100)
                            GiveReward(s, Account.U(row[2]));
                        SendActivity(s, ActivityInfo.LoopPrizeFieldID);
                    }
                    else
                    {
                        GiveReward(s, Account.U(row[2]));
                        if (req.Type == 1)
                            i.Addprize |= 1u << ((int)req.Slot - 1);
                        else
                            i.DatePrize |= 1u << ((int)req.Slot - 1);
                        SendActivity(s, req.Type == 1 ? ActivityInfo.AddprizeFieldID : ActivityInfo.DatePrizeFieldID);
                    }
                }
                return true;
            case MsgId.ID_TimeLvPrize:
                {
                    uint lvId = TimeLvPrize.Deserialize(body).Id;
                    LvTime t = a.Activity.LvPrize.FirstOrDefault(x => x.Id == lvId);
                    if (t == null || t.State == 0 && !LimitedLv(a, lvId))
                        Tip(s, TIP_NOT_YET);
                    else if (t.State > 1)
                        Tip(s, TIP_TAKEN);
                    else
                    {
                        GiveReward(s, Account.U(Row("LimitedLvUp", lvId)[2]));
                        t.State = 2;
                        SendActivity(s, ActivityInfo.LvPrizeFieldID);
                    }
                }
                return true;
            case MsgId.ID_GoldRoulette:
                if (!Take(s, GOLD, ROULETTE_GOLD))
                    Tip(s, TIP_GOLD);
                else
                {
                    List<string[]> rows = Account.Table("GoldRoller");
                    string[] row = rows[random.Next(rows.Count)];
                    Give(s, Account.U(row[1]), Account.U(row[2]));
                    a.Activity.CycleNum++;
                    Send(s, id, GoldRoulette.SerializeToBytes(new GoldRoulette { Id = Row0(row) }));
                    SendActivity(s, ActivityInfo.CycleNumFieldID);
                }
                return true;
            case MsgId.ID_GetGoldRoulette:
                if (a.Activity.CycleNum < 10)
                    Tip(s, TIP_SPINS, (10 - a.Activity.CycleNum).ToString());
                else
                {
                    a.Activity.CycleNum -= 10;
                    GiveReward(s, ROULETTE_BONUS);
                    SendActivity(s, ActivityInfo.CycleNumFieldID);
                }
                return true;
            case MsgId.ID_ActConRank:
                {
                    List<ConRank> ranks = accounts.Values.Where(o => o.Player != null && o.Day == Today() && o.Activity.DateGold > 0).OrderByDescending(o => o.Activity.DateGold)
                        .Select((o, n) => new ConRank { Slot = (uint)n + 1, PlayerId = o.Accid, Name = o.Player.Nickname, Gold = o.Activity.DateGold }).ToList();
                    Send(s, id, ActConRank.SerializeToBytes(new ActConRank { Data = ranks }));
                }
                return true;
        }
        return false;
    }
}
