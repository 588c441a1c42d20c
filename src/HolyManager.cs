/*
 * Runs one battle scene as a per-frame state machine over warstate. Awake turns the war type and
 * UIGlobal data into the left and right team lists in GameData. OnReady picks and builds the map,
 * and OnInit spawns the first team of each side through LoadObjcet coroutines, polling until every
 * hero has arrived. Takesplace and an optional Dialogue state lead to War, where OnWar or
 * OnWarIniternet advance rounds through OnBout and OnWinfail. A fallen team produces an FXServer
 * code that Haswar, OnButtonJixv or the network Replace callbacks turn into a team swap, finished
 * in Over; Win and Fail end the match. Online, rounds and rune uses arrive through the Receive
 * callbacks, which map packet team numbers onto HolyTeamLeft and HolyTeamRight and look heroes up
 * by formatSlot key.
 */
#define FUWEN
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.XPath;
using System;
using SmoothMoves;

/// <summary>
/// Drives one battle scene as a state machine over warstate: Awake builds both sides' team lists,
/// OnReady picks the map, OnInit spawns heroes, then rounds run until a side runs out of teams.
/// </summary>
public class HolyManager : L_HolyManagerbase
{
    /// <summary>
    /// Set once that side's heroteam holds as many heroes as its config list. OnInit and OnOver
    /// wait for both flags before placing teams, and each team swap clears the flag of the side
    /// being replaced.
    /// </summary>
    private bool LoadLeft;
    private bool LoadRight;
	//英雄特效添加
	public int EFF_ADD_ID = 0;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Several methods here reach the teams and the rune
    /// flag through it, for example Receivedata reads _instance.HolyTeamLeft.
    /// </summary>
    public static HolyManager _instance;
	/// <summary>
	/// Stores the frame's Time.deltaTime in Update, so states that get no time argument (OnHaswar,
	/// ModeAIPlay, OnWin, OnOver) can still advance the teams.
	/// </summary>
	private float m_Updatetime;
	/// <summary>
	/// OnWar and OnWarIniternet advance it every frame once the attacker is idle. Runes and the
	/// next round are considered only in frames where its OnUpdate returns true.
	/// </summary>
	public Eff_Fuwen C_effmessages;
    /// <summary>
    /// Rune AI for the right side (InitEnemyAI side 2). It is added to this GameObject on demand
    /// and destroyed when the right team isn't AI-played. cruneonselfAI below does the same for the
    /// left side with side 1.
    /// </summary>
    [HideInInspector]
    private CRuneEnemyAI cruneEnemyAI;
    private CRuneEnemyAI cruneonselfAI;
    public GameObject m_GuidCell;    //指导提示
    /// <summary>
    /// Set in OnInit to the number of heroes in the first left team once it has fully loaded.
    /// </summary>
    public int N_Heros;	//每个队伍英雄的数量
    /// <summary>
    /// Selects the data source: when true, runes and arena heroes come from UIGlobal and OnReady
    /// clears Loading; when false, they come from TestGame._instance and Loading stays set.
    /// </summary>
    public bool Onlong;
	/// <summary>
	/// Latch so mainui.OnShowGameOver and the LocalData clean-up run once, even though Win, Fail
	/// and the result handlers keep running every frame.
	/// </summary>
	private bool Is_GameOver;
	/// <summary>
	/// The hero whose turn is being played. OnrankingAttack sets it from the attack ring and the
	/// Receive callbacks set it from packets. OnWar and OnWarIniternet wait until its IsOnAttack
	/// turns false.
	/// </summary>
	public HolyHero m_at_Holy;
    /// <summary>
    /// Total attack of each team, refreshed by OnAllgongjiliL after every team change and fight
    /// start.
    /// </summary>
    public int AllgongjiliL;
    public int AllgongjiliR;
    /// <summary>
    /// Raised each time a rune is dealt into the UI bars, by InitFuwen, Initfuwen, Onliangji2 and
    /// the refill countdown.
    /// </summary>
    public bool UPdataFuwen;

    public int m_fuwenID;
    /// <summary>
    /// Cleared at the start of every war frame and set again only while the current attacker is
    /// idle, so it is true exactly in the frames where a rune may be played.
    /// </summary>
    public bool IS_xifanfuwen = true;
    /// <summary>
    /// Awake resets this to 1 and the VS set-ups set it to 3. OnInit, OnStartWar and the
    /// ReplaceHeroTeam methods then move a participant to 1 or 2, and many network handlers return
    /// early depending on the value.
    /// </summary>
    public int M_Teamzhanghao = 1;		//1 表示p1 ；2表示P2；3表示局外人
    /// <summary>
    /// Copied into Chapter_num in Awake before the war-type switch, which overwrites it for every
    /// mode that reads a stage id.
    /// </summary>
    public int Test_Chapter = 10001;
    public CDialoguebase dialogue;
    /// <summary>
    /// Lines of the dialogue being shown, filled by dialogue.GetDialogue and read out one at a time
    /// by GetDialogue using Ncfgdialogue as the index.
    /// </summary>
    public List<ConfigsData.TxtDialogue> cfgdialogue;

    public AudioClip clip;
    public bool is_GameInit;	//游戏是否初始化完成

    /// <summary>
    /// OnInit sets IS_wangchengR true for offline types and false for the four VS types.
    /// Receivedata clears it online, and ReceiveServerEndEnddata sets it when team 2 reports an
    /// end.
    /// </summary>
    public bool IS_wangchengL = false;
    public bool IS_wangchengR = true;
    /// <summary>
    /// Grows only while the attacker is idle. It is set back to 0 after each offline round start,
    /// in OnOver, in OnStartWar and in the ReplaceHeroTeam methods.
    /// </summary>
    private float wait_time;    //当前角色战斗等待时间
    /// <summary>
    /// Set by Thefinalblow and cleared by Therelapse. Each result path (Game_FW, OnHaswar,
    /// ReceiveServerEndEnddata) checks it so the final-blow presentation is undone before moving
    /// on.
    /// </summary>
    public bool IS_Thefinalblow; //是否是最后一击

    public bool UIShowFuwen; //UI在战斗中的符文部分的显示
    /// <summary>
    /// Accumulator for ModeAIPlay's one-second delay before the next team goes in; the
    /// ReplaceHeroTeam methods reset it to 0.
    /// </summary>
    private float Has_time;

    /// <summary>
    /// Frame time scaled by M_moveScale, passed to warscene.OnMoveScene while a new team walks in.
    /// </summary>
    private float movetime;

    private bool Is_SoundWin;
    private bool Is_SoundFain;
    /// <summary>
    /// First-pass flag for OnInit: false means both teams still have to be created, true means
    /// OnInit is waiting for them.
    /// </summary>
    private bool Is_InitOK;
    /// <summary>
    /// Timer for OnTakesplace's half-second readiness checks; OnHaswar's VS branches zero it before
    /// entering Over.
    /// </summary>
    private float Take;
    [HideInInspector]
    public HolyHero heroswar;
    [HideInInspector]
    public GameObject instance;
    /// <summary>
    /// Leader cell (1 to 6) of the monster team being built. A value of 0 matches no cell, so that
    /// team gets no leader.
    /// </summary>
    public  uint mon_leader;
    /// <summary>
    /// Set by SetContendData when the right side already holds teams from enemyData, so no random
    /// city team is built.
    /// </summary>
    private bool has_men;

    private uint CityID;

    /// <summary>
    /// Lets outside code pause the fight. HolyUpdate checks it only in War state.
    /// </summary>
    public bool IsPlay = true;

	/// <summary>
	/// Set back to 1 when a new pair of teams starts, and raised, never lowered, from round
	/// packets.
	/// </summary>
	public int m_bout = 0; //增加回合数，记录回合数
	private int H_luenhui;
    /// <summary>
    /// Cleared by ReceiveServerEndEnddata when team 2 reports an end.
    /// </summary>
    public bool diaoxiao;
    public int Dia_QH = 1;//1.显示，2，消失
    public int Ncfgdialogue = 0;
	    /// <summary>
	    /// Boss settings for BossMode, filled from UIGlobal in both Awake and InitBossMode.
	    /// SetinitHero reads Init_HP for the boss's life and stores the spawned boss back into it.
	    /// </summary>
	    public InitbossData BossHolyHero = new InitbossData();

    [HideInInspector]
    public  AudioClip Battle_bgm;
    [HideInInspector]
    public AudioClip Battle_Win;
    [HideInInspector]
    public AudioClip Battle_Lose;

	//联机状态效果
    public bool TestVSMode = true;
	/// <summary>
	/// Last round packet accepted by Receivedata; ID_war and the round count are taken from it.
	/// </summary>
	public Mes.WarALG waralg = new Mes.WarALG();
    
	/// <summary>
	/// Holds both sides' team lists (War_manage_L and War_manage_R), the 1-based current team
	/// numbers Cur_War_L and Cur_War_R, and the totals All_War_L and All_War_R that the result
	/// logic compares against.
	/// </summary>
	public HeroGameData GameData = new HeroGameData();
    /// <summary>
    /// Network and round driver. GetInternet picks the online paths, GetServer and IS_Server mark
    /// the host, and GetMainWarManager says whether the round manager is running.
    /// </summary>
    public ServerClinet Servercline = new ServerClinet();

	/// <summary>
	/// When true, OnWar starts the next round as soon as the attacker is idle, without waiting for
	/// rune effects or G_WaitTime.
	/// </summary>
	public bool AIData;
	/// <summary>
	/// Set by OnWinfail or by the network Replace callbacks, and read by OnHaswar, ModeAIPlay,
	/// OnButtonJixv and OnOver. OnOver resets it to 0 once an online team swap has been applied.
	/// </summary>
	public int  FXServer = 0;
    /// <summary>
    /// Default map; OnReady overwrites it for most war types before InitMap builds the scene.
    /// </summary>
    public uint Map_ID = 10001;
	/// <summary>
	/// Queue of pending rune effects. GetG_Fuwen and Gethasfuwen trigger entries whose ID_war is at
	/// or below the current ID_war, and drop entries that are finished, heroless or on a dead hero.
	/// </summary>
	public  List<FuwenSkill> m_fuwenlist = new List<FuwenSkill>();
    /// <summary>
    /// Blocks OnInit while true. Awake sets it, and OnReady (when Onlong is set), AddHeromoxing or
    /// the editor test button clear it.
    /// </summary>
    private bool Loading = true;
    public float M_moveScale = 1.2f;   //移动速度的倍数
	/// <summary>
	/// Rune state: Is_useFuwen, the refill countdown m_luenhuishu with its reset value
	/// N_luenghuigeshu, the bar capacity m_Nfuwen and the CALGRune dealer.
	/// </summary>
	public MFuwen mfuwen = new MFuwen();
	/// <summary>
	/// Both teams are replaced wholesale by CreatHeroTeam on every swap. heroteam is keyed by
	/// formatSlot, and every packet position is looked up against those keys.
	/// </summary>
	public HolyTeam HolyTeamLeft = new HolyTeam();
	public  HolyTeam HolyTeamRight = new HolyTeam();
	private Vector3 G_Vec3 = new Vector3(1000,1000,1000); //英雄生成位置
	
	public List<HeroProperty> listHers = new List<HeroProperty>();
	public HolyTeam Holyheros = new HolyTeam();
	public List<HolyTeam> Oneselfhero = new List<HolyTeam>();
	/// <summary>
	/// 1-based seat of this client among the teams of its own side. It is compared with Cur_War_L
	/// to decide whether this client controls the current fight.
	/// </summary>
	public int Player_ID = 1; //本机玩家编号
	
	//电脑英雄队伍
	public List<HeroProperty> listHersArena = new List<HeroProperty>();
	public HolyTeam HolyherosArena = new HolyTeam();
    /// <summary>
    /// Monster team ids for the stage, filled by initMon and read by the right-side builders; an
    /// entry of 0 is skipped.
    /// </summary>
    private List<uint> MonsterTeam = new List<uint>();
	public List<HolyTeam> HolyMonsterTeam = new List<HolyTeam>();
	/// <summary>
	/// Cell number (1 to 6) to monster id, a scratch map shared by every monster team builder.
	/// Cell_MonRightsx below holds each cell's quality, which is passed to SetMondata as Qua.
	/// </summary>
	public Dictionary<uint,uint> Cell_MonRight = new Dictionary<uint , uint>();
	public Dictionary<uint , uint> Cell_MonRightsx = new Dictionary<uint, uint>();
    public int m_Zhonbout = 20;

