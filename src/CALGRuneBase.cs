/*
 * Deals rune IDs to a left and a right side from shuffled decks that cycle without end.
 * InitLeftPlayOne and InitRightPlayOne fill the two lists of the shared LeftPlay instance.
 * GetRunePlayOne then picks a side, either as asked, by deck size or by coin flip, and draws that
 * side's next rune. Draws never remove entries; each side keeps its own running counter and wraps
 * around its list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class CALGRuneBase
{
    /// <summary>
    /// Holds two rune lists read round-robin: each draw takes the entry at that side's counter
    /// modulo the list size, so entries are reused rather than consumed.
    /// </summary>
    public class R_Rune
    {
        /// <summary>
        /// Per-side draw counters. The clear methods empty the lists but keep these counters, so
        /// after a refill, drawing resumes at the old counter modulo the new size.
        /// </summary>
        private int Total_Lelft, Total_Right, N_Left, N_Right;
        public List<uint> RuneL = new List<uint>();
        public List<uint> RuneR = new List<uint>();
        /// <summary>
        /// Tally of how often each rune ID has been drawn, with one entry per distinct ID.
        /// </summary>
        private List<RuneRecord> Record = new List<RuneRecord>();
        public R_Rune()
        {
        }
        public void InitLeft(uint P_Rune)
        {
            RuneL.Add(P_Rune);
        }
        public void InitRight(uint P_Rune)
        {
            RuneR.Add(P_Rune);
        }
        public uint GetRuneL()
        {
            uint _Cell = 0;
            if (RuneL.Count > 0)
            {
                // E.g. with 45 entries and 47 earlier draws, the index is 47 % 45 = 2.
                N_Left = Total_Lelft % RuneL.Count;
                _Cell = RuneL[N_Left];
                Total_Lelft++;
                OnRecord(_Cell);
                return _Cell;
            }
            // An empty list yields 0 and advances neither the counter nor the tally.
            return 0;
        }
        public uint GetRuneR()
        {
            uint _Cell = 0;
            if (RuneR.Count > 0)
            {
                N_Right = Total_Right % RuneR.Count;
                _Cell = RuneR[N_Right];
                Total_Right++;
                OnRecord(_Cell);
                return _Cell;
            }
            return 0;
        }
        private void OnRecord(uint id)
        {
            // Linear search by ID: a repeated ID increments its entry, and a new ID is appended
            // with count 1.
            for (int i = 0; i < Record.Count; i++)
            {
                if (Record[i].ID == id)
                {
                    Record[i].Number++;
                    return;
                }
            }
            RuneRecord rec = new RuneRecord();
            rec.ID = id;
            rec.Number = 1;
            Record.Add(rec);
        }
        public int GetRuneCountL()
        {
            return RuneL.Count;
        }
        public int GetRuneCountR()
        {
            return RuneR.Count;
        }
        public void OnCleatL()
        {
            RuneL.Clear();
        }
        public void OnCleatR()
        {
            RuneR.Clear();
        }
    }
    public class RuneRecord
    {
        public uint ID;
        public uint Number;
        public RuneRecord()
        {
        }
    }
    public R_Rune LeftPlay = new R_Rune();
    public CALGRuneBase()
    {
    }
    /// <summary>
    /// Builds the left deck in 15 rounds. Each round adds three copies of P_Rune and draws them all
    /// out in random order, so every rune appears three times per shuffled block. With P_Rune {7,
    /// 9}, each round adds 6 entries, 90 in total.
    /// </summary>
    public void InitLeftPlayOne(List<uint> P_Rune)
    {
        LeftPlay.OnCleatL();
        int N, j;
        List<uint> ary = new List<uint>();
        for (int i = 0; i < 15; i++)
        {
            ary.AddRange(P_Rune);
            ary.AddRange(P_Rune);
            ary.AddRange(P_Rune);
            // The count is fixed before the inner loop because RemoveAt shrinks ary; the loop
            // empties ary, so each round starts from an empty list.
            j = ary.Count;
            for (int k = 0; k < j; k++)
            {
                N = 0;
                // Integer Random.Range excludes the upper bound, so N is always a valid index.
                N = UnityEngine.Random.Range(0, ary.Count);
                LeftPlay.InitLeft(ary[N]);
                ary.RemoveAt(N);
            }
        }
    }
    /// <summary>
    /// Same build as the left deck, but fills the right list of the same LeftPlay object.
    /// </summary>
    public void InitRightPlayOne(List<uint> P_Rune)
    {
        LeftPlay.OnCleatR();
        int N, j;
        List<uint> ary = new List<uint>();
        for (int i = 0; i < 15; i++)
        {
            ary.AddRange(P_Rune);
            ary.AddRange(P_Rune);
            ary.AddRange(P_Rune);
            j = ary.Count;
            for (int k = 0; k < j; k++)
            {
                N = 0;
                N = UnityEngine.Random.Range(0, ary.Count);
                LeftPlay.InitRight(ary[N]);
                ary.RemoveAt(N);
            }
        }
    }
    public Mes.SRune GetRunePlayOne(int LR = 0, bool ran = false)
    {
        // This struct is assigned field by field without new, so every return path must set both
        // ID and DIR.
        Mes.SRune _runedata;
        // With ran set, LR 1 or 2 forces the left or right side; any other LR falls through to the
        // automatic choice.
        if (ran)
        {
            if (LR == 1)
            {
                _runedata.ID = LeftPlay.GetRuneL();
                _runedata.DIR = 1;
                return _runedata;
            }
            if (LR == 2)
            {
                _runedata.ID = LeftPlay.GetRuneR();
                _runedata.DIR = 2;
                return _runedata;
            }
        }
        // Compares loaded list sizes, which draws never change, so a side with more than 3 extra
        // entries always wins; e.g. 90 left and 45 right always draws left.
        int i = LeftPlay.GetRuneCountL() - LeftPlay.GetRuneCountR();
        i = Mathf.Abs(i);
        if (i > 3)
        {
            if (LeftPlay.GetRuneCountL() > LeftPlay.GetRuneCountR())
            {
                _runedata.ID = LeftPlay.GetRuneL();
                _runedata.DIR = 1;
                return _runedata;
            }
            _runedata.ID = LeftPlay.GetRuneR();
            _runedata.DIR = 2;
            return _runedata;
        }
        else
        {
            int ii = 0;
            // Range(0, 2) returns 0 or 1, an even pick between left (DIR 1) and right (DIR 2).
            ii = UnityEngine.Random.Range(0, 2);
            if (ii == 0)
            {
                _runedata.ID = LeftPlay.GetRuneL();
                _runedata.DIR = 1;
                return _runedata;
            }
            _runedata.ID = LeftPlay.GetRuneR();
            _runedata.DIR = 2;
            return _runedata;
        }
    }
}
