/*
 * Runs the arena screen. Entering it requests arena data from the server. The ID_ArenaData reply
 * in AnsNetWork rebuilds the top-rank rows, the opponent list with the player's own row scrolled
 * into view, and the PvP win and count labels. Rows from both lists share go_rank_list, so Clear
 * can destroy them all before each rebuild and on exit. A challenge reply takes the enemy team
 * either from server hero data or from an NPC team generated from the slot, stores it in
 * UIGlobal.enemyData and loads the battle. A once-a-second timer shows the time until the next
 * challenge recovers, and the join button sends join or cancel requests for the PvP queue.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
using System.IO;
using DALDANOR.BQ;

public class UIArena : UIBase 
{
    #region Data
    /// <summary>
    /// Seconds for one challenge to recover. SetTime counts down from the last recovery time plus
    /// this value, and also uses it as the seconds-per-hour divisor when formatting.
    /// </summary>
    const int recoverTime = 3600;
    public GameObject go_rank = null;
    public UIGrid rankGrid = null;
    public UIPanel rankPanel = null;

    public GameObject go_arena = null;
    public UIGrid arenaGrid = null;
    public UIPanel arenaPanel = null;

    public UIButton bt_shop = null;
    public UIButton bt_challengeMsg = null;    
    public UIButton bt_introduce = null;    

    public UIButton bt_close_introduce = null;
    public UIButton bt_close_challengeMsg = null;
    public UIToggle tg_arena = null;

    public UILabel lb_rank = null;
    public UILabel lb_fight = null;
    public UILabel lb_challengeNum = null;
    public UILabel lb_time = null;

    public UIButton bt_buy = null;

    public UIGrid challengeMsgGrid = null;
    public GameObject go_challengeMsg = null;
    public GameObject ui_challengeMsg = null;
    public UIButton bt_moreRank = null;
    public GameObject ui_moreRank = null;

    public UIArenaMoreRank moreRank = null;
    /// <summary>
    /// Holds the rows made by both InitRank and InitArena, so one Clear call destroys both lists.
    /// </summary>
    List<GameObject> go_rank_list = new List<GameObject>();
    /// <summary>
    /// The player's own entry from the last arena list. It keeps its previous value when the player
    /// is not in that list.
    /// </summary>
    Arena self = new Arena();
    ArenaData arenaData = new ArenaData();
    public List<UIArenaMsg> arenaMsgs = new List<UIArenaMsg>();
    /// <summary>
    /// Challenge record rows, created by OnChallengeMsg and destroyed by OnClose_ChallengeMsg.
    /// </summary>
    List<GameObject> msgList = new List<GameObject>();

    public static UIArena instance = null;    
    //pvp数据
    public UIButton bt_join = null;
    public UILabel lb_join = null;
    public UILabel lb_pvpWin = null;
    public UILabel lb_pvpNum = null;
    public UIToggle tg_pvp = null;
    public UIToggle tg_rank = null;
    public GameObject go_pvpState = null;
    /// <summary>
    /// True while the player is not queued, so the next button press joins. OnJoin flips it after
    /// each request, and ExitPvp and OnExit reset it to true after cancelling.
    /// </summary>
    bool isJoin = true;

    public UIArenaAiInfo aiInfo = null;
    public UIArenaIntroduce introduceMsg = null;
    #endregion

    #region Init
    void Awake()
    {
        // Exposes the screen statically; OnDestroy sets this back to null.
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        // The handler is removed again in OnDestroy, so replies stop reaching a destroyed screen.
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        EventDelegate.Add(bt_challengeMsg.onClick, OnChallengeMsg);
        EventDelegate.Add(bt_close_challengeMsg.onClick, OnClose_ChallengeMsg);
        EventDelegate.Add(bt_close_introduce.onClick, OnClose_Introduce);
        EventDelegate.Add(bt_introduce.onClick, OnIntroduce);
        EventDelegate.Add(bt_shop.onClick, OnShop);
        EventDelegate.Add(bt_moreRank.onClick, OnMoreRank);
        EventDelegate.Add(bt_join.onClick, OnJoin);
        // Any change of the arena toggle, in either direction, cancels the PvP queue if the player
        // has joined.
        EventDelegate.Add(tg_arena.onChange, ExitPvp);
        EventDelegate.Add(bt_buy.onClick, OnBuy);
    }

    public override void OnEnter()
    {
        // Only sends the request. The screen is filled later, when the ID_ArenaData reply reaches
        // AnsNetWork.
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ArenaData);
    }
    public override void OnExit() 
    {
        // If the player is still queued on leaving, a cancel request is sent first. Then the rows
        // are destroyed and the countdown timer is stopped.
        if (!isJoin)
        {
            CancelPvp();
            isJoin = true;
        }
        Clear();
        CancelInvoke("SetTime");
    } 

    void ExitPvp()
    {
        if (!isJoin)
        {
            CancelPvp();
            isJoin = true;
        }
    }

    void OnBuy()
    {
        UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.ARENA_CHALLENGE);
    }



    void InitRank(List<Arena> rankArena)
    {
        // Resets the scroll view to the top before new rows are added.
        rankPanel.transform.localPosition = Vector3.zero;
        rankPanel.clipOffset = Vector2.zero;
        for (int i = 0; i < rankArena.Count;i++ )
        {
            GameObject go_rankMsg = NGUITools.AddChild(rankGrid.gameObject, go_rank);
            UIArenaRankMsg msg = go_rankMsg.GetComponent<UIArenaRankMsg>();
            msg.Init(rankArena[i]);
            go_rank_list.Add(go_rankMsg);
            // Stops after index 1, so this panel shows at most two entries whatever the list size.
            // UIArenaMoreRank shows the full Ten list.
            if (i == 1)
                break;
        }
        rankGrid.repositionNow = true;
        
    }
    void InitArena(List<Arena> arena)
    {
        // Only the component references are dropped here. The row GameObjects are destroyed by
        // Clear through go_rank_list.
        arenaMsgs.Clear();
        int num = 0;
        for(int i = 0;i<arena.Count;i++)
        {
            if (arena[i].PlayerId == UIGlobal.playerdata.PlayerId)
            {
                self = arena[i];
                // A 1-based position, used below to scroll to the player's own row.
                num = i+1;
            }
            GameObject go_aMsg = NGUITools.AddChild(arenaGrid.gameObject, go_arena);
            UIArenaMsg msg = go_aMsg.GetComponent<UIArenaMsg>();
            msg.Init(arena[i]);
            arenaMsgs.Add(msg);
            go_rank_list.Add(go_aMsg);
        }
        // Positions 1 to 3, and 0 when the player is absent, all leave the view at the top.
        if (num <= 3)
            num = 3;
        // Scrolls so the player's row sits third from the top. At position 7 the panel moves up 4
        // cell heights, and the clip offset moves the opposite way so the visible area follows.
        arenaPanel.transform.localPosition = new Vector3(0, arenaGrid.cellHeight*(num-3), 0);
        arenaPanel.clipOffset = new Vector2(0, -arenaGrid.cellHeight * (num - 3));
        arenaGrid.repositionNow = true;
        lb_rank.text = self.Slot.ToString();
        lb_fight.text = UIMethod.LoadUIText(50018)+" "+self.Fight;
        // Shows the remaining challenge count over the buyArenaTime value of the player's VIP
        // level.
        lb_challengeNum.text = UIMethod.LoadUIText(50001) + " " + UIGlobal.playerdata.ArenaChallenge + "/" + ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyArenaTime;
        UpdateTime();
    }
    public void UpdateTime()
    {
        // Cancelling first keeps repeated calls from stacking several once-a-second timers.
        CancelInvoke("SetTime");
        InvokeRepeating("SetTime", 0, 1f);
    }
    void SetTime()
    {
        // The countdown appears only while the challenge count is below the VIP cap. At the cap
        // the label is blanked.
        if (UIGlobal.playerdata.ArenaChallenge<ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyArenaTime)
        {
            // Seconds left until the next recovery. For example, ArenaTime 1000 with the clock at
            // 2500 gives 1000 + 3600 - 2500 = 2100.
            int time = (int)UIGlobal.playerdata.ArenaTime + recoverTime - (int)UITimer.second;
            if (time > 0)
            {
                // Formats as hours:minutes:seconds. 2100 becomes 2100/3600 = 0, 2100%3600/60 = 35
                // and 2100%60 = 0, shown as 00:35:00.
                lb_time.text = (time / recoverTime).ToString("00") + ":" + (time % recoverTime / 60).ToString("00") + ":" + (time % recoverTime % 60).ToString("00");
            }
            else
            {
                lb_time.text = string.Empty;
            }
        }
        else
        {
            lb_time.text = string.Empty;
        }
    }

    /// <summary>
    /// Returns the first entry whose PlayerId matches the player, or null if none does.
    /// </summary>
    Arena GetRank(List<Arena> arenas)
    {
        foreach(Arena ar in arenas)
        {
            if (ar.PlayerId == UIGlobal.playerdata.PlayerId)
                return ar;
        }
        return null ;
    }

    void InitPVP()
    {
        lb_pvpWin.text = UIGlobal.playerdata.PvpWin.ToString();
        lb_pvpNum.text = UIGlobal.playerdata.PvpNum.ToString();

    }
    
    /// <summary>
    /// Destroys every row in go_rank_list and empties it, so a rebuild starts from an empty grid.
    /// </summary>
    void Clear()
    {
        foreach (GameObject go in go_rank_list)
        {
            GameObject.Destroy(go);
        }
        go_rank_list.Clear();
    }
    #endregion

    #region Events
    /// <summary>
    /// Each click adds one row per record in self.Record, which comes from the last arena data. The
    /// rows stay until OnClose_ChallengeMsg destroys them.
    /// </summary>
    void OnChallengeMsg()
    {
        ui_challengeMsg.SetActive(true);
        Debuger.Log(self.Record.Count);
        foreach (ArenaRecord record in self.Record)
        {
            GameObject go_record = NGUITools.AddChild(challengeMsgGrid.gameObject, go_challengeMsg);
            go_record.GetComponent<UIChallengeMsg>().Init(record);
            msgList.Add(go_record);
        }
        challengeMsgGrid.repositionNow = true;
    }
    void OnClose_ChallengeMsg()
    {
        
        foreach (GameObject msg in msgList)
        {
            GameObject.Destroy(msg);
        }
        msgList.Clear();
    }
    void OnClose_Introduce()
    {
        introduceMsg.OnClear();
    }
    void EnemyInfo()
    {
    }
    void OnShop()
    {
        // Starts the shop opening as a coroutine with a 0.02 second argument.
        StartCoroutine(UIQuickEnter.EnterShop(UIShop.ShopType.ARENA, 0.02f));
    }    
    void OnMoreRank()
    {
        ui_moreRank.SetActive(true);
        // Init is a coroutine, so it has to be started rather than called. It fills the rows after
        // its own delay.
        StartCoroutine(moreRank.Init());
    }    
    
    void OnJoin()
    {
        if (isJoin)
        {
            JoinPvp();
        }
        else
        {
            CancelPvp();
        }
        // Flips the state after the request, so the next press does the opposite action.
        isJoin = !isJoin;
    }

    void JoinPvp()
    {
        lb_join.text = "取消参与";
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_JoinArenaPk);
        // The state object stays visible for as long as the player is queued. CancelPvp hides it
        // again.
        go_pvpState.SetActive(true);
    }

    void CancelPvp()
    {
        lb_join.text = "参与乱斗";
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CancelArenaPk);
        go_pvpState.SetActive(false);
    }
    #endregion

    #region AboutNetWork
    void AnsNetWork(int id, Stream body)
    {
        switch((MsgId)id)
        {
            // The data is stored globally even when the screen is closed, because UIArenaMoreRank
            // reads UIGlobal.arenaData.
            case MsgId.ID_ArenaData:
                Debuger.Log("ArenaData");
                ArenaData data = new ArenaData();
                ArenaData.Deserialize(body, data);
                arenaData = data;
                UIGlobal.arenaData = data;
                // The screen is rebuilt only when it is open. Clear runs first so that repeated
                // replies do not add duplicate rows.
                if (UIGlobal.openUI.Contains(UIGlobal.UI.ARENA))
                {
                    Clear();
                    InitRank(arenaData.Ten);
                    InitArena(arenaData.Arena);
                    InitPVP();
                }
                break;
            case MsgId.ID_ChallengeArena:
                Debuger.Log("ChallengeArena");
                ChallengeArena challengeAr = new ChallengeArena();
                ChallengeArena.Deserialize(body, challengeAr);
                // Result 0 uses the opponent's heroes sent by the server. Result 1 generates an
                // NPC team from the slot. Result 2 does nothing, and result 3 shows a tip.
                if (challengeAr.Result == 0)//可以挑战
                {
                    // Clearing first leaves exactly one enemy entry for the battle.
                    UIGlobal.enemyData.Clear();
                    UIGlobal.FightData aFightData = new UIGlobal.FightData();
                    aFightData.Playername = challengeAr.Data.Info.Name;
                    aFightData.PlayerAvatar = challengeAr.Data.Info.Head;
                    aFightData.PlayerFighting = challengeAr.Data.Info.Score;
                    aFightData.hero = CHeroData.GetFormatHeros(challengeAr.Data.Hero, challengeAr.Data.Team);
                    aFightData.rune = challengeAr.Data.Rune;
                    UIGlobal.enemyData.Add(aFightData);
                    UIGlobal.warType = Mes.WarType.Arena;
                    // Records the arena screen with UIBackMainScene before the main game loads.
                    UIBackMainScene.RecUI(UIBackMainScene.BackUI.ARENA);
                    UIQuickEnter.LoadMainGame();
                }
                else if (challengeAr.Result == 1)//挑战虚空人
                {
                    UIGlobal.enemyData.Clear();
                    UIGlobal.FightData aFightData = new UIGlobal.FightData();
                    aFightData.Playername = challengeAr.Data.Info.Name;
                    aFightData.PlayerAvatar = challengeAr.Data.Info.Head;
                    aFightData.PlayerFighting = challengeAr.Data.Info.Score;
                    // The NPC's heroes and runes are generated locally from the challenged slot,
                    // not read from challengeAr.Data.
                    aFightData.hero = get_npc_hp_list(challengeAr.Slot);
                    aFightData.rune = get_npc_rune(challengeAr.Slot);
                    UIGlobal.enemyData.Add(aFightData);
                    UIGlobal.warType = Mes.WarType.Arena;
                    UIBackMainScene.RecUI(UIBackMainScene.BackUI.ARENA);
                    UIQuickEnter.LoadMainGame();
                }
                else if (challengeAr.Result ==2)//默认战斗失败
                {
                }
                else if(challengeAr.Result == 3)
                {
                    UIBoxManager.instance.CommonTips(UIMethod.LoadUIText(50019));
                }
                break;
            
        }
    }
    #endregion

    #region arenaIntroduce
    void OnIntroduce()
    {
        // The introduction shows the rank and rewards for the player's own entry from the last
        // arena list.
        introduceMsg.Init(self);
    }
    #endregion

    /// <summary>
    /// Rebuilds the challenge count label in the same format InitArena uses, so other code can
    /// refresh it after the count changes.
    /// </summary>
    public void UpdateArenaChallengeNum()
    {
        lb_challengeNum.text = UIMethod.LoadUIText(50001) + " " + UIGlobal.playerdata.ArenaChallenge + "/" + ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv].buyArenaTime;
    }

    /// <summary>
    /// Drops all references once OnDestroy has unregistered the screen and its packet handler.
    /// </summary>
    void SetNull()
    {
        go_rank = null;
        rankGrid = null;
        rankPanel = null;

        go_arena = null;
        arenaGrid = null;
        arenaPanel = null;

        bt_shop = null;
        bt_challengeMsg = null;
        bt_introduce = null;

        bt_close_introduce = null;
        bt_close_challengeMsg = null;
        tg_arena = null;

        lb_rank = null;
        lb_fight = null;
        lb_challengeNum = null;
        lb_time = null;
        bt_buy = null;

        challengeMsgGrid = null;
        go_challengeMsg = null;
        ui_challengeMsg = null;
        bt_moreRank = null;
        ui_moreRank = null;
        
        moreRank= null ;
        go_rank_list=null;
        msgList=null ;
        introduceMsg = null;

        bt_join = null;
        lb_join = null;
        lb_pvpWin = null;
        lb_pvpNum = null;
        tg_pvp = null;
        tg_rank = null;
        go_pvpState = null;

        arenaMsgs = null;
        aiInfo = null;
    }
    void OnDestroy()
    {
        // Checks each manager for null first, so teardown does not fail if a manager is already
        // gone.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        instance = null;
        SetNull();
    }

    #region npc
    /// <summary>
    /// Builds a random NPC team whose level and size depend on the slot. Slots 2 to 10 give 5
    /// heroes at level 48, 11 to 100 give 5 at level 35, and 101 to 500 give 5 at level 20. Any
    /// other slot, including 0, 1 and anything above 500, gives 4 heroes at level 10.
    /// </summary>
    List<HeroProperty> get_npc_hp_list(uint slot)
    {
        List<HeroProperty> lst = new List<HeroProperty>();
        uint[] heros;

        uint lv = 0;
        uint cnt = 0;
        if (slot > 1 && slot <= 10)
        {
            lv = 48;
            cnt = 5;
            heros = new uint[] { 200407, 200507, 200707, 201107, 201207, 201607, 201907, 202007, 202107, 202307, 202407, 202707, 203007, 203307, 203607, 203707, 204007, 204107, 204307, 204407, 204507, 200907, 201407, 201507 };
        }
        else if (slot > 10 && slot <= 100)
        {
            lv = 35;
            cnt = 5;
            heros = new uint[] { 200405, 200505, 200705, 201105, 201205, 201605, 201905, 202005, 202105, 202305, 202405, 202705, 203005, 203305, 203605, 203705, 204005, 204105, 204305, 204405, 204505, 200905, 201405, 201505 };
        }
        else if (slot > 100 && slot <= 500)
        {
            lv = 20;
            cnt = 5;
            heros = new uint[] { 200403, 200503, 200703, 201103, 201203, 201603, 201903, 202003, 202103, 202303, 202403, 202703, 203003, 203303, 203603, 203703, 204003, 204103, 204303, 204403, 204503, 200903, 201403, 201503 };
        }
        else
        {
            lv = 10;
            cnt = 4;
            heros = new uint[] { 200401, 200501, 200701, 201101, 201201, 201601, 201901, 202001, 202101, 202301, 202401, 202701, 203001, 203301, 203601, 203701, 204001, 204101, 204301, 204401, 204501, 200901, 201401, 201501 };
        }

        // Picks a value from 1 to cnt inclusive, so exactly one hero in the team is marked as
        // leader.
        int leaderIdx = Random.Range(1, (int)cnt + 1);

        List<uint> heroIdds = new List<uint>();
        List<uint> heroFormatIdx = new List<uint>();
        for (uint slot_tmp = 1; slot_tmp <= cnt; ++slot_tmp)
        {
            uint leader = 0;
            if (leaderIdx == slot_tmp)
            {
                leader = 1;
            }

            // Each hero id and formation slot is drawn so that it differs from those already
            // chosen for this team.
            uint heroId = get_rand_hero_id(heroIdds,heros);
            uint format_slot = get_rand_format_slot(heroFormatIdx);
            heroIdds.Add(heroId);
            heroFormatIdx.Add(format_slot);

            // Heroes are looked up by id, so each id in the chosen array needs an entry in
            // cfg_hero.
            ConfigsData.Hero cfg_hero = ConfigsData.cfg_hero[heroId];
            HeroProperty hp = new HeroProperty();
            Msg.Hero info = new Msg.Hero();
            info.ActorId = heroId;
            info.Cid = heroId;
            info.Exp = 0;
            info.Fight = 1;
            info.Quality = cfg_hero.quality;
            info.PlayerId = 0;
            info.Lv = lv;
            info.Sid = 0;
            info.FightCapability = 10000;

            // Growing stats are base plus per-level gain times level. For example, a base of 20
            // with a gain of 2 at level 48 gives 20 + 2*48 = 116. The other stats are copied
            // unchanged.
            hp.str = cfg_hero.str + cfg_hero.addStr * info.Lv;
            hp.dex = cfg_hero.dex + cfg_hero.addDex * info.Lv;
            hp.inte = cfg_hero.inte + cfg_hero.addInt * info.Lv;
            hp.attack = cfg_hero.attack + cfg_hero.addAttack * info.Lv;
            hp.blo = cfg_hero.blo;
            hp.con = cfg_hero.con + cfg_hero.addCon * info.Lv;
            hp.cri = cfg_hero.cri;
            hp.criadd = cfg_hero.criadd;
            hp.hit = cfg_hero.hit;
            hp.magdef = cfg_hero.magdef + cfg_hero.addMagdef * info.Lv;
            hp.pen = cfg_hero.pen;
            hp.phydef = cfg_hero.phydef + cfg_hero.addPhydef * info.Lv;
            hp.rat = cfg_hero.rat;
            hp.res = cfg_hero.res;
            hp.hero = info;
            hp.leader = leader;
            hp.formatSlot = format_slot;
            hp.AttackType = 0;
            hp.stype = 0;//SkillType 
            hp.slot = slot_tmp;
            hp.desc = string.Empty;
            hp.iconName = cfg_hero.icon;
            hp.id_Skill = cfg_hero.id_Skill;
            hp.id_Pugong = cfg_hero.id_Pugong;
            hp.shouji_soundname = cfg_hero.shouji_soundname;
            hp.sound_Dead = cfg_hero.sound_Dead;
            hp.name = cfg_hero.name;
            hp.cardName = cfg_hero.card;
            hp.color = cfg_hero.color;
            hp.needLeader = 0;
            hp.skillDesc = string.Empty;
            hp.GiftID = cfg_hero.Gift;
            hp.camp = 0;
            hp.sex = 0;
            lst.Add(hp);
        }
        return lst;
    }

    /// <summary>
    /// Draws an index from 0 to 23, so heros must hold at least 24 ids. If the pick is already in
    /// list, it draws again recursively, which only ends while list has fewer distinct ids than the
    /// array.
    /// </summary>
    uint get_rand_hero_id(List<uint> list, uint[] heros)
    {
        int slot = Random.Range(0, 24);
        uint heroId = heros[slot];
        foreach(uint tmp in list)
        {
            if (tmp == heroId)
            {
                heroId = get_rand_hero_id(list, heros);
            }
        }
        return heroId;
    }

    /// <summary>
    /// Draws a formation slot from 1 to 5 and retries on duplicates. Teams have at most 5 heroes,
    /// so a free slot always remains.
    /// </summary>
    uint get_rand_format_slot(List<uint> slots)
    {        
        uint slot = (uint)Random.Range(1, 6);
        foreach(uint tmp in slots)
        {
            if (tmp == slot)
            {
                slot = get_rand_format_slot(slots);
            }
        }
        return slot;
    }

    /// <summary>
    /// Slot 0 or 1 gets an empty rune list. Any higher slot gets the six listed rune ids in slots 1
    /// to 6.
    /// </summary>
    List<Msg.Rune> get_npc_rune(uint slot)
    {
        List<Msg.Rune> runes = new List<Rune>();
        if (slot > 1)
        {
            //10020;10030;10040;10100;10110;10130
            uint[] runepos = { 10020, 10030, 10040, 10100, 10110, 10130};
            for (uint i = 1; i <= 6; ++i)
            {
                Rune rune = new Rune();
                rune.Id = runepos[i-1];
                rune.Slot = i;
                runes.Add(rune);
            }
        }
        return runes;
    }
    #endregion
}