	void Awake()
	{
        // Awake resets the shared fields, so a new battle scene never starts with the previous
        // battle's account, effect counter or game-over latch.
        EFF_ADD_ID = 0;
		M_Teamzhanghao = 1;
		_instance = this;
		Chapter_num = (uint)Test_Chapter;
        Is_GameOver = false;
        // HolyUpdate has no case for Loading, so no state runs until Start switches to Ready.
        warstate = Mes.WarState.Loading;
        Loading = true;
        // The war type chosen by the UI selects which builder fills each side below.
        wartype = UIGlobal.warType;
        GameData.playerdata = UIGlobal.playerdata;
        // The rune refill countdown starts at its full value.
        mfuwen.m_luenhuishu = mfuwen.N_luenghuigeshu;
        switch (wartype)
        {
            // Arena takes the enemy's teams directly from UIGlobal.enemyData as the right side.
            case Mes.WarType.Arena:
                GameData.War_manage_R = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.enemyData);
                SetInitHolyHero();
                break;
            // Boss mode takes the boss id and starting life from UIGlobal; SetBossInitData turns
            // them into a one-hero right team.
            case Mes.WarType.BossMode:
                BossHolyHero.ID = UIGlobal.bossId;
                BossHolyHero.Init_HP = (long)UIGlobal.bossCon;
                GameData.War_manage_R.Clear();
                SetInitHolyHero();
                SetBossInitData();
                break;
            // initMon must run before SetChapterInitData, because the builder reads the
            // MonsterTeam list it fills.
            case Mes.WarType.Chapter:
                Chapter_num = UIGlobal.curSection.SectionId;
                initMon(Chapter_num);
                GameData.War_manage_R.Clear();
                SetInitHolyHero();
                SetChapterInitData();
                break;
            case Mes.WarType.ChapterMode:
                Chapter_num = UIGlobal.curSection.SectionId;
                initMon(Chapter_num);
                // Whether this is the guided challenge depends on an entry in UIGlobal.UIGuideId.
                // The flag makes SetChapterMode add a second left team and OnReady load a fixed
                // dialogue.
                if (UIGlobal.UIGuideId.Contains(3019))
                {
                    GameData.IS_Guide_ChapterMode = true;
                }
                else
                {
                    GameData.IS_Guide_ChapterMode = false;
                }
                
                GameData.War_manage_R.Clear();
                // ChapterMode builds the left side with SetChapterMode instead of SetInitHolyHero,
                // and the right side with the shuffling SetChapterData.
                SetChapterMode();
                SetChapterData();
                break;
            case Mes.WarType.Contend:
                GameData.War_manage_R = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.enemyData);
                SetInitHolyHero();
                SetContendData();
                break;
            case Mes.WarType.Wilderness:
                Chapter_num = UIGlobal.curSection.SectionId;
                initMon(Chapter_num);
                GameData.War_manage_R.Clear();
                SetInitHolyHero();
                SetChapterInitData();
                break;
            case Mes.WarType.HeroWar:
                // Hero-road battles use the current floor as the stage id, and initMon adds a
                // single monster team for it.
                Chapter_num = UIGlobal.herosRoad.CurFloor;
                initMon(Chapter_num);
                GameData.War_manage_R.Clear();
                SetInitHolyHero();
                SetChapterInitData();
                break;
            // The VS set-ups build both sides and configure Servercline themselves.
            case Mes.WarType.VSMODE:
                SetVSMODE();
                break;
            case Mes.WarType.VSPVP:
                SetVSPVP();
                break;
            case Mes.WarType.VS_FriendPk:
                SetVSPVP();
                break;
            case Mes.WarType.VS_TeamPVPSeq:
                // VS_Slot is cleared here; SetTeamPVPSeq decides the side from player ids instead.
                UIGlobal.VS_Slot = 0;
                SetTeamPVPSeq();
				break;
			// Team check builds no teams here, so GameData must already hold both lists.
			case Mes.WarType.VS_TeamPVPCheck:
				break;
            case Mes.WarType.Wanted:
                Chapter_num = UIGlobal.curSection.SectionId;
                GameData.WantedMonster = UIGlobal.WantedMonster;
                GameData.Wantedintensity = UIGlobal.Wantedintensity;
                initMon(Chapter_num);
                GameData.War_manage_R.Clear();
                SetInitHolyHero();
                SetWanteddata();
                break;
                     }
        // Boss fights run without runes; Is_useFuwen guards every AddfewenEff preload.
        if (wartype == Mes.WarType.BossMode)
        { mfuwen.Is_useFuwen = false; }
        else { mfuwen.Is_useFuwen = true; }

		// The totals are fixed here. For example, three right teams give All_War_R 3, and the
		// right side is out only when its third team falls.
		GameData.All_War_L = GameData.War_manage_L.Count;
		GameData.All_War_R = GameData.War_manage_R.Count;
	}
	
	
	/// <summary>
	/// Sets up a one-on-one online match: the local player's formation on the left, UIGlobal.VSHero
	/// on the right.
	/// </summary>
	private void SetVSPVP()
	{
		// The local player's formation, runes and profile become the left team; the opponent's
		// FightData from UIGlobal.VSHero becomes the right team.
		UIGlobal.FightData vsonself = new UIGlobal.FightData();
		vsonself.hero = CHeroData.GetFormatHeros();
		vsonself.rune = UIGlobal.runesData.Rune;
		vsonself.Playername = UIGlobal.playerdata.Nickname;
		vsonself.PlayerFighting = UIGlobal.playerdata.FightCapability;
		vsonself.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
		vsonself.PlayerID =  UIGlobal.playerdata.PlayerId;
		vsonself.AI_play = false;
		
		GameData.War_manage_L.Clear();
		CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_L, vsonself);
		
		GameData.War_manage_R.Clear();
		CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, UIGlobal.VSHero);
		
		// Starts as an outsider; OnInit or OnStartWar later moves it to 1 or 2 once the local side
		// is known.
		M_Teamzhanghao = 3;
		// 我的编号
		Player_ID = 1;
		// VS_Slot 1 or 2 sets the side; any other value leaves PlayerLR as it was.
		if (UIGlobal.VS_Slot == 1)
		{
			GameData.PlayerLR = 1;
		}
		else if (UIGlobal.VS_Slot == 2)
		{
			GameData.PlayerLR = 2;
		}
		// Switches HolyUpdate to OnWarIniternet and OnWinfail to its online branch.
		Servercline.SetInternet(true);
		// Only slot 1 hosts the match (Player_ID is fixed at 1 here).
		if (GameData.PlayerLR == 1 && Player_ID == 1)
		{
			Servercline.SetServer(true);
		}
		
		if (GameData.PlayerLR == 1)
		{
			// On side 1 the id is the seat itself, so seat 1 gives id 1.
			Servercline.players_ID = Player_ID;
		}
		else
		{
			// Player ids run across both lists, so a right-side player comes after all right
			// teams, e.g. 3 right teams give id 4.
			Servercline.players_ID = GameData.War_manage_R.Count + Player_ID;
		}
	}
	
	// 初始化玩家英雄数据，专为战斗初始化而用
	private void SetInitHolyHero()
	{
		UIGlobal.FightData onself = new UIGlobal.FightData();
		onself.hero = CHeroData.GetFormatHeros();
		onself.rune = UIGlobal.runesData.Rune;
		onself.Playername = UIGlobal.playerdata.Nickname;
		onself.PlayerFighting = UIGlobal.playerdata.FightCapability;
		onself.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
		onself.PlayerID =  UIGlobal.playerdata.PlayerId;
		onself.AI_play = false;
		GameData.War_manage_L.Clear();
		CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_L, onself);
	}

    // 设置boss相关的数据
    private void SetBossInitData()
    {
        // The boss is a single hero in slot 5; its HP is overwritten later from UIGlobal.bossCon
        // in SetinitHero.
        ConfigsData.TxtBossData bossMonster = ConfigsData.cfg_bossData[BossHolyHero.ID];
        // The boss's stats come straight from the boss config with no level growth, unlike
        // SetMondata.
        HolyMonsterTeam.Clear();
        HeroProperty her = new HeroProperty();
		her.name = bossMonster.name;
		her.cardName = bossMonster.ACT; //取消boss名称带#的处理
        her.con = bossMonster.property.con;
        her.formatSlot = 5;
        her.attack = bossMonster.property.attack;
        her.phydef = bossMonster.property.phydef;
        her.magdef = bossMonster.property.magdef;
        her.hit = bossMonster.property.hit;
        her.rat = bossMonster.property.rat;
        her.cri = bossMonster.property.cri;
        her.criadd = bossMonster.property.criadd;
        her.res = bossMonster.property.res;
        her.blo = bossMonster.property.blo;
        her.pen = bossMonster.property.pen;
        // Marked as leader so SetinitHero makes it the team Leader, and is_boss makes SetinitHero
        // take its life from BossHolyHero.
        her.leader = 1;
        her.id_Pugong = bossMonster.norAttack;
        her.id_Skill = bossMonster.skill;
        her.camp = 0;
        her.shouji_soundname = string.Empty;
        her.is_boss = true;

        UIGlobal.FightData bonFight = new UIGlobal.FightData();
        bonFight.hero = new List<HeroProperty>();
        bonFight.hero.Add(her);
        bonFight.rune = null;
        bonFight.Playername = "long";
        // The fixed fight value shows in the right player panel in place of a real player's fight
        // capability.
        bonFight.PlayerFighting = 1000000;
        bonFight.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
        bonFight.PlayerID = 0;
        bonFight.AI_play = false;

        GameData.War_manage_R.Clear();
        CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, bonFight);
    }

    // 设置挑战赛数据
	private void SetContendData()
	{
		// Right teams already given in Awake come from enemyData; only when there are none is a
		// random city monster team built.
		if (GameData.War_manage_R.Count > 0)
		{
			has_men = true;
		}
		
		if (!has_men)
		{
			// OnInit sets Cur_War_R to 1 again when it spawns the teams.
			GameData.Cur_War_R = 1;
			//如果有是；如果没有是加三英雄（要求，得分？） 通过城市名称ID去显示随机列表根据权重表找到A对应的怪并创建
			uint idd = 0;
			// FindCityID picks one random city-map entry for the current city; that entry's team,
			// level and leader replace the stage tables other modes use.
			idd = FindCityID(UIGlobal.curCity.CityId);
			MonsterTeam.Clear();
			MonsterTeam.Add(idd);
			
			GameData.War_manage_R.Clear();
			float mosterlv = 0.0f;
			
			for (int t = 0; t < MonsterTeam.Count; t++)
			{
				ConfigsData.TxtCityMap cfg_city;
				if (MonsterTeam[t] != 0)
				{
					UIGlobal.FightData Onself_Fight = new UIGlobal.FightData();
					cfg_city = ConfigsData.Getcfg_CityMap(MonsterTeam[t]);
					// Every monster in the city team is built at the entry's level, converted to
					// float for SetMondata.
					mosterlv = (float)cfg_city.lv; 
					mon_leader = cfg_city.leader;
					// Team configs always hold six cells; a missing entry throws. Cells are keyed
					// 1 to 6 to match formatSlot.
					for (int i = 0; i < 6; i++)
					{
						Cell_MonRight[(uint)(i + 1)] = cfg_city.team[i].id;
						Cell_MonRightsx[(uint)(i + 1)] = cfg_city.team[i].type;
					}
					List<HeroProperty> listHerR = new List<HeroProperty>();
			
					foreach (uint kk in Cell_MonRight.Keys)
					{
						HeroProperty hero = new HeroProperty();
						// An id of 0 leaves the cell empty. Cell_MonRight is shared between teams,
						// so every cell is rewritten before it is read.
						if (Cell_MonRight[kk] > 0)
						{
							hero = SetMondata(Cell_MonRight[kk], mosterlv, Cell_MonRightsx[kk]);
							// Only the leader gets slot set; other heroes keep the default slot
							// value.
							if (kk == mon_leader)
							{
								hero.leader = 1;
								hero.slot = kk;
							}
							else
							{
								hero.leader = 0;
							}

							
							// formatSlot is the cell key; it becomes the heroteam key and, minus
							// 1, the index of the cell the hero is placed on.
							hero.formatSlot = (uint)kk;
					
							listHerR.Add(hero);
						}
					}
					Onself_Fight.hero = listHerR;
					Onself_Fight.rune = null;
					Onself_Fight.Playername = string.Empty;
					Onself_Fight.PlayerFighting = 1000000;
					Onself_Fight.PlayerAvatar =UIGlobal.playerdata.HeadIcon;
					Onself_Fight.PlayerID = 0;
					Onself_Fight.AI_play = false;
					CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, Onself_Fight);
				}	
			}	
		}
		else
		{
		}
	}
    // 设置宝箱玩法的数据
    private void SetChapterInitData()
    {
        GameData.War_manage_R.Clear();
        float mosterlv = 0.0f;
        // A zero entry adds no team, so a stage listing {a, b, 0} yields two right teams and
        // All_War_R is 2.
        for (int t = 0; t < MonsterTeam.Count; t++)
        {
            ConfigsData.MonsterTeam monsterteam;
            if (MonsterTeam[t] != 0)
            {
                UIGlobal.FightData Onself_Fight = new UIGlobal.FightData();
                monsterteam = ConfigsData.Getcfg_monsterteam(MonsterTeam[t]);
                // Each team uses its own configured level for all of its monsters.
                mosterlv = (float)monsterteam.lv;
                mon_leader = monsterteam.leader;
                for (int i = 0; i < 6; i++)
                {
                    Cell_MonRight[(uint)(i + 1)] = monsterteam.team[i].id;
                    Cell_MonRightsx[(uint)(i + 1)] = monsterteam.team[i].type;
                }
                List<HeroProperty> listHerR = new List<HeroProperty>();

                foreach (uint kk in Cell_MonRight.Keys)
                {
                    HeroProperty hero = new HeroProperty();
                    if (Cell_MonRight[kk] > 0)
                    {
                        hero = SetMondata(Cell_MonRight[kk], mosterlv, Cell_MonRightsx[kk]);
                        // The leader flag set here makes SetinitHero store this hero as the team's
                        // Leader.
                        if (kk == mon_leader)
                        {
                            hero.leader = 1;
                            hero.slot = kk;
                        }
                        else
                        {
                            hero.leader = 0;
                        }


                        hero.formatSlot = kk;

                        listHerR.Add(hero);
                    }
                }
                Onself_Fight.hero = listHerR;
                Onself_Fight.rune = null;
                Onself_Fight.Playername = string.Empty;
                Onself_Fight.PlayerFighting = 1000000;
                Onself_Fight.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
                Onself_Fight.PlayerID = 0;
                Onself_Fight.AI_play = false;
                // The FightData is appended in the order of MonsterTeam, which keeps Cur_War_R
                // aligned with the stage's team order.
                CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, Onself_Fight);
            }
        }
    }
    /// <summary>
    /// Same as SetChapterInitData, except a team without a leader has its six cells shuffled.
    /// </summary>
    private void SetChapterData()
    {
        GameData.War_manage_R.Clear();
        float mosterlv = 0.0f;
        for (int t = 0; t < MonsterTeam.Count; t++)
        {
            ConfigsData.MonsterTeam monsterteam;
            if (MonsterTeam[t] != 0)
            {
                UIGlobal.FightData Onself_Fight = new UIGlobal.FightData();
                monsterteam = ConfigsData.Getcfg_monsterteam(MonsterTeam[t]);
                mosterlv = (float)monsterteam.lv;
                mon_leader = monsterteam.leader;

                // A team with a leader keeps its configured layout, so mon_leader still names the
                // cell the config gives it.
                if (mon_leader==0)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // This swap shuffle picks from all six cells at each step, so orders
                        // aren't equally likely.
                        int ran = UnityEngine.Random.Range(0, 6);
                        ConfigsData.Team xunhuan = monsterteam.team[i];
                        monsterteam.team[i] = monsterteam.team[ran];
                        monsterteam.team[ran] = xunhuan;
                    }
                }
                // The cell maps are filled after any shuffle, so a shuffled monster keeps its own
                // quality type with it.
                for (int i = 0; i < 6; i++)
                {
                    Cell_MonRight[(uint)(i + 1)] = monsterteam.team[i].id;
                    Cell_MonRightsx[(uint)(i + 1)] = monsterteam.team[i].type;
                }
                List<HeroProperty> listHerR = new List<HeroProperty>();

                foreach (uint kk in Cell_MonRight.Keys)
                {
                    HeroProperty hero = new HeroProperty();
                    if (Cell_MonRight[kk] > 0)
                    {
                        hero = SetMondata(Cell_MonRight[kk], mosterlv, Cell_MonRightsx[kk]);
                        if (kk == mon_leader)
                        {
                            hero.leader = 1;
                            hero.slot = kk;
                        }
                        else
                        {
                            hero.leader = 0;
                        }


                        hero.formatSlot = kk;

                        listHerR.Add(hero);
                    }
                }
                Onself_Fight.hero = listHerR;
                Onself_Fight.rune = null;
                Onself_Fight.Playername = string.Empty;
                Onself_Fight.PlayerFighting = 1000000;
                Onself_Fight.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
                Onself_Fight.PlayerID = 0;
                Onself_Fight.AI_play = false;
                CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, Onself_Fight);
            }
        }
    }

    // 挑战怪的数据
    private void SetWanteddata()
    {
        GameData.War_manage_R.Clear();

        float mosterlv = 0.0f;
        ConfigsData.MonsterTeam monsterteam;

        // Example: MonsterTeam {a, b, 0} gives ii = 1, so the wanted monster joins the second
        // team.
        int ii = 0;//记录最后一个数据存储
        // Reads MonsterTeam[0..2] directly, so it expects three entries as initMon adds for
        // Wanted.
        for (int i = 2; i >= 0; i--)
        {
            if (MonsterTeam[i] != 0)
            {
                ii = i;
                break;
            }
        }
        ConfigsData.Monster monstersize;
        for (int t = 0; t < MonsterTeam.Count; t++)

        {
            if (MonsterTeam[t] != 0)
            {
                UIGlobal.FightData Onself_Fight = new UIGlobal.FightData();
                monsterteam = ConfigsData.Getcfg_monsterteam(MonsterTeam[t]);
                mosterlv = (float)monsterteam.lv;
                mon_leader = monsterteam.leader;

                int monstersize2 = 0;
                for (int i = 0; i < 6; i++)
                {
                    // Only the team at index ii has its leader cell swapped; other teams copy
                    // their six configured cells unchanged.
                    if (t == ii)
                    {
                        // A leader of 0 matches no cell, so the wanted monster isn't placed.
                        if (mon_leader == i + 1)
                        {
                            Cell_MonRight[(uint)(i + 1)] = GameData.WantedMonster;
                            Cell_MonRightsx[(uint)(i + 1)] = (uint)GameData.Wantedintensity;
                            monstersize = ConfigsData.Getcfg_moster(GameData.WantedMonster);
                            // A modesize above 1 marks a large model, and monstersize2 remembers
                            // its cell for the clearing below.
                            if (monstersize.modesize > 1)
                            {
                                monstersize2 = i + 1;
                            }
                        }
                        else
                        {
                            Cell_MonRight[(uint)(i + 1)] = monsterteam.team[i].id;
                            Cell_MonRightsx[(uint)(i + 1)] = monsterteam.team[i].type;
                        }
                    }
                    else
                    {
                        Cell_MonRight[(uint)(i + 1)] = monsterteam.team[i].id;
                        Cell_MonRightsx[(uint)(i + 1)] = monsterteam.team[i].type;
                    }
                }
                // A large wanted model covers the cell three away in the other row (1 and 4, 2 and
                // 5, 3 and 6), so that cell is emptied.
                if (monstersize2 > 0)
                {
                    if (monstersize2 == 1)
                    {
                        Cell_MonRight[(uint)4] = 0;
                    }
                    else if (monstersize2 == 2)
                    {
                        Cell_MonRight[(uint)5] = 0;
                    }
                    else if (monstersize2 == 3)
                    {
                        Cell_MonRight[(uint)6] = 0;
                    }
                    else if (monstersize2 == 4)
                    {
                        Cell_MonRight[(uint)1] = 0;
                    }
                    else if (monstersize2 == 5)
                    {
                        Cell_MonRight[(uint)2] = 0;
                    }
                    else if (monstersize2 == 6)
                    {
                        Cell_MonRight[(uint)3] = 0;
                    }
                }
                List<HeroProperty> listHerR = new List<HeroProperty>();

                foreach (uint kk in Cell_MonRight.Keys)
                {
                    HeroProperty hero = new HeroProperty();
                    if (Cell_MonRight[kk] > 0)
                    {
                        // The level choice is made per cell, so in the wanted team only the leader
                        // cell gets the full player level.
                        if (t == ii && kk == mon_leader)
                        {
                            uint cardid = Cell_MonRight[kk];
                            // The wanted monster uses the player's level; other monsters use 80%,
                            // e.g. level 50 gives 40.
                            hero = SetMondata(cardid, GameData.playerdata.Lv, Cell_MonRightsx[kk]);
                        }
                        else
                        {
                            hero = SetMondata(Cell_MonRight[kk], GameData.playerdata.Lv * 0.8f, Cell_MonRightsx[kk]);
                        }
                        // The leader flag is set for the configured leader cell in every team, not
                        // only in the wanted team.
                        if (kk == mon_leader)
                        {
                            hero.leader = 1;
                            hero.slot = kk;
                        }
                        else
                        {
                            hero.leader = 0;
                        }


                        hero.formatSlot = kk;

                        listHerR.Add(hero);
                    }
                }
                Onself_Fight.hero = listHerR;
                Onself_Fight.rune = null;
                Onself_Fight.Playername = string.Empty;
                Onself_Fight.PlayerFighting = 1000000;
                Onself_Fight.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
                Onself_Fight.PlayerID = 0;

                Onself_Fight.AI_play = false;
                CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, Onself_Fight);
                
            }
        }
    }
    /// <summary>
    /// Stats grow linearly from level 1 and Qua picks a multiplier. Example: con 100, conlv 10, lv
    /// 5, multiplier 1.5 gives (100 + 40) × 1.5 = 210. Hit, rat, cri and the other rate stats skip
    /// the multiplier.
    /// </summary>
    private HeroProperty SetMondata(uint id, float lv, uint Qua)
	{
        HeroProperty hero = new HeroProperty();
        ConfigsData.Monster mondata;
		// The lookup uses the monster id from the cell map, so every cell id must exist in the
		// monster config.
		mondata = ConfigsData.Getcfg_moster(id);
		
		hero.cardName = mondata.card;
		hero.name = mondata.name;
		hero.stype = mondata.type;		
		hero.id_Skill = mondata.skill;
		hero.id_Pugong = mondata.pugong;
		hero.GiftID = mondata.Gift;
		hero.color = mondata.color;
		hero.shouji_soundname = mondata.shoji_sounname;
		hero.sound_Dead = mondata.sound_Dead;
        hero.immunity = mondata.attype;
		float lvmod = 0;//标准品质
		
		
		// Qua 1 to 10 selects one of the monster's quality columns as the multiplier for life,
		// attack and both defences.
		switch (Qua)
		{
		    case 1:
		        lvmod = mondata.puminboss;
		        break;
		    case 2:
		        lvmod = mondata.pumaxboss;
		        break;
		    case 3:
		        lvmod = mondata.jyboss;
		        break;
		    case 4:
		        lvmod = mondata.jyminboss;
		        break;
		    case 5:
		        lvmod = mondata.jymaxboss;
		        break;
		    case 6:
		        lvmod = mondata.tsboss1;
		        break;
		    case 7:
		        lvmod = mondata.tsboss2;
		        break;
		    case 8:
		        lvmod = mondata.tsboss3;
		        break;
		    case 9:
		        lvmod = mondata.tsboss4;
		        break;
            case 10:
		        lvmod = mondata.tsboss5;
		        break;
		    // Qua 0 or above 10 means standard quality, multiplier 1.
		    default:
		        lvmod = 1;
		        break;
		}
		// lv is a float, so Wanted's scaled levels give fractional growth: player level 33 times
		// 0.8 is 26.4, and each stat grows by 25.4 steps.
		hero.con = (mondata.con + mondata.conlv * (lv - 1)) * lvmod;
		hero.attack = (mondata.attack + mondata.attacklv * (lv - 1)) * lvmod;
		hero.phydef = (mondata.phydef + mondata.phydeflv * (lv - 1)) * lvmod;
		hero.magdef = (mondata.magdef + mondata.magdeflv * (lv - 1)) * lvmod;
		// The rate stats add level growth but are never scaled by lvmod.
		hero.hit = (mondata.hit + mondata.hitlv * (lv - 1));
		hero.rat = (mondata.rat + mondata.ratlv * (lv - 1));
		hero.cri = (mondata.cri + mondata.crilv * (lv - 1));
		hero.criadd = (mondata.criadd + mondata.criaddlv * (lv - 1));
		hero.res = (mondata.res + mondata.reslv * (lv - 1));
		hero.blo = (mondata.blo + mondata.blolv * (lv - 1));
		hero.pen = (mondata.pen + mondata.penlv * (lv - 1));
		return hero;
	}
	
    // 设置章节模式的数据
    private void SetChapterMode()
    {
        UIGlobal.FightData onself = new UIGlobal.FightData();
        onself.hero = CHeroData.GetFormatHeros();
        onself.rune = UIGlobal.runesData.Rune;
        onself.Playername = UIGlobal.playerdata.Nickname;
        onself.PlayerFighting = UIGlobal.playerdata.FightCapability;
        onself.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
        onself.PlayerID = UIGlobal.playerdata.PlayerId;
        onself.AI_play = false;
        GameData.War_manage_L.Clear();
        CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_L, onself);
        // The guided challenge adds a second fixed left team, so the left side has two teams.
        if (GameData.IS_Guide_ChapterMode)
        {
            UIGlobal.FightData gde = new UIGlobal.FightData();
            List<HeroProperty> listher = new List<HeroProperty>();
            HeroProperty pro = new HeroProperty();
            PVPHeroData pvphero = new PVPHeroData();
            // The extra team is one hero built by PVPHeroData from fixed arguments rather than
            // from the player's formation.
            pro = pvphero.GetHeroProperty(200709, 55, 1, 2);
            listher.Add(pro);
            gde.hero = listher;
            gde.rune = UIGlobal.runesData.Rune;
            gde.Playername = UIGlobal.playerdata.Nickname;
            gde.PlayerFighting = UIGlobal.playerdata.FightCapability;
            gde.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
            gde.PlayerID = UIGlobal.playerdata.PlayerId;
            gde.AI_play = false;
            CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_L, gde);
        }
    }

    // 设置VS模式的数据
	private void SetVSMODE()
	{
		UIGlobal.FightData onself = new UIGlobal.FightData();
		onself.hero = CHeroData.GetFormatHeros();
		onself.rune = UIGlobal.runesData.Rune;
		onself.Playername = UIGlobal.playerdata.Nickname;
		onself.PlayerFighting = UIGlobal.playerdata.FightCapability;
		onself.PlayerAvatar = UIGlobal.playerdata.HeadIcon;
		onself.PlayerID = UIGlobal.playerdata.PlayerId;
		onself.AI_play = false;
		
		GameData.War_manage_L.Clear();
		CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_L, onself);
		
		GameData.War_manage_R.Clear();
		CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, UIGlobal.VSHero);
		
		M_Teamzhanghao = 3;
		// 我的编号
		Player_ID = 1;
		if (UIGlobal.VS_Slot == 1)
		{
			GameData.PlayerLR = 1;
		}
		else if (UIGlobal.VS_Slot == 2)
		{
			GameData.PlayerLR = 2;
		}
		Servercline.SetInternet(true);
		if (GameData.PlayerLR == 1 && Player_ID == 1)
		{
			Servercline.SetServer(true);
		}
		
		if (GameData.PlayerLR == 1)
		{
			Servercline.players_ID = Player_ID;
		}
		else
		{
			Servercline.players_ID = GameData.War_manage_R.Count + Player_ID;
		}
	}
	// 组队排位赛设置数据
	private void SetTeamPVPSeq()
	{
		bool is_set = false;
		bool set_left = false;
		
		for (int i = 0; i < UIGlobal.enemyData.Count; i++)
		{
			if (UIGlobal.playerdata.PlayerId == UIGlobal.enemyData[i].PlayerID)
			{
				// Player_ID is the 1-based position in the matched list, so the second entry gives
				// 2.
				Player_ID = i + 1;
				GameData.War_manage_L = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.enemyData);
				M_Teamzhanghao = 3;
				GameData.PlayerLR = 2;
				set_left = true;
				is_set = true;
				break;
			}
		}
		if (!set_left)
		{
			GameData.War_manage_R = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.enemyData);
		}
		// set_left is reused for the second search, and is_set remembers whether the first search
		// matched.
		set_left = false;
		if (!is_set)
		{
			for (int i = 0; i < UIGlobal.OneselfData.Count; i++)
			{
				if (UIGlobal.playerdata.PlayerId == UIGlobal.OneselfData[i].PlayerID)
				{
					Player_ID = i + 1;
					GameData.War_manage_L = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.OneselfData);
					M_Teamzhanghao = 3;
					GameData.PlayerLR = 1;
					set_left = true;
					break;
				}
			}
			if (!set_left)
			{
				GameData.War_manage_R = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.OneselfData);
			}
		}
		else
		{
			GameData.War_manage_R = CData_CtreatHolyHero.Creat_Hero_team(UIGlobal.OneselfData);
		}
		
		Servercline.SetInternet(true);
		// Only seat 1 on side 1 hosts, so a player at seat 2 on side 1 isn't host unless the AI
		// check below makes it one.
		if (GameData.PlayerLR == 1 && Player_ID == 1)
		{
			Servercline.SetServer(true);
		}
		
		// AI seats may make this client the host as well.
		if (UIGlobal.hasAI)
		{
			Servercline.SetComputerPlayers(true);
			if (Servercline.GetAIComputer())
			{
				Servercline.SetServer(true);
			}
		}
		
		if (GameData.PlayerLR == 1)
		{
			Servercline.players_ID = Player_ID;
		}
		else
		{
			// On side 2 the id counts past the right-side teams; with 3 right teams, seat 2 gives
			// 5.
			Servercline.players_ID = GameData.War_manage_R.Count + Player_ID;
		}
	}
	
	/// <summary>
	/// Switches from Loading to Ready, so OnReady runs on the next Update.
	/// </summary>
	private void Start()
	{
        // G_time and the wait values come from the base class.
        Time.timeScale = G_time;
		G_WaitTime = G_WaitTimeOne;
		// Frees assets left from the scene that loaded this one before the battle builds its own.
		Resources.UnloadUnusedAssets();
        warstate = Mes.WarState.Ready;
	}

    public void SetShake(float n=1)
    {
        // Passes the strength to the camera's SetShake handler through SendMessage, boxed as
        // object.
        GameCamera.SendMessage("SetShake", (object)n);
    }

	void Update () {
		m_Updatetime = Time.deltaTime;
		HolyUpdate( m_Updatetime );
	}

    /// <summary>
    /// Per-frame dispatch. Dialogue does nothing; the UI leaves it through InWarruning.
    /// </summary>
    public virtual void HolyUpdate(float u_time)
    {
        switch (warstate)
        {
            // Ready is left by OnReady in the same frame, so it runs once; Init, Takesplace, Over
            // and Haswar are polled every frame until they change state.
            case Mes.WarState.Ready:
                OnReady();
            break;
            case Mes.WarState.Stand:
            OnStand();
            break;
            case Mes.WarState.Move:
            OnMove();
            break;
            case Mes.WarState.War:
				// IsPlay false pauses fighting but still lets other states run.
				if (IsPlay)
				{
					if (Servercline.GetInternet())
					{
						OnWarIniternet(u_time);
					}
					else
					{
						OnWar(u_time);
					}
				}
            break;
                case Mes.WarState.Haswar:
                OnHaswar();
            break;
                case Mes.WarState.Win:
                OnWin();
            break;
                case Mes.WarState.Fail:
                OnFail();
            break;
                case Mes.WarState.Init:
                OnInit();
            break;
               case Mes.WarState.Clearinghouse:
               OnClearinghouse();
            break;
               case Mes.WarState.Takesplace:
               OnTakesplace(u_time);
            break;
               case Mes.WarState.Over:
               OnOver();
            break;
               case Mes.WarState.Dialogue:
           
            break;
        }

    }

	/// <summary>
	/// Runs once per battle. It sets up the camera, lets each war type choose Map_ID and dialogue,
	/// builds the map, starts the music, prepares target finding and moves to Init.
	/// </summary>
	private void OnReady()
	{
		// A known camera only has its pose reset; a camera found by name only has its orthographic
		// size set.
		if (GameCamera !=null)
		{
			GameCamera.transform.position = new Vector3(0,1000,-600);
			GameCamera.transform.rotation = Quaternion.identity;
		}else
		{
			GameCamera = GameObject.Find("Main Camera");
		    float sas = GameCamera.camera.aspect ;
			// Keeps a fixed 320 size at a 1.6 aspect; wider screens get less, e.g. aspect 2.0
			// gives 256.
			GameCamera.camera.orthographicSize = 320f * (1.6f / sas);
		}
		// Other components read the battle camera from LocalData.
		LocalData.instance.GameCamera = GameCamera.camera;
		UIShowFuwen = false;
        switch (wartype)
		{
			case Mes.WarType.None:
			
			break;
				case Mes.WarType.Chapter:
				OnInitChapter();
			break;
				case Mes.WarType.Arena:
				has_Dialogue = false;
				InitArena();
			break;
				case Mes.WarType.Tiltyard:
			break;
				case Mes.WarType.Contend:
				has_Dialogue = false;
				InitContend();
			break;
				case Mes.WarType.Wilderness:
				OnInitWilderness();
			break;
				case Mes.WarType.Resource:
			break;
               case Mes.WarType.functionaltest:
	            has_Dialogue = false;
                InitArena();
			break;
                case Mes.WarType.Guide:
                    Map_ID = 10001;
            break;
                case Mes.WarType.ChapterMode:
                    has_Dialogue = false;
                    InitChapterMode();
                    // In the guided challenge a fixed three-part dialogue is loaded even though
                    // has_Dialogue was just cleared.
                    if (GameData.IS_Guide_ChapterMode)
                    {
                        dialogue = new CDialoguebase();
                        List<uint> cur = new List<uint>();
                        cur.Add(90001);
                        cur.Add(90002);
                        cur.Add(90003);
                        dialogue.Init(cur);
                        has_Dialogue = true;
                    }
                break;
                case Mes.WarType.BossMode:
                    has_Dialogue = false;
                    UIShowFuwen = true;
                    InitBossMode();
                    break;
                case Mes.WarType.HeroWar:
                    has_Dialogue = false;
                    InitHeroWar();
                break;
                case Mes.WarType.VSMODE:
                has_Dialogue = false;
                InitVS();
                break;
                case Mes.WarType.VSPVP:
                has_Dialogue = false;
                InitVS();
                break;
                case Mes.WarType.VS_FriendPk:
                has_Dialogue = false;
                InitVS();
                break;
                case Mes.WarType.VS_TeamPVPSeq:
                has_Dialogue = false;
                InitVS();
				break;
			case Mes.WarType.VS_TeamPVPCheck:
				has_Dialogue = false;
				InitVS();
				break;
                case Mes.WarType.Wanted:
                    has_Dialogue = false;
                    InitWanted();
                break;
		}
		// Outside the editor test, Loading is cleared here so OnInit can start.
		if (Onlong)
		{
		   Loading = false;
		}
	    // InitMap runs after the switch because most cases choose Map_ID there.
	    InitMap(Map_ID);
        OnPlaySoundBG();
		WarFindTarget.instance.Init();
        warstate = Mes.WarState.Init;
        // Shows the starting rune countdown in the UI.
        mainui.Setupdataui(mfuwen.m_luenhuishu);
	}


    /// <summary>
    /// Takes the stage id and score from the current section and the map from the section config. A
    /// UIGlobal.curTalk of 1 asks for the stage dialogue and is set back to 0 so the request is
    /// used up; IS_TestOneDialogue leaves has_Dialogue as it was.
    /// </summary>
    private void OnInitChapter()
    {
        Chapter_num = UIGlobal.curSection.SectionId;
        Score = UIGlobal.curSection.Score;
        if (!IS_TestOneDialogue)
        {
            if (UIGlobal.curTalk == 1)
            {
                has_Dialogue = true;
                UIGlobal.curTalk = 0;
            }
            else
            {
                has_Dialogue = false;
            }
        }
        ConfigsData.FB_Section cfg_section = ConfigsData.Getcfg_section(Chapter_num);
        Map_ID = cfg_section.SceneID;
        if (has_Dialogue)
        {
            dialogue = new CDialoguebase();
            // The section's dialogue ids are loaded only when dialogue is wanted, and Game_FW and
            // OnOver read from this object later.
            dialogue.Init(cfg_section.DDialogue);
        }
    }

    /// <summary>
    /// Wilderness uses map 10001 and no dialogue.
    /// </summary>
    private void OnInitWilderness()
    {
        Chapter_num = UIGlobal.curSection.SectionId;
        has_Dialogue = false;
        ConfigsData.TxtExpeditionPosData expData = ConfigsData.cfg_expeditionPosData[UIGlobal.curSection.SectionId];
        Map_ID = 10001;
    }

    /// <summary>
    /// Unlike the other Init methods it builds the map itself instead of leaving that to OnReady.
    /// </summary>
    public void InitGuide()
    {
        mainui.InitArena();
        Map_ID = (uint)(LocalData.instance.GuideMapID);
        InitMap(Map_ID);
    }
	private void InitContend()
	{
		mainui.InitArena();
        Map_ID = (uint)(LocalData.instance.CityMapID(UIGlobal.curCity.CityId));
	}

	private void InitArena()
	{
        Map_ID = (uint)(LocalData.instance.ArenaID);
	}
    private void InitChapterMode()
    {
        
            Chapter_num = UIGlobal.curSection.SectionId;
            // Challenge stages take their scene from the challenge config, keyed by the section
            // id.
            ConfigsData.TxtChallengeFB m_ChallengeData = ConfigsData.cfg_ChallengeFb[Chapter_num];
            Map_ID = m_ChallengeData.scene;
    }
    private void InitBossMode()
    {
        BossHolyHero.ID = UIGlobal.bossId;
        BossHolyHero.Init_HP = (long)UIGlobal.bossCon;
        Map_ID = (uint)(LocalData.instance.BossMapID);
    }
    private void InitHeroWar()
    {
        Chapter_num = UIGlobal.herosRoad.CurFloor;
        ConfigsData.TxtHerosRoad m_Herotd = ConfigsData.cfg_herosRoad[Chapter_num];
        Map_ID = m_Herotd.mapID;
    }
    private void InitVS()
    {
        Map_ID = (uint)(LocalData.instance.ArenaID);
    }

    private void InitWanted()
    {
        Chapter_num = UIGlobal.curSection.SectionId;
        GameData.WantedMonster = UIGlobal.WantedMonster;
        GameData.Wantedintensity = UIGlobal.Wantedintensity;
        ConfigsData.FB_Section m_cfg_section = ConfigsData.Getcfg_section(Chapter_num);
        Map_ID = m_cfg_section.SceneID;
    }
    /// <summary>
    /// Builds the scene from the map config. If a scene effect prefab exists under
    /// Effects/EFF_Scene, it is parented to the camera at zero offset and rotation so it moves with
    /// the view.
    /// </summary>
    public void InitMap(uint MapID)
	{
		ConfigsData.SceneMap m_cfg_map = ConfigsData.Getcfg_SceneMap(MapID);
		warscene.InitScene(m_cfg_map.map_name,m_cfg_map.boshu,m_cfg_map.minEff,m_cfg_map.start_pos);
		
		UnityEngine.Object mainEffect = Resources.Load("Effects/EFF_Scene/"+m_cfg_map.mainEffname);
		if(mainEffect != null)
		{
			GameObject instanceEf = Instantiate(mainEffect) as GameObject;
			instanceEf.transform.parent = GameCamera.transform;
			instanceEf.transform.localPosition = Vector3.zero;
            instanceEf.transform.localRotation = Quaternion.identity;
		}
		mainEffect = null;
	}

	private void OnStand()
	{
	
	}
	
	private void OnMove()
	{
		
	}

 	/// <summary>
 	/// Offline round step: once the current attacker has finished, queued rune effects play first,
 	/// then the next round starts after G_WaitTime.
 	/// </summary>
 	private void OnWar(float u_time)
	{
		// Both teams update every frame, even while the round waits, so their animations keep
		// running.
		HolyTeamLeft.OnUpdate(u_time);
		HolyTeamRight.OnUpdate(u_time);
        IS_xifanfuwen = false;
		if (m_at_Holy!= null && !m_at_Holy.IsOnAttack())
        {
            // AIData skips the rune and wait checks and starts the next round at once.
            if(AIData)
            {
                    OnBout();
                    return;
            }
            else
            {
                IS_xifanfuwen = true;
                wait_time += u_time;
                // Nothing below runs until C_effmessages reports done. GetG_Fuwen then plays the
                // front queued rune and returns false while one is due, which holds the round
                // back.
                if (C_effmessages.OnUpdate(u_time))
                {
                    if (!GetG_Fuwen())
                    {
                        return;
                    }
                    // Example with G_WaitTimeOne at 2 s: the first round starts once the attacker
                    // has been idle for more than 2 s and no queued rune is due.
                    if ( Gethasfuwen() && wait_time > G_WaitTime) //第一符文延迟
                    {
                        // The first round waits G_WaitTimeOne and later rounds G_WaitTimeluenhui.
                        G_WaitTime = G_WaitTimeluenhui;
                        OnBout();
                        wait_time = 0;
                    }

                }
                
            }
        }

	}
	
	/// <summary>
	/// Online version: nothing happens until begin is set, then the host runs the round and others
	/// send their turn request.
	/// </summary>
	private void OnWarIniternet(float u_time)
	{
		HolyTeamLeft.OnUpdate(u_time);
		HolyTeamRight.OnUpdate(u_time);
		// Until the match has begun, the begin request is sent to mainui again every frame.
		if(!begin) 
		{
			mainui.SendInternebeginnew();
			return;
		}
		
		IS_xifanfuwen = false;
		if (m_at_Holy != null && !m_at_Holy.IsOnAttack())
		{
			IS_xifanfuwen = true;
			wait_time += u_time;
			if (C_effmessages.OnUpdate(u_time))
			{
				if (!GetG_Fuwen())
				{
					return;
				}
				if (Gethasfuwen() && wait_time > G_WaitTime)
				{
					G_WaitTime = G_WaitTimeluenhui;
					// The host runs the round through Servercline; accounts 1 and 2 send their
					// turn request and an outsider sends its own message, each tagged with the
					// current ID_war.
					if (Servercline.GetServer())
					{
						Servercline.OnBout(GameData.PlayerLR);
					}
					else if (M_Teamzhanghao == 2)
					{
						mainui.SendInternet(GameData.PlayerLR, ID_war);
					}
					else if (M_Teamzhanghao == 1)
					{
						mainui.SendInternet(GameData.PlayerLR, ID_war);
					}
					else
					{
						mainui.Sendoutsider(GameData.PlayerLR, ID_war);
					}
				}
			}
		}
	}
	

	//在没有显示的符文车
	public  bool Gethasfuwen()
	{
		int n = m_fuwenlist.Count - 1;
		// Walks backward so Remove doesn't shift entries still to be checked.
		for (int i = n; i >= 0; i--)
		{
			if (m_fuwenlist[i] == null)
			{
				m_fuwenlist.Remove(m_fuwenlist[i]);
			}
			else
			{
				if (m_fuwenlist[i].Is_usbEnd)
				{
					m_fuwenlist.Remove(m_fuwenlist[i]);
				}
				else if (m_fuwenlist[i].heroone == null)
				{
					m_fuwenlist.Remove(m_fuwenlist[i]);
				}
				else
				{
					if (m_fuwenlist[i].heroone.Cur_lift <= 0)
					{
						m_fuwenlist.Remove(m_fuwenlist[i]);
					}
					else
					{
						//断符文
						if (m_fuwenlist[i].ID_war <= ID_war)
						{
							m_fuwenlist[i].fuwencell.triggerRune(m_fuwenlist[i]);
							return false;
						}
					}
				}
			}
		}
		return true;
	}
	
	
	//符文效果显示
	public bool GetG_Fuwen()
	{
		if (m_fuwenlist.Count > 0)
		{
			if (m_fuwenlist[0] != null)
			{
				
				if (m_fuwenlist[0].ID_war <= ID_war)
				{
					//播放符文效果
					m_fuwenlist[0].fuwencell.triggerRune(m_fuwenlist[0]);
	
					if (m_fuwenlist[0].Is_usbEnd)
					{
						m_fuwenlist.Remove(m_fuwenlist[0]);
					}
					return false;
				}
			}
			else
			{
				m_fuwenlist.Remove(m_fuwenlist[0]);
			}
		}
		return true;
	}
	
	/// <summary>
	/// Picks the end-of-match UI code from how many teams each side has left; with both sides at
	/// their last team it falls through to code 2.
	/// </summary>
	public void SetWINFaiBout()
	{
		// Example: left on team 1 of 2 and right on team 2 of 3 gives code 4 and sets
		// Replacetheteam; right on its last team with left still having teams gives code 1.
		if (GameData.Cur_War_R < GameData.All_War_R && GameData.Cur_War_L < GameData.All_War_L)
		{
			if (Servercline.GetMainWarManager())
			{
				Servercline.SetRounds(0);
			}
			mainui.OnSetPlaytoOne(4);
			Servercline.Replacetheteam = true;
		}
		else if (GameData.Cur_War_R < GameData.All_War_R)
		{
			mainui.OnSetPlaytoOne(2);
		}
		else if (GameData.Cur_War_L < GameData.All_War_L)
		{
			mainui.OnSetPlaytoOne(1);
		}
		else
		{
			mainui.OnSetPlaytoOne(2);
		}
	}
	
	/// <summary>
	/// Returns true when a team has fallen this step and the result has been dispatched; false
	/// means the battle goes on and OnBout starts a new round.
	/// </summary>
	public bool OnWinfail()
	{
		// Online, this only reports outcomes: replacement requests go to mainui with code 5 or 6
		// and the next team number, and Replacetheteam is raised. FXServer isn't changed here.
		if (Servercline.GetInternet())
		{
			bool l_b = false;
			bool r_b = false;
			if (HolyTeamLeft.OnIsFail())
			{
				l_b = true;
				
				if (Servercline.GetMainWarManager())
				{
					Servercline.SetRounds(0);
				}
			}
			
			if (HolyTeamRight.OnIsFail())
			{
				r_b = true;
				if (Servercline.GetMainWarManager())
				{
					Servercline.SetRounds(0);
				}
			}
			
			//双方阵亡
			if (r_b && l_b)
			{
				if (GameData.Cur_War_R < GameData.All_War_R && GameData.Cur_War_L < GameData.All_War_L)
				{
					mainui.OnSetPlaytoOne(4);
					Servercline.Replacetheteam = true;
				}
				else if (GameData.Cur_War_R < GameData.All_War_R)
				{
					mainui.OnSetPlaytoOne(2);
				}
				else if (GameData.Cur_War_L < GameData.All_War_L)
				{
					mainui.OnSetPlaytoOne(1);
				}
				else
				{
					mainui.OnSetPlaytoOne(2);
				}
			}
			else if (r_b)
			{
				// The code sent depends on PlayerLR, so the same fallen right team sends 6 on side
				// 1 and 5 on side 2.
				if (GameData.PlayerLR == 1)
				{
					if (GameData.Cur_War_R < GameData.All_War_R)
					{
						
						// n is the next 1-based team, for example Cur_War_R 1 gives 2.
						int n = GameData.Cur_War_R + 1;
						mainui.OnSendReplaceTeam(6, n);
						Servercline.Replacetheteam = true;
					}
					else
					{
						mainui.OnSetPlaytoOne(1);
					}
				}
				else
				{
					if (GameData.Cur_War_R < GameData.All_War_R)
					{
						int n = GameData.Cur_War_R + 1;
						mainui.OnSendReplaceTeam(5, n);
						Servercline.Replacetheteam = true;
					}
					else
					{
						mainui.OnSetPlaytoOne(2);
					}
				}
			}
			else if (l_b)
			{
				if (GameData.PlayerLR == 1)
				{
					if (GameData.Cur_War_L < GameData.All_War_L)
					{
						
						int n = GameData.Cur_War_L + 1;
						mainui.OnSendReplaceTeam(5, n);
						Servercline.Replacetheteam = true;
					}
					else
					{
						mainui.OnSetPlaytoOne(2);
					}
				}
				else
				{
					if (GameData.Cur_War_L < GameData.All_War_L)
					{
						int n = GameData.Cur_War_L + 1;
						mainui.OnSendReplaceTeam(6, n);
						Servercline.Replacetheteam = true;
					}
					else
					{
						mainui.OnSetPlaytoOne(1);
					}
				}
			}
			else
			{
				return false;
			}
			return true;
		}
		// Offline branch: the codes below decide what Haswar and ModeAIPlay do next.
		bool l_b1 = false;
		bool r_b1 = false;
		if (HolyTeamLeft.OnIsFail())
		{
			l_b1 = true;
			if (Servercline.GetMainWarManager())
			{
				Servercline.SetRounds(0);
			}		
		}
		
		if (HolyTeamRight.OnIsFail())
		{
			r_b1 = true;
			if (Servercline.GetMainWarManager())
			{
				Servercline.SetRounds(0);
			}
		}
		// Offline FXServer codes: 1 left swaps in its next team, 2 right swaps in its next team, 3
		// both swap, 4 final loss, 5 final win. ModeAIPlay and OnButtonJixv read them.
		if (r_b1 && l_b1)
		{
			//双方阵亡
			if (GameData.Cur_War_R < GameData.All_War_R && GameData.Cur_War_L < GameData.All_War_L)
			{
				// Example: both first teams fall with 3 left and 2 right teams in total, so both
				// sides have another team, code 3 is set and both swap.
				FXServer = 3;
				Game_FW(2);
				return true;
			}
		   
            if (GameData.Cur_War_R < GameData.All_War_R)
            {
                FXServer = 4;
                // Only the right side has a team left, so both falling counts as a loss.
                Game_FW(2);
                return true;
            }
			if (GameData.Cur_War_L < GameData.All_War_L)
			{
				FXServer = 5;
				Game_FW(2);
				return true;
			}
			// Both sides fell and neither has a team left, so this counts as a loss (code 4).
			FXServer = 4;
			Game_FW(3);
			
			return true;
		}
		
		// The left team falling while a later team remains gives code 1; with none left it is a
		// loss.
		if (l_b1)
		{
			if (GameData.Cur_War_L < GameData.All_War_L)
			{
				FXServer = 1;
			}
			else
			{
				FXServer = 4;
			}
			Game_FW(3);//胜负显示...
			// SetDead marks the fallen side's heroes dead before the result is shown.
			HolyTeamLeft.SetDead();
			return true;
		}
		
		// The right team falling while a later team remains gives code 2; with none left it is a
		// win.
		if (r_b1)
		{
			if (GameData.Cur_War_R < GameData.All_War_R)
			{
				FXServer = 2;
			}
			else
			{
				FXServer = 5;
			}			
			Game_FW(2);
			HolyTeamRight.SetDead();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// BO selects the dialogue line set: 3 when the left team fell, 2 otherwise.
	/// </summary>
	private void Game_FW(int BO)
    {
        // Buffs on both teams are removed before any result dialogue or team swap.
        HolyTeamRight.OncleatBuff();
        HolyTeamLeft.OncleatBuff();
        if(IS_Thefinalblow)
        {
            Therelapse();
        }
		if (has_Dialogue)
		{
            if (BO == 3)
            {
                cfgdialogue = dialogue.GetDialogue(GameData.Cur_War_L, BO);
                
            }
            else
            {
                // In the guided challenge the first left team's win skips the dialogue and goes
                // straight to Haswar.
                if (GameData.IS_Guide_ChapterMode && wartype == Mes.WarType.ChapterMode && GameData.Cur_War_L == 1)
                {
                    warstate = Mes.WarState.Haswar;
                    OnDingWinfail();
                    return;
                }
                cfgdialogue = dialogue.GetDialogue(GameData.Cur_War_R, BO);
            }
			Dia_QH = 2;
            

			warstate = Mes.WarState.Dialogue;
			mainui.OnDialogue();
		}
		else
		{
            warstate = Mes.WarState.Haswar;
		}
        // Cells are cleared on both paths; the dialogue path enters Dialogue state and Haswar
        // follows later through InWarruning.
        OnDingWinfail();
        
	}

    /// <summary>
    /// Hides the rune move display and empties all 18 cells, so the fallen team's heroes no longer
    /// occupy the grid.
    /// </summary>
    private void OnDingWinfail()
    {
        if (WarFuwenMove._inst != null)
        {
            WarFuwenMove._inst.OnNOShowfuwen();
        }
		
		// The grids have 9 cells per side.
		for (int i=0; i<9; i++)
		{
			warscene.CellLeft[i].SendMessage("OnCleat");
			warscene.CellRight[i].SendMessage("OnCleat");
		}
    }

    /// <summary>
    /// Starts the final-blow presentation on both teams and on the scene. The flag makes the result
    /// paths call Therelapse before moving on.
    /// </summary>
    public void Thefinalblow()
    {
        IS_Thefinalblow = true;
        HolyTeamLeft.Thefinalblow();
        HolyTeamRight.Thefinalblow();
        warscene.Thefinalblow();
  
        
    }
    /// <summary>
    /// Undoes Thefinalblow on the scene and both teams and re-enables the follow camera; when the
    /// flag is clear, the call does nothing.
    /// </summary>
    public void Therelapse()
    {
        if (IS_Thefinalblow)
        {
            
                warscene.Therelapse();
                HolyTeamLeft.Therelapse();
                HolyTeamRight.Therelapse();

                SceneFollow_GameCamera.camera.enabled= true;
                IS_Thefinalblow = false;
        }
    }

    /// <summary>
    /// Runs every frame in Haswar. The offline war types hand over to ModeAIPlay, functionaltest
    /// ends with a win once the right side has no team left, and online the VS types act on
    /// FXServer once and go to Over. Offline, a VS type stays in Haswar.
    /// </summary>
    private void OnHaswar()
	{
       if(IS_Thefinalblow)
       {
           Therelapse();
       }
		LogDebuger.instance.OnDebuger("OnHaswar");
		if(wartype == Mes.WarType.functionaltest){
			HolyTeamRight.OnUpdate(m_Updatetime);
			HolyTeamLeft.OnUpdate(m_Updatetime);
			// While right teams remain, functionaltest only keeps updating both teams.
			if(GameData.All_War_R>GameData.Cur_War_R) {
			}else{
				warstate = Mes.WarState.Win;
                if (!Is_GameOver)
                {
                    mainui.OnShowGameOver(true);
                    Is_GameOver = true;
                    LocalData.instance.OnCleat();
                }
			}
		}
		else if (wartype == Mes.WarType.Arena)
		{
			ModeAIPlay();
		}
		else if (wartype == Mes.WarType.Contend)
		{
			ModeAIPlay();
		}
        else if (wartype == Mes.WarType.Chapter)
        {
            ModeAIPlay();
        }
        else if (wartype == Mes.WarType.Wilderness)
        {
            ModeAIPlay();
        }
        else if (wartype == Mes.WarType.ChapterMode)
        {
            ModeAIPlay();
        }
        else if (wartype == Mes.WarType.BossMode)
        {
            ModeAIPlay();
        }
        else if (wartype == Mes.WarType.HeroWar)
        {
            ModeAIPlay();
        }
        else if (wartype == Mes.WarType.VSMODE)
        {
            if (Servercline.GetInternet())
            {
                if (FXServer == 1)
                {
                    OnVSWaringL(GameData.Cur_War_L);
                }
                else if (FXServer == 2)
                {
                    OnVSWaringR(GameData.Cur_War_R);
                }
                else if (FXServer == 3)
                {
                    OnVSWaringLR(GameData.Cur_War_L, GameData.Cur_War_R);
                }
				// Over begins with a cleared timer, and OnOver then waits for the new team to
				// load.
				Take = 0;
                warstate = Mes.WarState.Over;
            }
        }

        else if (wartype == Mes.WarType.VSPVP)
        {
            if (Servercline.GetInternet())
            {
                
                if (FXServer == 1)
                {
                    OnVSWaringL(GameData.Cur_War_L);
                }
                else if (FXServer == 2)
                {
                    OnVSWaringR(GameData.Cur_War_R);
                }
                else if (FXServer == 3)
                {
                    OnVSWaringLR(GameData.Cur_War_L, GameData.Cur_War_R);
                }

				Take = 0;
                warstate = Mes.WarState.Over;
            }
        }
        else if (wartype == Mes.WarType.VS_FriendPk)
        {
            if (Servercline.GetInternet())
            {
              
                if (FXServer == 1)
                {
                    OnVSWaringL(GameData.Cur_War_L);
                }
                else if (FXServer == 2)
                {
                    OnVSWaringR(GameData.Cur_War_R);
                }
                else if (FXServer == 3)
                {
                    OnVSWaringLR(GameData.Cur_War_L, GameData.Cur_War_R);
                }
				Take = 0;
                warstate = Mes.WarState.Over;
            }
        }
        else if (wartype == Mes.WarType.VS_TeamPVPSeq)
        {
            if (Servercline.GetInternet())
            {
                if (FXServer == 1)
                {
                    OnVSWaringL(GameData.Cur_War_L);
                }
                else if (FXServer == 2)
                {
                    OnVSWaringR(GameData.Cur_War_R);
                }
                else if (FXServer == 3)
                {
                    OnVSWaringLR(GameData.Cur_War_L, GameData.Cur_War_R);
                }
                Take = 0;
                warstate = Mes.WarState.Over;
            }
        }
        else if (wartype == Mes.WarType.Wanted)
        {

            ModeAIPlay();

        }
	}
	
	/// <summary>
	/// Shared Haswar handler for the offline modes: codes 1 to 3 press "continue" automatically
	/// once a second has passed, codes 4 and 5 end the game once.
	/// </summary>
	private  void ModeAIPlay()
	{
		// The teams keep updating so death and win animations finish while the result is handled.
		HolyTeamRight.OnUpdate(m_Updatetime);
		HolyTeamLeft.OnUpdate(m_Updatetime);
		if (FXServer == 1 || FXServer == 2 || FXServer == 3)
		{
            // Has_time builds up over frames, so the next team waits about one second before it is
            // sent in.
            Has_time += GameTime.deltaTime;
            if (Has_time > 1)
            {
                // The UI's continue action is pressed on the player's behalf, and Has_time starts
                // again for the next swap.
                mainui.OnButtonJiXv();
                Has_time = 0;
            }
		}
		else if (FXServer == 4)
		{
            //防止英雄死的过程中胜负比显示
			warstate = Mes.WarState.Fail;
            HolyTeamRight.OncleatBuff();
            HolyTeamLeft.OncleatBuff();
            if (!Is_GameOver)
            {
                mainui.OnShowGameOver(false);
                Is_GameOver = true;
                LocalData.instance.OnCleat();
            }
		}
		else if (FXServer == 5)
		{
			warstate = Mes.WarState.Win;
            if (!Is_GameOver)
            {
                mainui.OnShowGameOver(true);
                Is_GameOver = true;
                LocalData.instance.OnCleat();
            }
		}
	}

	//VS竞技上

	public void OnVSWaringL(int n)
	{
		LoadLeft = false;
		for (int i=0; i<9; i++)
		{
			warscene.CellLeft[i].SendMessage("OnCleat");
			warscene.CellRight[i].SendMessage("OnCleat");
		}

		if(mfuwen.Is_useFuwen)
		{
			StartCoroutine(AddfewenEff(n - 1, GameData.Cur_War_R));
		}
		foreach(HolyHero hero in HolyTeamRight.heroteam.Values)
		{
			warscene.CellRight[hero.m_pos_ID - 1].SendMessage("OnSetHero", hero);
		}
		
		//整理左边队伍
		foreach(HolyHero hero in HolyTeamLeft.heroteam.Values)
		{
			if(hero){
				Destroy(hero.gameObject);
			}
		}
		// The new team starts empty; OnOver waits until heroteam is full before placing it.
		HolyTeamLeft = CreatHeroTeam(GameData.War_manage_L[n-1].hero_manage.hero, GameData.War_manage_L[n-1].hero_manage.AI_play);
		//使用符文
		if (Servercline.GetServer())
		{
			if (HolyTeamLeft.AI_Play)
			{
				
				if(cruneonselfAI == null)
				{
					cruneonselfAI = gameObject.AddComponent<CRuneEnemyAI>();
				}else{
				}
				// Side 1 tells the rune AI it plays for the left team, using that team's own rune
				// list.
				cruneonselfAI.InitEnemyAI(GameData.War_manage_L[n-1].hero_manage.rune, 1);
			}
			else
			{
				if (cruneonselfAI != null)
				{
					Destroy(cruneonselfAI);
				}
			}
		}
	}
	
	/// <summary>
	/// Swaps in right team n (1-based) with the same steps as OnVSWaringL. Off the host, any right
	/// rune AI is destroyed.
	/// </summary>
	public void OnVSWaringR(int n)
	{
		LoadRight = false;
		for (int i=0; i<9; i++)
		{
			warscene.CellLeft[i].SendMessage("OnCleat");
			warscene.CellRight[i].SendMessage("OnCleat");
		}
		
		if(mfuwen.Is_useFuwen)
		{
			StartCoroutine(AddfewenEff(GameData.Cur_War_L, n - 1));
		}
		foreach(HolyHero hero in HolyTeamLeft.heroteam.Values)
		{
			warscene.CellLeft[hero.m_pos_ID - 1].SendMessage("OnSetHero", hero);
		}

		foreach(HolyHero hero in HolyTeamRight.heroteam.Values)
		{
			if(hero){
				Destroy(hero.gameObject);
			}
		}
		
		// The new team's AI_play flag decides below whether the host adds a rune AI for it.
		HolyTeamRight = CreatHeroTeam(GameData.War_manage_R[n-1].hero_manage.hero, GameData.War_manage_R[n-1].hero_manage.AI_play);
		//使用符文
		if (Servercline.GetServer())
		{
			if (HolyTeamRight.AI_Play)
			{
				if(cruneEnemyAI == null)
				{
					cruneEnemyAI = gameObject.AddComponent<CRuneEnemyAI>();
				}
				else
				{
				}
				cruneEnemyAI.InitEnemyAI(GameData.War_manage_R[n-1].hero_manage.rune, 2);
			}
			else
			{
				if (cruneEnemyAI != null)
				{
					Destroy(cruneEnemyAI);
				}
			}
		}
		else
		{
			if (cruneEnemyAI != null)
			{
				Destroy(cruneEnemyAI);
			}
		}
	}
	
	/// <summary>
	/// Swaps in left team L and right team R together, both 1-based. Each side's rune AI is rebuilt
	/// for its new team on the host and destroyed elsewhere.
	/// </summary>
	public void OnVSWaringLR(int L, int R)
	{
	    LoadLeft = false;
		LoadRight = false;
		for (int i=0; i<9; i++)
		{
			warscene.CellLeft[i].SendMessage("OnCleat");
			warscene.CellRight[i].SendMessage("OnCleat");
		}

		if(mfuwen.Is_useFuwen)
		{
			// Both arguments are turned into list indexes by subtracting 1 before the preload.
			StartCoroutine(AddfewenEff(L - 1, R - 1));
		}
		foreach(HolyHero hero in HolyTeamLeft.heroteam.Values)
		{
			if(hero){
				Destroy(hero.gameObject);
			}
		}
		HolyTeamLeft = CreatHeroTeam(GameData.War_manage_L[L-1].hero_manage.hero, GameData.War_manage_L[L-1].hero_manage.AI_play);
		//使用符文
		if (Servercline.GetServer())
		{
			if (HolyTeamLeft.AI_Play)
			{
				if(cruneonselfAI == null)
				{
					cruneonselfAI = gameObject.AddComponent<CRuneEnemyAI>();
				}
				else
				{
				}
				cruneonselfAI.InitEnemyAI(GameData.War_manage_L[L-1].hero_manage.rune, 1);
			}
			else
			{
				if (cruneonselfAI != null)
				{
					Destroy(cruneonselfAI);
				}
			}
		}
		else
		{
			if (cruneonselfAI != null)
			{
				Destroy(cruneonselfAI);
			}
		}
		foreach(HolyHero hero in HolyTeamRight.heroteam.Values)
		{
			if(hero){
				Destroy(hero.gameObject);
			}
		}
		
		HolyTeamRight = CreatHeroTeam(GameData.War_manage_R[R-1].hero_manage.hero, GameData.War_manage_R[R-1].hero_manage.AI_play);
		//使用符文
		if (Servercline.GetServer())
		{
			if (HolyTeamRight.AI_Play)
			{
				if(cruneEnemyAI == null)
				{
					cruneEnemyAI = gameObject.AddComponent<CRuneEnemyAI>();
				}
				else{
				}
				cruneEnemyAI.InitEnemyAI(GameData.War_manage_R[R-1].hero_manage.rune, 2);
			}
			else
			{
				if (cruneEnemyAI != null)
				{
					Destroy(cruneEnemyAI);
				}
			}
		}
		else
		{
			if (cruneEnemyAI != null)
			{
				Destroy(cruneEnemyAI);
			}
		}
	}
	
	/// <summary>
	/// Continue after a team falls: moves the side's team index on, spawns the replacement and
	/// restarts round counting in Over state.
	/// </summary>
	public void OnButtonJixv()
	{
		// Code 1 moves the left side to its next team; the right team stays where it is.
		if(FXServer == 1)
		{
			//左边获胜
			GameData.Cur_War_L ++;
			OnVSWaringL(GameData.Cur_War_L);
			
			
			warstate = Mes.WarState.Over;
			// InitAt is called on both teams so the surviving team also starts the new pairing
			// fresh.
			HolyTeamRight.InitAt();
			HolyTeamLeft.InitAt();
			//进度条公式会把部分UI参数关闭，需要打开
			
			OnAllgongjiliL();
			
			//战斗开始
			m_bout = 1;
			mainui.OnShowHuihe();
			
			// Account 1 also restarts the round manager's count when it is running.
			if(M_Teamzhanghao == 1)
			{
				//服务器bout
				if(Servercline.GetMainWarManager())
				{
					Servercline.SetRounds(0);
				}
			}
		}
		else if(FXServer == 2)
		{
			// The scene is prepared before the right-side swap so the new right team can walk in.
			warscene.onScene();
			GameData.Cur_War_R ++;
			OnWaring(GameData.Cur_War_R);
			
			warstate = Mes.WarState.Over;
			HolyTeamRight.InitAt();
			HolyTeamLeft.InitAt();
			
			OnAllgongjiliL();
			
			//战斗开始
			m_bout = 1;
			mainui.OnShowHuihe();
			
			if(M_Teamzhanghao == 1)
			{
				//服务器bout
				if(Servercline.GetMainWarManager())
				{
					Servercline.SetRounds(0);
				}
			}
		}
		else if(FXServer ==3)
		{
			// Code 3 swaps both sides, so both team numbers rise before loading starts.
			warscene.onScene();
			GameData.Cur_War_R ++;
			OnWaring(GameData.Cur_War_R);
			GameData.Cur_War_L ++;
			OnVSWaringL(GameData.Cur_War_L);
			warstate = Mes.WarState.Over;
			
			HolyTeamRight.InitAt();
			HolyTeamLeft.InitAt();
			
			//进度条公式会把部分UI参数关闭，需要打开
			
			OnAllgongjiliL();
			
			//战斗开始
			m_bout = 1;
			mainui.OnShowHuihe();
			
			if(M_Teamzhanghao == 1)
			{
				//服务器bout
				if(Servercline.GetMainWarManager())
				{
					Servercline.SetRounds(0);
				}
			}
		}
	}
	/// <summary>
	/// Over state: wait until every hero of the new team has finished loading asynchronously, place
	/// it on its cells, then walk the scene forward before fighting resumes.
	/// </summary>
	private void OnOver()
	{
		if (Servercline.GetInternet())
		{
			// heroteam fills one entry per finished LoadObjcet coroutine, so a count equal to the
			// config list means the team is fully spawned.
			if (!LoadLeft &&  HolyTeamLeft.heroteam.Count == GameData.War_manage_L[GameData.Cur_War_L-1].hero_manage.hero.Count)
			{
				LoadLeft = true;
				if(FXServer == 1 || FXServer ==3 )
				{
					foreach( HolyHero hero in HolyTeamLeft.heroteam.Values)
					{
						// A -1 x scale mirrors the left heroes so they face the right team.
						hero.boneAnimation.gameObject.transform.localScale = new Vector3(-1,1,1);
						// Dead heroes stay inactive, so a fallen hero doesn't reappear on its
						// cell.
						if(hero.Cur_lift >0){
							hero.gameObject.SetActive(true);
						}
						hero.m_pos_cell = warscene.CellLeft[hero.m_pos_ID - 1];
						warscene.CellLeft[hero.m_pos_ID - 1].SendMessage("SendHero", hero);
						hero.transform.position = hero.m_pos_cell.transform.position;
					}
					// Team 1 is the left side and team 2 the right; the attack ring is rebuilt as
					// soon as one side is placed.
					HolyTeamLeft.SetTeam(1);
					OnrankingAttack();
				}
			}
			
			if (!LoadRight &&  HolyTeamRight.heroteam.Count == GameData.War_manage_R[GameData.Cur_War_R-1].hero_manage.hero.Count)
			{
				LoadRight = true;
				if(FXServer == 2 || FXServer ==3 )
				{
					foreach( HolyHero hero in HolyTeamRight.heroteam.Values)
					{
						if(hero.Cur_lift > 0){
							hero.gameObject.SetActive(true); 
						}
						hero.m_pos_cell = warscene.CellRight[hero.m_pos_ID - 1];
						warscene.CellRight[hero.m_pos_ID - 1].SendMessage("SendHero", hero);
						hero.transform.position = hero.m_pos_cell.transform.position;
					}
					HolyTeamRight.SetTeam(2);
					OnrankingAttack();
					// The right rune AI, when present, is given the new right team's runes; every
					// guard has to pass, so a missing team or rune list skips it.
					if ((cruneEnemyAI != null) && (GameData.War_manage_R != null) && (GameData.War_manage_R.Count > GameData.Cur_War_R - 1) && (GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.rune != null))
					{
						cruneEnemyAI.InitEnemyAI(GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.rune, 2);
					}
				}
			}
			// EFF_ADD_ID must be back to 0 (no hero effects still loading) before the swap is
			// applied; FXServer is then reset to 0 so it runs only once.
			if (LoadRight && LoadLeft && (EFF_ADD_ID <= 0))
			{
				if(FXServer == 1)
				{
					// The ReplaceHeroTeam methods show the new player data, reset the round and
					// return to Takesplace; this runs once because FXServer is cleared next.
					ReplaceHeroTeamL();
				}
				else if(FXServer == 2)
				{
					ReplaceHeroTeamR();
				}
				else if(FXServer ==3)
				{
					ReplaceHeroTeamLR();
				}
				FXServer = 0;
			}
		}
		else
		{
			if (!LoadLeft &&  HolyTeamLeft.heroteam.Count == GameData.War_manage_L[GameData.Cur_War_L-1].hero_manage.hero.Count)
			{

				LoadLeft = true;
				if(FXServer == 1 || FXServer ==3 )
				{
					// Offline, any left rune AI is removed when a new left team comes in.
					if (cruneonselfAI != null)
					{
						Destroy(cruneonselfAI);
					}
					foreach( HolyHero hero in HolyTeamLeft.heroteam.Values)
					{
						hero.boneAnimation.gameObject.transform.localScale = new Vector3(-1,1,1);
						if(hero.Cur_lift >0){
							hero.gameObject.SetActive(true);
						}
						hero.m_pos_cell = warscene.CellLeft[hero.m_pos_ID - 1];
						warscene.CellLeft[hero.m_pos_ID - 1].SendMessage("SendHero", hero);
						hero.transform.position = hero.m_pos_cell.transform.position;
					}
					HolyTeamLeft.SetTeam(1);
					OnrankingAttack();
				}
			}
			
			if (!LoadRight &&  HolyTeamRight.heroteam.Count == GameData.War_manage_R[GameData.Cur_War_R-1].hero_manage.hero.Count)
			{
				LoadRight = true;
				if(FXServer == 2 || FXServer == 3)
				{
					foreach( HolyHero hero in HolyTeamRight.heroteam.Values)
					{
						if(hero.Cur_lift > 0){
							hero.gameObject.SetActive(true); 
						}
						hero.m_pos_cell = warscene.CellRight[hero.m_pos_ID - 1];
						warscene.CellRight[hero.m_pos_ID - 1].SendMessage("SendHero", hero);
						hero.transform.position = hero.m_pos_cell.transform.position;
					}
					HolyTeamRight.SetTeam(2);
					OnrankingAttack();
 
					if ((cruneEnemyAI != null) && (GameData.War_manage_R != null) && (GameData.War_manage_R.Count > GameData.Cur_War_R - 1) && (GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.rune != null))
					{
						cruneEnemyAI.InitEnemyAI(GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.rune, 2);
					}
				}
			}
			if (LoadRight && LoadLeft  && EFF_ADD_ID <= 0)
			{
				LogDebuger.instance.OnDebuger("OnOver");
                // After a left-side win (code 1) the left team is already placed, so only the
                // other cases make it run forward.
                if (FXServer != 1)
                {
                    // The left team runs in place while the scene scrolls, giving the look of
                    // walking forward.
                    HolyTeamLeft.OnRun();

                }
				HolyTeamLeft.OnUpdate(m_Updatetime);
				
				// The right heroes are positioned relative to the moving scene.
				HolyTeamRight.OnScenepos();
				
				// Example: a 0.02 s frame with M_moveScale 1.2 moves the scene by 0.024 s worth of
				// scroll.
				movetime = m_Updatetime * M_moveScale;

				// OnMoveScene returns true once the scene scroll has finished; until then this
				// branch runs again each frame.
				if (warscene.OnMoveScene(movetime))
				{
					HolyTeamLeft.OnStand();
					HolyTeamRight.OnStand();
					
					if (has_Dialogue)
					{
						// The pre-fight dialogue for the new right team is chosen by its team
						// number, and Dia_QH 1 makes InWarruning start the fight afterwards.
						cfgdialogue = dialogue.GetDialogue(GameData.Cur_War_R, 1);
						Dia_QH = 1;

						warstate = Mes.WarState.Dialogue;
						mainui.OnDialogue();
					}
					else
					{
						// Without dialogue the fight resumes at once, with the first-round wait
						// G_WaitTimeOne.
						Onreset();
						OnAllgongjiliL();
						warstate = Mes.WarState.War;
						
						wait_time = 0;
						G_WaitTime= G_WaitTimeOne;
					}
				}
				
			}
		}
	}


	/// <summary>
	/// Runs every frame in Win. The game-over panel and the win sound start once each, and the left
	/// team keeps updating and plays its win reaction.
	/// </summary>
	private void OnWin()
	{
		if (Servercline.GetInternet())
		{
		}
		if (!Is_GameOver)
		{
			mainui.OnShowGameOver(true);
			Is_GameOver = true;
			// Normal game speed is restored because the battle may have run at G_time.
			Time.timeScale = 1f;
		}
		if (!Is_SoundWin)
		{
			OnPlaySoundWin();
			Is_SoundWin = true;
		}
		HolyTeamLeft.OnUpdate(m_Updatetime);
		HolyTeamLeft.OnWin();
		LogDebuger.instance.OnDebuger("OnWin");
		//胜利
	}
	
	/// <summary>
	/// Runs every frame in Fail. The fail sound and the game-over panel start once each, and game
	/// speed is restored.
	/// </summary>
	private void OnFail()
	{
		if (Servercline.GetInternet())
		{
		}
		if (!Is_SoundFain)
		{
			OnPlaySoundFail();
			Is_SoundFain = true;
		}
		LogDebuger.instance.OnDebuger("OnFail");
		if (!Is_GameOver)
		{
			mainui.OnShowGameOver(false);
			Is_GameOver =true;	
			Time.timeScale = 1f;
		}
		//失败
	}
	
	/// <summary>
	/// Runs every frame in Init state. The first pass spawns both teams; later passes wait for
	/// them, set them up once (guarded by LocalData.instance.Load), and leave for Takesplace when
	/// LoadRun is set.
	/// </summary>
	public virtual void OnInit()
	{
		// Loading starts true in Awake and only Onlong (in OnReady) or the editor test button
		// clears it, so Init stays idle until then.
		if (Loading)
		{
			return;
		}
		if (!Is_InitOK)
		{
			// Offline modes begin at once. The VS modes wait until the network start sets begin;
			// until then OnWarIniternet keeps asking for it.
			begin = true;
			IS_wangchengR = true;
			switch (wartype)
			{
			case Mes.WarType.functionaltest:
				OnTeamHeroArena();
				break;
			case Mes.WarType.Arena:
				break;
			case Mes.WarType.Chapter:
				break;
			case Mes.WarType.Contend:
				break;
                case Mes.WarType.ChapterMode:
                    break;
                case Mes.WarType.BossMode:
                    break;
                case Mes.WarType.HeroWar:
                    break;
                case Mes.WarType.VSMODE:
                begin = false;
                IS_wangchengR = false;
                break;
                case Mes.WarType.VSPVP:
                begin = false;
                IS_wangchengR = false;
                break;
                 case Mes.WarType.VS_FriendPk:
		        begin = false;
                 IS_wangchengR = false;
                 break;
                 case Mes.WarType.VS_TeamPVPSeq:
                 begin = false;
                 IS_wangchengR = false;
                break;
			case Mes.WarType.VS_TeamPVPCheck:

				break;
                case Mes.WarType.Wanted:
                break;
			}
			// Both sides start at team 1; the left list must hold at least one team, or the index
			// below throws.
			GameData.Cur_War_L = 1;
			// Cur_War_L/Cur_War_R are 1-based indexes into War_manage_L/R; index 0 is the first
			// team.
			HolyTeamLeft = CreatHeroTeam(GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.hero, GameData.War_manage_L[GameData.Cur_War_L-1].hero_manage.AI_play);
			GameData.Cur_War_R = 1;
			HolyTeamRight = CreatHeroTeam(GameData.War_manage_R[0].hero_manage.hero, GameData.War_manage_R[0].hero_manage.AI_play);
			LoadRight = false;
			LoadLeft = false;
			Is_InitOK = true;
			
		}		
		else
		{
			
			// Polled every frame while the LoadObjcet coroutines finish; a flag stays true once it
			// is set.
			if (HolyTeamLeft.heroteam.Count == GameData.War_manage_L[GameData.Cur_War_L-1].hero_manage.hero.Count)
			{
				LoadLeft = true;
			}
			if (HolyTeamRight.heroteam.Count == GameData.War_manage_R[0].hero_manage.hero.Count)
			{
				LoadRight = true;
			}
			
             // Load is raised below, so this setup block runs once per battle even though OnInit
             // is called every frame.
             if (LoadRight && LoadLeft && !LocalData.instance.Load && (EFF_ADD_ID <= 0))
			{
                // LocalData's per-battle data is cleared before the fight is set up.
                LocalData.instance.OnCleat2();
				if (Servercline.GetInternet())
				{
					if (GameData.PlayerLR == 1)
					{
						// Online, the local player is given the account matching its side only
						// when its seat is the current left team.
						if (Player_ID == GameData.Cur_War_L)
						{
							M_Teamzhanghao = 1;
						}
					}
					else if (GameData.PlayerLR == 2)
					{
						if (Player_ID == GameData.Cur_War_L)
						{
							M_Teamzhanghao = 2;
						}
					}
					// Both branches initialise runes; the online branch first works out which
					// account the local player controls.
					OninitFuwen();
				}
				else
				{
					OninitFuwen();
				}
				N_Heros = HolyTeamLeft.heroteam.Count;
				// OnOpenWar parks both teams off screen with their target cells before fixing
				// their data and building the attack order.
				OnOpenWar();
				HolyTeamLeft.SetHerofix();
				HolyTeamRight.SetHerofix();
				
				
				// Attack totals are computed after SetHerofix so they reflect the fixed hero data.
				OnAllgongjiliL();
				
				// The side with fewer heroes is never the one given initAttackhero; on equal
				// counts the right side gets it.
				if (HolyTeamRight.heroteam.Count < HolyTeamLeft.heroteam.Count)
				{
					HolyTeamLeft.initAttackhero();
				}
				else
				{
					HolyTeamRight.initAttackhero();
				}
				
				OnrankingAttack();
				// Load stays raised after this, so the setup block is skipped on every later
				// frame.
				LocalData.instance.Load = true;

				// Each side gets a rune AI only when its first team is AI-played, and an existing
				// AI is removed otherwise.
				if (HolyTeamLeft.AI_Play)
				{
					
					if(cruneonselfAI == null)
					{
						cruneonselfAI = gameObject.AddComponent<CRuneEnemyAI>();
					}else{
					}
					cruneonselfAI.InitEnemyAI(GameData.War_manage_L[0].hero_manage.rune, 1);
				}
				else
				{
					if (cruneonselfAI != null)
					{
						Destroy(cruneonselfAI);
					}
				}
				
				if (HolyTeamRight.AI_Play)
				{
					
					if(cruneEnemyAI == null)
					{
						cruneEnemyAI = gameObject.AddComponent<CRuneEnemyAI>();
					}
					else
					{
					}
					cruneEnemyAI.InitEnemyAI(GameData.War_manage_R[0].hero_manage.rune, 2);
				}
				else
				{
					if (cruneEnemyAI != null)
					{
						Destroy(cruneEnemyAI);
					}
				}
				// For arena, contend and AI team PVP a rune AI is added for the right side even
				// when its AI_Play flag is off, as long as rune data exists.
				if (UseRuneEnemy())
				{
					if(cruneEnemyAI == null)
					{
						cruneEnemyAI = gameObject.AddComponent<CRuneEnemyAI>();
						if ((GameData.War_manage_R != null) && (GameData.War_manage_R.Count > 0) && (GameData.War_manage_R[0].hero_manage.rune != null))
						{
							cruneEnemyAI.InitEnemyAI(GameData.War_manage_R[0].hero_manage.rune, 2);
						}
					}
				}
			}
			
			// LoadRun comes from LocalData; until it is set, the teams are set up but the battle
			// stays in Init.
			if (LocalData.instance.LoadRun)
			{
				// Sethero registers each hero with its cell and starts the rune effect preload for
				// the first teams.
				Sethero();
				mainui.Init();
				//战斗头像和名字
                if(Servercline.GetInternet())
                {
                    // Online, the left panel shows the first left team's player data; offline it
                    // shows the local player with LocalData's total fight capability.
                    mainui.OnshowLPlayersdata(GameData.War_manage_L[0].hero_manage.PlayerAvatar,
                                              GameData.War_manage_L[0].hero_manage.Playername,
                                              (int)GameData.War_manage_L[0].hero_manage.PlayerFighting, 0);
                }
                else
                {
                    if (wartype!=Mes.WarType.functionaltest)
                    {
                        mainui.OnshowLPlayersdata(UIGlobal.playerdata.HeadIcon, UIGlobal.playerdata.Nickname,
                                                    (int)LocalData.instance.AllFightCapability, 0);
                    }
                }
				// The right panel is filled only when the right list holds at least one team.
				if (GameData.War_manage_R != null)
				{
					if (GameData.War_manage_R.Count >0)
					{
						mainui.OnshowRPlayersdata(GameData.War_manage_R[0].hero_manage.PlayerAvatar,
						                          GameData.War_manage_R[0].hero_manage.Playername,
						                          (int)GameData.War_manage_R[0].hero_manage.PlayerFighting,0);
					}
				}

				// Onreset runs right after the state change, giving both teams fresh gifts, start
				// state and aura data before the first fight.
				warstate = Mes.WarState.Takesplace;
				Onreset();
				is_GameInit = true;

			}
		}
	}
	
	/// <summary>
	/// Initfuwen is called twice on purpose: each call deals one rune to each side, so both start
	/// with two (see the comment in OnsetFuwen).
	/// </summary>
	private void OninitFuwen()
	{
		OnsetFuwen();
		Initfuwen();
		Initfuwen();
	}
	
	/// <summary>
	/// True for Arena and Contend when the first right team carries rune data, and for
	/// VS_TeamPVPSeq only when Servercline also reports an AI computer; every other war type gives
	/// false.
	/// </summary>
	private bool UseRuneEnemy()
	{
		bool isUse = false;
		switch (wartype)
		{

		case Mes.WarType.Arena:
			if (GameData.War_manage_R != null && GameData.War_manage_R.Count > 0 && GameData.War_manage_R[0].hero_manage.rune != null)
			{
				isUse = true;
			}
			break;
		case Mes.WarType.Contend:
			if (GameData.War_manage_R != null && GameData.War_manage_R.Count > 0 && GameData.War_manage_R[0].hero_manage.rune != null)
			{
				isUse = true;
			}
			break;
		case Mes.WarType.VS_TeamPVPSeq:
			if (Servercline.GetAIComputer() && GameData.War_manage_R != null && GameData.War_manage_R.Count > 0 && GameData.War_manage_R[0].hero_manage.rune != null)
			{
				isUse = true;
			}
			break;
		}
		return isUse;
	}
	/// <summary>
	/// Rebuilds the attack order ring. Outside boss mode it alternates heroes from the two teams,
	/// with the local player's side first (right side when PlayerLR is 2), until both are used up.
	/// </summary>
	public void OnrankingAttack()
	{
		// Both teams reset their ranking state before the ring is cleared and refilled.
		HolyTeamLeft.OnGameOver();
		HolyTeamRight.OnGameOver();
		Heroring.Oncleat();
		bool t_left = true;
		bool t_right = true;
		if (wartype == Mes.WarType.BossMode)
        {
            // In boss mode every left hero is queued before the right side's boss, with no
            // alternation.
            while (t_left)
            {
                HolyHero hero = HolyTeamLeft.OnrankingAttack();
                if (hero)
                {
                    Heroring.Add(hero);
                }
                else
                {
                    t_left = false;
                }
            }
            while (t_right)
            {
                HolyHero hero = HolyTeamRight.OnrankingAttack();
                if (hero)
                {
                    Heroring.Add(hero);

                }
                else
                {
                    t_right = false;
                }
            }
			// The current attacker is taken from the node before the ring's first node; an empty
			// ring would fail here, so at least one live hero is assumed.
			m_at_Holy = Heroring.FirstNode().PreNode.Hero;
			return;
        }
		// Example with 3 left and 2 right heroes and PlayerLR 1: the order is L1 R1 L2 R2 L3,
		// provided each team keeps returning null once it runs out.
		while (t_left || t_right)
		{
			if (GameData.PlayerLR == 2)
			{
				HolyHero hero = HolyTeamRight.OnrankingAttack();
				if (hero)
				{
					Heroring.Add(hero);
				}
				else
				{
					t_right = false;
				}
				
				
				 hero = HolyTeamLeft.OnrankingAttack();
				if (hero)
				{
					Heroring.Add(hero);
					
				}
				else
				{
					t_left = false;
				}
				
			}
			else
			{
				HolyHero hero = HolyTeamLeft.OnrankingAttack();
				if (hero)
				{
					Heroring.Add(hero);
				}
				else
				{
					t_left = false;
				}
				
				
				 hero = HolyTeamRight.OnrankingAttack();
				if (hero)
				{
					Heroring.Add(hero);
					
				}
				else
				{
					t_right = false;
				}
			}
		}
		
		m_at_Holy = Heroring.FirstNode().PreNode.Hero;
	}
	
	private void OnClearinghouse()
	{
		LogDebuger.instance.OnDebuger("OnClearinghouse");
	}
	
	private void OnTakesplace(float u_time)
	{
		Take += u_time;
		HolyTeamLeft.OnUpdate(u_time);
		HolyTeamRight.OnUpdate(u_time);
		// The ready check runs at most every 0.5 s, and Take is reset whether or not both teams
		// were ready.
		if (Take > 0.5f)
		{
			
			if (HolyTeamLeft.OnACState() && HolyTeamRight.OnACState())
			{
				if (has_Dialogue)
				{
					cfgdialogue = dialogue.GetDialogue(1, 1);
					Dia_QH = 1;
                    
					warstate = Mes.WarState.Dialogue;
					mainui.OnDialogue();
				}
				else
				{
					OnStartWar();
				}
			}
			Take = 0;
		}
	}
	
	/// <summary>
	/// Clears gifts, sets the start state and reloads aura data on both teams. It is called before
	/// each fight start and after each team swap, so team-wide effects match the heroes now on the
	/// field.
	/// </summary>
	private void Onreset()
	{

        HolyTeamRight.OncleatGift();
        HolyTeamLeft.OncleatGift();
        HolyTeamRight.Setqidong();
        HolyTeamLeft.Setqidong();

        HolyTeamRight.GetguanghuanData();
        HolyTeamLeft.GetguanghuanData();
	}
	
	/// <summary>
	/// Starts or resumes fighting. Online, UIShowFuwen is true only when the local player isn't the
	/// one fighting with the current left team.
	/// </summary>
	private void OnStartWar()
	{

        Onreset();
		if (Servercline.GetInternet())
		{

			if (Player_ID == GameData.Cur_War_L)
			{
				UIShowFuwen = false;
			}
			else
			{
				UIShowFuwen = true;
			}
			
			if (Servercline.begin)
			{
				// Online, the fight display starts only after Servercline reports the match has
				// begun.
				mainui.SetFighting();
				// An outsider (3) keeps its role; a participant becomes account 1 or 2 to match
				// its side.
				if (M_Teamzhanghao != 3)
				{
					if (GameData.PlayerLR == 1)
					{
						M_Teamzhanghao = 1;
						mainui.OnSetPlaytoOne(7);
					}
					else
					{
						M_Teamzhanghao = 2;
						mainui.OnSetPlaytoOne(8);
					}
				}
			}
		}
		else
		{
			mainui.SetFighting();
		}
		// The first-round wait is restored, so the next round starts after G_WaitTimeOne.
		wait_time = 0;

		G_WaitTime = G_WaitTimeOne;
		OnAllgongjiliL();
		warstate = Mes.WarState.War;
	}

	
	
	/// <summary>
	/// Called once from OnInit. It gives the teams their numbers (1 left, 2 right), clears all
	/// cells and parks the heroes off screen with their target cells stored. Sethero later
	/// registers them on the cells.
	/// </summary>
	private void OnOpenWar()
	{

		HolyTeamLeft.SetTeam(1);
		for (int i=0; i<9; i++)
		{
			warscene.CellLeft[i].SendMessage("OnCleat");
			warscene.CellRight[i].SendMessage("OnCleat");
		}
		
		
		foreach( HolyHero hero in HolyTeamLeft.heroteam.Values)
		{
			hero.m_pos_cell = warscene.CellLeft[hero.m_pos_ID - 1];
			// Heroes start off screen (left at x = -600, right at x = 600) with their cell stored,
			// ready to move into place.
			hero.transform.position = new Vector3(-600,0,0);
			// A -1 x scale mirrors left-side bone animations so they face the right team.
			hero.boneAnimation.gameObject.transform.localScale = new Vector3(-1,1,1);
			if(hero.Cur_lift >0){
				hero.gameObject.SetActive(true);
			}
		}
		HolyTeamRight.SetTeam(2);
		
		
		// Right heroes keep their default facing, unlike the mirrored left heroes.
		foreach( HolyHero hero in HolyTeamRight.heroteam.Values)
		{
			LogDebuger.instance.OnDebuger("ID====="+(hero.m_pos_ID-1));
			hero.transform.position = new Vector3(600,0,0);
			hero.m_pos_cell = warscene.CellRight[hero.m_pos_ID - 1];
			if(hero.Cur_lift >0){
				hero.gameObject.SetActive(true); 
			}
		}
		
	}
	
	/// <summary>
	/// Places both teams on their cells and preloads the first teams' rune effects.
	/// </summary>
	private void Sethero()
	{
		if(mfuwen.Is_useFuwen)
		{
			StartCoroutine(AddfewenEff(0, 0));
		}
		foreach(HolyHero hero in HolyTeamLeft.heroteam.Values)
		{
			warscene.CellLeft[hero.m_pos_ID - 1].SendMessage("SendHero", hero);
		}
		foreach(HolyHero hero in HolyTeamRight.heroteam.Values)
		{
			warscene.CellRight[hero.m_pos_ID - 1].SendMessage("SendHero", hero);
		}
	}
	
	/// <summary>
	/// Swaps in right team n (1-based): clears all cells, puts the left heroes back on their cells,
	/// destroys the old right heroes and starts loading the new ones.
	/// </summary>
	private void OnWaring(int n)
	{
		LoadRight = false;

		for (int i=0; i<9; i++)
		{
			warscene.CellLeft[i].SendMessage("OnCleat");
			warscene.CellRight[i].SendMessage("OnCleat");
		}
		foreach(HolyHero hero in HolyTeamLeft.heroteam.Values)
		{
			warscene.CellLeft[hero.m_pos_ID - 1].SendMessage("OnSetHero", hero);
		}
		
		
		foreach(HolyHero hero in HolyTeamRight.heroteam.Values)
		{
			if(hero){
				Destroy(hero.gameObject);
			}
		}
		HolyTeamRight = CreatHeroTeam(GameData.War_manage_R[n-1].hero_manage.hero, GameData.War_manage_R[n-1].hero_manage.AI_play);
	}
	
	
	/// <summary>
	/// functionaltest only: the right arena list comes from the first right team, or from TestGame
	/// when Onlong is off.
	/// </summary>
	private void OnTeamHeroArena()
	{
		if (Onlong )
		{
			listHersArena = GameData.War_manage_R[0].hero_manage.hero;
		}
		else
		{
            listHersArena = TestGame._instance.listHerR;
		}
	}
	
	/// <summary>
	/// Hero loading is asynchronous, so the returned team is empty at first and heroteam fills in
	/// over later frames.
	/// </summary>
	private HolyTeam CreatHeroTeam(List<HeroProperty> Herslist, bool AI_play = false)
	{
		HolyTeam Holyheros = new HolyTeam();
		int N = Herslist.Count;
		for (int i=0; i<N; i++)
		{
			SetHero(Herslist[i], Holyheros, Herslist, AI_play);
		}
		// The AI flag is set on the team at once, before any hero has loaded.
		Holyheros.AI_Play = AI_play;
		return Holyheros;
	}

	/// <summary>
	/// Fallback order for the prefab: the given object, then Resources "Holy/&lt;cardName&gt;",
	/// then the fixed "hero_nvjing_09" model, whose name is then written back into cardName.
	/// </summary>
	private void SetinitHero(UnityEngine.Object obj, HeroProperty Hers, HolyTeam P_Holyheros, List<HeroProperty> Herslist, bool AI_play = false)
	{
		if (obj != null)
		{
			// Spawned at G_Vec3 (1000,1000,1000), out of view, and kept inactive until the team is
			// placed.
			instance = Instantiate(obj, G_Vec3, Quaternion.identity) as GameObject;
			
		}else if((obj = Resources.Load("Holy/" + Hers.cardName)) != null){
			instance = Instantiate(obj, G_Vec3, Quaternion.identity) as GameObject;
		}else{
			instance = Instantiate(Resources.Load("Holy/hero_nvjing_09"), G_Vec3, Quaternion.identity) as GameObject;
			Hers.cardName = "hero_nvjing_09";
		}
		// The prefab must carry a HolyHero component; SetData copies the properties and InitHero
		// finishes set-up.
		heroswar = instance.GetComponent<HolyHero>();
		heroswar.Hero_name = Hers.cardName;
		heroswar.In_name = Hers.name;
		heroswar.m_pos_ID = (int)Hers.formatSlot;
		heroswar.SetData(Hers);
		
		// A leader hero becomes the team's Leader and marks the team as having one; other heroes
		// get Leader 0.
		if (Hers.leader == 1)
		{
			P_Holyheros.Leader = heroswar;
			P_Holyheros.Is_hasLeader = true;
			heroswar.Leader = 1;
		}else
		{
			heroswar.Leader = 0;
		}
		// Boss life is set here so that InitHero sees the boss flag.
		if (Hers.is_boss)
		{
			heroswar.Boss = true;
			heroswar.Cur_lift = (int)BossHolyHero.Init_HP;
            BossHolyHero.BossHolyHero = heroswar;
		}
		
		heroswar.Herslist = Herslist;
		heroswar.InitHero();
		// Wilderness heroes carry their remaining life as a fraction, e.g. 0.25 with a full life
		// of 8000 gives 2000; a negative fraction means 0.
		if(wartype == Mes.WarType.Wilderness)
		{
			
			// A wilderness hero without saved data keeps the full life given by InitHero.
			if(Hers.hero != null)
			{
				if(Hers.hero.CurLife < 0 )
				{
					heroswar.Cur_lift = 0;
				}
				else
				{
					heroswar.Cur_lift =(int) (heroswar.Cur_lift * Hers.hero.CurLife);
					Debuger.Log("!!!!!!!!!!!!!!!!!!!!"+heroswar.Cur_lift);
				}
				Debuger.Log("!!!!!!!!!!!!!!!!!!!!"+heroswar.name + ":"+ heroswar.Cur_lift+":"+Hers.hero.CurLife);
				// Wilderness heroes also take the saved hero's Cid as their NetID.
				heroswar.NetID = Hers.hero.Cid;
			}
		}
		// Boss life is set again after InitHero because InitHero may reset Cur_lift from the
		// stats.
		if (Hers.is_boss)
		{
			heroswar.Boss = true;
			heroswar.Cur_lift =(int) BossHolyHero.Init_HP;
		}
		heroswar.hero_name = Hers.cardName;
        // Every spawned hero starts inactive; OnOpenWar, OnOver and the server revive paths
        // activate only live heroes.
        heroswar.gameObject.SetActive(false);


        // Keyed by formatSlot, so two heroes with the same slot overwrite each other and the load
        // check in OnOver/OnInit would never pass.
        P_Holyheros.heroteam[Hers.formatSlot] = heroswar;
		
		// The team's AI flag is set again after each hero arrives, with the same value
		// CreatHeroTeam gave it.
		P_Holyheros.AI_Play = AI_play;
	   
	}
	
	/// <summary>
	/// Starts a LoadObjcet coroutine; the hero shows up in P_Holyheros.heroteam only when that
	/// coroutine finishes.
	/// </summary>
	public void SetHero(HeroProperty Hers, HolyTeam P_Holyheros, List<HeroProperty> Herslist, bool AI_play = false)
	{
		StartCoroutine(LoadObjcet(Hers, P_Holyheros, Herslist, AI_play));
	}
	
	/// <summary>
	/// Tries the read path first, then GetPath, then Resources. After a failed first request the
	/// second one's asset bundle is read, and Resources.Load is used only if that also fails.
	/// </summary>
	public IEnumerator LoadObjcet(HeroProperty Hers, HolyTeam P_Holyheros, List<HeroProperty> Herslist, bool AI_play = false)
	{
		UnityEngine.Object obj = null;
		// The first request uses the read path for the hero's card name.
		WWW www = new WWW(L_wwwLoad.WGetReadPath(Hers.cardName, Mes.LoadType.HERO_MODE));
		yield return www;
		if(!string.IsNullOrEmpty(www.error))
		{
			www = null;
			www = new WWW(L_wwwLoad.GetPath(Hers.cardName, Mes.LoadType.HERO_MODE));
			yield return www;
			// Exceptions from a missing or broken asset bundle are swallowed, leaving obj null so
			// the Resources fallback below runs.
			try{
				if (string.IsNullOrEmpty(www.error) && www.isDone && www.progress >= 1)
				{
					obj = www.assetBundle.mainAsset;
					www.assetBundle.Unload(false);
				}
			}catch
			{
			}
		}else{
			try{
				if (www.isDone && www.progress >= 1)
				{
					obj = www.assetBundle.mainAsset;
						
					// Unload(false) frees the bundle but keeps mainAsset loaded so it can be
					// instantiated.
					www.assetBundle.Unload(false);
				}
			}catch
			{
			}
		}
		if(obj == null)
		{
			obj = Resources.Load("Holy/" + Hers.cardName);
		}
		// SetinitHero runs in every case, falling back further if Resources has no prefab either,
		// so each started load adds one hero to the team.
		SetinitHero(obj, Hers, P_Holyheros, Herslist, AI_play);
		www = null;
		Resources.UnloadUnusedAssets();
	}
	
	private void initvsMode()
	{
		// Marks the right side as loaded without checking its heroteam.
		LoadRight = true;
	}

	/// <summary>
	/// Fills MonsterTeam with the stage's monster team ids (three per stage, one for HeroWar).
	/// Other war types leave it empty.
	/// </summary>
	private void initMon(uint id)
	{
        MonsterTeam.Clear();
        switch(wartype)
        {
            case Mes.WarType.Chapter:
                ConfigsData.FB_Section section = ConfigsData.Getcfg_section(id);
                MonsterTeam.Add(section.MonsterTeam[0]);
                MonsterTeam.Add(section.MonsterTeam[1]);
                MonsterTeam.Add(section.MonsterTeam[2]);
            break;
            case Mes.WarType.ChapterMode:
                ConfigsData.TxtChallengeFB challenge = ConfigsData.cfg_ChallengeFb[id];
                MonsterTeam.Add(challenge.monster[0]);
                MonsterTeam.Add(challenge.monster[1]);
                MonsterTeam.Add(challenge.monster[2]);
            break;
            case Mes.WarType.HeroWar:
                ConfigsData.TxtHerosRoad herotd = ConfigsData.cfg_herosRoad[id];
                MonsterTeam.Add(herotd.monsterId);
            break;
            case Mes.WarType.Wanted:  //挑战
                ConfigsData.FB_Section section0 = ConfigsData.Getcfg_section(id);
                MonsterTeam.Add(section0.MonsterTeam[0]);
                MonsterTeam.Add(section0.MonsterTeam[1]);
                MonsterTeam.Add(section0.MonsterTeam[2]);
                break;
				case Mes.WarType.Wilderness:
				ConfigsData.TxtExpeditionPosData tk = ConfigsData.cfg_expeditionPosData[id];
				MonsterTeam.Add(tk.mosterId[0]);
				MonsterTeam.Add(tk.mosterId[1]);
				MonsterTeam.Add(tk.mosterId[2]);
				break;
        }
        
        
	}
	
	/// <summary>
	/// Picks one random city-map entry for the city. Random.Range(int,int) excludes its upper
	/// bound, so with no matching entries sp1[0] throws.
	/// </summary>
	private uint FindCityID(uint id)
	{
		List<uint> sp1 = new List<uint>();
		foreach( ConfigsData.TxtCityMap m_CityMap in ConfigsData.cfg_CityMap.Values)
		{
			if (m_CityMap.CityID == id)
			{
				sp1.Add(m_CityMap.id);
			}
		}
		
		
		int kk = UnityEngine.Random.Range(0, sp1.Count);
		
		uint rr = sp1[kk];
		return rr;
	}
	
	public int Bout
	{
		get{ return m_bout;}
	}
	
	//回合数编辑
	public void OnBout()
	{
	
		if(!OnWinfail())
		{
			if (!Servercline.GetMainWarManager())
			{
				Servercline.InitMainWarManager(ID_war);
			}
			Servercline.OnNewBout();
		}
	}

	/// <summary>
	/// Loads the local rune set into mfuwen before the first deal; Onlong picks the player's runes
	/// or the test set.
	/// </summary>
	private void OnsetFuwen()
	{
		
		//上面压栈了两张，在符文队列里面显示两张
		if (Onlong)
		{
			mfuwen.OnsetFuwen(UIGlobal.runesData.Rune);
			
		}
		else
		{
			
			mfuwen.OnsetFuwen(TestGame._instance.Rune);
		}
	}
	
	/// <summary>
	/// Counts rune refill rounds down. At 0 it deals new runes (or tells the rune AIs to restart)
	/// and resets the counter to N_luenghuigeshu.
	/// </summary>
	public virtual void OnSetm_luenhuishu()
	{
		//本地VS
		if (M_Teamzhanghao == 1 || M_Teamzhanghao == 2)
		{
			// With both rune bars already full (m_Nfuwen runes each) the round isn't counted at
			// all.
			if (mainui.m_ObjectFuwenLeft.Count < mfuwen.m_Nfuwen || mainui.m_ObjectFuwenRight.Count < mfuwen.m_Nfuwen)
			{
				// Example with N_luenghuigeshu 3: counted rounds take the countdown 3 to 2 to 1 to
				// 0, and the third counted round deals runes and resets it to 3.
				mfuwen.m_luenhuishu--;
				if (mfuwen.m_luenhuishu > 0)
				{
					mainui.Setupdataui(mfuwen.m_luenhuishu);
				}
				else
				{
					mainui.Setupdataui(mfuwen.m_luenhuishu);
					_instance.UPdataFuwen = true;
					InitFuwen();	
					if (cruneEnemyAI != null)
					{
						cruneEnemyAI.Initwar();
					}
					mfuwen.m_luenhuishu = mfuwen.N_luenghuigeshu;
				}
			}
			else
			{
				return;
			}
		}
		else //AI版本
		{
			// In the AI version rounds are counted only while at least one rune AI exists, and at
			// 0 the AIs restart instead of runes being dealt.
			if ((cruneEnemyAI != null)|| (cruneonselfAI != null))
			{
				mfuwen.m_luenhuishu--;
				if (mfuwen.m_luenhuishu > 0)
				{
					mainui.Setupdataui(mfuwen.m_luenhuishu);
				}
				else
				{
					mainui.Setupdataui(mfuwen.m_luenhuishu);
					_instance.UPdataFuwen = true;
					if (cruneEnemyAI != null)
					{
						cruneEnemyAI.Initwar();
					}
					if (cruneonselfAI != null)
					{
						cruneonselfAI.Initwar();
					}
					mfuwen.m_luenhuishu = mfuwen.N_luenghuigeshu;
				}
			}
		}
	}
	
	//刚开始
	private void InitFuwen()
	{
		// Deals one rune to each side whose bar isn't full; when both need one, a single
		// GetRunePlayOne(0,false) call serves both.
		bool l_s = false;
		bool r_s = false;
		if (mainui.m_ObjectFuwenLeft.Count < mfuwen.m_Nfuwen)
		{
			l_s = true;
		}
		
		if (mainui.m_ObjectFuwenRight.Count < mfuwen.m_Nfuwen)
		{
			r_s = true;
		}
		
		if (l_s && r_s)
		{
			Mes.SRune s_rune = mfuwen.CALGRune.GetRunePlayOne(0, false);
			mainui.Getupdataui(s_rune.ID, s_rune.DIR);
			
			
		}else if (l_s)
		{
			Mes.SRune s_rune = mfuwen.CALGRune.GetRunePlayOne(1, true);
			mainui.Getupdataui(s_rune.ID, s_rune.DIR);
		}
		else if (r_s)
		{
			
			Mes.SRune s_rune = mfuwen.CALGRune.GetRunePlayOne(2, true);
			mainui.Getupdataui(s_rune.ID, s_rune.DIR);
		}
		else
		{
			return;
		}
		_instance.UPdataFuwen = true;
	}

    /// <summary>
    /// Starts liangjiFuwen for side n, which deals up to three runes over about 0.6 s.
    /// </summary>
    public void Onliangji(int n)
    {
		StartCoroutine(liangjiFuwen(n));
    }

    /// <summary>
    /// Deals one rune to side n (1 left, 2 right) when that side's bar has room; any other n deals
    /// nothing.
    /// </summary>
    public void Onliangji2(int n)
    {
        if (n == 1)
        {
            if (mainui.m_ObjectFuwenLeft.Count < mfuwen.m_Nfuwen)
            {
                Mes.SRune s_rune = mfuwen.CALGRune.GetRunePlayOne(1, true);
                mainui.Getupdataui(s_rune.ID, s_rune.DIR);
                _instance.UPdataFuwen = true;
            }

        }
        else if (n == 2)
        {
            if (mainui.m_ObjectFuwenRight.Count < mfuwen.m_Nfuwen)
            {
                Mes.SRune s_rune = mfuwen.CALGRune.GetRunePlayOne(2, true);
                mainui.Getupdataui(s_rune.ID, s_rune.DIR);
                _instance.UPdataFuwen = true;
            }
        }
    }



	//刚开始
	public virtual void Initfuwen()
	{
        Mes.SRune s_rune = mfuwen.CALGRune.GetRunePlayOne(1, true);
        mainui.Getupdataui(s_rune.ID, s_rune.DIR); 
        s_rune = mfuwen.CALGRune.GetRunePlayOne(2, true);
        mainui.Getupdataui(s_rune.ID, s_rune.DIR);
		_instance.UPdataFuwen = true;
	}
	//连击符文
	public IEnumerator liangjiFuwen(int n)
	{
		// Deals three runes 0.2 s apart, each only if that side's bar still has room.
		for (int i = 0;i<3;i++)
		{
			yield return new WaitForSeconds (0.2f);
			Onliangji2(n);
			_instance.UPdataFuwen = true;
		}
	}
	//符文第一次触发
	public void PlayAniming()
	{
		HolyTeamLeft.IsAnimPlay();
		HolyTeamRight.IsAnimPlay();
	}
	
	public void PlayAnimStop()
	{
		HolyTeamLeft.IsAnimStop();
		HolyTeamRight.IsAnimStop();
	}
	
	/// <summary>
	/// Returns the left team's live hero count.
	/// </summary>
	public int OnLiveHero()
	{
		return HolyTeamLeft.OnLiveHero();
	}

    //攻击力总和
	public void OnAllgongjiliL()
    {
        HolyTeamLeft.GetAllATK();
        AllgongjiliL = HolyTeamLeft.AllAtk;
        HolyTeamRight.GetAllATK();
        AllgongjiliR = HolyTeamRight.AllAtk;

    }
	
	/// <summary>
	/// Editor-only test buttons for functionaltest battles.
	/// </summary>
	private void OnGUI()
	{
		if (!Application.isEditor)
		{
			return;
		}
        if (wartype == Mes.WarType.functionaltest)
        {
            if (GUILayout.Button("打印"))
            {
            }
            if (GUILayout.Button("符文重新初始化"))
            {
                TestGame._instance.SetRunt();
            }
            if (GUILayout.Button("重置英雄数据"))
            {
                TestGame._instance.SetSystem();
            }
            // Rewinds the battle to a fresh Init. It destroys all heroes, rebuilds both sides from
            // TestGame data and clears Load, so OnInit spawns and sets up the teams again.
            if (GUILayout.Button("英雄重新初始化"))
            {

                Loading = true;
                Is_InitOK = false;
                has_Dialogue = false;
                LoadRight = false;
                LoadLeft = false;
                foreach (HolyHero hero in HolyTeamLeft.heroteam.Values)
                {
                    if (hero.gameObject != null)
                    {
                        Destroy(hero.gameObject);
                    }
                }

                foreach (HolyHero hero in HolyTeamRight.heroteam.Values)
                {
                    if (hero.gameObject != null)
                    {
                        Destroy(hero.gameObject);
                    }
                }



                HolyMonsterTeam.Clear();
                Holyheros.heroteam.Clear();

                TestGame._instance.SetHero();
                listHers = TestGame._instance.listHerL;
                UIGlobal.FightData onself = new UIGlobal.FightData();
                onself.hero = listHers;
                onself.rune = TestGame._instance.Rune;
                onself.Playername = "Test";
                onself.PlayerFighting = 0;
                onself.PlayerAvatar = 1;
                onself.PlayerID = 9998;
                onself.AI_play = false;
                GameData.War_manage_L.Clear();
                CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_L, onself);

                UIGlobal.FightData onselfR = new UIGlobal.FightData();
                onselfR.hero = TestGame._instance.listHerR;
                onselfR.rune = TestGame._instance.Rune;
                onselfR.Playername = "Test";
                onselfR.PlayerFighting = 0;
                onselfR.PlayerAvatar = 1;
                onselfR.PlayerID = 9998;
                onselfR.AI_play = false;
                GameData.War_manage_R.Clear();
                CData_CtreatHolyHero.Creat_add_FightData(GameData.War_manage_R, onselfR);

                Loading = false;
                // Load false lets OnInit's setup block run again, and LoadRun true lets it go on
                // to Takesplace.
                LocalData.instance.Load = false;
                LocalData.instance.LoadRun = true;

                warstate = Mes.WarState.Init;
            }
            if (GUILayout.Button("无限模式"))
            {
                // Sets every hero's current and maximum life to a very large value for testing.
                foreach (HolyHero hero in HolyTeamLeft.heroteam.Values)
                {
                    hero.Cur_lift = 99999999;
                    hero.Mam_lift = 99999999;
                }
                foreach (HolyHero hero in HolyTeamRight.heroteam.Values)
                {
                    hero.Cur_lift = 99999999;
                    hero.Mam_lift = 99999999;
                }
            }
            if (GUILayout.Button("特效"))
            {
                TestGame._instance.SetEFF();
            }
        }
	}
	
	/// <summary>
	/// Clears shared statics and the camera reference so the next scene starts fresh.
	/// </summary>
	private void OnDestroy()
	{
		LocalData.instance.OnCleat();
		SoundBase.CleatClip();
		LocalData.instance.GameCamera =null;
		_instance = null;
		Resources.UnloadUnusedAssets();
	}

    //对话
    public virtual ConfigsData.TxtDialogue GetDialogue()
    {
        // Hands out dialogue lines one at a time and returns null once the set is used up;
        // Ncfgdialogue is reset by InWarruning.
        if (Ncfgdialogue < cfgdialogue.Count)
        {
            return cfgdialogue[Ncfgdialogue++];
        }
        return null;
    }

    public virtual void InWarruning()
    {
        // Dia_QH 1 means dialogue before a fight, so the battle starts next; any other value means
        // dialogue after a result, which goes on to Haswar.
        if (Dia_QH == 1)
        {
            OnStartWar();
            Ncfgdialogue = 0;
            Dia_QH = 0;
        }
        else
        {
            warstate = Mes.WarState.Haswar;
            Ncfgdialogue = 0;
            Dia_QH = 0;
        }
    }

    /// <summary>
    /// Loads the battle music by war type from the names kept in LocalData; types without their own
    /// case use the default track.
    /// </summary>
    private void OnPlaySoundBG()
    {
		switch (wartype)
		{
		case Mes.WarType.Arena:
			Battle_bgm = Resources.Load("Audio/" + LocalData.instance.SoundWarArena, typeof( AudioClip)) as AudioClip;
			break;
		case Mes.WarType.Chapter:
			Battle_bgm = Resources.Load("Audio/" + LocalData.instance.SoundWarChapter, typeof( AudioClip)) as AudioClip;
			break;
		case Mes.WarType.functionaltest:
			Battle_bgm = Resources.Load("Audio/" + LocalData.instance.SoundWarContend, typeof( AudioClip)) as AudioClip;
			break;
		case Mes.WarType.Contend:
			Battle_bgm = Resources.Load("Audio/" + LocalData.instance.SoundWarContend, typeof( AudioClip)) as AudioClip;
			break;
		case Mes.WarType.Wanted:
			Battle_bgm = Resources.Load("Audio/" + LocalData.instance.SoundWarChapter, typeof( AudioClip)) as AudioClip;
			break;
		default:
			Battle_bgm = Resources.Load("Audio/bg_zhanduo", typeof( AudioClip)) as AudioClip;
			break;

		}
        SoundBase.SoleBGAudioClip(Battle_bgm);
    }

    /// <summary>
    /// Loads the win clip the first time and reuses it after that; OnPlaySoundFail does the same
    /// for the loss clip.
    /// </summary>
    private void OnPlaySoundWin()
    {
        if (Battle_Win == null)
        {
			Battle_Win = Resources.Load("Audio/" + LocalData.instance.SoundWin, typeof( AudioClip)) as AudioClip;
        }
        SoundBase.SoleOneBGAudioClip(Battle_Win);
    }

    private void OnPlaySoundFail()
    {
        if (Battle_Lose == null)
        {
			Battle_Lose = Resources.Load("Audio/" + LocalData.instance.SoundFail, typeof( AudioClip)) as AudioClip;
        }
        SoundBase.SoleOneBGAudioClip(Battle_Lose);
    }
    private void OnSoundBG()
    { 
    }

    //剧情开始OnStory
    public virtual void OnStory()
    {
        
    }

	public virtual void EndGameGuide()
	{

	}

	//FUWEN在游戏中作用
	private IEnumerator AddfewenEff(int L, int R)
	{
		
		// The first delay pushes the preload past the frame in which the team swap started it.
		yield return new WaitForSeconds(0.02f);       
		int m = 0;
		List<uint> Rune_name = new List<uint>();
		if (GameData.War_manage_L != null)
		{
			int NL3 = GameData.War_manage_L.Count;
			if (L < NL3)
			{
				// The left rune list is read without a null check, unlike the right one.
				int NL4 = GameData.War_manage_L[L].hero_manage.rune.Count;
				for (int i=0; i<NL4; i++)
				{
					Rune_name.Add(GameData.War_manage_L[L].hero_manage.rune[i].Id);
				}
			}
		}
		
		if (GameData.War_manage_R != null)
		{
			int NL1 = GameData.War_manage_R.Count;
			if (R < NL1)
			{
				if (GameData.War_manage_R[R].hero_manage.rune != null)
				{
					int NL2 = GameData.War_manage_R[R].hero_manage.rune.Count;
					for (int i=0; i<NL2; i++)
					{
						Rune_name.Add(GameData.War_manage_R[R].hero_manage.rune[i].Id);
					}
				}
			}
		}
		// The list is read from the end, so the right team's runes, added last, are preloaded
		// first.
		m = Rune_name.Count;
        for (int i = m - 1; i >= 0; i--)
        {
            yield return new WaitForSeconds(0.02f);
            uint rune_id;
            rune_id = Rune_name[i];
            ConfigsData.TxtRuneSkill rune_one = ConfigsData.Getcfg_runeSkill(rune_id);
            ConfigsData.TxtEff tex_eff = ConfigsData.Getcfg_TxtEff(rune_one.procedureEff);
            // Each effect is requested with a count of 1 through LocalData.
            LocalData.instance.AddHeroEff(tex_eff.name, 1);
			// Only nextid values above 1 continue the chain, so 0 and 1 both end it.
			while(tex_eff.nextid>1)
			{
				tex_eff = ConfigsData.Getcfg_TxtEff(tex_eff.nextid);
				Debuger.Log("txtEff"+tex_eff.name);
				LocalData.instance.AddHeroEff(tex_eff.name,1);
			}
			// A buff id of 0 means no buff, and a buff without an effect name is skipped.
			if(rune_one.buff1>0)
			{
				ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)rune_one.buff1);
				if(buff.buffeff!=null)
				{
					LocalData.instance.AddHeroEff(buff.buffeff, 1);
				}
			}
			if(rune_one.buff2>0)
			{
				ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)rune_one.buff2);
				if(buff.buffeff!=null)
				{
					LocalData.instance.AddHeroEff(buff.buffeff, 1);
				}
			}
			if(rune_one.buff3>0)
			{
				ConfigsData.HeroBuff buff = ConfigsData.Getcfg_herobuff((int)rune_one.buff3);
				if(buff.buffeff!=null)
				{
					LocalData.instance.AddHeroEff(buff.buffeff, 1);
				}
			}
            
        }
	}
	
	//添加我方英雄模型//添加对方英雄模型//添加对方怪物模型
	private IEnumerator AddHeromoxing()
	{
		
		List<HeroProperty> listHers = new List<HeroProperty>();
		listHers = CHeroData.GetFormatHeros();
		int m = listHers.Count;
		List<string> hero_name = new List<string>();
		for (int i=0; i<m; i++)
		{
			hero_name.Add(listHers[i].cardName);
		}
		if (GameData.War_manage_R != null)
		{
			int m2 = GameData.War_manage_R.Count;
			for (int tt2=0; tt2<m2; tt2++)
			{
				int m2_1 = GameData.War_manage_R[tt2].hero_manage.hero.Count;
				for (int i=0; i<m2_1; i++)
				{
					hero_name.Add(GameData.War_manage_R[tt2].hero_manage.hero[i].cardName);
				}
			}
		}
		// initMon clears and refills MonsterTeam, which the Awake team building also uses.
		initMon(Chapter_num);
		for (int t=0; t<MonsterTeam.Count; t++)
		{
			if (MonsterTeam[t] != 0)
			{	
				ConfigsData.MonsterTeam monsterteam = ConfigsData.Getcfg_monsterteam(MonsterTeam[t]);
				for (int i=0; i<6; i++)
				{
					Cell_MonRight[(uint)(i+1)] = monsterteam.team[i].id;
				}
				foreach(uint mon in Cell_MonRight.Keys)
				{
					if (Cell_MonRight[mon] > 0)
					{
						ConfigsData.Monster monster = ConfigsData.Getcfg_moster(Cell_MonRight[mon]);
						hero_name.Add(monster.card);
					}
				}
			}
		}
		
		m = hero_name.Count;
		for (int i=0; i<m; i++)
		{
			yield return new WaitForSeconds(0.01f);
			LocalData.instance.AddHeromoxing(hero_name[i],1);
		}
		Loading = false;
	}

    /// <summary>
    /// Ends the battle as a win at once, with the same once-only game-over call as the other win
    /// paths.
    /// </summary>
    public void OnJumpOver()
    {
        warstate = Mes.WarState.Win;
        if (!Is_GameOver)
        {
            mainui.OnShowGameOver(true);
            Is_GameOver = true;
            LocalData.instance.OnCleat();
        }
    }

    private void WarData()
    {
    }
	
	#region VS对战


	

	//收到输赢信息
	public void ResultGame(int Z_ID)
	{
		// Result packet: account 1 takes it as a loss and anyone else as a win.
		if (M_Teamzhanghao == 1)
		{
			warstate = Mes.WarState.Fail;
		}
		else
		{
			warstate = Mes.WarState.Win;
		}
	}
	//收到本回合的信息战斗
	public void Receivedata(Mes.WarALG data)
	{
		// Runs on the previous attacker before the account check, so it happens even when the
		// packet is then ignored.
		m_at_Holy.IsSkillAt = false;
		if (M_Teamzhanghao == 2) 
		{
			return;
		}
		waralg = data;
		ID_war = waralg.ID_war;
		// The round counter only moves forward, so old or repeated packets don't rewind it.
		if (m_bout < waralg.Rounds)
		{
			m_bout = waralg.Rounds;
			mainui.OnShowHuihe();
		}
		
		//设置攻方
		if (waralg.Team == 1)
		{
			m_at_Holy = HolyTeamLeft.heroteam[(uint)waralg.Pos_cell];
		}
		else
		{
			m_at_Holy =  HolyTeamRight.heroteam[(uint)waralg.Pos_cell];
		}
		
		// A War_type other than 1 or 2 keeps whatever useSkill the hero already had.
		if (waralg.War_type == 1)
		{
			m_at_Holy.useSkill = m_at_Holy.
				holyatpugong;
			m_at_Holy.IsSkillAt = false;
		}
		else if (waralg.War_type == 2)
		{
			m_at_Holy.useSkill = m_at_Holy.holyatskill;
			m_at_Holy.IsSkillAt = true;
			
			m_at_Holy.m_rungat = false;
		}
		// Both target lists are cleared so only this packet's targets are hit, in packet order.
		m_at_Holy.useSkill.Fury = waralg.Fury;
		m_at_Holy.useSkill.listhurt.Clear();
		m_at_Holy.useSkill.listhurtH.Clear();
        int N = waralg.warData.Count;
        //设置受攻方
        for (int i = 0; i < N; i++)
        {
            HolyHero heroone = null;
            HolyAtSkill.HurtHero hurtHero = new HolyAtSkill.HurtHero();
            if (waralg.warData[i].Team == 1)
            {
                // Positions are formatSlot keys; an unknown slot throws KeyNotFoundException.
                heroone = _instance.HolyTeamLeft.heroteam[(uint)waralg.warData[i].Pos_cell];
            }
            else
            {
                heroone = _instance.HolyTeamRight.heroteam[(uint)waralg.warData[i].Pos_cell];
            }
            hurtHero.Hero = heroone;
            hurtHero.hurt = waralg.warData[i].hurt;
            hurtHero.hurtrebound = waralg.warData[i].hurtrebound;
            hurtHero.hurttype = waralg.warData[i].hurttype;
            hurtHero.Fury = waralg.warData[i].Fury;
            hurtHero.Drains = waralg.warData[i].Drains;
            hurtHero.buffData.AddRange(waralg.warData[i].buffData);
            m_at_Holy.useSkill.listhurtH.Add(hurtHero);
            m_at_Holy.useSkill.listhurt.Add(heroone);

        }
        m_at_Holy.OnplayAttack();

		if (Servercline.GetInternet())
		{
			IS_wangchengR = false;
		}
    }
		
	
    /// <summary>
    /// 信息
    /// </summary>
    /// <param name="run"></param>
	public void GetSendFuwen(Mes.ClreRune run)
	{
		// Builds a FuwenSkill from a local rune packet (team 1 is left) with its damage and buff
		// lists, and hands it to the casting hero's rune cell with the sending account.
		FuwenSkill Fuwendata = new FuwenSkill();
		Fuwendata.runeId = (uint)run.ID;
		Fuwendata.ID_war = run.ID_war;
		for (int i =0; i<run.skill.Count; i++)
		{
			HolyHero heroone;
			FuwenSkill.Hurtlist hurt = new FuwenSkill.Hurtlist();
			if (run.skill[i].Team == 1)
			{
				heroone = HolyTeamLeft.heroteam[(uint)run.skill[i].pos_cell];
			}
			else
			{
				heroone = HolyTeamRight.heroteam[(uint)run.skill[i].pos_cell];
			}
			hurt.hero = heroone;
			hurt.hurt = run.skill[i].hurt;
			Fuwendata.listhurt.Add(hurt);
		}
		
		for (int i = 0; i < run.buffData.Count; i++)
		{
			HolyHero heroone;
			FuwenSkill.bufflist Buffone = new FuwenSkill.bufflist();
			if (run.buffData[i].Team == 1)
			{
				heroone = HolyTeamLeft.heroteam[(uint)run.buffData[i].pos_cell];
			}
			else
			{
				heroone = HolyTeamRight.heroteam[(uint)run.buffData[i].pos_cell];
			}
			ConfigsData.HeroBuff configBuff = ConfigsData.Getcfg_herobuff(run.buffData[i].ID);
			HolyBuff bufftwo = new HolyBuff(configBuff);
			bufftwo.buffdata = run.buffData[i].buffdata;
			// Buff_num packs two values: hundreds give the rounds and the rest the trigger count,
			// e.g. 305 gives 3 rounds and 5 triggers.
			bufftwo.bout = run.buffData[i].Buff_num / 100;
            bufftwo.i_chufacishu = run.buffData[i].Buff_num % 100;
            bufftwo.stru_data = run.buffData[i].stru_data;
			Buffone.hero = heroone;
			Buffone.buff = bufftwo;
			Fuwendata.Buffhurt1.Add(Buffone);
		}
		HolyHero fuwenhero;
		if (run.Team == 1)
		{
			 fuwenhero = HolyTeamLeft.heroteam[(uint)run.pos_cell];
		}
		else
		{
			 fuwenhero = HolyTeamRight.heroteam[(uint)run.pos_cell];
		}
		
		fuwenhero.m_fuwenCell.GetFuwen(Fuwendata,run.account);
	}
	
	//发送符文信息
	public void SetMianFuwen(int p_id, HolyHero hero)
	{
		// Sends a rune use on. Online only the two fighting accounts send; offline account 1 runs
		// it locally, starting the war manager if needed, and account 2 forwards it.
		if (Servercline.GetInternet())
		{
			Msg.FRuneData frunedata = new Msg.FRuneData();
			frunedata.Lplayer = GameData.PlayerLR;
			frunedata.Team = hero.TeamID;
			frunedata.PosCell = hero.m_pos_ID;
			frunedata.Id = p_id;
			if (M_Teamzhanghao == 1 || M_Teamzhanghao == 2)
			{
				mainui.SendRuneID(frunedata);
			}
		}
		else
		{
			//WEB服务器没开始要开始；否则不开始
			if(M_Teamzhanghao == 1)
			{
				if (!Servercline.GetMainWarManager())
				{
					Servercline.InitMainWarManager(0);
				}
				if(Servercline.GetMainWarManager())
				{
					Servercline.RuneRuning(p_id, hero, 1);
				}
			}
			else if (M_Teamzhanghao == 2)
			{
				Msg.FRuneData frunedata = new Msg.FRuneData();
				frunedata.Team = hero.TeamID;
				frunedata.PosCell = hero.m_pos_ID;
				frunedata.Id = p_id;
				mainui.SendRuneID(frunedata);
			}
		}
	}
	#endregion
	
	#region 对战
	//收到服务器对战
	public void ReceiveServerWaralg(Msg.WarALG warALG, Msg.WarEndData enddata)
	{
		if (M_Teamzhanghao == 1)
		{
			return;
		}
		for (int i = 0; i < enddata.Hero.Count; i++)
		{
			HolyHero heroone;
			if (enddata.Hero[i].Team == 2)
			{
				heroone = HolyTeamLeft.heroteam[(uint)enddata.Hero[i].Poscell];
			}
			else
			{
				heroone = HolyTeamRight.heroteam[(uint)enddata.Hero[i].Poscell];
			}
			// A hero with negative life that the server reports alive is revived, reactivated and
			// set standing, and any final-blow slow motion is undone.
			if(enddata.Hero[i].Hp > 0 && heroone.Cur_lift <0) {
				heroone.Cur_lift = enddata.Hero[i].Hp;
				heroone.gameObject.SetActive(true);		
				heroone.herostate = Mes.HolyHeroState.stand;
                Therelapse();
			}
			// The server's life and fury override the local values for every listed hero, revived
			// or not.
			heroone.Cur_lift = enddata.Hero[i].Hp;
			heroone.m_fury = enddata.Hero[i].Fufur;
		}
		ID_war = warALG.IdWar;
		if (m_bout < warALG.Rounds)
		{
            // When this client is itself the server it keeps its own round count and only
            // refreshes the display.
            if (Servercline.GetInternet() && Servercline.IS_Server)
            {
 
            }
            else
            {
                m_bout = warALG.Rounds;
            }
			mainui.OnShowHuihe();
		}
		
		//设置攻方
		if (warALG.Team == 2)
		{
			m_at_Holy = HolyTeamLeft.heroteam[(uint)warALG.PosCell];
		}
		else
		{
			m_at_Holy =  HolyTeamRight.heroteam[(uint)warALG.PosCell];
		}
		
		m_at_Holy.IsSkillAt = false;
		// The attacker's buff manager handles expiring buffs and its top-attack state before the
		// attack is chosen.
		m_at_Holy.c_buffmanager.OnUsedelete();
		m_at_Holy.c_buffmanager.OnSetTopAttack();
		if (warALG.WarType == 1)
		{
			m_at_Holy.useSkill = m_at_Holy.holyatpugong;
			m_at_Holy.IsSkillAt = false;
		}
		else if (warALG.WarType == 2)
		{
			m_at_Holy.useSkill = m_at_Holy.holyatskill;
			m_at_Holy.IsSkillAt = true;
			m_at_Holy.m_rungat = false;
		}
		m_at_Holy.useSkill.Fury = warALG.Fury;
		m_at_Holy.useSkill.listhurt.Clear();
		m_at_Holy.useSkill.listhurtH.Clear();
		int N = warALG.Wardata.Count;
		//设置受攻方
		for (int i = 0; i < N; i++)
		{
			HolyHero heroone = null;
			HolyAtSkill.HurtHero hurtHero = new HolyAtSkill.HurtHero();
			if (warALG.Wardata[i].Team == 2)
			{
				heroone = _instance.HolyTeamLeft.heroteam[(uint)warALG.Wardata[i].PosCell];
			}
			else
			{
				heroone = _instance.HolyTeamRight.heroteam[(uint)warALG.Wardata[i].PosCell];
			}
			hurtHero.Hero = heroone;
			hurtHero.hurt = warALG.Wardata[i].Hurt;
			hurtHero.hurtrebound = warALG.Wardata[i].Hurtrebound;
			hurtHero.hurttype = warALG.Wardata[i].Hurttype;
			hurtHero.Fury = warALG.Wardata[i].Fury;
			hurtHero.Drains = warALG.Wardata[i].Drains;
			List<Mes.BuffData> Databuff = new List<Mes.BuffData>();
			if (warALG.Wardata[i].Buffdata != null)
			{
				for (int iii = 0; iii < warALG.Wardata[i].Buffdata.Count; iii++)
				{
					Mes.BuffData BD = new Mes.BuffData();
					BD.Buff_num = warALG.Wardata[i].Buffdata[iii].BuffNum;
					BD.ID = warALG.Wardata[i].Buffdata[iii].Id;
					BD.Team = warALG.Wardata[i].Buffdata[iii].Team;
					BD.buffdata = warALG.Wardata[i].Buffdata[iii].Buffdata;
					BD.pos_cell = warALG.Wardata[i].Buffdata[iii].PosCell;
					Databuff.Add(BD);
				}
			}
			hurtHero.buffData.AddRange(Databuff);
			m_at_Holy.useSkill.listhurtH.Add(hurtHero);
			m_at_Holy.useSkill.listhurt.Add(heroone);
		}
	
		m_at_Holy.OnplayAttack();
	}
	
	
	//服务器对战
	public void ReceiveServerInternetWaralg(Msg.WarALG warALG, Msg.WarEndData enddata)
	{
		for (int i = 0; i < enddata.Hero.Count; i++)
		{
            // A bad slot in one entry is swallowed, so the other life updates still apply.
            try
            {
                HolyHero heroone;

                if (warALG.FlowId == 1)
                {
                    if (enddata.Hero[i].Team == GameData.PlayerLR)
                    {
                        heroone = HolyTeamLeft.heroteam[(uint)enddata.Hero[i].Poscell];
                    }
                    else
                    {
                        heroone = HolyTeamRight.heroteam[(uint)enddata.Hero[i].Poscell];
                    }
                }
                else
                {
                    if (enddata.Hero[i].Team == GameData.PlayerLR)
                    {
                        heroone = HolyTeamRight.heroteam[(uint)enddata.Hero[i].Poscell];
                    }
                    else
                    {
                        heroone = HolyTeamLeft.heroteam[(uint)enddata.Hero[i].Poscell];
                    }
                }

                if (enddata.Hero[i].Hp > 0 && heroone.Cur_lift < 0)
                {
                    heroone.Cur_lift = enddata.Hero[i].Hp;
                    heroone.gameObject.SetActive(true);
                    heroone.herostate = Mes.HolyHeroState.stand;
                    Therelapse();
                }
                heroone.Cur_lift = enddata.Hero[i].Hp;
                heroone.m_fury = enddata.Hero[i].Fufur;
            }
            catch
            {

            }
		}
		ID_war = warALG.IdWar;
		if (m_bout < warALG.Rounds)
		{
			m_bout = warALG.Rounds;
            if (Servercline.GetInternet() && Servercline.IS_Server)
            {

            }
            else
            {
                m_bout = warALG.Rounds;
            }
			mainui.OnShowHuihe();
		}

        // The attacker is found with the same FlowId and PlayerLR mapping as the life updates
        // above.
        if (warALG.FlowId == 1)
        {
            if (warALG.Team == GameData.PlayerLR)
            {
                m_at_Holy = HolyTeamLeft.heroteam[(uint)warALG.PosCell];
            }
            else
            {
                m_at_Holy = HolyTeamRight.heroteam[(uint)warALG.PosCell];
            }
        }
        else
        {
            if (warALG.Team == GameData.PlayerLR)
            {
                m_at_Holy = HolyTeamRight.heroteam[(uint)warALG.PosCell];
            }
            else
            {
                m_at_Holy = HolyTeamLeft.heroteam[(uint)warALG.PosCell];
            }
        }
		
		m_at_Holy.IsSkillAt = false;
		m_at_Holy.c_buffmanager.OnUsedelete();
		m_at_Holy.c_buffmanager.OnSetTopAttack();
		if (warALG.WarType == 1)
		{
			m_at_Holy.useSkill = m_at_Holy.holyatpugong;
			m_at_Holy.IsSkillAt = false;
		}
		else if (warALG.WarType == 2)
		{
			m_at_Holy.useSkill = m_at_Holy.holyatskill;
			m_at_Holy.IsSkillAt = true;
			m_at_Holy.m_rungat = false;
		}
		m_at_Holy.useSkill.Fury = warALG.Fury;
		m_at_Holy.useSkill.listhurt.Clear();
		m_at_Holy.useSkill.listhurtH.Clear();
		int N = warALG.Wardata.Count;
		//设置受攻方
		for (int i = 0; i < N; i++)
		{
			HolyHero heroone = null;
			HolyAtSkill.HurtHero hurtHero = new HolyAtSkill.HurtHero();
            if (warALG.FlowId == 1)
            {
                if (warALG.Wardata[i].Team == GameData.PlayerLR)
                {
                    heroone = _instance.HolyTeamLeft.heroteam[(uint)warALG.Wardata[i].PosCell];
                }
                else
                {
                    heroone = _instance.HolyTeamRight.heroteam[(uint)warALG.Wardata[i].PosCell];
                }
            }
            else
            {
                if (warALG.Wardata[i].Team == GameData.PlayerLR)
                {
                    heroone = _instance.HolyTeamRight.heroteam[(uint)warALG.Wardata[i].PosCell];
                }
                else
                {
                    heroone = _instance.HolyTeamLeft.heroteam[(uint)warALG.Wardata[i].PosCell];
                }
            }
			hurtHero.Hero = heroone;
			hurtHero.hurt = warALG.Wardata[i].Hurt;
			hurtHero.hurtrebound = warALG.Wardata[i].Hurtrebound;
			hurtHero.hurttype = warALG.Wardata[i].Hurttype;
			hurtHero.Fury = warALG.Wardata[i].Fury;
			hurtHero.Drains = warALG.Wardata[i].Drains;
			List<Mes.BuffData> Databuff = new List<Mes.BuffData>();

			if (warALG.Wardata[i].Buffdata != null)
			{
				for (int iii = 0; iii < warALG.Wardata[i].Buffdata.Count; iii++)
				{
					Mes.BuffData BD = new Mes.BuffData();
					BD.Buff_num = warALG.Wardata[i].Buffdata[iii].BuffNum;
					BD.ID = warALG.Wardata[i].Buffdata[iii].Id;
					BD.Team = warALG.Wardata[i].Buffdata[iii].Team;
					BD.buffdata = warALG.Wardata[i].Buffdata[iii].Buffdata;
					BD.pos_cell = warALG.Wardata[i].Buffdata[iii].PosCell;
					Databuff.Add(BD);
				}
			}
			hurtHero.buffData.AddRange(Databuff);

			m_at_Holy.useSkill.listhurtH.Add(hurtHero);
			m_at_Holy.useSkill.listhurt.Add(heroone);
		}
		
		m_at_Holy.OnplayAttack();
	}
	
	
	//收到服务器符文
	public void ReceiveServerRune(Msg.ClreRune run)
	{
		if (M_Teamzhanghao == 1)
		{
			return;
		}
		FuwenSkill Fuwendata = new FuwenSkill();
		Fuwendata.runeId = (uint)run.Id;
		Fuwendata.ID_war = run.IdWar;
		for (int i =0; i<run.Skill.Count; i++)
		{
			HolyHero heroone;
			FuwenSkill.Hurtlist hurt = new FuwenSkill.Hurtlist();
			if (run.Skill[i].Team == 2)
			{
				Debuger.Log(run.Skill[i].PosCell);
				heroone = HolyTeamLeft.heroteam[(uint)run.Skill[i].PosCell];
			}
			else
			{
				heroone = HolyTeamRight.heroteam[(uint)run.Skill[i].PosCell];
			}
			hurt.hero = heroone;
			hurt.hurt = run.Skill[i].Hurt;
			Fuwendata.listhurt.Add(hurt);
		}
		
		for (int i = 0; i < run.Buffdata.Count; i++)
		{
			HolyHero heroone;
			FuwenSkill.bufflist Buffone = new FuwenSkill.bufflist();
			if (run.Buffdata[i].Team == 2)
			{
				heroone = HolyTeamLeft.heroteam[(uint)run.Buffdata[i].PosCell];
			}
			else
			{
				heroone = HolyTeamRight.heroteam[(uint)run.Buffdata[i].PosCell];
			}
			ConfigsData.HeroBuff configBuff = ConfigsData.Getcfg_herobuff(run.Buffdata[i].Id);
			HolyBuff bufftwo = new HolyBuff(configBuff);
			bufftwo.buffdata = run.Buffdata[i].Buffdata;
			// BuffNum is split as in GetSendFuwen: 305 gives 3 rounds and 5 triggers.
			bufftwo.bout = run.Buffdata[i].BuffNum / 100;
			bufftwo.i_chufacishu = run.Buffdata[i].BuffNum % 100;
			Buffone.hero = heroone;
			Buffone.buff = bufftwo;
			Fuwendata.Buffhurt1.Add(Buffone);
		}
		HolyHero fuwenhero;
		if (run.Team == 2)
		{
			fuwenhero = HolyTeamLeft.heroteam[(uint)run.PosCell];
		}
		else
		{
			fuwenhero = HolyTeamRight.heroteam[(uint)run.PosCell];
		}
		
		fuwenhero.m_fuwenCell.GetFuwen(Fuwendata, run.Account);
	}
	
	//收到服务器信息
	public void ReceiveServerInternetRune(Msg.ClreRune run)
	{
		FuwenSkill Fuwendata = new FuwenSkill();
		Fuwendata.runeId = (uint)run.Id;
		Fuwendata.ID_war = run.IdWar;
		for (int i = 0; i<run.Skill.Count; i++)
		{
			HolyHero heroone;
			FuwenSkill.Hurtlist hurt = new FuwenSkill.Hurtlist();
			if (run.Serverlr == 1)
			{
                if (run.Skill[i].Team == GameData.PlayerLR)
				{
					Debuger.Log(run.Skill[i].PosCell);
					heroone = HolyTeamLeft.heroteam[(uint)run.Skill[i].PosCell];
				}
				else
				{
					heroone = HolyTeamRight.heroteam[(uint)run.Skill[i].PosCell];
				}
			}
			else
			{
                if (run.Skill[i].Team == GameData.PlayerLR)
				{
					heroone = HolyTeamRight.heroteam[(uint)run.Skill[i].PosCell];
				}
				else
				{
					heroone = HolyTeamLeft.heroteam[(uint)run.Skill[i].PosCell];
				}
			}
			hurt.hero = heroone;
			hurt.hurt = run.Skill[i].Hurt;
			Fuwendata.listhurt.Add(hurt);
		}
		
		for (int i = 0; i < run.Buffdata.Count; i++)
		{
			HolyHero heroone;
			FuwenSkill.bufflist Buffone = new FuwenSkill.bufflist();
			if (run.Serverlr == 1)
			{
                if (run.Buffdata[i].Team == GameData.PlayerLR)
				{
					heroone = HolyTeamLeft.heroteam[(uint)run.Buffdata[i].PosCell];
				}
				else
				{
					heroone = HolyTeamRight.heroteam[(uint)run.Buffdata[i].PosCell];
				}
			}
			else
			{
                if (run.Buffdata[i].Team == GameData.PlayerLR)
				{
					heroone = HolyTeamRight.heroteam[(uint)run.Buffdata[i].PosCell];
				}
				else
				{
					heroone = HolyTeamLeft.heroteam[(uint)run.Buffdata[i].PosCell];
				}
			}
			ConfigsData.HeroBuff configBuff = ConfigsData.Getcfg_herobuff(run.Buffdata[i].Id);
			HolyBuff bufftwo = new HolyBuff(configBuff);
			bufftwo.buffdata = run.Buffdata[i].Buffdata;
			bufftwo.bout = run.Buffdata[i].BuffNum / 100;
			bufftwo.i_chufacishu = run.Buffdata[i].BuffNum % 100;
            bufftwo.stru_data = run.Buffdata[i].StruData;
			Buffone.hero = heroone;
			Buffone.buff = bufftwo;
			Fuwendata.Buffhurt1.Add(Buffone);
		}
		HolyHero fuwenhero;

		if (run.Serverlr == 1)
		{
			if (run.Team == GameData.PlayerLR)
			{
				fuwenhero = HolyTeamLeft.heroteam[(uint)run.PosCell];
			}
			else
			{
				fuwenhero = HolyTeamRight.heroteam[(uint)run.PosCell];
			}
		}
		else
		{
			if (run.Team == GameData.PlayerLR)
			{
				fuwenhero = HolyTeamRight.heroteam[(uint)run.PosCell];
			}
			else
			{
				fuwenhero = HolyTeamLeft.heroteam[(uint)run.PosCell];
			}
		}

		fuwenhero.m_fuwenCell.GetFuwen(Fuwendata, run.Account);
	}
	
	//收到服务器符文
	public void ReceiveServerFrune(Msg.FRuneData frunedata,int AI = 2)
	{
		if (M_Teamzhanghao == 2)
		{
			return;
		}
		HolyHero heroone;
		if (frunedata.Team == 2)
		{
			heroone = HolyTeamLeft.heroteam[(uint)frunedata.PosCell];
		}
		else
		{
			heroone = HolyTeamRight.heroteam[(uint)frunedata.PosCell];
		}
		//WEB服务器没开始要开始；否则不开始
		if (!Servercline.GetMainWarManager())
		{
			//储存暂时数据使用，强制性开始线程
			Servercline.InitMainWarManager(0);
		}
		if(Servercline.GetMainWarManager())
		{
			Servercline.RuneRuning(frunedata.Id, heroone, AI);
		}
	}
	//收到服务器符文
	public void ReceiveServerInternetFrune(Msg.FRuneData frunedata)
	{
		if (M_Teamzhanghao == 2)
		{
			return;
		}
		HolyHero heroone;
		if (frunedata.Team == 2)
		{
			heroone = HolyTeamLeft.heroteam[(uint)frunedata.PosCell];
		}
		else
		{
			heroone = HolyTeamRight.heroteam[(uint)frunedata.PosCell];
		}
		//WEB服务器没开始要开始；否则不开始
		if (!Servercline.GetMainWarManager())
		{
			//储存暂时数据使用，强制性开始线程
			Servercline.InitMainWarManager(0);
		}
		if(Servercline.GetMainWarManager())
		{
			Servercline.RuneRuning(frunedata.Id, heroone, 2);
		}
	}
	
	//收到服务器确认游戏结束
	public void ReceiveServerEndEnddata(Msg.WarEndData warEndData)
	{
		if (M_Teamzhanghao == 2)
		{
			if (warEndData.Finish == 1)
			{
				warstate = Mes.WarState.Win;
                HolyTeamRight.OncleatBuff();
                HolyTeamLeft.OncleatBuff();
				if (!Is_GameOver)
                {
                    LocalData.instance.OnCleat();
					mainui.OnShowGameOver(true);
					Is_GameOver = true;
                }
			}
			else if (warEndData.Finish == 2)
			{
				warstate = Mes.WarState.Fail;
                HolyTeamRight.OncleatBuff();
                HolyTeamLeft.OncleatBuff();
				if (!Is_GameOver)
				{
					mainui.OnShowGameOver(false);
					Is_GameOver =true;
                    LocalData.instance.OnCleat();
				}
			}
			else if (warEndData.Finish == 3)
			{
                HolyTeamRight.OncleatBuff();
                HolyTeamLeft.OncleatBuff();
				HolyTeamRight.SetDead();
                if (IS_Thefinalblow)
                {
                    Therelapse();
                }
				warstate = Mes.WarState.Haswar;
				OnDingWinfail();
				
			}
			else if (warEndData.Finish == 4)
			{
                HolyTeamRight.OncleatBuff();
                HolyTeamLeft.OncleatBuff();
				HolyTeamLeft.SetDead();
                if (IS_Thefinalblow)
                {
                    Therelapse();
                }
				warstate = Mes.WarState.Haswar;
				OnDingWinfail();
			}
			return;
		}
		
		if (warEndData.Team == 2)
		{
			IS_wangchengR = true;
			diaoxiao = false;
		}
		
	}
	//战斗胜负场信息
	public void ReplaceTeamL(int nub)
	{
        HolyTeamRight.OncleatBuff();
        HolyTeamLeft.OncleatBuff();
		GameData.Cur_War_L = nub;
		warstate = Mes.WarState.Haswar;
		
		OnDingWinfail();
		FXServer = 1;
		mainui.SetOKAnim();
	}
	
	/// <summary>
	/// Network order to move the right side to team nub, handled like ReplaceTeamL with FXServer 2
	/// and OnVSWaringR.
	/// </summary>
	public void ReplaceTeamR(int nub)
	{
        HolyTeamRight.OncleatBuff();
        HolyTeamLeft.OncleatBuff();
		GameData.Cur_War_R = nub;
		warstate = Mes.WarState.Haswar;
		OnDingWinfail();
		FXServer = 2;
		mainui.SetOKAnim();
	}
	

	
	//真正替换
	public void ReplaceHeroTeamL()
	{
		mainui.OnshowLPlayersdata(GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.PlayerAvatar,
			GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.Playername,
		    (int)GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.PlayerFighting, GameData.Cur_War_L - 1);

		HolyTeamRight.InitAt();
		HolyTeamLeft.InitAt();
		//进度条公式会把部分UI参数关闭，需要打开
		
		OnAllgongjiliL();
		
		//战斗开始
		m_bout = 1;
		mainui.OnShowHuihe();
		HolyTeamLeft.OnStand();
		HolyTeamRight.OnStand();
		Onreset();
		warstate = Mes.WarState.Takesplace;
		
		wait_time = 0;
		G_WaitTime= G_WaitTimeOne;

        // The local player controls the fight only when their slot matches the current left team;
        // otherwise they are an outsider (3) and rune input is hidden.
        if(Player_ID == GameData.Cur_War_L)
        {
            M_Teamzhanghao = GameData.PlayerLR;
            UIShowFuwen = false;
        }
        else
        {
            M_Teamzhanghao = 3;
            UIShowFuwen = true;
        }

        Has_time = 0;
	}
	
	/// <summary>
	/// Right-side counterpart of ReplaceHeroTeamL, showing the new right team's player data.
	/// </summary>
	public void ReplaceHeroTeamR()
	{
		mainui.OnshowRPlayersdata(GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.PlayerAvatar,
		                          GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.Playername,
		                          (int)GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.PlayerFighting,GameData.Cur_War_R - 1);
		
		HolyTeamRight.InitAt();
		HolyTeamLeft.InitAt();
		//进度条公式会把部分UI参数关闭，需要打开
		
		OnAllgongjiliL();
		
		//战斗开始
		m_bout = 1;
		mainui.OnShowHuihe();
		HolyTeamLeft.OnStand();
		HolyTeamRight.OnStand();
		Onreset();
		warstate = Mes.WarState.Takesplace;
		
		wait_time = 0;
		G_WaitTime= G_WaitTimeOne;

        if (Player_ID == GameData.Cur_War_L)
        {
            M_Teamzhanghao = GameData.PlayerLR;
            UIShowFuwen = false;
        }
        else
        {
            M_Teamzhanghao = 3;
            UIShowFuwen = true;
        }
        Has_time = 0;
	}
	
	//战斗胜负场信息
	public void ReplaceTeamLR()
	{
        // Both sides move to their next team together; the counts rise here, not in
        // ReplaceHeroTeamLR.
        HolyTeamRight.OncleatBuff();
        HolyTeamLeft.OncleatBuff();
		OnDingWinfail();
		GameData.Cur_War_L++;
		GameData.Cur_War_R++;
		warstate = Mes.WarState.Haswar;
		FXServer = 3;
		mainui.SetOKAnim();
	}
	
	//真正替换
	public void ReplaceHeroTeamLR()
	{
        HolyTeamRight.OncleatBuff();
        HolyTeamLeft.OncleatBuff();
		mainui.OnshowLPlayersdata(GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.PlayerAvatar,
		                          GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.Playername,
		                          (int)GameData.War_manage_L[GameData.Cur_War_L - 1].hero_manage.PlayerFighting, GameData.Cur_War_L - 1);
		mainui.OnshowRPlayersdata(GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.PlayerAvatar,
		                          GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.Playername,
		                          (int)GameData.War_manage_R[GameData.Cur_War_R - 1].hero_manage.PlayerFighting,GameData.Cur_War_R - 1);
		
		HolyTeamRight.InitAt();
		HolyTeamLeft.InitAt();
		//进度条公式会把部分UI参数关闭，需要打开
		
		OnAllgongjiliL();
		
		//战斗开始
		m_bout = 1;
		mainui.OnShowHuihe();
		HolyTeamLeft.OnStand();
		HolyTeamRight.OnStand();
		Onreset();
		warstate = Mes.WarState.Takesplace;
		
		wait_time = 0;
		G_WaitTime = G_WaitTimeOne;
        if (Player_ID == GameData.Cur_War_L)
        {
            M_Teamzhanghao = GameData.PlayerLR;
            UIShowFuwen = false;
        }
        else
        {
            M_Teamzhanghao = 3;
            UIShowFuwen = true;
        }

        Has_time = 0;
	}
	
	// 符文全体
	public void GetFuwenallLeft(uint id)
	{
		HolyTeamLeft.GetFuwenall(id);
	}
	
	public void GetFuwenallRight(uint id)
	{
		HolyTeamRight.GetFuwenall(id);
	}

    /// <summary>
    /// Wraps a player id and text into a VSData and passes it to the UI.
    /// </summary>
    public void SetVSDialogueData(uint id, string Dialog)
    {
        Mes.VSData DData = new Mes.VSData();
        DData.Play_ID = id;
        DData.Str_data = Dialog;
        mainui.SetVSDialogueData(DData);
    }
	#endregion


    /// <summary>
    /// Boss settings. ID indexes cfg_bossData, Init_HP becomes the boss's Cur_lift (cast to int),
    /// and BossHolyHero points at the spawned boss.
    /// </summary>
    public class InitbossData
    {
        public uint ID;
        public long Init_HP;
        public uint bossdamage;
        public HolyHero BossHolyHero;
    }
}
