/*
 * Drives a computer-controlled rune caster for both sides of a battle. InitEnemyAI has OnsetFuwen
 * split the configured rune IDs into a left and a right deck, then deals opening cards into the
 * hands m_EnemfuwenL and m_EnemfuwenR; Initwar tops the hands up later. During the War state,
 * Update fires Rune on a timer, which alternates sides, draws a random card from that hand and
 * scores target cells: one primary criterion from the card's AI config enters cells into runeHoer,
 * a mutex rule removes some, and three secondary criteria add points. FindWay then picks the best
 * cell and Releasetherune sends or applies the cast. The search steps pass state through the
 * fields LR, RunAI, fuwen, heroteam and Leaderhero, each set before the next step reads it.
 */
using Msg;
using System.Collections.Generic;
using UnityEngine;

public class CRuneEnemyAI : MonoBehaviour
{
    /// <summary>
    /// Camp value the AI plays for, stored by InitEnemyAI and handed to
    /// HolyManager.ReceiveServerFrune on offline casts.
    /// </summary>
    public int AI_LR=0;

    //为了存储用的
    public List<uint> m_fuwenIDlist = new List<uint>();
    /// <summary>
    /// Deck of rune IDs dealt into m_EnemfuwenL; IDs are drawn at random and not removed, so the
    /// same ID can be dealt again.
    /// </summary>
    public List<uint> m_fuwenIDlistLeft = new List<uint>();
    public List<uint> m_fuwenIDlistRight = new List<uint>();
    /// <summary>
    /// Cards in hand; a card leaves its hand only when RuneLeft or RuneRight finds a target for it.
    /// </summary>
    public List<Enemfuwen> m_EnemfuwenL = new List<Enemfuwen>();
    public List<Enemfuwen> m_EnemfuwenR = new List<Enemfuwen>();
    [System.Serializable]
    public class Enemfuwen
    {
        public uint m_fuwenID = 0;
        public string icon_name;
        /// <summary>
        /// Side code 1 or 2 set by Addfuwen; RuneLeft and RuneRight copy it into LR, which decides
        /// which team each criterion searches.
        /// </summary>
        public uint target;
    }
    
    /// <summary>
    /// Position IDs of a 3 by 3 formation, matching the keys of heroteam. Findpriority5 and
    /// Findpriority12 read rows 0 and 1, and Findpriority11 reads the three columns, such as 1, 4,
    /// 7.
    /// </summary>
    private uint[,] CellArr = {
									{ 1, 2, 3 },
									{ 4, 5, 6 },
									{ 7, 8, 9 } 

							};
    #region 变量和构造函数

   

    /// <summary>
    /// Candidate target: a formation cell plus the score FindWay ranks it by.
    /// </summary>
    public class AICell
    {
        public int priorityLv = 0;
        public FuwenCell Cell;
    }


    /// <summary>
    /// Delay between cast attempts, measured in the same units as GameTime.deltaTime.
    /// </summary>
    public float WatiTime = 3;
    
    /// <summary>
    /// Timer value restored while no card has been picked yet, so the next try comes after WatiTime
    /// minus this, 1 unit with the defaults 3 and 2.
    /// </summary>
    public  float WatiTimeNull = 2;
    private bool IsAIing = false;
    private float F_time = 0;
    /// <summary>
    /// Starts false, so the first attempt plays the right hand.
    /// </summary>
    private bool RandomLR;
    /// <summary>
    /// Card chosen by the last RuneLeft or RuneRight call; null until the first pick, and read by
    /// criterion 14 in onFindcell.
    /// </summary>
    private Enemfuwen fuwen;
    private int LR;
    private ConfigsData.TxtRuneAI RunAI;
    private AICell m_cell;
    private HolyHero Leaderhero;
    /// <summary>
    /// Candidates of the current search keyed by cell ID, rebuilt by FindCellPos.
    /// </summary>
    public Dictionary<int, AICell> runeHoer = new Dictionary<int, AICell>();//结果数组
    /// <summary>
    /// Team searched by the current criterion, keyed by formation position; onFindcell reassigns it
    /// before each Findpriority call.
    /// </summary>
    public Dictionary<uint, HolyHero> heroteam = new Dictionary<uint, HolyHero>();//查找系列
    #endregion


