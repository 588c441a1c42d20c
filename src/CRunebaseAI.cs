/*
 * Plays rune cards for a side: it picks a random card from one hand, scores the board cells the
 * card could go on, and animates a drag to the best one. Update acts only while
 * LocalData.instance.m_IaAIplay is set and the war state is War. After WatiTime seconds with no
 * drag active it calls Rune, and while WarFuwenMove._inst exists it advances OnMove until the card
 * is released on m_cell. Scoring runs through FindCellPos, onFindcell and the Findpriority rules,
 * which share runeHoer, heroteam, LR and Leaderhero, so each rule relies on onFindcell having set
 * its team first. SetAIplay(true) fills the hand lists that Rune reads.
 */
using UnityEngine;
using System.Collections.Generic;
using Mes;

public class CRunebaseAI : MonoBehaviour
{

    /// <summary>
    /// Turns the cell's screen point back into UI world space; filled from
    /// LocalData.instance.uiCamera on first use if left unassigned.
    /// </summary>
    public Camera UICamera;
    /// <summary>
    /// Projects the board cell's world position to the screen; set in Start and filled again from
    /// LocalData if still null when a rune is placed.
    /// </summary>
    public Camera GameCamera;
    /// <summary>
    /// Reports the flag SetAIplay last wrote; Update itself reads LocalData.instance.m_IaAIplay
    /// instead.
    /// </summary>
    public bool GetAIPlay()
    {
        return AIPlay_Fuwen;
    }

    /// <summary>
    /// Turning on copies the flag into LocalData, which is what Update checks, and fetches the two
    /// hand lists; turning off drops any card the AI is dragging and restarts the move progress.
    /// </summary>
    public void SetAIplay(bool P_Aiplay)
    {
        AIPlay_Fuwen = P_Aiplay;
        if (AIPlay_Fuwen)
        {
            LocalData.instance.m_IaAIplay = true;
            GetFuwen();
        }
        else
        {
            LocalData.instance.m_IaAIplay = false;
            CleatFuwen();
        }
    }
    private bool AIPlay_Fuwen = false;


    private void GetFuwen()
    {
        // Keeps references to the main UI's lists rather than copies, so cards added or removed
        // there are seen by later picks.
        m_ObjectFuwenLeft = HolyManager._instance.mainui.m_ObjectFuwenLeft;
        m_ObjectFuwenRight = HolyManager._instance.mainui.m_ObjectFuwenRight;
    }

    private void CleatFuwen()
    {
        if (fuwenmove != null)
        {
            // Releasing with a null target ends the drag without dropping the card on a cell.
            fuwenmove.OnAIDragDropRelease(null);
        }
        // Resetting progress makes the next drag start from its first frame.
        Movetime = 0;
    }

    public List<WarFuwenBase> m_ObjectFuwenLeft;
    public List<WarFuwenBase> m_ObjectFuwenRight;
    private WarFuwenMove fuwenmove;

    /// <summary>
    /// AI rule row of the card being placed. When it is null, FindCellPos does not clear runeHoer
    /// before calling FindWay.
    /// </summary>
    private ConfigsData.TxtRuneAI RunAI;
    /// <summary>
    /// Copy of the chosen card's target as an int; 1 selects HolyTeamLeft in onFindcell and
    /// OnImutex and any other value selects HolyTeamRight, with rule 4 reversed.
    /// </summary>
    private int LR = 0;

    /// <summary>
    /// Duration of the drag in seconds, set to half the UI-space distance; OnMove divides by it
    /// each frame.
    /// </summary>
    private float m_movetimexs = 0;
    /// <summary>
    /// Starts false, so the first Rune call uses the right hand and later calls alternate sides,
    /// whether or not a card was placed.
    /// </summary>
    private bool RandomLR = false;
    /// <summary>
    /// Card chosen by the last Rune call; Update reads it to choose the next wait, and rule 14
    /// reads its id.
    /// </summary>
    private WarFuwenBase fuwen;

    /// <summary>
    /// Leader of the LR team, set by rule 13 and by mutex value -1 before they use it.
    /// </summary>
    private HolyHero Leaderhero;

    /// <summary>
    /// Clears the previous pick first so Update can tell a missing pick from a stale one; nothing
    /// is picked while the main UI does not show runes, and the side does not toggle then either.
    /// </summary>
    private void Rune()
    {
        fuwen = null;
        RunAI = null;
        if (HolyManager._instance.mainui.Is_showFuwen)
        {
            if (RandomLR)
            {
                RuneLeft();
                RandomLR = !RandomLR;
            }
            else
            {
                RuneRight();
                RandomLR = !RandomLR;
            }
        }
    }

