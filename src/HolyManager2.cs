/*
 * Runs a scripted guide battle as a per-frame state machine driven by HolyUpdate. Ready sets up
 * the camera, music and rune UI and starts preloading. Init waits for the heroes to load and
 * places them. Takesplace steps through cutscenes selected by StoryID and the JuqingID counters.
 * War plays numbered replay steps one at a time. Dialogue lines, hero rows and replay steps come
 * from three text tables parsed in initCsv. storygroup and cur_Dialogue act as a shared dialogue
 * cursor: InWarruning, Onjuqing and the cutscene steps move it, SetGuideDialogue and GetDialogue
 * read and advance it, and a line's Event fires scripted actions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
///神圣之战逻辑
/// </summary>
public class HolyManager2 : HolyManager
{
    //序号
    private int StoryID = 1;
    /// <summary>
    /// Step counter for Onjuqing01, going 1 to 4. Step 4 has no case, so the first cutscene ends
    /// there.
    /// </summary>
    private int JuqingID01 = 1;
    /// <summary>
    /// Step counter for Onjuqing02, going 1 to 3. Step 3 runs every frame until StoryID moves on.
    /// </summary>
    private int JuqingID02 = 1;
    /// <summary>
    /// 运镜标识
    /// </summary>
    private bool Is_Ltomove02 = false;
    /// <summary>
    /// 动态时间
    /// </summary>
    private float Ltomove02_time = 0f;
    /// <summary>
    /// Lerp parameter for the right team's run in Onjuqing01. It grows by twice the frame time, so
    /// the run covers its 512 units in about 0.5 s.
    /// </summary>
    private float run01time = 0f;
    /// <summary>
    /// Seconds waited after the scene stops scrolling. The first group-1 line is shown once this
    /// passes 1.
    /// </summary>
    private float juqing01wrai = 0f;
    /// <summary>
    /// Camera position captured when the Onjuqing02 pan starts. Onjuqing04 later pans back from
    /// camera_pos2 to this point.
    /// </summary>
    private UnityEngine.Vector3 camera_pos = UnityEngine.Vector3.zero;
    /// <summary>
    /// Pan target, set to camera_pos plus 512 on x. For example, a camera at x 0 pans to x 512.
    /// </summary>
    private UnityEngine.Vector3 camera_pos2 = UnityEngine.Vector3.zero;
    /// <summary>
    /// True while the Onjuqing02 camera pan runs.
    /// </summary>
    private bool L_cammove02 = false;
    /// <summary>
    /// Starts true, so Onjuqing04 pans back as soon as StoryID becomes 4. It is never set back, so
    /// the pan plays once.
    /// </summary>
    private bool L_cammove04 = true;
    /// <summary>
    /// Lerp parameter shared by both camera pans. It is reset to 0 after the first pan, so the
    /// return pan starts from 0.
    /// </summary>
    private float L_Cameratime = 0f;
    /// <summary>
    /// 动态场景
    /// </summary>
    UnityEngine.Vector3 warscenehuojie = new UnityEngine.Vector3(-256f, 0f, 0f);
    /// <summary>
    /// Passed to onMovehuojing2 during the return pan, while warscenehuojie goes to onMovehuojing1
    /// during the outward pan.
    /// </summary>
    UnityEngine.Vector3 warscenehuojie2 = new UnityEngine.Vector3(0f, 0f, 0f);
    /// <summary>
    /// n4, n5 and n6 make sure each of left slots 4, 5 and 6 lands its scripted hit only once.
    /// </summary>
    private bool n4 = false;
    private bool n5 = false;
    private bool n6 = false;
    /// <summary>
    /// Set by InWarruning for group 4. It lets Onjuqing04 run the left team's scroll.
    /// </summary>
    private bool LRun04 = false;
    /// <summary>
    /// True while the scene scrolls. OnRunR01, OnRunL and Onjuqing02 set it, and it is cleared once
    /// warscene.OnMoveScene returns true.
    /// </summary>
    private bool warscenemove = false;
    #region 剧情
    /// <summary>
    /// 播放日志数据
    /// </summary>
    private int m_warIDdata;
    /// <summary>
    /// 文斗日志
    /// </summary>
    public Cplayback cplayback = new Cplayback();
    /// <summary>
    /// Seconds required between two replay steps. It is 0.002 normally and is raised to 2 after a
    /// Fewen or newFuwen step; OnNestWar sets it back after the next fetch.
    /// </summary>
    private float wariNesttime = 0.002f;
    /// <summary>
    /// Time gathered toward wariNesttime. It starts at 0.1, which already exceeds 0.002, so the
    /// first replay step is fetched on the first eligible frame.
    /// </summary>
    private float wariNesttime1 = 0.1f;
    /// <summary>
    /// 数据文本
    /// </summary>
    [System.Serializable]
    public class GuideData
    {
        /// <summary>
        /// Config id, looked up with Getcfg_heros for team rows and with Getcfg_moster for the boss
        /// row.
        /// </summary>
        public int ID;
        /// <summary>
        /// Copied into HeroProperty.con.
        /// </summary>
        public int Lift;
        public string hero_name;
        /// <summary>
        /// Formation slot, treated as 1-based: slot 1 maps to cell index 0.
        /// </summary>
        public int cell;
    }
    /// <summary>
    /// 文字数据结构
    /// </summary>
    public class TxtDialogue
    {
        /// <summary>
        /// One parsed dialogue line. OnDialougelianmeng fills ID, groupDialogue, Aspect, Car_ID,
        /// Car_name, Hero_name, Event and Dialoguebase, and leaves the rest at default.
        /// </summary>
        public uint ID;
        public uint Car_ID;//卡片ID
        public uint groupDialogue;//分组
        public uint direction;//会话块方向
        public uint Herodirection;//卡牌方向
        public string Car_name; //卡牌姓名
        public string Hero_name;//名字
        public uint Aspect;//会话状态
        public uint PlayTime;//动画时间
        public string Dialoguebase;//会话内容
        /// <summary>
        /// Dispatched by OnEnvet before the line is shown. Values 1 to 4 trigger scripted actions,
        /// and any other value does nothing.
        /// </summary>
        public uint Event;//事件
    }
    /// <summary>
    /// Rows whose side column is 1. H_GuideDataR holds side 2, and side 3 becomes BossHoer.
    /// </summary>
    public List<GuideData> H_GuideDataL = new List<GuideData>();                             //副本英雄数据
    public List<GuideData> H_GuideDataR = new List<GuideData>();                             //副本英雄数据
    /// <summary>
    /// Every line keyed by ID, so a repeated ID keeps only the last row read.
    /// </summary>
    private Dictionary<uint, TxtDialogue> Con_Dialogue = new Dictionary<uint, TxtDialogue>();      //全部对话
    /// <summary>
    /// Lines bucketed by groupDialogue. The order inside a bucket comes from enumerating
    /// Con_Dialogue, and cur_Dialogue indexes into the current bucket.
    /// </summary>
    private Dictionary<uint, List<TxtDialogue>> Con_Dialoguelist = new Dictionary<uint, List<TxtDialogue>>();      //全部对话
    /// <summary>
    /// Replay steps keyed by ID. OnNestWar walks them by m_warIDdata, and a repeated ID keeps the
    /// last row.
    /// </summary>
    private Dictionary<int, Cplayback> DicCplayback = new Dictionary<int, Cplayback>();             //全部战斗记录
    /// <summary>
    /// The current dialogue group. It also picks the branch taken in Onjuqing and InWarruning.
    /// </summary>
    private uint storygroup = 1;                                          //对话分组          
    /// <summary>
    /// Index of the next line within the current group. Every group change resets it to 0.
    /// </summary>
    private int cur_Dialogue;
    /// <summary>
    /// Created the first time OnReadDialogue needs it.
    /// </summary>
    public CUIDialogue Dialogue;
    #endregion
    #region 引导者

    /// <summary>
    /// Set 0.1 s after the three attack animations start in Onzhanghaogongji. It stays set until
    /// all three scripted hits have fired.
    /// </summary>
    private bool IS_Story02Skill = false;
    /// <summary>
    /// 英雄结束后
    /// </summary>
    private float Sky_time = 0f;
    public CUIGuide cuiGuide;
    public CGameGuidelines Guidelines;
    /// <summary>
    /// 引导符文位置
    /// </summary>
    public UnityEngine.Vector3 Guide_fuwenpos;
    /// <summary>
    /// 副本BOSS
    /// </summary>
    private GuideData BossHoer;
    /// <summary>
    /// 符文碎片
    /// </summary>
    public List<int> Fewenid = new List<int>();
    /// <summary>
    /// 是否淘汰
    /// </summary>
    private bool taoli = true;

    #endregion
    #region 初始化设置
    /// <summary>
    /// Awake points the base singleton at this instance and sets Ready, so the first HolyUpdate
    /// calls OnReady.
    /// </summary>
    private void Awake()
    {
        LocalData.instance.m_IaAIplay = false;
        HolyManager._instance = this;
        Chapter_num = (uint)Test_Chapter;
        warstate = Mes.WarState.Ready;
    }
    // Use this for initialization
    void Start()
    {
        // Applies the configured time scale, which also scales every WaitForSeconds and
        // Time.deltaTime used below.
        Time.timeScale = G_time;
        wartype = Mes.WarType.Guide;
    }

    /// <summary>
    /// Polled each frame in the Init state until WaitInitHero sets IS_loadOk. The switch to
    /// Takesplace then makes this body run once.
    /// </summary>
    public override void OnInit()
    {
        //读取数据完成
        if (IS_loadOk)
        {
            HolyTeamLeft = Holyheros;
            HolyTeamRight = HolyherosArena;
            // Must come before Onjuqing, because the cutscenes move heroes that Sethero has bound
            // to cells.
            Sethero();
            warstate = Mes.WarState.Takesplace;
            // storygroup is still 1 here, and Onjuqing does nothing for 1.
            Onjuqing();
            LocalData.instance.OnCleat2();
        }
    }
    /// <summary>
    /// 赋值英雄
    /// </summary>
    void Sethero()
    {
        // Each hero is bound to a cell by m_pos_ID - 1, given 50 fury and parked at x ±600. Both
        // teams then register with their cells, snap to them in InitDatahero, and are pushed 512
        // outward by OnHide.
        HolyTeamLeft.SetTeam(1);
        foreach (var he in HolyTeamLeft.heroteam.Values)
        {
            // m_pos_ID is 1-based. A hero in slot 3 uses CellLeft[2], so slot 0 would index -1.
            he.m_pos_cell = warscene.CellLeft[he.m_pos_ID - 1];
            he.transform.position = new Vector3(-600, 0, 0);
            he.boneAnimation.gameObject.transform.localScale = new Vector3(-1, 1, 1);
            he.m_fury = 50;
        }
        HolyTeamRight.SetTeam(2);

        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.transform.position = new Vector3(600, 0, 0);
            he.m_pos_cell = warscene.CellRight[he.m_pos_ID - 1];
            he.gameObject.SetActive(true);
            he.m_fury = 50;
        }
        foreach (var he in HolyTeamLeft.heroteam.Values)
        {

            // SendMessage calls a method named SendHero2 on the cell's components, passing the
            // hero.
            warscene.CellLeft[he.m_pos_ID - 1].SendMessage("SendHero2", he);
        }
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            warscene.CellRight[he.m_pos_ID - 1].SendMessage("SendHero2", he);
        }
        // InitDatahero replaces the ±600 parking spot with the cell position. OnHide then shifts
        // living heroes 512 outward, so a left hero at x -200 ends up at -712.
        InitDatahero();
        OnHide();
    }
    void InitDatahero()
    {
        foreach (var he in HolyTeamLeft.heroteam.Values)
        {
            // Snaps each hero onto its cell and faces it with an x scale of -1.
            he.transform.position = he.m_pos_cell.transform.position;
            he.boneAnimation.transform.localScale = new Vector3(-1, 1, 1);
        }
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.transform.position = he.m_pos_cell.transform.position;
            he.boneAnimation.transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    /// <summary>
    /// 准备状态
    /// </summary>

    void OnReady()
    {
        if (GameCamera != null)
        {
            // An existing camera is reset. Otherwise the main camera is found and its orthographic
            // size is fitted to the aspect ratio.
            GameCamera.transform.position = new Vector3(0, 1000, -600);
            GameCamera.transform.rotation = Quaternion.identity;
        }
        else
        {
            GameCamera = GameObject.Find("Main Camera");
            float a = GameCamera.camera.aspect;
            // The size is 320 × 1.6 / aspect. An aspect of 1.6 gives 320, and 16:9 (about 1.78)
            // gives about 288.
            GameCamera.camera.orthographicSize = 320 * (1.6f / a);
        }

        OnPlaySoundBG();
        // OnReady runs once because the state moves to Init here.
        InitGuide();
        warstate = Mes.WarState.Init;
        Initfuwen();
        UnityEngine.TextAsset ta = ConfigsData.heroDatalianmeng;
        // Re-parses the hero table, clearing both side lists before refilling them, so SetHoerDara
        // reads fresh rows and BossHoer.
        OnHeroData(ta.text);
        // Both coroutines start running after OnReady returns. SetHoerDara sets
        // LocalData.instance.Load when it is done.
        StartCoroutine(SetHoerDara());
        StartCoroutine(AddfewenEff());
    }
    /// <summary>
    /// 符文战斗资源丢到符文战斗加速器
    /// </summary>
    /// <returns></returns>
    IEnumerator AddfewenEff()
    {
        // For each rune id in Fewenid, this preloads the rune's procedure effect and every effect
        // chained after it, then the effect of each nonzero buff slot.
        yield return new WaitForSeconds(0.02f);
        for (int i = 0; i < Fewenid.Count; i++)
        {
            uint p_listID = (uint)Fewenid[i];
            ConfigsData.TxtRuneSkill rune = ConfigsData.Getcfg_runeSkill(p_listID);
            ConfigsData.TxtEff eff = ConfigsData.Getcfg_TxtEff(rune.procedureEff);
            LocalData.instance.FindFinGetObjEff(eff.name);
            // The chain is followed while nextid is greater than 1. For example, an effect with
            // nextid B (B above 1) whose own nextid is 0 adds B and stops.
            while (eff.nextid > 1)
            {
                eff = ConfigsData.Getcfg_TxtEff(eff.nextid);
                LocalData.instance.AddHeroEff(eff.name, 1);
            }
            if (rune.buff1 > 0)
            {
                ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)rune.buff1);
                if (buff.buffeff != null)
                {
                    LocalData.instance.AddHeroEff(buff.buffeff, 1);
                }
            }
            if (rune.buff2 > 0)
            {
                ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)rune.buff2);
                if (buff.buffeff != null)
                {
                    LocalData.instance.AddHeroEff(buff.buffeff, 1);
                }
            }
            if (rune.buff3 > 0)
            {
                ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)rune.buff3);
                if (buff.buffeff != null)
                {
                    LocalData.instance.AddHeroEff(buff.buffeff, 1);
                }
            }
        }


    }
    /// <summary>
    /// 加载资源
    /// </summary>
    /// <returns></returns>
    IEnumerator SetHoerDara()
    {
        // Yields 0.01 s before each model is queued: left heroes, then right heroes, then the
        // boss. Load is flagged only after the boss.
        yield return new WaitForSeconds(0.01f);
        for (int i = 0; i < H_GuideDataL.Count; i++)
        {
            yield return new WaitForSeconds(0.01f);
            ConfigsData.Hero p_hero = ConfigsData.Getcfg_heros((uint)H_GuideDataL[i].ID);
            LocalData.instance.AddHeromoxing(p_hero.card, 1);
        }
        for (int i = 0; i < H_GuideDataR.Count; i++)
        {
            yield return new WaitForSeconds(0.01f);
            ConfigsData.Hero p_hero = ConfigsData.Getcfg_heros((uint)H_GuideDataR[i].ID);
            LocalData.instance.AddHeromoxing(p_hero.card, 1);
        }
        ConfigsData.Hero boss_hero = ConfigsData.Getcfg_heros((uint)BossHoer.ID);
        LocalData.instance.AddHeromoxing(boss_hero.card, 1);
        LocalData.instance.Load = true;
    }

    public override void Initfuwen()
    {
        // Creates four rune UI entries. The first two pass 1 as the second argument and the last
        // two pass 2.
        mainui.InitCreatFuwen(10040, 1);
        mainui.InitCreatFuwen(10030, 1);
        mainui.InitCreatFuwen(10090, 2);
        mainui.InitCreatFuwen(10110, 2);
        HolyManager._instance.UPdataFuwen = true;
    }
    /// <summary>
    /// 生命周期
    /// </summary>
    /// <param name="u_time"></param>
    public override void HolyUpdate(float u_time)
    {
        // Dialogue and Win do nothing per frame. War is passed GameTime.deltaTime rather than
        // u_time.
        switch (warstate)
        {
            case Mes.WarState.Ready:
                OnReady();
                break;
            //读取数据
            case Mes.WarState.Init:
                OnInit();
                break;
            //对话
            case Mes.WarState.Dialogue:

                break;
            case Mes.WarState.War:
                OnWar(GameTime.deltaTime);
                break;
            case Mes.WarState.Takesplace:
                OnStoryID();
                break;
            case Mes.WarState.Win:
                break;
        }
    }
    /// <summary>
    /// StoryID 3 idles until Onjuqing sets 4. StoryID 5 has no case, so the story idles while
    /// Waitstorygroup06 switches to War.
    /// </summary>
    private void OnStoryID()
    {
        switch (StoryID)
        {
        
            //跑步
            case 1:
                Onjuqing01();
                break;
                //属性改造
            case 2:
                Onjuqing02();
                break;
             //副本结束
            case 3:
             
                break;
            case 4:
                Onjuqing04();
                break;
        }
    }
    ///
    /// 监听男1
    /// 
    private void Onjuqing01()
    {
        // Step 1 runs once. Step 2 scrolls and then waits. Step 3 waits for the group-1 dialogue
        // to close before handing over to group 2.
        switch (JuqingID01)
        {
            case 1:
                cur_Dialogue = 0;
                OnHide();
                // Puts the living right heroes 512 left of their cells and starts the scroll
                // before their start positions are recorded.
                OnRunR01();
                JuqingID01 = 2;
                HolyTeamRight.OnStartPos(new Vector3(1024, 0, 0));
                break;
            case 2:
                if (warscenemove)
                {
                    // Lerp clamps t at 1, so after about 0.5 s the heroes hold at m_StartPos + 512
                    // while the scene keeps scrolling.
                    run01time += GameTime.deltaTime * 2f;
                    foreach (var he in HolyTeamRight.heroteam.Values)
                    {
                        if (he != null && he.Cur_lift > 0)
                        {
                            he.OnPlayAnimRun();
                            he.transform.position = Vector3.Lerp(he.m_StartPos, he.m_StartPos + new Vector3(512, 0, 0), run01time);
                            he.boneAnimation.transform.localScale = new UnityEngine.Vector3(-1, 1, 1);
                        }
                    }
                    // The scroll ends, and both teams stand, when OnMoveScene returns true.
                    bool p_vs = warscene.OnMoveScene(GameTime.deltaTime * 2.5f);
                    if (p_vs)
                    {
                        warscenemove = false;
                        OnStandL();
                        OnStandR();
                    }
                }
                else
                {
                    // Only counted after the scroll has finished. The first group-1 line appears
                    // just over 1 s later.
                    juqing01wrai += GameTime.deltaTime;
                    if (juqing01wrai > 1f)
                    {
                        SetGuideDialogue();
                        JuqingID01 = 3;
                    }
                }
                break;
            case 3:
                // While a line is open, the right team is held standing each frame. Once no
                // dialogue remains, the group advances to 2 and Onjuqing sets StoryID 2.
                bool has = mainui.Dialogue.GethasDialogue();
                if (!has)
                {
                    mainui.GetHitDialogue();
                    storygroup++;
                    cur_Dialogue = 0;
                    Onjuqing();
                    JuqingID01 = 4;
                }
                else
                {
                    OnStandR();
                }
                break;

        }
    }
    private void Onjuqing02()
    {
        switch (JuqingID02)
        {
            case 1:
                JuqingID02 = 2;
                storygroup = 2;
                cur_Dialogue = 0;
                TxtDialogue temp = Con_Dialoguelist[storygroup][cur_Dialogue];
                ConfigsData.TxtDialogue tx = new ConfigsData.TxtDialogue();
                tx.Car_ID = temp.Car_ID;
                tx.Aspect = temp.Aspect;
                tx.Hero_name = temp.Hero_name;
                tx.Dialoguebase = temp.Dialoguebase;
                mainui.OnSetDialogueOne(tx);
                break;
            case 2:
                // Waits for the first group-2 line to close.
                bool has = mainui.Dialogue.GethasDialogue();
                if (!has)
                {
                    JuqingID02 = 3;
                }
                break;
            case 3:
                // Phase one runs OnScenehoutui for about 0.5 s with the right heroes pinned to
                // their cells. At t ≥ 1 the timer resets and the left team starts its run.
                Ltomove02_time += GameTime.deltaTime*2f;
                if (!Is_Ltomove02)
                {
                    warscene.OnScenehoutui(Ltomove02_time);
                    foreach (var he in HolyTeamRight.heroteam.Values)
                    {
                        if (he != null && he.Cur_lift > 0)
                        {
                            he.transform.position = he.m_pos_cell.transform.position;
                        }
                    }
                    if (Ltomove02_time >= 1f)
                    {
                        Is_Ltomove02 = true;
                        warscenemove = true;
                        warscene.onLocal();
                        Ltomove02_time = 0f;
                        HolyTeamLeft.OnStartPos();
                        cur_Dialogue = 1;
                     
                    }
                }
                if (warscenemove)
                {
                    foreach (var he in HolyTeamLeft.heroteam.Values)
                    {
                        if (he != null && he.Cur_lift > 0)
                        {
                            he.OnPlayAnimRun();
                            // The left heroes run from m_StartPos to their cells over about 0.5 s.
                            // The scene scroll only starts after t passes 1, and the next line
                            // follows when it ends.
                            he.transform.position = Vector3.Lerp(he.m_StartPos, he.m_pos_cell.transform.position, Ltomove02_time);
                            he.boneAnimation.transform.localScale = new UnityEngine.Vector3(-1, 1, 1);
                        }
                    }
                    if (Ltomove02_time > 1f)
                    {
                        bool p_vs = warscene.OnMoveScene(GameTime.deltaTime * 2f);
                        if (p_vs)
                        {
                            warscenemove = false;
                            OnStandL();
                            OnStandR();

                            SetGuideDialogue();
                        }
                    }
                }

                // The hits and the camera pan only advance while no dialogue is open.
                has = mainui.Dialogue.GethasDialogue();
                if (!has)
                {
                    if (IS_Story02Skill)
                    {
                        // Left slots 4, 5 and 6 each hit right slots 1, 2 and 3 once their skill
                        // time reaches Creat_Efftime. Each hit is gated by its n flag so it fires
                        // once.
                        if (HolyTeamLeft.heroteam[4].OnSkillTimeAime() >= HolyTeamLeft.heroteam[4].useSkill.Creat_Efftime && n4 == false)
                        {
                            HolyTeamLeft.heroteam[4].holyatpugong.listhurt.Add(HolyTeamRight.heroteam[1]);
                            HolyTeamLeft.heroteam[4].OnAtacckepianyi();
                            HolyTeamLeft.heroteam[4].HolyEffMessages.OnInitSkilleff(HolyTeamLeft.heroteam[4].holyatpugong);
                            n4 = true;
                        }
                        if (HolyTeamLeft.heroteam[5].OnSkillTimeAime() >= HolyTeamLeft.heroteam[5].useSkill.Creat_Efftime && n5 == false)
                        {
                            HolyTeamLeft.heroteam[5].holyatpugong.listhurt.Add(HolyTeamRight.heroteam[2]);
                            HolyTeamLeft.heroteam[5].OnAtacckepianyi();
                            HolyTeamLeft.heroteam[5].HolyEffMessages.OnInitSkilleff(HolyTeamLeft.heroteam[5].holyatpugong);
                            n5 = true;
                        }
                        if (HolyTeamLeft.heroteam[6].OnSkillTimeAime() >= HolyTeamLeft.heroteam[6].useSkill.Creat_Efftime && n6 == false)
                        {
                            HolyTeamLeft.heroteam[6].holyatpugong.listhurt.Add(HolyTeamRight.heroteam[3]);
                            HolyTeamLeft.heroteam[6].OnAtacckepianyi();
                            HolyTeamLeft.heroteam[6].HolyEffMessages.OnInitSkilleff(HolyTeamLeft.heroteam[6].holyatpugong);
                            n6 = true;
                        }
                        // After all three hits land, the current camera position is captured and
                        // the pan target is set 512 units to its right.
                        if (n5 && n4 && n6)
                        {
                            IS_Story02Skill = false;
                            L_cammove02 = true;
                            camera_pos = GameCamera.transform.position;
                            camera_pos2 = camera_pos;
                            camera_pos2.x += 512f;
                        }
                    }
                    if (L_cammove02)
                    {
                        // The pan takes about 0.5 s. Past t 1, storygroup and StoryID become 3 and
                        // OnStandR3 shows the first group-3 line.
                        L_Cameratime += GameTime.deltaTime * 2;
                        GameCamera.transform.position = Vector3.Lerp(camera_pos, camera_pos2, L_Cameratime);
                        warscene.onMovehuojing1(L_Cameratime, warscenehuojie);
                        if (L_Cameratime > 1f)
                        {
                            L_cammove02 = false;
                            storygroup = 3;
                            StoryID = 3;
                            OnStandR3();
                            L_Cameratime = 0f;
                        }
                    }

                }
                break;
        }
       
    }
    /// <summary>
    /// Applies all three left-to-right hits in one call, with none of the timing checks or n4–n6
    /// flags that Onjuqing02 uses.
    /// </summary>
    private void newjineng()
    {
        HolyTeamLeft.heroteam[4].holyatpugong.listhurt.Add(HolyTeamRight.heroteam[1]);
        HolyTeamLeft.heroteam[4].OnAtacckepianyi();
        HolyTeamLeft.heroteam[4].HolyEffMessages.OnInitSkilleff(HolyTeamLeft.heroteam[4].holyatpugong);
        HolyTeamLeft.heroteam[5].holyatpugong.listhurt.Add(HolyTeamRight.heroteam[2]);
        HolyTeamLeft.heroteam[5].OnAtacckepianyi();
        HolyTeamLeft.heroteam[5].HolyEffMessages.OnInitSkilleff(HolyTeamLeft.heroteam[5].holyatpugong);
        HolyTeamLeft.heroteam[6].holyatpugong.listhurt.Add(HolyTeamRight.heroteam[3]);
        HolyTeamLeft.heroteam[6].OnAtacckepianyi();
        HolyTeamLeft.heroteam[6].HolyEffMessages.OnInitSkilleff(HolyTeamLeft.heroteam[6].holyatpugong);
    }
    /// <summary>
    /// Plays the run animation for living right heroes and calls onScene, without moving them or
    /// setting warscenemove.
    /// </summary>
    private void OnRunR02()
    {
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            if (he != null && he.Cur_lift > 0)
            {
                he.OnPlayAnimRun();
                he.boneAnimation.transform.localScale = new UnityEngine.Vector3(-1, 1, 1);
            }
        }
        warscene.onScene();
    }
    /// <summary>
    /// Pans the camera back from camera_pos2 to camera_pos, then shows the first group-4 line.
    /// LRun04 later drives the left team's scroll.
    /// </summary>
    private void Onjuqing04()
    {
        if (L_cammove04)
        {
            L_Cameratime += GameTime.deltaTime * 2;
            GameCamera.transform.position = Vector3.Lerp(camera_pos2, camera_pos, L_Cameratime);
            warscene.onMovehuojing2(L_Cameratime, warscenehuojie2);
            if (L_Cameratime > 1f)
            {
                L_cammove04 = false;
                OnStandL4();
            }
        }
        if (LRun04)
        {
            if (warscenemove)
            {
                // Keeps the right heroes standing on their cells every frame while the scene
                // scrolls.
                OnStandR4();
                bool p_vs = warscene.OnMoveScene(GameTime.deltaTime * 2f);
                if (p_vs)
                {
                    warscenemove = false;
                    // After the scroll, right-team buffs are cleared and group 5 begins. StoryID 5
                    // has no case in OnStoryID, so the cutscene loop idles from here.
                    OnStandL();
                    Onleatbutt();
                    storygroup = 5;
                    StoryID = 5;
                    cur_Dialogue = 0;
                    SetGuideDialogue();
                }
            }
        }
    }
    /// <summary>
    /// 战斗初始化
    /// </summary>
    /// <param name="u_time"></param>
    private void OnWar(float u_time)

    {
        // Both teams update every frame. A new replay step may be fetched only when
        // C_effmessages.OnUpdate returns true.
        HolyTeamLeft.OnUpdate(u_time);
        HolyTeamRight.OnUpdate(u_time);
        if (C_effmessages.OnUpdate(u_time))
            OnNestWar();
        if (cplayback != null)
        {
            // Each branch checks the step type. The fetched step is consumed once and cleared at
            // the end.
            if (cplayback.data.playtype == Cplayback.PlayType.Dialouge)
            {
                ConfigsData.TxtDialogue temp = new ConfigsData.TxtDialogue();
                temp.Car_ID = cplayback.data.dialouge.Car_ID;
                temp.Aspect = cplayback.data.dialouge.Aspect;
                temp.Dialoguebase = cplayback.data.dialouge.Dialoguebase;
                temp.Hero_name = cplayback.data.dialouge.Hero_name;
                mainui.OnSetDialogueOne(temp);
            }
            if (cplayback.data.playtype == Cplayback.PlayType.Attack)
            {
                cplayback.OnplayAttack(cplayback);
            }
            if (cplayback.data.playtype == Cplayback.PlayType.Zhidao)
            {
               // A guidance step unlocks only the rune with the step's ID, aims the guideline at
               // it, and clears IS_xifanfuwen.
               GameTime.GetZhidao(cplayback.data.zhidao.ID, cplayback.data.zhidao.Team, cplayback.data.zhidao.Cell_pos,cplayback.data.zhidao.YindaoID);
               
                Suoding(cplayback.data.zhidao.ID);
                SetGuidelinesPos(cplayback.data.zhidao.Team);
                HolyManager._instance.IS_xifanfuwen = false;
            }
            if (cplayback.data.playtype == Cplayback.PlayType.Fewen)
            {

                // Also sets a 2 s gap before the next step is fetched.
                HolyManager._instance.IS_xifanfuwen = true;
                wariNesttime = 2;
            }
            if (cplayback.data.playtype == Cplayback.PlayType.Buff)
            {
                // Only buffstate 3 on team 1 is acted on, removing bufftype from the left hero at
                // Cell_pos. Other buff steps are ignored.
                if (cplayback.data.buff.buffstate == 3)
                {
                    if (cplayback.data.buff.Team == 1)
                    {
                        HolyTeamLeft.heroteam[(uint)cplayback.data.buff.Cell_pos].c_buffmanager.OnsubtractBuff(cplayback.data.buff.bufftype);
                    }
                }
            }
            if (cplayback.data.playtype == Cplayback.PlayType.newFuwen)
            {
                mainui.Getupdataui((uint)cplayback.data.newfuwen.ID, 1);
                wariNesttime = 2;
            }
            if (cplayback.data.playtype == Cplayback.PlayType.End)
            {

                // Invoke finds OnWinfail1 by name, so renaming that method would stop the end
                // sequence.
                Invoke("OnWinfail1", 1f);
            }
            // Cleared so that each step is applied exactly once.
            cplayback = null;

        }
    }
    /// <summary>
    /// 不断播放
    /// </summary>
    void OnNestWar()
    {
        // A replay step is fetched only while no dialogue is open, no attack is playing and
        // GameTime.cell_pos is 0 (and, as OnWar calls it, no rune effect is playing).
        if (!mainui.GethasDialogue() && !m_at_Holy.IsOnAttack() && GameTime.cell_pos == 0)
        {
            // When Gethasfuwen allows it and the gap has passed, every rune entry whose ID is not
            // 0 is locked, then step m_warIDdata is fetched. The counter advances even on a miss,
            // so if the table starts at ID 1, the fetch for 0 returns null and 1 follows on a
            // later frame.
            GetG_Fuwen();
            if (Gethasfuwen())
            {
                wariNesttime1 += GameTime.deltaTime;
                if (wariNesttime1 > wariNesttime)
                {
                    wariNesttime1 = 0f;
                    wariNesttime = 0.002f;
                    Suoding(0);
                    cplayback = GetCplayback(m_warIDdata);
                    m_warIDdata += 1;

                }
            }
        }
    }
    void OnPlaySoundBG()
    {
        // Loads the battle music from Resources and plays it through SoundBase.
        Battle_bgm = Resources.Load("Audio/bg_zhanduo", typeof(AudioClip)) as AudioClip;
        SoundBase.SoleBGAudioClip(Battle_bgm);
    }

    /// <summary>
    /// 初始化上阵英雄
    /// </summary>
    void Oncherosdata_text()
    {

        // Converts each left row into a HeroProperty in listHers, pulling card, sound and skill
        // ids from the hero config. Right rows go into listHersArena.
        int len = H_GuideDataL.Count;
        for (int i = 0; i < len; i++)
        {
            HeroProperty he = new HeroProperty();
            ConfigsData.Hero p_hero = ConfigsData.Getcfg_heros((uint)H_GuideDataL[i].ID);
            he.cardName = p_hero.card;
            he.shouji_soundname = p_hero.shouji_soundname;
            he.id_Skill = p_hero.id_Skill;
            he.id_Pugong = p_hero.id_Pugong;
            // Lift becomes con, and cell becomes formatSlot, the key the hero is later stored
            // under in heroteam.
            he.con = H_GuideDataL[i].Lift;
            he.formatSlot = (uint)H_GuideDataL[i].cell;
            he.name = H_GuideDataL[i].hero_name;
            listHers.Add(he);
        }
        len = H_GuideDataR.Count;
        for (int i = 0; i < len; i++)
        {
            HeroProperty he = new HeroProperty();
            ConfigsData.Hero p_hero = ConfigsData.Getcfg_heros((uint)H_GuideDataR[i].ID);
            he.cardName = p_hero.card;
            he.shouji_soundname = p_hero.shouji_soundname;
            he.id_Skill = p_hero.id_Skill;
            he.id_Pugong = p_hero.id_Pugong;
            he.con = H_GuideDataR[i].Lift;
            he.formatSlot = (uint)H_GuideDataR[i].cell;
            he.name = H_GuideDataR[i].hero_name;
            listHersArena.Add(he);
        }

    }

    IEnumerator WaitInitHero(float waitTime)
    {
        // Each hero waits waitTime and is instantiated at (1000, 1000, 1000). Left heroes try the
        // LocalData cache before Resources "Holy/". Both sides fall back to hero_nvjing_09 and
        // rewrite cardName to match.
        for (int i = 0; i < listHers.Count; i++)
        {
            yield return new WaitForSeconds(waitTime);
            Object g_hero = LocalData.instance.FinGetObj(listHers[i].cardName);
            if(g_hero!=null)
            {
                instance = Instantiate(g_hero, new Vector3(1000, 1000, 1000), Quaternion.identity) as GameObject;
            }
            else
            {
                g_hero=(UnityEngine.Object)Resources.Load("Holy/" + listHers[i].cardName);
                if (g_hero!= null)
                {
                    instance = Instantiate(g_hero, new Vector3(1000, 1000, 1000), Quaternion.identity) as GameObject;
                }
                else
                {
                    instance = Instantiate(Resources.Load("Holy/" + "hero_nvjing_09"), new Vector3(1000, 1000, 1000), Quaternion.identity) as GameObject;
                    listHers[i].cardName = "hero_nvjing_09";
                }
                }
            heroswar = instance.GetComponent<HolyHero>();
            heroswar.Hero_name = listHers[i].cardName;
            heroswar.In_name = listHers[i].name;
            heroswar.m_pos_ID = (int)listHers[i].formatSlot;
            heroswar.SetData(listHers[i]);
            //名字

            if (listHers[i].leader == 1)
            {
                Holyheros.Leader = heroswar;
                Holyheros.Is_hasLeader = true;
                heroswar.Leader = 1;
            }
            else
            {
                heroswar.Leader = 0;
            }
            heroswar.InitHero();
            heroswar.hero_name = listHers[i].cardName;
            // Heroes are keyed by formatSlot, which is the number that Sethero and the scripted
            // hits use to reach them.
            Holyheros.heroteam[listHers[i].formatSlot] = heroswar;
        }

        //竞技场英雄
        for (int i = 0; i < listHersArena.Count; i++)
        {
            yield return new WaitForSeconds(waitTime);
            // Right-team heroes skip the LocalData cache and load from Resources directly.
            Object g_hero = (UnityEngine.Object)Resources.Load("Holy/" + listHersArena[i].cardName);
            if (g_hero != null)
            {
                instance = Instantiate(g_hero, new Vector3(1000, 1000, 1000), Quaternion.identity) as GameObject;
            }
            else
            {
                instance = Instantiate(Resources.Load("Holy/" + "hero_nvjing_09"), new Vector3(1000, 1000, 1000), Quaternion.identity) as GameObject;
                listHersArena[i].cardName = "hero_nvjing_09";
            }
            heroswar = instance.GetComponent<HolyHero>();
            heroswar.Hero_name = listHersArena[i].cardName;
            heroswar.In_name = listHersArena[i].name;
            heroswar.m_pos_ID = (int)listHersArena[i].formatSlot;
            heroswar.SetData(listHersArena[i]);
            //名字

            if (listHersArena[i].leader == 1)
            {
                HolyherosArena.Leader = heroswar;
                HolyherosArena.Is_hasLeader = true;
                heroswar.Leader = 1;
            }
            else
            {
                heroswar.Leader = 0;
            }
            heroswar.InitHero();
            heroswar.hero_name = listHersArena[i].cardName;
            HolyherosArena.heroteam[listHersArena[i].formatSlot] = heroswar;
        }
        // Set only after both teams are built, which releases OnInit.
        IS_loadOk = true;
    }
    public override void  OnStory()
    {
        // initCsv must come first, because Oncherosdata_text reads the side lists that OnHeroData
        // fills.
        initCsv();
        Oncherosdata_text();
      
        StartCoroutine(WaitInitHero(0.01f));
    }

    /// <summary>
    /// Maps storygroup to StoryID: group 2 starts the Onjuqing02 cutscene, and group 4 starts
    /// Onjuqing04. Other groups leave StoryID unchanged.
    /// </summary>
    public void Onjuqing()
    {
        switch (storygroup)
        {
            case 1:
                //跑步
                break;
            case 2:
                //属性改造
                StoryID = 2;
                break;
            case 3:
                break;
            case 4:
                //对话END

                
                StoryID = 4;
                break;
        }

    }
    /// <summary>
    /// Pushes living left heroes 512 units left and living right heroes 512 units right.
    /// </summary>
    private void OnHide()
    {
        foreach (var he in HolyTeamLeft.heroteam.Values)
        {
            if (he != null && he.Cur_lift > 0)
            {
                Vector3 temp = he.transform.position;
                he.transform.position = new Vector3(temp.x - 512f, temp.y, temp.x);
            }
        }
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            if (he != null && he.Cur_lift > 0)
            {
                Vector3 temp = he.transform.position;
                he.transform.position = new Vector3(temp.x + 512f, temp.y, temp.x);
            }
        }
    }
    /// <summary>
    /// Sets warscenemove, puts living right heroes 512 left of their cells in run animation, and
    /// starts the scene scroll.
    /// </summary>
    private void OnRunR01()
    {
        warscenemove = true;
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            if (he != null && he.Cur_lift > 0)
            {
                he.OnPlayAnimRun();
                he.transform.position = he.m_pos_cell.transform.position - new Vector3(512f, 0, 0);
                he.boneAnimation.transform.localScale = new UnityEngine.Vector3(-1, 1, 1);
            }
        }
        warscene.onScene();
    }
    /// <summary>
    /// Snaps living left heroes onto their cells in run animation and starts the scene scroll that
    /// Onjuqing04 then drives.
    /// </summary>
    private void OnRunL()
    {
        warscenemove = true;
        foreach (var he in HolyTeamLeft.heroteam.Values)
        {
            if (he != null && he.Cur_lift > 0)
            {
                he.OnPlayAnimRun();
                he.transform.position = he.m_pos_cell.transform.position;
                he.boneAnimation.transform.localScale = new UnityEngine.Vector3(-1, 1, 1);
            }
        }
        warscene.onScene();
    }
    /// <summary>
    /// Unlike the run helpers, this applies to every hero in the team, with no null or life check.
    /// </summary>
    private void OnStandL()
    {
        foreach (var he in HolyTeamLeft.heroteam.Values)
        {
            he.OnPlayAnimStand();
            he.boneAnimation.transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    private void OnStandR()
    {
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.OnPlayAnimStand();
            he.boneAnimation.transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    private void initCsv()
    {
        // Order matters: SetDlist buckets Con_Dialogue, so the dialogue table must be parsed
        // first.
        UnityEngine.TextAsset ta = ConfigsData.dialougelianmeng;
        OnDialougelianmeng(ta.text);
        SetDlist();
        ta = ConfigsData.heroDatalianmeng;
        OnHeroData(ta.text);
        ta = ConfigsData.warDatalianmeng;
        OnReadWardate(ta.text);
    }

	#region  对话
	/// <summary>
	/// Columns are 0 ID, 1 group, 2 Aspect, 3 Car_ID, 4 Car_name, 5 Hero_name, 6 Event and 7 text.
	/// uint.Parse throws on a blank, negative or non-numeric field.
	/// </summary>
	void OnDialougelianmeng(string txt)
    {
        Con_Dialogue.Clear();
        List<string[]> datsgroup = ToolCSV.ReadTXT(txt);
        for (int i = 0; i < datsgroup.Count; i++)
        {
            string[] datas = datsgroup[i];
            TxtDialogue m_TxtDialogue = new TxtDialogue();
            m_TxtDialogue.ID = uint.Parse(datas[0]);
            m_TxtDialogue.groupDialogue = uint.Parse(datas[1]);
            m_TxtDialogue.Aspect = uint.Parse(datas[2]);
            m_TxtDialogue.Car_ID = uint.Parse(datas[3]);
            m_TxtDialogue.Car_name = datas[4];
            m_TxtDialogue.Hero_name = datas[5];
            m_TxtDialogue.Event = uint.Parse(datas[6]);
            m_TxtDialogue.Dialoguebase = datas[7];
            Con_Dialogue[m_TxtDialogue.ID] = m_TxtDialogue;
        }
    }
    /// <summary>
    /// Column 1 picks the side: 1 is left, 2 is right, 3 is boss, and any other value is dropped.
    /// Columns 2 to 5 give ID, name, Lift and cell. With several boss rows, the last one wins.
    /// </summary>
    void OnHeroData(string txt)
    {
        H_GuideDataL.Clear();
       
        H_GuideDataR.Clear();
        List<string[]> datsgroup = ToolCSV.ReadTXT(txt);
        for (int i = 0; i < datsgroup.Count; i++)
        {
            string[] datas = datsgroup[i];
            GuideData temp = new GuideData();
            temp.ID = int.Parse(datas[2]);
            temp.Lift = int.Parse(datas[4]);
            temp.hero_name = datas[3];
            temp.cell = int.Parse(datas[5]);
            if (int.Parse(datas[1]) == 1)
            {
                H_GuideDataL.Add(temp);
            }
            else if (int.Parse(datas[1]) == 2)
            {
                H_GuideDataR.Add(temp);
            }
            else if(int.Parse(datas[1]) == 3)
            {
                BossHoer = temp;
            }
        }
    }
    /// <summary>
    /// 整理对话
    /// </summary>
    void SetDlist()
    {
        // Appends each line to the list for its groupDialogue, creating the list on first use.
        foreach (var he in Con_Dialogue.Values)
        {
            uint p_key = he.groupDialogue;
            if (Con_Dialoguelist.ContainsKey(p_key))
            {
                Con_Dialoguelist[p_key].Add(he);
            }
            else
            {
                List<TxtDialogue> temp = new List<TxtDialogue>();
                temp.Add(he);
                Con_Dialoguelist[p_key] = temp;
            }
        }
    }
    #endregion
    /// <summary>
    /// 读取神圣之战数据
    /// </summary>
    private void OnReadWardate(string txt)
    {
        // Column 1 is cast to PlayType, and columns 2 onward are read per type. Types not listed
        // below keep only their ID and type.
        List<string[]> datsgroup = ToolCSV.ReadTXT(txt);
        for (int i = 0; i < datsgroup.Count; i++)
        {
            string[] datas = datsgroup[i];
            Cplayback m_Cplayback = new Cplayback();
            m_Cplayback.ID = int.Parse(datas[0]);
            m_Cplayback.data.playtype = (Cplayback.PlayType)int.Parse(datas[1]);
            switch (m_Cplayback.data.playtype)
            {
                case Cplayback.PlayType.Dialouge:
                    m_Cplayback.data.dialouge.Car_ID = uint.Parse(datas[2]);
                    m_Cplayback.data.dialouge.Aspect = uint.Parse(datas[3]);
                    m_Cplayback.data.dialouge.Dialoguebase = datas[4];
                    m_Cplayback.data.dialouge.Hero_name = datas[5];
                    break;
                case Cplayback.PlayType.Attack:
                    m_Cplayback.data.attack.Team = int.Parse(datas[2]);
                    m_Cplayback.data.attack.Cell_pos = int.Parse(datas[3]);
                    m_Cplayback.data.attack.attacktype = int.Parse(datas[4]);
                    m_Cplayback.data.attack.listhurtH = Cplayback.GetlistH(datas[5]);
                    break;
                case Cplayback.PlayType.Fewen:
                    m_Cplayback.data.fewen.ID = int.Parse(datas[2]);
                    break;
                case Cplayback.PlayType.Buff:
                    m_Cplayback.data.buff.bufftype = int.Parse(datas[2]);
                    m_Cplayback.data.buff.buffstate = int.Parse(datas[3]);
                    m_Cplayback.data.buff.Team = int.Parse(datas[4]);
                    m_Cplayback.data.buff.Cell_pos = int.Parse(datas[5]);
                    break;
                case Cplayback.PlayType.Zhidao:
                    m_Cplayback.data.zhidao.ID = int.Parse(datas[2]);
                    m_Cplayback.data.zhidao.Team =int.Parse(datas[3]);
                    m_Cplayback.data.zhidao.Cell_pos = int.Parse(datas[4]);
                    m_Cplayback.data.zhidao.YindaoID = int.Parse(datas[5]);
                    break;
                case Cplayback.PlayType.newFuwen:
                    m_Cplayback.data.newfuwen.ID = int.Parse(datas[2]);
                    break;
                case Cplayback.PlayType.End:
                    m_Cplayback.data.endgame.Gameover = int.Parse(datas[2]);
                    break;
            }
            // A repeated ID replaces the earlier step.
            DicCplayback[m_Cplayback.ID] = m_Cplayback;
        }
    }
    /// <summary>
    /// Returns null when no step has this ID. OnWar then applies nothing that frame.
    /// </summary>
    private Cplayback GetCplayback(int p_id)
    {
        if (DicCplayback.ContainsKey(p_id))
        {
            return DicCplayback[p_id];
        }
        return null;
    }
    /// <summary>
    /// 读取引导会话
    /// </summary>
    void SetGuideDialogue()
    {
      
        // Does nothing when the group is missing or its lines are used up. Otherwise it fires the
        // line's Event before showing the text and advances cur_Dialogue.
        if (Con_Dialoguelist.ContainsKey(storygroup))
        {
            int p_len = Con_Dialoguelist[storygroup].Count;
            if (cur_Dialogue < p_len)
            {
                TxtDialogue p_Dialogue = Con_Dialoguelist[storygroup][cur_Dialogue];
                OnEnvet(p_Dialogue.Event);
                OnReadDialogue(p_Dialogue);
                cur_Dialogue++;
            }
        }
    }
    private void OnReadDialogue(TxtDialogue p_Dialogue)
    {
        // The dialogue UI is built once from Resources and parented to this object at its local
        // origin with unit scale.
        if (Dialogue == null)
        {
        
            GameObject tempobj = Instantiate(Resources.Load("GameScene/GameUIDialogue")) as GameObject;
            tempobj.transform.parent = transform;
            tempobj.transform.localPosition = Vector3.zero;
            tempobj.transform.localScale = Vector3.one;
            Dialogue = tempobj.GetComponent<CUIDialogue>();
          
        }
        Dialogue.IS_Nonext = false;
        Dialogue.OnReadDialogue(p_Dialogue.Car_name, p_Dialogue.Hero_name, p_Dialogue.Aspect, p_Dialogue.Dialoguebase);
    }
    /// <summary>
    /// Shares the cursor with SetGuideDialogue, so calls to either advance the same index. Returns
    /// null once the group is exhausted.
    /// </summary>
    public override ConfigsData.TxtDialogue GetDialogue()

    {
        if (Con_Dialoguelist.ContainsKey(storygroup))
        {
            int p_len = Con_Dialoguelist[storygroup].Count;
            if (cur_Dialogue < p_len)
            {
                TxtDialogue p_Dialogue = Con_Dialoguelist[storygroup][cur_Dialogue];
                OnEnvet(p_Dialogue.Event);
                ConfigsData.TxtDialogue tx = new ConfigsData.TxtDialogue();
                tx.Car_ID = p_Dialogue.Car_ID;
                tx.Car_name = p_Dialogue.Car_name;
                tx.Hero_name = p_Dialogue.Hero_name;
                tx.Aspect = p_Dialogue.Aspect;
                tx.Dialoguebase = p_Dialogue.Dialoguebase;
                cur_Dialogue++;
                // Lines with an Event from 1 to 99 get a PlayTime of 2. Event 0 or 100 and above
                // gets 0.
                if (p_Dialogue.Event > 0 && p_Dialogue.Event < 100)
                {
                    tx.PlayTime = 2;
                }
                else
                {
                    tx.PlayTime = 0;
                }
                return tx;
            }
        }
        return null;
    }
    /// <summary>
    /// 属性改造
    /// </summary>
    public override void InWarruning()
    {
        // Advances the story per finished group. Group 2 starts the hits. Groups 3 and 6 step to
        // the next group. Group 4 starts the left run. Group 5 switches to War after 2 s. Group 7
        // hands control to cuiGuide.
        switch (storygroup)
        {
            case 1:
                //跑步
                break;
            case 2:
                //属性改造
                StartCoroutine(Onzhanghaogongji());
                break;
            case 3:
                storygroup++;
                Onjuqing();
                break;
            case 4:
                LRun04 = true;
                OnRunL();
                break;
            case 5:
                // Invoke finds the method by name. The group moves to 6 immediately, while the
                // state change waits the 2 s.
                Invoke("Waitstorygroup06", 2f);
                storygroup++;
                break;
            case 6:
                storygroup++;
                Onjuqing();
                break;
            case 7:
                cuiGuide.SetPlayHero();
                break;
        }
    }
    //战斗属性改变
    private IEnumerator Onzhanghaogongji()
    { 
        // Left slots 4 to 6 must exist in heroteam. After 0.1 s IS_Story02Skill lets Onjuqing02
        // start checking their hit timings.
        HolyTeamLeft.heroteam[4].OnPlayAnimAttack();
        HolyTeamLeft.heroteam[5].OnPlayAnimAttack();
        HolyTeamLeft.heroteam[6].OnPlayAnimAttack();
        yield return new WaitForSeconds(0.1f);
        IS_Story02Skill = true;
    }

    private void Onbianhao4()
    {
        OnHide();
        OnStandR4();
        cur_Dialogue = 0;
        SetGuideDialogue();
    }

    /// <summary>
    /// Resets each right hero to standing on its cell.
    /// </summary>
    private void OnStandR4()
    {
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.OnPlayAnimStand();
            he.transform.position = he.m_pos_cell.transform.position;
        }
    }

    private void Waitstorygroup06()
    {
        // Leaves the state alone if the game has already reached Win.
        if (warstate != Mes.WarState.Win)
        {
            warstate = Mes.WarState.War;
        }

    }
    private void OnStandR3()
    {
        HolyTeamRight.heroteam[5].boneAnimation.transform.localScale = new Vector3(1, 1, 1);
        cur_Dialogue = 0;
        SetGuideDialogue();
    }
    private void OnStandL4()
    {
        cur_Dialogue = 0;
        SetGuideDialogue();
    }
    private void Onleatbutt()
    {
        HolyTeamRight.OncleatBuff();
    }
    #region 事件
    void Envet01()
    {
        // Puts every right hero back on its cell, standing with an x scale of 1.
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.OnPlayAnimStand();
            he.boneAnimation.transform.localScale = new Vector3(1, 1, 1);
            he.transform.position = he.m_pos_cell.transform.position;
        }
    }
    void Envet02()
    {
        SetShake(0.3f);
    }
    void Envet03()
    {
        // A stronger shake than Envet02, followed by the right team sliding off to x 1000.
        SetShake(1f);
        StartCoroutine(OnRighttaoli());
    }
    IEnumerator OnRighttaoli()
    {
        float p_time = 0f;
        // p_time adds Time.deltaTime while each pass waits 0.02 s, so the slide from cell to x
        // 1000 lasts about 1 s. Envet04 can stop it early by clearing taoli.
        while (taoli)
        {
            p_time += Time.deltaTime;
            foreach (var he in HolyTeamRight.heroteam.Values)
            {
                he.boneAnimation.transform.localScale = new Vector3(-1, 1, 1);
                he.transform.position = UnityEngine.Vector3.Lerp(he.m_pos_cell.transform.position, new Vector3(1000, he.transform.position.y, he.transform.position.z), p_time);
            }
            if (p_time >= 1f)
            {
                taoli = false;
            }
            yield return new WaitForSeconds(0.02f);
        }
    }
    void Envet04()
    {
        // Stops any slide, destroys the right team, and replaces it with a single boss built from
        // the monster config of BossHoer.ID.
        taoli = false;
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            DestroyObject(he.gameObject);
        }
        HolyherosArena.heroteam.Clear();
        HeroProperty p_hero = new HeroProperty();
        ConfigsData.Monster Monster = ConfigsData.Getcfg_moster((uint)BossHoer.ID);
        p_hero.cardName = Monster.card;
        p_hero.shouji_soundname = Monster.shoji_sounname;
        p_hero.id_Skill = Monster.skill;
        p_hero.id_Pugong = Monster.pugong;
        p_hero.con = BossHoer.Lift;
        p_hero.formatSlot = (uint)BossHoer.cell;
        p_hero.name = Monster.name;
        Debuger.Log("he.cardName" + p_hero.cardName);
        // Loads straight from Resources "Holy/" plus the card name, with no cache lookup or
        // fallback model.
        instance = Instantiate(Resources.Load("Holy/" + p_hero.cardName)) as GameObject;
        heroswar = instance.GetComponent<HolyHero>();
        heroswar.Hero_name = p_hero.cardName;
        heroswar.In_name = p_hero.name;
        heroswar.m_pos_ID = (int)p_hero.formatSlot;
        heroswar.SetData(p_hero);
        heroswar.m_fury = 50;
        //名字
        HolyherosArena.Leader = heroswar;
        HolyherosArena.Is_hasLeader = true;
        heroswar.Leader = 1;
        heroswar.InitHero();
        heroswar.hero_name = p_hero.name;
        HolyherosArena.heroteam[(uint)heroswar.m_pos_ID] = heroswar;

        heroswar.Boss = true;
        // The boss becomes the whole right team. It is bound to its cell the same way Sethero
        // binds heroes.
        HolyTeamRight = HolyherosArena;
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.m_pos_cell = warscene.CellRight[he.m_pos_ID - 1];

            warscene.CellRight[he.m_pos_ID - 1].SendMessage("SendHero2", he);
        }
        HolyTeamRight.SetTeam(2);
        OnrankingAttack();
        StartCoroutine(OnSkydiaoluo());
        SetShake(0.3f);
    }
    IEnumerator OnSkydiaoluo()
    {
        // The boss falls from 800 units above its cell onto it over about 1 s of scaled time.
        while (Sky_time <= 1f)
        {
            Sky_time += Time.deltaTime;
            foreach (var he in HolyTeamRight.heroteam.Values)
            {
                he.boneAnimation.transform.localScale = new Vector3(1, 1, 1);
                he.transform.position = UnityEngine.Vector3.Lerp(new Vector3(he.m_pos_cell.transform.position.x, he.m_pos_cell.transform.position.y + 800, he.m_pos_cell.transform.position.z), he.m_pos_cell.transform.position, Sky_time);
            }
            yield return new WaitForSeconds(0.02f);

        }
        SetShake(0.3f);
        foreach (var he in HolyTeamRight.heroteam.Values)
        {
            he.boneAnimation.transform.localScale = new Vector3(1, 1, 1);
            // Sky_time is above 1 here, and Lerp clamps t to 1, so this sets each hero exactly on
            // its cell.
            he.transform.position = UnityEngine.Vector3.Lerp(new Vector3(), he.m_pos_cell.transform.position, Sky_time);
        }
    }
    private void OnEnvet(uint p_ID)
    {
        // Events 1 to 4 map to Envet01 to Envet04. Any other ID is ignored.
        switch (p_ID)
        {
            case 1:
                Envet01();
                break;
            case 2:
                Envet02();
                break;
            case 3:
                Envet03();
                break;
            case 4:
                Envet04();
                break;
        }
    }
    #endregion

    /// <summary>
    /// 输赢入口
    /// </summary>
    public override void OnSetm_luenhuishu()
    {
    }
    void OnWinfail1()

    {
        // After Therelapse, group 7 starts from its first line and the state returns to
        // Takesplace. StoryID is 5, which has no case, so only the dialogue moves on.
        Therelapse();
        storygroup = 7;
        cur_Dialogue = 0;
        SetGuideDialogue();

        warstate = Mes.WarState.Takesplace;
    }

    /// <summary>
    /// 引导符文发送者
    /// </summary>
    /// <returns></returns>
    public static FuwenSkill OnYindao01()
    {
        // Builds a scripted rune skill for rune 10040 that applies the rune's buff1 to left slot
        // 2, for 1 bout and 1 trigger with buffdata 10000. It needs HolyManager._instance and that
        // slot to exist.
        FuwenSkill Guide_fuWenSkill = new FuwenSkill();
        Guide_fuWenSkill.runeId = 10040; 
        Guide_fuWenSkill.ID_war = 0;
        ConfigsData.TxtRuneSkill run = ConfigsData.Getcfg_runeSkill(10040);
        //攻击者
        HolyHero p_atk = HolyManager._instance.HolyTeamLeft.heroteam[2];
        FuwenSkill.bufflist tempbuff = new FuwenSkill.bufflist();
        ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)run.buff1);
        HolyBuff d_buff = new HolyBuff(buff);
        d_buff.bout = 1;
        d_buff.i_chufacishu = 1;
        d_buff.buffdata = 10000;
        tempbuff.buff = d_buff;
        tempbuff.hero = p_atk;         
        Guide_fuWenSkill.Buffhurt1.Add(tempbuff);
        return Guide_fuWenSkill;
    }
    public static FuwenSkill OnYindao02()
    {
        // Same pattern for rune 10030: buff1 goes to left slot 2 with buffdata 80.
        FuwenSkill Guide_fuWenSkill = new FuwenSkill();
        Guide_fuWenSkill.runeId = 10030;
        Guide_fuWenSkill.ID_war = 0;
        ConfigsData.TxtRuneSkill run = ConfigsData.Getcfg_runeSkill(10030);
        //攻击者
        HolyHero p_atk = HolyManager._instance.HolyTeamLeft.heroteam[2];
        FuwenSkill.bufflist tempbuff = new FuwenSkill.bufflist();
        ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)run.buff1);
        HolyBuff d_buff = new HolyBuff(buff);
        d_buff.buffdata = 80;
        tempbuff.buff = d_buff;
        tempbuff.hero = p_atk;
        Guide_fuWenSkill.Buffhurt1.Add(tempbuff);
        return Guide_fuWenSkill;
    }
    public static FuwenSkill OnYindao03()
    {
        // Same pattern for rune 10090, but the buff targets right slot 5 with buffdata 0.
        FuwenSkill Guide_fuWenSkill = new FuwenSkill();
        Guide_fuWenSkill.runeId = 10090;
        Guide_fuWenSkill.ID_war = 0;
        ConfigsData.TxtRuneSkill run = ConfigsData.Getcfg_runeSkill(10090);
        //攻击者
        HolyHero p_atk = HolyManager._instance.HolyTeamRight.heroteam[5];
        FuwenSkill.bufflist tempbuff = new FuwenSkill.bufflist();
        ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)run.buff1);
        HolyBuff d_buff = new HolyBuff(buff);
        d_buff.buffdata = 0;
        tempbuff.buff = d_buff;
        tempbuff.hero = p_atk;
        Guide_fuWenSkill.Buffhurt1.Add(tempbuff);
        return Guide_fuWenSkill;
    }
    public static FuwenSkill OnYindao04()
    {
        // Builds a damage-only skill for rune 10111 that lists right slot 5 with a hurt of 60000
        // and no buff.
        FuwenSkill Guide_fuWenSkill = new FuwenSkill();
        HolyHero p_atk = HolyManager._instance.HolyTeamRight.heroteam[5];
        Guide_fuWenSkill.runeId = 10111;
        Guide_fuWenSkill.ID_war = 0;
        FuwenSkill.Hurtlist temp = new FuwenSkill.Hurtlist();
        // 被攻击者
        temp.hero = p_atk;
        temp.hurt = 60000;
        Guide_fuWenSkill.listhurt.Add(temp);
        return Guide_fuWenSkill;
    }

    /// <summary>
    /// 锁符文
    /// </summary>
    /// <param name="p_fuwenID"></param>
    void Suoding(int p_fuwenID)
    {
        // Enables only the entries whose ID matches, on both sides, and disables the rest.
        // Guide_fuwenpos takes the last match, right side after left. With no match it keeps its
        // old value.
        int len = mainui.m_ObjectFuwenLeft.Count;
        for (int i = 0; i < len; i++)
        {
            if (mainui.m_ObjectFuwenLeft[i].ID == p_fuwenID)
            {
                mainui.m_ObjectFuwenLeft[i].SetCanUse(true);
                Guide_fuwenpos = mainui.m_ObjectFuwenLeft[i].transform.position;
            }
            else
            {
                mainui.m_ObjectFuwenLeft[i].SetCanUse(false);
            }
        }
        len = mainui.m_ObjectFuwenRight.Count;
        for (int i = 0; i < len; i++)
        {
            if (mainui.m_ObjectFuwenRight[i].ID == p_fuwenID)
            {
                mainui.m_ObjectFuwenRight[i].SetCanUse(true);
                Guide_fuwenpos = mainui.m_ObjectFuwenRight[i].transform.position;
            }
            else
            {
                mainui.m_ObjectFuwenRight[i].SetCanUse(false);
            }
        }
    }
    private void OnDestroy()
    {
        // Clears the singleton so static helpers such as OnYindao01 stop reaching this destroyed
        // instance.
        HolyManager._instance = null;
        Resources.UnloadUnusedAssets();
        LocalData.instance.OnCleat();
    }
    //设置符文引导
    public void SetGuidelinesPos(int team)
    {
        // Reads Guide_fuwenpos, so Suoding must run first, as it does in OnWar.
        Guidelines.m_posFuwen = Guide_fuwenpos;
        Guidelines.InitGuide(team);
    }
    //游戏结束
    public override void EndGameGuide()
    {
        // Acts only once cuiGuide reports the run has ended. Win then stops OnWar and blocks the
        // delayed switch in Waitstorygroup06.
        if (cuiGuide.GetIsRunend())
        {
            cuiGuide.SetPlayHero();
            warstate = Mes.WarState.Win;
        }
    }
#endregion
}
