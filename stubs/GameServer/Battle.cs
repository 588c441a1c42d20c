// Answers of the server stand-in for the campaign and battle: dungeon map, sections, sweep, the battle's start and result, activity dungeons.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;

public partial class Account
{
    /// <summary>
    /// The activity dungeon attempts of a day (UIActivityFB shows them out of 6).
    /// </summary>
    const uint SOUL_FB = 6;
    /// <summary>
    /// The section and the activity dungeon (ChallengeFB id) of the battles started and not finished yet (0: none).
    /// </summary>
    public uint FightSection, FightActivity;

    /// <summary>
    /// The first section (FB_Chapter column 2) of each chapter opened, to be played with its dialogue; the day's activity
    /// dungeon attempts; the open runes in their places of the battle's rune bar (RuneSkill column 20), which deals them.
    /// </summary>
    void SeedBattle()
    {
        foreach (Chapter c in Dungeon.Chapters)
            Dungeon.Sections.Add(new Section { PlayerId = Accid, SectionId = U(Table("FB_Chapter").First(r => U(r[0]) == c.ChapterId)[2]), Talk = 1 });
        Player.SoulFb = SOUL_FB;
    }
}

public partial class GameServer
{

    bool AnswerBattle(Session s, MsgId id, Stream body)
    {
        switch (id)
        {
            case MsgId.ID_StartDungeon:
                StartDungeon(s, Msg.StartDungeon.Deserialize(body).Section);
                return true;
            case MsgId.ID_FinishDungeon:
                FinishDungeon(s, Msg.FinishDungeon.Deserialize(body));
                return true;
            case MsgId.ID_DungeonClean:
                {
                    DungeonClean req = DungeonClean.Deserialize(body);
                    Send(s, id, DungeonClean.SerializeToBytes(Sweep(s, req.Id, req.Num)));
                }
                return true;
            case MsgId.ID_StarBox:
                StarBox(s, Msg.StarBox.Deserialize(body));
                return true;
            case MsgId.ID_StartActivityFB:
                {
                    uint fb = StartActivityFB.Deserialize(body).Id;
                    Send(s, id, StartActivityFB.SerializeToBytes(new StartActivityFB { Id = fb, Result = StartActivity(s, fb) }));
                }
                return true;
            case MsgId.ID_ActivityFBResult:
                ActivityResult(s, ActivityFBResult.Deserialize(body));
                return true;
        }
        return false;
    }

    static string[] SectionRow(uint section)
    {
        return Account.Table("FB_Section").FirstOrDefault(r => Account.U(r[0]) == section);
    }

    static string[] ChapterRow(uint chapter)
    {
        return Account.Table("FB_Chapter").First(r => Account.U(r[0]) == chapter);
    }

    /// <summary>
    /// What a won section gives: its fixed rewards (FB_Section column 9) and one of its drops (column 10).
    /// </summary>
    static List<ItemList> SectionPrize(Session s, string[] row)
    {
        return Prize(s, Account.U(row[9]), Account.U(row[10]), Account.U(row[14]), REWARD_TABLES);
    }

    static Section Opened(Account a, uint section)
    {
        return a.Dungeon.Sections.FirstOrDefault(x => x.SectionId == section);
    }

    /// <summary>
    /// A battle of an opened section: result 1 when its attempts of the day (column 4) are used, 2 when the power
    /// (column 11) is short; else the power is taken, an attempt counted and the battle is on (0).
    /// </summary>
    static void StartDungeon(Session s, uint section)
    {
        Section se = Opened(s.account, section);
        if (se == null)
            return;
        string[] row = SectionRow(section);
        uint result = se.Time >= Account.U(row[4]) ? 1u : Take(s, POWER, Account.U(row[11])) ? 0u : 2u;
        if (result == 0)
        {
            se.Time++;
            Send(s, MsgId.ID_Section, Section.SerializeToBytes(se));
            s.account.FightSection = section;
        }
        Send(s, MsgId.ID_StartDungeon, Msg.StartDungeon.SerializeToBytes(new StartDungeon { Section = section, Result = result }));
    }

    /// <summary>
    /// The result of the section's battle started last: a win gives its prize, keeps the best stars, opens the next
    /// section (column 13) and its chapter and the runes the section opens (OpenRune); a loss gives nothing.
    /// </summary>
    static void FinishDungeon(Session s, FinishDungeon req)
    {
        Account a = s.account;
        if (a.FightSection != req.Section)
            return;
        a.FightSection = 0;
        FinishDungeon answer = new FinishDungeon { Section = req.Section, Result = req.Result, Score = Math.Min(req.Score, 3u), Items = new List<ItemList>() };
        if (req.Result == 1)
        {
            string[] row = SectionRow(req.Section);
            answer.Items = SectionPrize(s, row);
            Section se = Opened(a, req.Section);
            se.Score = Math.Max(se.Score, answer.Score);
            se.Talk = 0;
            Send(s, MsgId.ID_Section, Section.SerializeToBytes(se));
            uint next = Account.U(row[13]);
            if (next != 0 && Opened(a, next) == null)
                Open(s, next);
            TaskProgress(s, 2, 1, req.Section);
            LivenessProgress(s, 4, 1);
            Finish(s, GUIDE_DUNGEON);
            foreach (uint rune in Account.Table("OpenRune").Where(r => Account.U(r[0]) == req.Section).Select(r => Account.U(r[1])).Except(a.Runes.Openrune).ToList())
            {
                a.Runes.Openrune.Add(rune);
                Send(s, MsgId.ID_OpenRune, OpenRune.SerializeToBytes(new OpenRune { Id = rune }));
            }
        }
        Send(s, MsgId.ID_FinishDungeon, Msg.FinishDungeon.SerializeToBytes(answer));
    }