    void Start()
    {

    }


    /// <summary>
    /// Resets the AI for a battle. With a rune list it rebuilds the decks, deals two cards to each
    /// side by calling Init twice and enables Update; with null the hands are cleared and IsAIing
    /// stays false.
    /// </summary>
    public void InitEnemyAI(List<Rune> Rune = null,int AI = (int)Mes.ClientCamp.Right)
    {
        AI_LR = AI;
        IsAIing = false;
        m_EnemfuwenL.Clear();
        m_EnemfuwenR.Clear();
        if (Rune != null)
        {
            m_EnemfuwenL.Clear();
            m_EnemfuwenR.Clear();
            OnsetFuwen(Rune, AI);
            Init();
            Init();
            IsAIing = true;
        }
    }

    /// <summary>
    /// Deals one random card to each side whose ID list holds any.
    /// </summary>
    void Init()
    {
        int num = 0;
        uint Enemfuwenid = 0;
        if (m_fuwenIDlistLeft.Count > 0)
        {
            // The int overload of Random.Range excludes the upper bound, so num is always a valid
            // index.
            num = Random.Range(0, m_fuwenIDlistLeft.Count);
            Enemfuwenid = m_fuwenIDlistLeft[num];
            Addfuwen(Enemfuwenid, 1);
        }

        if (m_fuwenIDlistRight.Count > 0)
        {
            num = Random.Range(0, m_fuwenIDlistRight.Count);
            Enemfuwenid = m_fuwenIDlistRight[num];
            Addfuwen(Enemfuwenid, 2);
        }
    }
    /// <summary>
    /// Tops up one card when a side holds fewer than m_Nfuwen and its deck holds any. When both
    /// sides qualify the side is random, because the int Random.Range(1, 3) yields 1 or 2. When
    /// neither qualifies nothing is dealt.
    /// </summary>
    public void Initwar()
    {
        int num = 0;
        uint Enemfuwenid = 0;
        int LRnum = 0;
        bool Lfuwen = false;
        bool Rfuwen = false;
        if (m_EnemfuwenL.Count < HolyManager._instance.mfuwen.m_Nfuwen && m_fuwenIDlistLeft.Count > 0)
        {
            Lfuwen = true;
        }
        if (m_EnemfuwenR.Count < HolyManager._instance.mfuwen.m_Nfuwen && m_fuwenIDlistRight.Count > 0)
        {
            Rfuwen = true;
        }
        if (Lfuwen&&Rfuwen)
        {
            LRnum = Random.Range(1, 3);
        }
        else if(Lfuwen)
        {
            LRnum = 1;
        }
        else if (Rfuwen)
        {
            LRnum = 2;
        }
        else
        {
            return;
        }

        if (LRnum == 1)
        {
            num = Random.Range(0, m_fuwenIDlistLeft.Count);
            Enemfuwenid = m_fuwenIDlistLeft[num];
            Addfuwen(Enemfuwenid, 1);
        }
        else
        {
            num = Random.Range(0, m_fuwenIDlistRight.Count);
            Enemfuwenid = m_fuwenIDlistRight[num];
            Addfuwen(Enemfuwenid, 2);
        }
    }
    /// <summary>
    /// Splits positive rune IDs into the two decks, walking the list from its end; IDs of 0 are
    /// skipped. A rune whose config target is Left goes to the right deck when AI is Right and to
    /// the left deck otherwise; any other target does the opposite.
    /// </summary>
    public void OnsetFuwen(List<Rune> Rune, int AI = (int)Mes.ClientCamp.Right)
    {
        if (m_fuwenIDlist != null)
        {
            m_fuwenIDlist.Clear();
        }
        else
        {
            m_fuwenIDlist = new List<uint>();
        }

        if (m_fuwenIDlistLeft != null)
        {
            m_fuwenIDlistLeft.Clear();
        }
        else
        {
            m_fuwenIDlistLeft = new List<uint>();
        }

        if (m_fuwenIDlistRight != null)
        {
            m_fuwenIDlistRight.Clear();
        }
        else
        {
            m_fuwenIDlistRight = new List<uint>();
        }

        int num = Rune.Count;
        for (int i = num - 1; i >= 0; i--)
        {
            if (Rune[i].Id > 0)
            {
                m_fuwenIDlist.Add(Rune[i].Id);

                if (ConfigsData.Getcfg_runeSkill(Rune[i].Id).target == (int)Mes.ClientCamp.Left)
                {
                    if (AI == (int)Mes.ClientCamp.Right)
                    {
                        m_fuwenIDlistRight.Add(Rune[i].Id);
                    }
                    else
                    {
                        m_fuwenIDlistLeft.Add(Rune[i].Id);
                    }
                }
                else
                {
                    if (AI == (int)Mes.ClientCamp.Right)
                    {
                        m_fuwenIDlistLeft.Add(Rune[i].Id);
                    }
                    else
                    {
                        m_fuwenIDlistRight.Add(Rune[i].Id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a hand card from the rune skill config; fanxiang 1 puts it in the left hand, any
    /// other value in the right hand. The card ID comes from the config's runeId rather than from
    /// the id argument.
    /// </summary>
    void Addfuwen(uint id,uint fanxiang)
    {
        ConfigsData.TxtRuneSkill skil = ConfigsData.Getcfg_runeSkill(id);
        Enemfuwen fuwen = new Enemfuwen();
        fuwen.m_fuwenID = skil.runeId;
        fuwen.icon_name = skil.icon;
        fuwen.target = fanxiang;
        if (fanxiang == 1)
        {
            m_EnemfuwenL.Add(fuwen);
        }
        else
        {
            m_EnemfuwenR.Add(fuwen);
        }
    }

    /// <summary>
    /// Casts a card on the hero standing in fwen. Online, only a peer for which GetServer is true
    /// sends it through SendRuneID with the player side and the hero's team; other online peers
    /// send nothing. Offline the team is set opposite to the cell's TeamID and the cast goes
    /// straight to ReceiveServerFrune with AI_LR.
    /// </summary>
    void Releasetherune(FuwenCell fwen,uint m_fuwenID, string icon_name)
    {
        if (fwen != null && fwen.GetCell() && fwen.hero != null)
        {

            FRuneData fuwen = new FRuneData();
            fuwen.PosCell = fwen.hero.m_pos_ID;
            fuwen.Id = (int)m_fuwenID;
            if(HolyManager._instance.Servercline.GetInternet())
            {
                if (HolyManager._instance.Servercline.GetServer())
                {
                    fuwen.Lplayer = HolyManager._instance.GameData.PlayerLR;
                    fuwen.Team = fwen.hero.TeamID;
                    HolyManager._instance.mainui.SendRuneID(fuwen);
                }
            }
            else
            {
                if (fwen.TeamID == (int)Mes.HeroTeam.Right)
                {
                    fuwen.Team = (int)Mes.HeroTeam.Left;
                }
                else
                {
                    fuwen.Team = (int)Mes.HeroTeam.Right;
                }
                HolyManager._instance.ReceiveServerFrune(fuwen,AI_LR);
            }

        }
    }


    /// <summary>
    /// Attempt timer: time accumulates only in the War state, and each time it passes WatiTime one
    /// Rune attempt is made.
    /// </summary>
    void Update()
    {

        if (IsAIing)
        {
            try
            {
                if (HolyManager._instance.warstate == Mes.WarState.War)
                {
                    F_time += GameTime.deltaTime;
                    if (F_time > WatiTime)
                    {
                        Rune();
                        // fuwen is set only by RuneLeft and RuneRight, so it is null until a card
                        // has first been picked; the timer then resumes at WatiTimeNull for a
                        // shorter wait.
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
            }
            catch
            {
                // Any exception during an attempt is swallowed and the full WatiTime delay starts
                // over.
                F_time = 0;
            }
        }
    }

    /// <summary>
    /// Switches side on every attempt, whether or not the chosen side had a card or found a target.
    /// </summary>
    void Rune()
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

    /// <summary>
    /// Draws a random card from the left hand, loads its AI config by ID and searches a target; the
    /// card is removed only when a cell is found, otherwise it stays for a later attempt. RuneRight
    /// mirrors this for the right hand.
    /// </summary>
    void RuneLeft()
    {
        int count = m_EnemfuwenL.Count;
        if (m_EnemfuwenL.Count > 0)
        {
            int num = Random.Range(0, count);
            fuwen = m_EnemfuwenL[num];
            uint id = fuwen.m_fuwenID;
            LR = (int)fuwen.target;
            RunAI = ConfigsData.cfg_RuneAI[id];

            //目标计算
            FindCellPos();
            if (m_cell != null)
            {
                Releasetherune(m_cell.Cell, fuwen.m_fuwenID, fuwen.icon_name);
                m_EnemfuwenL.RemoveAt(num);
            }
           
        }
    }
    void RuneRight()
    {
        int count = m_EnemfuwenR.Count;
        if (m_EnemfuwenR.Count > 0)
        {
            int num = Random.Range(0, count);
            fuwen = m_EnemfuwenR[num];
            uint id = fuwen.m_fuwenID;
            LR = (int)fuwen.target;
            RunAI = ConfigsData.cfg_RuneAI[id];

            //目标计算
            FindCellPos();
            if (m_cell != null)
            {
                Releasetherune(m_cell.Cell, fuwen.m_fuwenID, fuwen.icon_name);
                m_EnemfuwenR.RemoveAt(num);
            }
        }
    }


    /// <summary>
    /// Scores in stages: the primary criterion enters cells at priority 0, the mutex rule removes
    /// some, and each secondary criterion adds 1 to cells still present. Example: primary enters A
    /// and B, AIpri1 matches B, AIpri3 matches A and B, so B ends at 2, A at 1, and B is chosen.
    /// </summary>
    void FindCellPos()
    {

        // When RunAI is null runeHoer is not cleared, so FindWay ranks whatever the previous
        // search left.
        if (RunAI != null)
        {
            runeHoer.Clear();
            onFindcell(RunAI.AIpriority, 4);
            // Runs before the secondary criteria, so a removed cell cannot return, because
            // Addscore only raises cells already present.
            OnImutex(RunAI.AImutex,-8);

            onFindcell(RunAI.AIpri1, 1, false);
            onFindcell(RunAI.AIpri2, 1, false);
            onFindcell(RunAI.AIpri3, 1, false);
        }
        FindWay();
    }

    /// <summary>
    /// Keeps the highest priority; on a tie each later cell replaces the current one with chance
    /// 1/2, so among three tied cells the last seen wins half the time and the other two a quarter
    /// each. A winner at 0 or below becomes null, meaning no cast this attempt.
    /// </summary>
    void FindWay()
    {
        m_cell = null;
        foreach (var AIcell in runeHoer.Values)
        {
            if (m_cell == null)
            {
                m_cell = AIcell;
            }
            else if (m_cell.priorityLv < AIcell.priorityLv)
            {
                m_cell = AIcell;
            }
            else if (m_cell.priorityLv == AIcell.priorityLv)
            {
                if (UnityEngine.Random.Range(0, 2) == 1)
                {
                    m_cell = AIcell;
                }
            }
        }
        if(m_cell!=null)
        {
            if(m_cell.priorityLv<=0)
            {
                m_cell = null;
            }
        }

    }

    /// <summary>
    /// A positive p_bufftype removes the cells of living heroes carrying that buff type, from the
    /// team the preceding onFindcell call left in heroteam. -1 removes the leader of the left team
    /// when LR is 1, otherwise of the right team. Other values do nothing.
    /// </summary>
    void OnImutex(int p_bufftype,int score)
    {
       
        if (p_bufftype > 0)
        {
            foreach (var hero in heroteam.Values)
            {
                if (hero != null && hero.Cur_lift > 0)
                {

                    if (hero.c_buffmanager.HasFindBuff(p_bufftype))
                    {
                        FuwenCell m_cell = hero.m_fuwenCell;
                        deleteList(m_cell, score);
                    }
                }
            }

        }
        else if (p_bufftype == -1)
        {
            if (LR == 1)
            {
                Leaderhero = HolyManager._instance.HolyTeamLeft.Leader;
            }
            else
            {
                Leaderhero = HolyManager._instance.HolyTeamRight.Leader;
            }
            deleteList(Leaderhero.m_fuwenCell, score);
        }
    }
    /// <summary>
    /// Points heroteam at the team for criterion Lv and runs the matching Findpriority. With
    /// addlist true, new cells enter at 0 and cells already present gain score; with false, only
    /// present cells gain score. For LR 1, criterion 4 searches the right team and all others the
    /// left; for LR 2 this is reversed. Values outside 1 to 15 do nothing.
    /// </summary>
    void onFindcell(uint Lv,int score = 4 ,bool  addlist = true)
    {
        switch (Lv) //对方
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
                Findpriority1(0,score,addlist);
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
            case 4: //我方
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
            case 13:
                // Criterion 13 works on the team leader and leaves heroteam as the previous call
                // set it.
                if (LR == 1)
                {
                    if(HolyManager._instance.HolyTeamLeft.Leader!=null)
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
                // Criterion 14 reads the current card's first buff and passes its buff type on; if
                // the skill or buff config is missing it passes 0.
                ConfigsData.TxtRuneSkill cfg = ConfigsData.Getcfg_runeSkill(fuwen.m_fuwenID);
                if (cfg != null)
                {
                    ConfigsData.HeroBuff cfg_buff = ConfigsData.Getcfg_herobuff((int)cfg.buff1);
                    if (cfg_buff != null)
                    {
                        Findpriority14(cfg_buff.type, score,addlist);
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
    /// Returns the hero's cell when current life is below 70% of getMamlift, e.g. 60 of 100 gives
    /// 0.6; a dead hero keeps the ratio 1 and yields null.
    /// </summary>
    FuwenCell OnHPless70(HolyHero p_hero)
    {
        float bfb = 1;
        if (p_hero.Cur_lift > 0)
        {
            bfb = (p_hero.Cur_lift / (float)p_hero.getMamlift);
        }
        if (bfb < 0.7f)
        {
            return p_hero.m_fuwenCell;
        }
        return null;
    }
    /// <summary>
    /// Criterion 1: every living hero below 70% life. Here, as in most criteria, num is not read;
    /// AddList and Addscore skip a null cell.
    /// </summary>
    void Findpriority1(int num = 1, int score = 4, bool addlist = true)
    {
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                FuwenCell m_cell = OnHPless70(hero);
                if(addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }
    }

    void AddList(FuwenCell p_ell,int score)
    {
        if (p_ell != null )
        {
            if (runeHoer.ContainsKey(p_ell.ID))//已经存在了
            {
                runeHoer[p_ell.ID].priorityLv += score;  
            }
            else
            {
                // A new cell starts at 0, not at score, so matching the primary criterion alone
                // never passes FindWay.
                AICell m_AIcell = new AICell();
                m_AIcell.priorityLv = 0;
                m_AIcell.Cell = p_ell;
                runeHoer[p_ell.ID] = m_AIcell;
            }
        }
    }

    /// <summary>
    /// Removes the cell outright; the score argument is not used.
    /// </summary>
    void deleteList(FuwenCell p_ell, int score)
    {
        if (p_ell != null && runeHoer.ContainsKey(p_ell.ID) )
        {
            runeHoer.Remove(p_ell.ID);
        }
    }
    /// <summary>
    /// Only raises cells the primary criterion entered; it never adds new ones.
    /// </summary>
    void Addscore(FuwenCell p_ell, int score)
    {
        if (p_ell != null && runeHoer.ContainsKey(p_ell.ID))
        {
            runeHoer[p_ell.ID].priorityLv += score;
        }
    }
    /// <summary>
    /// Returns the cell when the hero is alive and has lost more than 50 life: with getMamlift
    /// 1000, life 949 qualifies and 950 does not.
    /// </summary>
    FuwenCell OnHPless99(HolyHero p_hero)
    {
        if (p_hero.Cur_lift > 0)
        {
            if(p_hero.Cur_lift < p_hero.getMamlift - 50)
            {
                return p_hero.m_fuwenCell;
            }
        }
        return null;
    }
    /// <summary>
    /// Criterion 2: every living hero missing more than 50 life.
    /// </summary>
    void Findpriority2(int num = 2, int score = 4, bool addlist = true)
    {
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                FuwenCell m_cell = OnHPless99(hero);
                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }
    }




    #region 行动条

    /// <summary>
    /// Finds the living hero in heroteam that acts next after action ID pn: the smallest Num_AtID
    /// above pn or, when none is above, the smallest overall. With pn 5 and IDs met as 9, 2, 7: 9
    /// is taken, 2 does not replace it because it lies below pn, and 7 replaces it as the smaller
    /// one above pn. With pn 9 the result is 2.
    /// </summary>
    HolyHero ThehandHoly()
    {
        int pn = HolyManager._instance.m_at_Holy.Num_AtID;
        HolyHero Theduty = null;
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                if(Theduty==null)
                {
                    Theduty = hero;
                }
                else
                {
                    if (Theduty.Num_AtID <= pn && hero.Num_AtID > pn)
                    {
                        Theduty = hero;
                    }
                    else if ((hero.Num_AtID > pn) == (Theduty.Num_AtID > pn) && hero.Num_AtID < Theduty.Num_AtID)
                    {
                        Theduty = hero;
                    }
                }
            }
        }
        return Theduty;
    }

    /// <summary>
    /// Criterion 3: the cell of the hero acting next.
    /// </summary>
    void Findpriority3(int num = 3, int score = 4, bool addlist = true)
    {

        FuwenCell m_cell = null;
        HolyHero m_hero = ThehandHoly();
        if(m_hero)
        {
            m_cell = m_hero.m_fuwenCell;
            if (addlist)
            {
                AddList(m_cell, score);
            }
            else
            {
                Addscore(m_cell, score);
            }
        }
    }

    /// <summary>
    /// Criterion 4: cells of every hero in the list returned by the next actor's FindAtHerosTest,
    /// walked from the end.
    /// </summary>
    void Findpriority4(int num = 4, int score = 4, bool addlist = true)
    {
        HolyHero m_hero = ThehandHoly();
        if (m_hero)
        {
            List<HolyHero> hero_atlist = m_hero.holyatpugong.FindAtHerosTest();
            int count = hero_atlist.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                FuwenCell m_cell = null;
                m_cell = hero_atlist[i].m_fuwenCell;
                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }
    }
    #endregion

    #region 根据阵型查找
    /// <summary>
    /// Criterion 5: living heroes on positions 1 to 3, or, only when none live there, those on 4 to
    /// 6; positions 7 to 9 are never considered.
    /// </summary>
    void Findpriority5(int num = 5, int score = 4, bool addlist = true)
    {
        List<HolyHero> backheros = new List<HolyHero>();

        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[0, i]))
            {
                if (heroteam[CellArr[0, i]] != null && heroteam[CellArr[0, i]].Cur_lift > 0)
                {
                    backheros.Add(heroteam[CellArr[0, i]]);
                }
            }
        }
        if (backheros.Count == 0)//没有人
        {
            for (int i = 0; i < 3; i++)
            {
                if (heroteam.ContainsKey(CellArr[1, i]))
                {
                    if (heroteam[CellArr[1, i]] != null && heroteam[CellArr[1, i]].Cur_lift > 0)
                    {
                        backheros.Add(heroteam[CellArr[1, i]]);
                    }
                }
            }
        }
        int countback = backheros.Count;
        for (int i = 0; i < countback; i++)
        {
            FuwenCell m_cell = backheros[i].m_fuwenCell; ;
            if (addlist)
            {
                AddList(m_cell, score);
            }
            else
            {
                Addscore(m_cell, score);
            }
        }
    }
    #endregion


    /// <summary>
    /// Criterion 6: living heroes with m_fury of 100 or more.
    /// </summary>
    void Findpriority6(int num = 6, int score = 4, bool addlist = true)
    {
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                FuwenCell m_cell = null;
                if (hero.m_fury >= 100)
                {
                    m_cell = hero.m_fuwenCell;
                }
                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }

    }

    /// <summary>
    /// Criterion 7: every living hero sharing the highest m_fury; a higher value clears the heroes
    /// gathered so far.
    /// </summary>
    void Findpriority7(int num = 7, int score = 4, bool addlist = true)
    {
        List<HolyHero> backheros = new List<HolyHero>();
        HolyHero max__hero = null;

        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0 )
            {
                if (max__hero == null)
                {
                    max__hero = hero;
                    backheros.Add(hero);
                }
                else if (max__hero.m_fury < hero.m_fury)
                {
                    max__hero = hero;
                    backheros.Clear();
                    backheros.Add(hero);
                }
                else if (max__hero.m_fury == hero.m_fury)
                {
                    backheros.Add(hero);
                }
            }
        }
        int countback = backheros.Count;
        for (int i = 0; i < countback; i++)
        {
            FuwenCell m_cell = backheros[i].m_fuwenCell; ;
            if (addlist)
            {
                AddList(m_cell, score);
            }
            else
            {
                Addscore(m_cell, score);
            }
        }
    }
    /// <summary>
    /// Criterion 8: living heroes with m_fury strictly between 50 and 100.
    /// </summary>
    void Findpriority8(int num = 8, int score = 4, bool addlist = true)
    {
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0 && hero.m_fury > 50 && hero.m_fury < 100)
            {
                FuwenCell m_cell = hero.m_fuwenCell;

                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }

            }
        }
    }
    /// <summary>
    /// Criterion 9: the living hero with the highest showAttack; on a tie the first one enumerated
    /// is marked, since only max__hero reaches the cell step.
    /// </summary>
    void Findpriority9(int num = 9, int score = 4, bool addlist = true)
    {

        List<HolyHero> backheros = new List<HolyHero>();
        HolyHero max__hero = null;
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                if (max__hero == null)
                {
                    max__hero = hero;
                    backheros.Add(hero);
                }
                else if (max__hero.showAttack < hero.showAttack)
                {
                    max__hero = hero;
                    backheros.Clear();
                    backheros.Add(hero);
                }
                else if (max__hero.showAttack == hero.showAttack)
                {
                    backheros.Add(hero);
                }
            }
        }
        FuwenCell m_cell = null;
        if(max__hero!=null)
        {
            m_cell = max__hero.m_fuwenCell;
        }


        if (addlist)
        {
            AddList(m_cell, score);
        }
        else
        {
            Addscore(m_cell, score);
        }
    }
    /// <summary>
    /// Criterion 10 has an empty body, so choosing it marks no cell.
    /// </summary>
    void Findpriority10(int num = 10, int score = 4, bool addlist = true)
    {

    }

   
    /// <summary>
    /// Criterion 12: compares living heroes on positions 1 to 3 with those on 4 to 6 and marks the
    /// row with more; a tie, such as 2 and 2, marks positions 4 to 6.
    /// </summary>
    void Findpriority12(int num = 12, int score = 4, bool addlist = true)//行数多
    {
        List<HolyHero> backheros = new List<HolyHero>();
        List<HolyHero> upheros = new List<HolyHero>();
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[0, i]))
            {
                if (heroteam[CellArr[0, i]] != null && heroteam[CellArr[0, i]].Cur_lift > 0)
                {
                    backheros.Add(heroteam[CellArr[0, i]]);
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[1, i]))
            {
                if (heroteam[CellArr[1, i]] != null && heroteam[CellArr[1, i]].Cur_lift > 0)
                {
                    upheros.Add(heroteam[CellArr[1, i]]);
                }
            }
        }
        if (backheros.Count > upheros.Count)
        {
            int countback = backheros.Count;
            for (int i = 0; i < countback; i++)
            {
                FuwenCell m_cell = backheros[i].m_fuwenCell; ;
                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }
        else 
        {
            int countup = upheros.Count;
            for (int i = 0; i < countup; i++)
            {
                FuwenCell m_cell = upheros[i].m_fuwenCell; ;
                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }
    }

    /// <summary>
    /// Criterion 11: counts living heroes in each column (1, 4, 7 / 2, 5, 8 / 3, 6, 9) and marks
    /// every column tied for the largest count.
    /// </summary>
    void Findpriority11(int num = 11, int score = 4, bool addlist = true)//行数多
    {
        List<HolyHero> backheros = new List<HolyHero>();
        List<HolyHero> middleheros = new List<HolyHero>();
        List<HolyHero> upheros = new List<HolyHero>();
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[i, 0]))
            {
                if (heroteam[CellArr[i, 0]] != null && heroteam[CellArr[i, 0]].Cur_lift > 0)
                {
                    backheros.Add(heroteam[CellArr[i, 0]]);
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[i, 1]))
            {
                if (heroteam[CellArr[i, 1]] != null && heroteam[CellArr[i, 1]].Cur_lift > 0)
                {
                    middleheros.Add(heroteam[CellArr[i, 1]]);
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            if (heroteam.ContainsKey(CellArr[i, 2]))
            {
                if (heroteam[CellArr[i, 2]] != null && heroteam[CellArr[i, 2]].Cur_lift > 0)
                {
                    upheros.Add(heroteam[CellArr[i, 2]]);
                }
            }
        }
        // fuben holds the best column so far and fuben2 every column tied with it; a larger count
        // clears fuben2 first. Counts 2, 1, 2 mark the first and third columns; counts 1, 2, 2
        // mark the last two.
        List<HolyHero> fuben = new List<HolyHero>();
        List<HolyHero> fuben2 = new List<HolyHero>();
        fuben = backheros;
        fuben2.AddRange(backheros);
        if (fuben.Count < middleheros.Count)
        {
            fuben = middleheros;
            fuben2.Clear();
            fuben2.AddRange(middleheros);
        }
        else if (fuben.Count == middleheros.Count)
        {
            fuben2.AddRange(middleheros);
        }
        if (fuben.Count < upheros.Count)
        {
            fuben = upheros;
            fuben2.Clear();
            fuben2.AddRange(upheros);
        }
        else if (fuben.Count == upheros.Count)
        {
            fuben2.AddRange(upheros);
        }
        int count = fuben2.Count;
        for (int i = 0; i < count; i++)
        {
            FuwenCell m_cell = fuben2[i].m_fuwenCell;
            if (addlist)
            {
                AddList(m_cell, score);
            }
            else
            {
                Addscore(m_cell, score);
            }
        }
    }

    /// <summary>
    /// Criterion 13: the cell of the Leaderhero set by onFindcell, with no life check.
    /// </summary>
    void Findpriority13(int num = 13, int score = 4, bool addlist = true)//找到主角
    {
        if (Leaderhero != null)
        {
            FuwenCell m_cell = Leaderhero.m_fuwenCell;
            if (addlist)
            {
                AddList(m_cell, score);
            }
            else
            {
                Addscore(m_cell, score);
            }
        }
    }

    /// <summary>
    /// Criterion 14: every living hero that lacks buff type num.
    /// </summary>
    void Findpriority14(int num = 14, int score = 4, bool addlist = true)//找到没有某种buff
    {
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0 && !hero.c_buffmanager.HasFindBuff(num))
            {
                FuwenCell m_cell = hero.m_fuwenCell;
                if (addlist)
                {
                    AddList(m_cell, score);
                }
                else
                {
                    Addscore(m_cell, score);
                }
            }
        }
    } 
    /// <summary>
    /// Criterion 15: the living hero with the lowest Cur_lift, the first enumerated on a tie; it
    /// expects heroteam to hold at least one living hero.
    /// </summary>
    void Findpriority15(int num = 15, int score = 4, bool addlist = true)//血量少的
    {
        HolyHero m_hero = null;
        foreach (var hero in heroteam.Values)
        {
            if (hero != null && hero.Cur_lift > 0)
            {
                if(m_hero==null)
                {
                    m_hero = hero;
                }
                else if( m_hero.Cur_lift > hero.Cur_lift)
                {
                    m_hero = hero;
                }
            }
        }

        FuwenCell m_cell = m_hero.m_fuwenCell;
        if (addlist)
        {
            AddList(m_cell, score);
        }
        else
        {
            Addscore(m_cell, score);
        }
    }


}