    /// <summary>
    /// Picks a random card, looks up its AI rule by id and lets FindCellPos choose m_cell; only
    /// when a cell was found is the card pressed and the drag path computed.
    /// </summary>
    private void RuneLeft()
    {
        int fuwenCount = m_ObjectFuwenLeft.Count;
        if (m_ObjectFuwenLeft.Count > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Count - 1.
            int cellmax = Random.Range(0, fuwenCount);
            fuwen = m_ObjectFuwenLeft[cellmax];

            uint runeID = fuwen.id;
            LR = (int)fuwen.target;
            RunAI = ConfigsData.cfg_RuneAI[runeID];

            FindCellPos();

            if (m_cell != null)
            {
                // Update treats a non-null WarFuwenMove._inst as a drag in progress and calls
                // OnMove instead of picking again.
                fuwen.OnAIPress(true);
                fuwenmove = WarFuwenMove._inst;
            }

            // The start point is the drag object's current position; the end point is the cell
            // mapped from board world space to screen pixels with GameCamera, then into UI world
            // space with UICamera, so both ends share one space.
            if (m_cell != null && fuwenmove != null)
            {
                screenPos1 = fuwenmove.gameObject.transform.position;
                screenPos2 = m_cell.Cell.transform.position;

                if (GameCamera == null)
                {
                    GameCamera = LocalData.instance.GameCamera;
                }
                if (UICamera == null)
                {
                    UICamera = LocalData.instance.uiCamera;
                }
                screenPos2 = GameCamera.WorldToScreenPoint(screenPos2);
                screenPos2 = UICamera.ScreenToWorldPoint(screenPos2);
                // Keeping the drag object's own depth means the lerp moves it only across the UI
                // plane.
                screenPos2.z = screenPos1.z;
                // Example: ends 1.2 units apart give m_movetimexs 0.6, so OnMove finishes the drag
                // in 0.6 seconds; cells farther away take longer.
                m_movetimexs = Vector3.Distance(screenPos1, screenPos2) / 2;
            }
        }
    }

    /// <summary>
    /// Same steps as RuneLeft, but on the right hand and with the rule fetched through
    /// ConfigsData.GetRuneAI.
    /// </summary>
    private void RuneRight()
    {
        int fuwenCount = m_ObjectFuwenRight.Count;
        if (m_ObjectFuwenRight.Count > 0)
        {
            int cellmax = Random.Range(0, fuwenCount);
            fuwen = m_ObjectFuwenRight[cellmax];

            uint runeID = fuwen.id;
            LR = (int)fuwen.target;
            RunAI = ConfigsData.GetRuneAI(runeID);
            FindCellPos();

            if (m_cell != null)
            {
                fuwen.OnAIPress(true);
                fuwenmove = WarFuwenMove._inst;
            }

            if (m_cell != null && fuwenmove != null)
            {
                screenPos1 = fuwenmove.gameObject.transform.position;
                screenPos2 = m_cell.Cell.transform.position;

                if (GameCamera == null)
                {
                    GameCamera = LocalData.instance.GameCamera;
                }
                if (UICamera == null)
                {
                    UICamera = LocalData.instance.uiCamera;
                }
                screenPos2 = GameCamera.WorldToScreenPoint(screenPos2);
                screenPos2 = UICamera.ScreenToWorldPoint(screenPos2);
                screenPos2.z = screenPos1.z;
                m_movetimexs = Vector3.Distance(screenPos1, screenPos2) / 2;
            }
        }
    }

    /// <summary>
    /// 寻找要放置卡牌的格子位置
    /// </summary>
    private void FindCellPos()
    {
        // Scoring runs in stages on runeHoer. The main rule adds candidate cells at 0, the mutex
        // rule removes cells, and FindWay keeps the highest total above zero. Example: A is hit by
        // AIpri1 and AIpri3 for 2 and B by AIpri2 for 1, so A wins. A cell listed once by the main
        // rule and hit by nothing else stays at 0 and is rejected.
        if (RunAI != null)
        {
            runeHoer.Clear();
            //优先级
            onFindcell(RunAI.AIpriority, 4, true);
            //互斥 
            OnImutex(RunAI.AImutex, -8);
            // With addlist false the secondary rules only raise cells already in runeHoer, each
            // hit adding 1.
            onFindcell(RunAI.AIpri1, 1,false);
            onFindcell(RunAI.AIpri2, 1, false);
            onFindcell(RunAI.AIpri3, 1, false);
        }
        // Runs even when RunAI is null, and then works on the entries left from the previous
        // search.
        FindWay();
    }

    