    /// <summary>
    /// A new section; when it is in a chapter not opened yet, that chapter becomes the current one (state 2) and the one
    /// before is open (3).
    /// </summary>
    static void Open(Session s, uint section)
    {
        Account a = s.account;
        uint chapter = Account.U(SectionRow(section)[3]);
        if (!a.Dungeon.Chapters.Any(c => c.ChapterId == chapter))
        {
            foreach (Chapter c in a.Dungeon.Chapters.Where(c => c.State == 2))
            {
                c.State = 3;
                Send(s, MsgId.ID_Chapter, Chapter.SerializeToBytes(c));
            }
            Chapter ch = new Chapter { PlayerId = a.Accid, ChapterId = chapter, State = 2 };
            a.Dungeon.Chapters.Add(ch);
            Send(s, MsgId.ID_Chapter, Chapter.SerializeToBytes(ch));
        }
        Section se = new Section { PlayerId = a.Accid, SectionId = section, Talk = 1 };
        a.Dungeon.Sections.Add(se);
        Send(s, MsgId.ID_Section, Section.SerializeToBytes(se));
    }

    /// <summary>
    /// num sweeps of a section won with three stars (else result 1): 4 when the power does not last, 5 when the day's
    /// attempts do not; else each sweep takes the power and gives the section's prize.
    /// </summary>
    static DungeonClean Sweep(Session s, uint section, uint num)
    {
        DungeonClean answer = new DungeonClean { Id = section, Num = num, Rewards = new List<CleanReward>() };
        Section se = Opened(s.account, section);
        if (se == null || se.Score < 3 || num == 0)
            answer.Result = 1;
        else
        {
            string[] row = SectionRow(section);
            if (Count(s.account, POWER) < Account.U(row[11]) * num)
                answer.Result = 4;
            else if (se.Time + num > Account.U(row[4]))
                answer.Result = 5;
            else
            {
                Take(s, POWER, Account.U(row[11]) * num);
                for (uint n = 1; n <= num; n++)
                    answer.Rewards.Add(new CleanReward { Num = n, Items = SectionPrize(s, row) });
                se.Time += num;
                Send(s, MsgId.ID_Section, Section.SerializeToBytes(se));
                Finish(s, GUIDE_SWEEP);
            }
        }
        return answer;
    }

    /// <summary>
    /// Star box num (1..3) of an opened chapter, once, when the stars of its sections reach the box's demand
    /// (FB_Chapter columns 5/6, 7/8, 9/10: reward, demand): its reward is given and its bit of Chapter.Reward set.
    /// </summary>
    static void StarBox(Session s, StarBox req)
    {
        Account a = s.account;
        Chapter ch = a.Dungeon.Chapters.FirstOrDefault(c => c.ChapterId == req.Id);
        if (ch == null || req.Num < 1 || req.Num > 3 || (ch.Reward & 1u << (int)req.Num - 1) != 0)
            return;
        string[] row = ChapterRow(req.Id);
        uint stars = (uint)a.Dungeon.Sections.Where(x => Account.U(SectionRow(x.SectionId)[3]) == req.Id).Sum(x => x.Score);
        uint reward = Account.U(row[3 + 2 * req.Num]);
        if (reward == 0 || stars < Account.U(row[4 + 2 * req.Num]))
            return;
        Give(s, Rewards(a, reward, 1, REWARD_TABLES));
        ch.Reward |= 1u << (int)req.Num - 1;
        Send(s, MsgId.ID_Chapter, Chapter.SerializeToBytes(ch));
    }

    /// <summary>
    /// An activity dungeon (ChallengeFB): 2 below its level (column 4), 1 with no attempt left; else an attempt is
    /// taken (PlayerData.SoulFb) and the battle is on (0).
    /// </summary>
    static uint StartActivity(Session s, uint fb)
    {
        Account a = s.account;
        string[] row = Account.Table("ChallengeFB").FirstOrDefault(r => Account.U(r[0]) == fb);
        if (row == null)
            return 3;
        if (a.Player.Lv < Account.U(row[4]))
            return 2;
        if (a.Player.SoulFb == 0)
            return 1;
        a.Player.SoulFb--;
        SendChange(s, PlayerChange.SoulFbFieldID);
        a.FightActivity = fb;
        return 0;
    }

    /// <summary>
    /// The result of the activity dungeon's battle started last: a win gives its fixed reward (ChallengeFB column 9)
    /// and, as the cards UIClosing turns, stars + 2 different rewards of its drops (column 10); a loss gives nothing.
    /// </summary>
    static void ActivityResult(Session s, ActivityFBResult req)
    {
        Account a = s.account;
        if (a.FightActivity == 0)
            return;
        string[] row = Account.Table("ChallengeFB").First(r => Account.U(r[0]) == a.FightActivity);
        a.FightActivity = 0;
        ActivityFBResult answer = new ActivityFBResult { Result = req.Result, Star = Math.Min(req.Star, 3u), Items = new List<ItemList>() };
        if (req.Result == 1)
        {
            Give(s, Rewards(a, Account.U(row[9]), 1, "ChallengeFbReward"));
            answer.Items = Rewards(a, Account.U(row[10]), 1, "ChallengeFbReward").OrderBy(i => random.Next()).Take((int)answer.Star + 2).ToList();
            Give(s, answer.Items);
            Finish(s, GUIDE_ACTIVITY_FB);
        }
        Send(s, MsgId.ID_ActivityFBResult, ActivityFBResult.SerializeToBytes(answer));
    }
}