    /// <summary>
    /// Position keys of heroteam laid out as a 3x3 grid: a row is CellArr[r, 0..2], so row 0 holds
    /// 1, 2, 3, and a column is CellArr[0..2, c], so column 0 holds 1, 4, 7. Rules 5, 11 and 12
    /// look heroes up by these keys.
    /// </summary>
    private uint[,] CellArr = new uint[3, 3]{
            { 1u, 2u, 3u },
            { 4u, 5u, 6u },
            { 7u, 8u, 9u },
        };
    /// <summary>
    /// Candidate cells keyed by FuwenCell.ID, so each cell appears once and repeated hits add to
    /// its priorityLv; cleared at the start of each search that has a rule.
    /// </summary>
    public Dictionary<int, AICell> runeHoer = new Dictionary<int, AICell>();
    /// <summary>
    /// Reassigned by onFindcell to the team's own dictionary, not a copy; the Findpriority rules
    /// and OnImutex read whichever team was assigned last.
    /// </summary>
    public Dictionary<uint, HolyHero> heroteam = new Dictionary<uint, HolyHero>();
    /// <summary>
    /// 查找可选位置
    /// </summary>
    private void onFindcell(uint Lv, int score, bool addlist)
    {
        switch (Lv)
        {
            case 1:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority1(0, score, addlist);
                break;
            case 2:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority2(0, score, addlist);
                break;
            case 3:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority3(0, score, addlist);
                break;
            // Rule 4 is the only one that reads the team opposite to LR.
            case 4:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                Findpriority4(0, score, addlist);
                break;
            case 5:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority5(0, score, addlist);
                break;
            case 6:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority6(0, score, addlist);
                break;
            case 7:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority7(0, score, addlist);
                break;
            case 8:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority8(0, score, addlist);
                break;
            case 9:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority9(0, score, addlist);
                break;
            case 10:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority10(0, score, addlist);
                break;
            case 11:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority11(0, score, addlist);
                break;
            case 12:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority12(0, score, addlist);
                break;
            // Leaderhero is cleared when the team has no leader, so Findpriority13 then adds
            // nothing.
            case 13:
                if (LR == 1)
                {
                    if (HolyManager._instance.HolyTeamLeft.Leader != null)
                    {
                        Leaderhero = HolyManager._instance.HolyTeamLeft.Leader;
                    }
                    else
                    {
                        Leaderhero = null;
                    }
                }
                else
                {
                    if (HolyManager._instance.HolyTeamRight.Leader != null)
                    {
                        Leaderhero = HolyManager._instance.HolyTeamRight.Leader;
                    }
                    else
                    {
                        Leaderhero = null;
                    }
                }
                Findpriority13(0, score, addlist);
                break;
            case 14:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                // fuwen is the card picked by Rune, so rule 14 depends on Rune having set it.
                ConfigsData.TxtRuneSkill runeSkill = ConfigsData.Getcfg_runeSkill(fuwen.id);

                if (runeSkill != null)
                {
                    //加上卡牌类型buff
                    ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)runeSkill.buff1);
                    if (buff != null)
                    {
                        // Findpriority14 then favors living heroes that do not already carry this
                        // buff type.
                        Findpriority14((int)buff.type, score, addlist);
                    }
                    else
                    {
                        Findpriority14(0, score, addlist);
                    }
                }
                else
                {
                    Findpriority14(0, score, addlist);
                }
                break;
            case 15:
                if (LR == 1)
                {
                    heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
                }
                else
                {
                    heroteam = HolyManager._instance.HolyTeamRight.heroteam;
                }
                Findpriority15(0, score, addlist);
                break;
        }
    }

    /// <summary>
    /// A positive value is a buff type, and every living hero in heroteam carrying it has its cell
    /// removed from runeHoer. -1 removes the LR team's leader cell, while zero and other negative
    /// values change nothing. heroteam is whatever the main rule last set; after rule 13 or an
    /// unknown rule it is still the team from an earlier search.
    /// </summary>
    private void OnImutex(int p_bufftype, int score)
    {
        if (p_bufftype > 0)
        {
            foreach (HolyHero hero in heroteam.Values)
            {
                if (hero != null && hero.Cur_lift > 0 && hero.c_buffmanager.HasFindBuff(p_bufftype))
                {
                    FuwenCell cell = hero.m_fuwenCell;
                    deleteList(cell, score);
                }
            }
        }
        else if (p_bufftype == -1)
        {
            //  统帅
            if (LR == 1)
            {
                if (HolyManager._instance.HolyTeamLeft.Leader != null)
                {
                    Leaderhero = HolyManager._instance.HolyTeamLeft.Leader;
                }
                else
                {
                    Leaderhero = null;
                }
            }
            else
            {
                if (HolyManager._instance.HolyTeamRight.Leader != null)
                {
                    Leaderhero = HolyManager._instance.HolyTeamRight.Leader;
                }
                else
                {
                    Leaderhero = null;
                }
            }
            if (Leaderhero != null)
            {
                deleteList(Leaderhero.m_fuwenCell, score);
            }
        }
    }

    /// <summary>
    /// Returns the hero's cell when current life is under 70% of getMamlift; a dead hero keeps the
    /// default ratio 1 and gets null.
    /// </summary>
    private FuwenCell OnHPless70(HolyHero p_hero)
    {
        float hp = 1;
        if (p_hero.Cur_lift > 0)
        {
            hp = p_hero.Cur_lift / p_hero.getMamlift;
        }
        if (hp < 0.7f)
        {
            return p_hero.m_fuwenCell;
        }
        return null;
    }

    /// <summary>
    /// Rule 1 covers living heroes under 70% life; OnHPless70 gives null for the rest, and AddList
    /// and Addscore both ignore null.
    /// </summary>
    private void Findpriority1(int num, int score, bool addlist)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                FuwenCell cell = OnHPless70(hero);
                if (addlist)
                {
                    AddList(cell, score);
                }
                else
                {
                    Addscore(cell, score);
                }
            }
        }
    }

    /// <summary>
    /// A first hit inserts the cell at priorityLv 0, not at score; only later hits add score, and
    /// null cells are skipped. Example with score 4: one hit leaves 0 and two hits leave 4.
    /// </summary>
    private void AddList(FuwenCell p_ell, int score)
    {
        if (p_ell != null)
        {
            if (runeHoer.ContainsKey(p_ell.ID))
            {
                runeHoer[p_ell.ID].priorityLv += score;
            }
            else
            {
                AICell ai_p_ell = new AICell();
                ai_p_ell.priorityLv = 0;
                ai_p_ell.Cell = p_ell;
                runeHoer[p_ell.ID] = ai_p_ell;
            }
        }
    }

    /// <summary>
    /// Drops the entry whatever score is passed, so a removed cell cannot be raised again by
    /// Addscore in the same search.
    /// </summary>
    private void deleteList(FuwenCell p_ell, int score)
    {
        if (p_ell != null && runeHoer.ContainsKey(p_ell.ID))
        {
            runeHoer.Remove(p_ell.ID);
        }
    }

    /// <summary>
    /// Raises only cells already listed; unlisted or null cells are ignored, so the secondary rules
    /// never bring in new candidates.
    /// </summary>
    private void Addscore(FuwenCell p_ell, int score)
    {
        if (p_ell != null && runeHoer.ContainsKey(p_ell.ID))
        {
            runeHoer[p_ell.ID].priorityLv += score;
        }
    }

    /// <summary>
    /// Takes a living hero missing more than 50 life: with getMamlift 1000, Cur_lift 949 returns
    /// the cell and 950 returns null.
    /// </summary>
    private FuwenCell OnHPless99(HolyHero p_hero)
    {
        if (p_hero.Cur_lift > 0 && p_hero.Cur_lift < p_hero.getMamlift - 50)//99,预留50血量
        {
            return p_hero.m_fuwenCell;
        }
        return null;
    }
    /// <summary>
    /// Rule 2 covers living heroes that are damaged beyond the 50-life margin.
    /// </summary>
    private void Findpriority2(int num, int score, bool addlist)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                FuwenCell cell = OnHPless99(hero);
                if (addlist)
                {
                    AddList(cell, score);
                }
                else
                {
                    Addscore(cell, score);
                }
            }
        }
    }

    /// <summary>
    /// Finds the living hero whose Num_AtID comes after HolyManager's current m_at_Holy.Num_AtID,
    /// or the smallest id when none is higher. Example: with current 3 and heroes at 1, 4 and 6 it
    /// picks 4; with current 6 it picks 1. Equal ids keep the hero met first, and it returns null
    /// when no hero is alive.
    /// </summary>
    private HolyHero ThehandHoly()
    {
        int AtID = HolyManager._instance.m_at_Holy.Num_AtID;
        HolyHero thehand = null;
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                if (thehand == null)
                {
                    thehand = hero;
                }
                else if (thehand.Num_AtID <= AtID && hero.Num_AtID > AtID)
                {
                    thehand = hero;
                }
                else if (hero.Num_AtID < thehand.Num_AtID && (thehand.Num_AtID <= AtID || hero.Num_AtID > AtID))
                {
                    thehand = hero;
                }
            }
        }
        return thehand;
    }


    /// <summary>
    /// Rule 3 scores the cell of the hero ThehandHoly picks.
    /// </summary>
    private void Findpriority3(int num, int score, bool addlist)
    {
        FuwenCell cell = null;
        HolyHero hand = ThehandHoly();
        if (hand)
        {
            cell = hand.m_fuwenCell;
            if (addlist)
            {
                AddList(cell, score);
            }
            else
            {
                Addscore(cell, score);
            }
        }
    }

    /// <summary>
    /// Rule 4 runs on the team opposite LR. It takes that team's next hero from ThehandHoly and
    /// scores the cells of the heroes its holyatpugong.FindAtHerosTest returns, walked from the
    /// end. A hero listed twice is hit twice.
    /// </summary>
    private void Findpriority4(int num, int score, bool addlist)
    {
        List<HolyHero> atHeros;
        HolyHero hand = ThehandHoly();
        if (hand)
        {
            atHeros = hand.holyatpugong.FindAtHerosTest();

            int count = atHeros.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                FuwenCell refCell = null;

                refCell = atHeros[i].m_fuwenCell;
                if (addlist)
                {
                    AddList(refCell, score);
                }
                else
                {
                    Addscore(refCell, score);
                }

            }
        }
    }

    /// <summary>
    /// Rule 5 scores living heroes at keys 1 to 3 (row 0) and falls back to keys 4 to 6 only when
    /// that row has none; keys 7 to 9 are never scored.
    /// </summary>
    private void Findpriority5(int num, int score, bool addlist)
    {
        List<HolyHero> refCells = new List<HolyHero>();
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[0, i]) && heroteam[CellArr[0, i]] != null && heroteam[CellArr[0, i]].Cur_lift > 0)
            {
                refCells.Add(heroteam[CellArr[0, i]]);
            }
        }
        if (refCells.Count == 0)
        {
            for (int w = 0; w < 3; w++)
            {
                if (heroteam.ContainsKey(CellArr[1, w]) && heroteam[CellArr[1, w]] != null && heroteam[CellArr[1, w]].Cur_lift > 0)
                {
                    refCells.Add(heroteam[CellArr[1, w]]);
                }
            }
        }
        int cmax = refCells.Count;
        for (int z = 0; z < cmax; z++)
        {
            FuwenCell cell = refCells[z].m_fuwenCell;
            if (addlist)
            {
                AddList(cell, score);
            }
            else
            {
                Addscore(cell, score);
            }
        }
    }

    /// <summary>
    /// Rule 6 covers living heroes with m_fury at 100 or more; the others pass a null cell, which
    /// is ignored.
    /// </summary>
    private void Findpriority6(int num, int score, bool addlist)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                FuwenCell cell = null;
                if (hero.m_fury >= 100)
                {
                    cell = hero.m_fuwenCell;
                }
                if (addlist)
                {
                    AddList(cell, score);
                }
                else
                {
                    Addscore(cell, score);
                }
            }
        }
    }
    /// <summary>
    /// Rule 7 covers every living hero tied for the highest m_fury, and a new maximum clears the
    /// heroes collected so far. Example: fury 40, 80, 80 scores the two heroes at 80.
    /// </summary>
    private void Findpriority7(int num, int score, bool addlist)
    {
        List<HolyHero> refCells = new List<HolyHero>();
        HolyHero hero = null;
        foreach (HolyHero tempHero in heroteam.Values)
        {
            if (tempHero != null && tempHero.Cur_lift > 0)
            {
                if (hero == null)
                {
                    hero = tempHero;
                    refCells.Add(tempHero);
                }
                else if (hero.m_fury < tempHero.m_fury)
                {
                    hero = tempHero;
                    refCells.Clear();
                    refCells.Add(tempHero);
                }
                else if (hero.m_fury == tempHero.m_fury)
                {
                    refCells.Add(tempHero);
                }
            }
        }
        int cmax = refCells.Count;
        for (int i = 0; i < cmax; i++)
        {
            FuwenCell cell = refCells[i].m_fuwenCell;
            if (addlist)
            {
                AddList(cell, score);
            }
            else
            {
                Addscore(cell, score);
            }
        }
    }

    /// <summary>
    /// Rule 8 covers living heroes with m_fury strictly between 50 and 100; 50 and 100 themselves
    /// are excluded.
    /// </summary>
    private void Findpriority8(int num, int score, bool addlist)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                if (hero.m_fury > 50 && hero.m_fury < 100)
                {
                    FuwenCell cell = hero.m_fuwenCell;
                    if (addlist)
                    {
                        AddList(cell, score);
                    }
                    else
                    {
                        Addscore(cell, score);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rule 9 scores one hero with the highest showAttack; on a tie the hero met first keeps the
    /// score. With no living hero the cell stays null and nothing is added.
    /// </summary>
    private void Findpriority9(int num, int score, bool addlist)
    {
        List<HolyHero> Attackhero = new List<HolyHero>();
        HolyHero hero = null;
        foreach (HolyHero tempHero in heroteam.Values)
        {
            if (tempHero != null && tempHero.Cur_lift > 0)
            {
                if (hero == null)
                {
                    hero = tempHero;
                    Attackhero.Add(tempHero);
                }
                else if (hero.showAttack < tempHero.showAttack)
                {
                    hero = tempHero;
                    Attackhero.Clear();
                    Attackhero.Add(tempHero);
                }
                else if (hero.showAttack == tempHero.showAttack)
                {
                    Attackhero.Add(tempHero);
                }
            }
        }
        FuwenCell cell = null;
        if (hero != null)
        {
            cell = hero.m_fuwenCell;
        }

        if (addlist)
        {
            AddList(cell, score);
        }
        else
        {
            Addscore(cell, score);
        }
    }
    /// <summary>
    /// 优先指定位置（暂无）
    /// </summary>
    private void Findpriority10(int num, int score, bool addlist)
    {

    }
    /// <summary>
    /// Rule 12 compares living heroes in row 0 (keys 1 to 3) with row 1 (keys 4 to 6) and scores
    /// row 0 only when it has strictly more. Example: 2 against 2 scores row 1, 3 against 1 scores
    /// row 0, and 0 against 0 scores nothing.
    /// </summary>
    private void Findpriority12(int num, int score, bool addlist)//前排
    {
        List<HolyHero> refCells = new List<HolyHero>();
        List<HolyHero> refCells2 = new List<HolyHero>();
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[0, i]) && heroteam[CellArr[0, i]] != null && heroteam[CellArr[0, i]].Cur_lift > 0)
            {
                refCells.Add(heroteam[CellArr[0, i]]);

            }
        }
        for (int w = 0; w < 3; w++)
        {
            if (heroteam.ContainsKey(CellArr[1, w]) && heroteam[CellArr[1, w]] != null && heroteam[CellArr[1, w]].Cur_lift > 0)
            {
                refCells2.Add(heroteam[CellArr[1, w]]);
            }
        }

        if (refCells.Count > refCells2.Count)
        {
            int cmax = refCells.Count;
            for (int z = 0; z < cmax; z++)
            {
                FuwenCell cell = refCells[z].m_fuwenCell;
                if (addlist)
                {
                    AddList(cell, score);
                }
                else
                {
                    Addscore(cell, score);
                }
            }
        }
        else
        {
            int cmax = refCells2.Count;
            for (int z = 0; z < cmax; z++)
            {
                FuwenCell cell = refCells2[z].m_fuwenCell;

                if (addlist)
                {
                    AddList(cell, score);
                }
                else
                {
                    Addscore(cell, score);
                }
            }
        }
    }


    /// <summary>
    /// Rule 11 counts living heroes in each column (keys 1/4/7, 2/5/8, 3/6/9) and scores every hero
    /// in the fullest column, joining any tied columns. refCells tracks the best column and
    /// refCells2111 gathers the heroes to score. Example: counts 2, 2, 1 score columns 0 and 1;
    /// counts 1, 2, 2 score columns 1 and 2.
    /// </summary>
    private void Findpriority11(int num, int score, bool addlist)
    {
        List<HolyHero> refCells1 = new List<HolyHero>();
        List<HolyHero> refCells2 = new List<HolyHero>();
        List<HolyHero> refCells3 = new List<HolyHero>();
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[i, 0]) && heroteam[CellArr[i, 0]] != null && heroteam[CellArr[i, 0]].Cur_lift > 0)
            {
                refCells1.Add(heroteam[CellArr[i, 0]]);
            }
        }
        for (int w = 0; w < 3; w++)
        {
            if (heroteam.ContainsKey(CellArr[w, 1]) && heroteam[CellArr[w, 1]] != null && heroteam[CellArr[w, 1]].Cur_lift > 0)
            {
                refCells2.Add(heroteam[CellArr[w, 1]]);
            }
        }
        for (int r = 0; r < 3; r++)
        {
            if (heroteam.ContainsKey(CellArr[r, 2]) && heroteam[CellArr[r, 2]] != null && heroteam[CellArr[r, 2]].Cur_lift > 0)
            {
                refCells3.Add(heroteam[CellArr[r, 2]]);
            }
        }
        List<HolyHero> refCells = new List<HolyHero>();
        List<HolyHero> refCells2111 = new List<HolyHero>();

        refCells = refCells1;
        refCells2111.AddRange(refCells1);
        if (refCells.Count < refCells2.Count)
        {
            refCells = refCells2;
            refCells2111.Clear();
            refCells2111.AddRange(refCells2);
        }
        else if (refCells.Count == refCells2.Count)
        {
            refCells2111.AddRange(refCells2);
        }

        if (refCells.Count < refCells3.Count)
        {
            refCells = refCells3;
            refCells2111.Clear();
            refCells2111.AddRange(refCells3);
        }
        else if (refCells.Count == refCells3.Count)
        {
            refCells2111.AddRange(refCells3);
        }

        int cmax = refCells2111.Count;
        for (int z = 0; z < cmax; z++)
        {
            FuwenCell cell = refCells2111[z].m_fuwenCell;
            if (addlist)
            {
                AddList(cell, score);
            }
            else
            {
                Addscore(cell, score);
            }
        }
    }

    /// <summary>
    /// Rule 13 scores the leader's cell; Leaderhero's remaining life is not checked here.
    /// </summary>
    private void Findpriority13(int num, int score, bool addlist)
    {
        if (Leaderhero != null)
        {
            FuwenCell cell = Leaderhero.m_fuwenCell;
            if (addlist)
            {
                AddList(cell, score);
            }
            else
            {
                Addscore(cell, score);
            }
        }
    }

    /// <summary>
    /// Rule 14 covers living heroes that HasFindBuff reports as lacking buff type num.
    /// </summary>
    private void Findpriority14(int num, int score, bool addlist)
    {
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0 && !hero.c_buffmanager.HasFindBuff(num))
            {
                FuwenCell cell = hero.m_fuwenCell;
                if (addlist)
                {
                    AddList(cell, score);
                }
                else
                {
                    Addscore(cell, score);
                }
            }
        }
    }

    //负HP符文状态
    private void Findpriority15(int num, int score, bool addlist)
    {
        // Rule 15 scores the single living hero with the lowest Cur_lift; on equal life the hero
        // met first is kept.
        HolyHero minHero = null;
        foreach (HolyHero hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                if (minHero == null)
                {
                    minHero = hero;
                }
                else if (minHero.Cur_lift > hero.Cur_lift)
                {
                    minHero = hero;
                }

            }
        }
        FuwenCell cell = minHero.m_fuwenCell;
        if (addlist)
        {
            AddList(cell, score);
        }
        else
        {
            Addscore(cell, score);
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Registers this instance on LocalData; OnDestroy clears that reference again.
        LocalData.instance.cRunebaseAI = this;
    }

    void Start()
    {
        // UICamera is not set here; RuneLeft and RuneRight fill it from LocalData on first use.
        GameCamera = LocalData.instance.GameCamera;
    }

    /// <summary>
    /// Seconds F_time must exceed before the AI tries another card.
    /// </summary>
    public float WatiTime = 3;
    /// <summary>
    /// F_time restarts here instead of at 0 when no card could be picked, so the retry comes after
    /// WatiTime minus WatiTimeNull, about one second with 3 and 2.
    /// </summary>
    public float WatiTimeNull = 2f;
    /// <summary>
    /// Game-time seconds since the last try or drop; it only grows while the AI is on and the state
    /// is WarState.War.
    /// </summary>
    private float F_time;
    // Update is called once per frame
    void Update()
    {
        // Any exception in the AI step is caught, and the catch clears the drag singleton, the
        // target cell and the wait so the loop starts over on a later frame.
        try
        {
            if (LocalData.instance.m_IaAIplay)
            {
                if (HolyManager._instance.warstate == WarState.War)
                {

                    F_time += GameTime.deltaTime;

                    // A non-null WarFuwenMove._inst is treated as a drag in progress and advanced
                    // by OnMove instead of picking a new card.
                    if (WarFuwenMove._inst == null)
                    {

                        //当下没有拖动卡牌，AI可以行动
                        if (F_time > WatiTime)
                        {
                            //自动符文
                            Rune();
                            // fuwen is null only when runes are hidden or the chosen hand is
                            // empty; a card picked with no cell to place on still counts as a try
                            // and waits the full WatiTime.
                            if (fuwen == null)
                            {
                                F_time = WatiTimeNull;
                            }
                            else
                            {
                                F_time = 0;
                            }
                        }

                    }
                    else
                    {
                        OnMove();
                    }
                }
            }
        }
        catch
        {
            WarFuwenMove._inst = null;
            m_cell = null;
            F_time = 0;
            Debuger.Log("CRunebaseAI报错");
        }


    }

    /// <summary>
    /// One candidate cell and its running score; entries start at 0 when added, and FindWay only
    /// accepts a positive total.
    /// </summary>
    public class AICell//权重计算
    {
        public int priorityLv;
        public FuwenCell Cell;
    }


    /// <summary>
    /// 寻找优先级高的符文
    /// </summary>
    private void FindWay()
    {
        // Walks runeHoer keeping the highest priorityLv, and a tie replaces the current pick when
        // Random.Range(0, 2) returns 1. The choice among ties is random but not uniform: with
        // three tied cells, the last one wins half the time.
        m_cell = null;
        foreach (AICell aiCell in runeHoer.Values)
        {
            if (m_cell == null)
            {
                m_cell = aiCell;
            }
            else if (m_cell.priorityLv < aiCell.priorityLv)
            {
                m_cell = aiCell;
            }
            else if (m_cell.priorityLv == aiCell.priorityLv && Random.Range(0, 2) == 1)
            {
                m_cell = aiCell;
            }
        }
        // A best score of 0 or less means no cell qualified; a null m_cell makes RuneLeft and
        // RuneRight skip pressing the card.
        if (m_cell != null && m_cell.priorityLv <= 0)
        {
            m_cell = null;
        }
    }

    /// <summary>
    /// Cell chosen by FindWay; OnMove releases the card onto its gameObject.
    /// </summary>
    AICell m_cell;
    // 操作时间所用的参数
    private Vector3 screenPos2 = Vector3.zero;
    /// <summary>
    /// Start and end of the drag in UI world space, fixed when the card is pressed.
    /// </summary>
    private Vector3 screenPos1 = Vector3.zero;
    /// <summary>
    /// Drag progress from 0 to 1, used as the Lerp factor.
    /// </summary>
    private float Movetime = 0f;
    /// <summary>
    /// 操作AI
    /// </summary>
    private void OnMove()
    {
        // Adding deltaTime / m_movetimexs each frame brings progress to 1 after m_movetimexs
        // seconds. If the two ends coincide, the division no longer gives a value below 1, so the
        // drop happens on the first frame.
        Movetime += GameTime.deltaTime * 1 / m_movetimexs;
        if (Movetime < 1)
        {
            fuwenmove.gameObject.transform.position = Vector3.Lerp(screenPos1, screenPos2, Movetime);
        }
        else
        {
            // On arrival the card is dropped on the chosen cell; clearing WarFuwenMove._inst and
            // F_time sends Update back to waiting WatiTime before the next card.
            fuwenmove.OnAIDragDropRelease(m_cell.Cell.gameObject);
            //位置到后删除这次操作，重新查找
            Movetime = 0;
            WarFuwenMove._inst = null;
            F_time = 0;
        }
    }

    void OnDestroy()
    {
        // Drops the references to the main UI's hand lists and unregisters from LocalData.
        m_ObjectFuwenLeft = null;
        m_ObjectFuwenRight = null;
        LocalData.instance.cRunebaseAI = null;
    }

        
}
