/*
 * Drives the screen shown before a fight. One of the Init methods records the fight type, the
 * reward ids and the enemy team ids, taken from config or from the passed object, and then calls
 * Init to set the enemy buttons and the reward panel layout. OnEnter reads that state to fill the
 * exp and gold labels and the reward icons, choose the extra buttons and draw the selected enemy
 * team, so an Init method must run before it. The challenge button sends the start request that
 * matches the fight type. OnExit clears the ids, the team list, the reward objects and the enemy
 * slots for the next use.
 */
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFightReady : UIBase
{
    /// <summary>
    /// The widgets for one enemy position; the parallel list enemys is indexed the same way as a
    /// monster team's entries.
    /// </summary>
    [Serializable]
    public class EnemySlot
    {
        public int slot;
        public UISprite color;
        public UISprite icon;
        public GameObject unknow;
        public GameObject leader;
        /// <summary>
        /// Shows the slot as unknown: the frame for colour 1, no icon and no leader mark. OnExit
        /// uses it, and SetEnemyTeam uses it for the fight types that have no team to show.
        /// </summary>
        public void Empty()
        {
            color.spriteName = UIMethod.SetHeroColorIcon((uint)1);
            icon.spriteName = string.Empty;
            leader.SetActive(false);
            unknow.SetActive(true);
        }
    }

    /// <summary>
    /// Selects the config source, the reward rules, the visible buttons and the network request
    /// used for a fight.
    /// </summary>
    public enum FightType
    {
        CITY,
        DUNGEON,
        CHALLENGE,
        ARENA,
        HEROSARMS,
        EXPEDITION,
    }
    public FightType fightType;

    public List<EnemySlot> enemys = new List<EnemySlot>();

    public UIButton bt_challenge;

    public UIButton bt_mop_up;
    
    public UISprite sp_mop_up;

    public UILabel lb_exp;

    public UILabel lb_money;

    public UILabel lb_reward;

    public GameObject go_FixReward;

    public Section curSection;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null once the screen is gone.
    /// </summary>
    public static UIFightReady instance;

    public GameObject go_ready;

    public GameObject go_section;

    public GameObject ui_mop_up;

    public GameObject go_item;

    public UIGrid itemGrid;

    public UITeamFormat myFormat;

    public List<UIButton> bt_enemys;

    public List<UIToggle> tg_enemys;

    /// <summary>
    /// Index into monsterTeam and bt_enemys of the enemy team on show; OnExit sets it back to 0.
    /// </summary>
    private int curEnemyNum;

    /// <summary>
    /// One monster team id per team button; an entry of 0 means there is no team at that position.
    /// </summary>
    private List<uint> monsterTeam = new List<uint>();

    /// <summary>
    /// Reward item objects created by SetReward; they are destroyed before each rebuild and on
    /// exit.
    /// </summary>
    private List<GameObject> go_itemList = new List<GameObject>();

    public UIPanel pa_items;

    public GameObject go_vsIcon;

    public UIButton bt_rune;

    /// <summary>
    /// Id of the random or drop reward; when it is 0, SetReward creates no item icons.
    /// </summary>
    private uint mRewardId;

    /// <summary>
    /// Id of the fixed reward, whose entries with item ids 1006 and 1001 fill lb_exp and lb_money.
    /// </summary>
    private uint mFixRewardId;

    private City mCity;

    /// <summary>
    /// Challenge id saved by InitChallengeValue and sent when the challenge starts.
    /// </summary>
    private uint fb_id;

    private Arena mArena;

    void Awake()
    {
        // Registers under the static instance first, so other code can reach the screen as soon as
        // it wakes.
        instance = this;
        UIManager.instance.RegisterUI(this);
        // Base setup runs from Awake so the screen is registered and set up before OnEnter can be
        // called; the override of Start below only wires the buttons.
        base.Start();
    }

    protected override void Start()
    {
        EventDelegate.Add(bt_challenge.onClick, OnChallenge);
        EventDelegate.Add(bt_mop_up.onClick, OnMop_UP);
        EventDelegate.Add(bt_rune.onClick, OnRune);
        // Every team button shares one handler, which finds the pressed button through
        // UIButton.current.
        foreach (UIButton item in bt_enemys)
        {
            EventDelegate.Add(item.onClick, OnChangeMonsterTeam);
        }
    }

    /// <summary>
    /// SetReward, UpdateLabel and SetEnemyTeam all branch on fightType, so they show the fight
    /// prepared by the last Init method.
    /// </summary>
    public override void OnEnter()
    {
        SetReward();
        UpdateLabel();
        SetEnemyTeam();

        // Sets up the player's own formation shown next to the enemies.
        myFormat.Init();
    }

    public override void OnExit()
    {
        // Resets the selection to the first enemy team, matching curEnemyNum being set back to 0
        // below.
        tg_enemys[0].value = true;
        // Clears the reward ids so one fight's rewards cannot carry into the next; InitCityValue
        // also sets them to 0 itself.
        mRewardId = 0;
        mFixRewardId = 0;
        // Assigns a new list instead of clearing, because the dungeon, challenge and expedition
        // paths store the config's own list here and Clear would empty the config data.
        monsterTeam = new List<uint>();
        mCity = null;
        foreach (GameObject item in go_itemList)
        {
            Destroy(item);
        }
        go_itemList.Clear();
        foreach (EnemySlot item in enemys)
        {
            item.Empty();
        }
        curEnemyNum = 0;
    }

    /// <summary>
    /// A city fight has no rewards and no team list; monsterTeam is left empty by OnExit, so
    /// SetEnemyButton only disables buttons 1 and up.
    /// </summary>
    public void InitCityValue(City city)
    {
        fightType = FightType.CITY;
        mCity = city;
        mRewardId = 0;
        mFixRewardId = 0;
        Init();
    }

    /// <summary>
    /// Saves the section both here and in UIGlobal.curSection, and reads its rewards and team list
    /// from cfg_FB_Section by SectionId.
    /// </summary>
    public void InitDungeonValue(Section section)
    {
        fightType = FightType.DUNGEON;
        curSection = section;
        UIGlobal.curSection = section;
        ConfigsData.FB_Section fb_section = ConfigsData.cfg_FB_Section[section.SectionId];
        mRewardId = fb_section.ranReward;
        mFixRewardId = fb_section.fixRewards;
        monsterTeam = fb_section.MonsterTeam;
        Init();
    }

    /// <summary>
    /// For a challenge, the config's reward field is the fixed reward and dropItem is the random
    /// one.
    /// </summary>
    public void InitChallengeValue(uint FB_id)
    {
        fightType = FightType.CHALLENGE;
        ConfigsData.TxtChallengeFB cfg = ConfigsData.cfg_ChallengeFb[FB_id];
        fb_id = FB_id;
        mFixRewardId = cfg.reward;
        mRewardId = cfg.dropItem;
        monsterTeam = cfg.monster;
        Init();
    }

    /// <summary>
    /// Arena has no team list, so SetEnemyTeam shows every slot as unknown; with a fixed reward id
    /// of 0, SetReward only builds icons from mRewardId.
    /// </summary>
    public void InitArenaValue(Arena arena)
    {
        fightType = FightType.ARENA;
        mArena = arena;
        mRewardId = 50001;//ARENAMONEYID
        mFixRewardId = 0;
        Init();
    }

    /// <summary>
    /// Reads the config for the current floor of UIGlobal.herosRoad, which gives a single monster
    /// team.
    /// </summary>
    public void InitHeroArmsValue(int group)
    {
        fightType = FightType.HEROSARMS;
        ConfigsData.TxtHerosRoad cfg = ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CurFloor];
        mRewardId = cfg.dropReward;
        mFixRewardId = cfg.fixReward;
        // Adds to the existing list rather than replacing it; OnExit swaps in a new list, so this
        // relies on OnExit having run since the last fight setup.
        monsterTeam.Add(cfg.monsterId);
        Init();
    }
    /// <summary>
    /// Reward ids and the team list come from the expedition point config for pointId.
    /// </summary>
    public void InitExpedition(uint pointId)
    {
        fightType = FightType.EXPEDITION;
        var cfg = ConfigsData.cfg_expeditionPosData[pointId];
        mRewardId = cfg.rewardsId;
        mFixRewardId = cfg.fixRewardsId;
        monsterTeam = cfg.mosterId;
        Init();
    }

    /// <summary>
    /// Shared last step of every Init method. It sets which team buttons respond, the reward
    /// heading and panel layout, and the exit button.
    /// </summary>
    private void Init()
    {
        SetEnemyButton();
        // Challenge and arena show no fixed reward, so the item panel is widened and moved left to
        // take its place.
        if (fightType == FightType.CHALLENGE || fightType == FightType.ARENA)
        {
            lb_reward.text = UIMethod.LoadUIText(52018);
            go_FixReward.SetActive(false);
            // NGUI clip regions hold the centre in x and y and the size in z and w. Here, centre
            // -114.7 and width 500 span about -364.7 to 135.3; the other layout's centre -232.2
            // and width 272.9 span about -368.7 to -95.8, so both share a left edge and this one
            // reaches right over the hidden fixed reward.
            Vector4 pc = new Vector4();
            pc.x = -114.7f;
            pc.y = -168.5f;
            pc.z = 500f;
            pc.w = 102.1f;
            pa_items.baseClipRegion = pc;
        }
        else
        {
            lb_reward.text = UIMethod.LoadUIText(52019);
            go_FixReward.SetActive(true);
            Vector4 pc = new Vector4();
            pc.x = -232.2f;
            pc.y = -168.5f;
            pc.z = 272.9f;
            pc.w = 102.1f;
            pa_items.baseClipRegion = pc;
        }

        if (fightType == FightType.EXPEDITION)
        {
            // Only an expedition hides the exit button, so that screen cannot be closed with it.
            bt_exit.gameObject.SetActive(false);
        }
        else
        {
            bt_exit.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 设置奖励物品显示
    /// </summary>
    private void SetReward()
    {
        // Starts empty, so a city fight, which has no case body, ends with no reward list.
        List<ConfigsData.TxtReward> ranReward = new List<ConfigsData.TxtReward>();
        // The labels are written only when the fixed reward holds item 1006 or 1001; otherwise
        // they keep their earlier text.
        switch (fightType)
        {
            case FightType.DUNGEON:
                List<ConfigsData.TxtReward> fixReward = UIMethod.GetReward(mFixRewardId, UIMethod.RewardType.OTHER);
                foreach (ConfigsData.TxtReward item in fixReward)
                {
                    if (item.itemId == 1006)//出售到经验
                    {
                        lb_exp.text = item.num.ToString();
                    }
                    if (item.itemId == 1001)//出售到金币
                    {
                        lb_money.text = item.num.ToString();
                    }
                }
                ranReward = UIMethod.GetReward(mRewardId, UIMethod.RewardType.OTHER);
                break;
            case FightType.CHALLENGE:
                List<ConfigsData.TxtReward> fixReward1 = UIMethod.GetReward(mFixRewardId, 1, UIMethod.RewardType.CHALLENG);
                foreach (ConfigsData.TxtReward item in fixReward1)
                {
                    if (item.itemId == 1006)//出售到经验
                    {
                        lb_exp.text = item.num.ToString();
                    }
                    if (item.itemId == 1001)//出售到金币
                    {
                        Debuger.Log(item.num);
                        lb_money.text = item.num.ToString();
                    }
                }

                List<ConfigsData.TxtReward> ranReward1 = UIMethod.GetReward(mRewardId, 1, UIMethod.RewardType.CHALLENG);
                ranReward.Clear();
                List<uint> strRR = new List<uint>();
                // Keeps the first reward for each item id. For example, ids 2001, 2005 and 2001
                // give 2001 and 2005.
                foreach (ConfigsData.TxtReward d in ranReward1)
                {
                    if (!strRR.Contains(d.itemId))
                    {
                        strRR.Add(d.itemId);
                        ranReward.Add(d);
                    }
                }
                break;
            case FightType.CITY:
                break;
            case FightType.ARENA:
                List<ConfigsData.TxtReward> ranRewardAR = UIMethod.GetReward(mRewardId, UIMethod.RewardType.OTHER);
                ranReward.Clear();
                List<uint> strRRAR = new List<uint>();
                // The same first-occurrence filter as the challenge case, applied to the arena
                // reward list.
                foreach (ConfigsData.TxtReward d in ranRewardAR)
                {
                    if (!strRRAR.Contains(d.itemId))
                    {
                        strRRAR.Add(d.itemId);
                        ranReward.Add(d);
                    }
                }
                break;
            case FightType.HEROSARMS:
                List<ConfigsData.TxtReward> fixRewardH = UIMethod.GetReward(mFixRewardId, UIMethod.RewardType.HEROSROAD);
                foreach (ConfigsData.TxtReward item in fixRewardH)
                {
                    if (item.itemId == 1006)//出售到经验
                    {
                        lb_exp.text = item.num.ToString();
                    }
                    if (item.itemId == 1001)//出售到金币
                    {
                        lb_money.text = item.num.ToString();
                    }
                }
                ranReward = UIMethod.GetReward(mRewardId, UIMethod.RewardType.HEROSROAD);
                break;
            case FightType.EXPEDITION:
                List<ConfigsData.TxtReward> fixRewardE = UIMethod.GetReward(mFixRewardId, UIMethod.RewardType.OTHER);
                foreach (ConfigsData.TxtReward item in fixRewardE)
                {
                    if (item.itemId == 1006)//出售到经验
                    {
                        lb_exp.text = item.num.ToString();
                    }
                    if (item.itemId == 1001)//出售到金币
                    {
                        lb_money.text = item.num.ToString();
                    }
                }
                ranReward = UIMethod.GetReward(mRewardId, UIMethod.RewardType.OTHER);
                break;
        }
        // A zero random reward id (city, or an arena set up elsewhere) returns before the old item
        // objects are destroyed, so cleanup then relies on OnExit.
        if (mRewardId == 0)
        {
            return;
        }

        List<uint> strR = new List<uint>();

        foreach (GameObject item in go_itemList)
        {
            Destroy(item);
        }
        go_itemList.Clear();
        // strR is never filled, so duplicate item ids are not filtered here; only the challenge
        // and arena cases remove duplicates while building ranReward.
        foreach (ConfigsData.TxtReward ran in ranReward)
        {
            if (!strR.Contains(ran.itemId))
            {
                // Clones the go_item prefab under the grid; the prefab must carry a
                // UIDungeonRewardItem, which is filled from the reward's item id.
                GameObject obj = NGUITools.AddChild(itemGrid.gameObject, go_item);
                UIDungeonRewardItem item = obj.GetComponent<UIDungeonRewardItem>();
                item.itemId = ran.itemId;

                item.Init();

                go_itemList.Add(obj);
            }
            // Asks the NGUI grid to lay out its children again on its next update, so the new
            // icons line up.
            itemGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Only a dungeon shows the sweep button and only a challenge shows the rune button; every
    /// other type hides both.
    /// </summary>
    public void UpdateLabel()
    {
        switch (fightType)
        {
            case FightType.DUNGEON:
                bt_mop_up.gameObject.SetActive(true);
                bt_rune.gameObject.SetActive(false);
                // Sweeping a dungeon is allowed only from the level opened for GOLD_DUNGEON; below
                // that the button is shown greyed and does not respond.
                if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[(uint)OpenLvType.GOLD_DUNGEON].lv)
                {
                    bt_mop_up.enabled = false;
                    sp_mop_up.spriteName = "ui_an_hui";
                }
                else
                {
                    bt_mop_up.enabled = true;
                    sp_mop_up.spriteName = "ui_lvan_zc";
                }
                break;
            case FightType.CITY:
                bt_mop_up.gameObject.SetActive(false);
                bt_rune.gameObject.SetActive(false);
                break;
            case FightType.CHALLENGE:
                bt_mop_up.gameObject.SetActive(false);
                bt_rune.gameObject.SetActive(true);
                break;
            case FightType.ARENA:
                bt_mop_up.gameObject.SetActive(false);
                bt_rune.gameObject.SetActive(false);
                break;
            case FightType.HEROSARMS:
                bt_mop_up.gameObject.SetActive(false);
                bt_rune.gameObject.SetActive(false);
                break;
            case FightType.EXPEDITION:
                bt_mop_up.gameObject.SetActive(false);
                bt_rune.gameObject.SetActive(false);
                break;
        }
    }

    private void OnChallenge()
    {
        if (fightType == FightType.DUNGEON)
        {
            // Keeps the section's talk and the chapter kind in UIGlobal before the dungeon start
            // request is sent.
            UIGlobal.curTalk = curSection.Talk;
            UIGlobal.recDungeonNormal = UIGlobal.isNormalChapter;
            NetworkMgr.m_pSend.SEND_CG_REQ_START_DUNGEON(curSection.SectionId);

        }
        else if (fightType == FightType.CITY)
        {
             // Needs mCity, which InitCityValue sets and OnExit clears.
             NetworkMgr.m_pSend.SEND_CG_REQ_ATTACKCITY(mCity.Id);
        }
        else if (fightType == FightType.CHALLENGE)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_START_ACTION_FB(fb_id);
        }
        else if (fightType == FightType.ARENA)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_CHALLENGE_ARENA(mArena.Slot);
        }
        else if (fightType == FightType.HEROSARMS)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_START_HEROLOAD(UIGlobal.herosRoad.CurFloor);
        }
        else if (fightType == FightType.EXPEDITION)
        {

            // The request carries only the message id; the point id given to InitExpedition is not
            // sent here.
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_AttackPoint);
        }
        // Blocks repeated taps for one second so the start request is not sent twice;
        // challengeTrue turns the button back on.
        bt_challenge.enabled = false;
        Invoke("challengeTrue", 1f);
    }

    /// <summary>
    /// Reads curSection, which only InitDungeonValue sets, and the sweep button is shown only for
    /// dungeons.
    /// </summary>
    private void OnMop_UP()
    {
        // Only a stage cleared with the top score of 3 may be swept; anything else shows a tip.
        if (curSection.Score == 3)
        {
            ui_mop_up.SetActive(true);
            ui_mop_up.GetComponent<UIDungeonMop_Up>().Init();
        }
        else
        {
            UIBoxManager.instance.CommonTips(12083);
        }
    }

    private void OnRune()
    {
        // Runs on this object, so Unity stops the coroutine if the screen is deactivated partway
        // through.
        StartCoroutine(UIQuickEnter.EnterRune());
    }

    private void challengeTrue()
    {
        bt_challenge.enabled = true;
    }

    /// <summary>
    /// City, arena and challenge fights show every slot as unknown. The other types draw the team
    /// whose id sits at curEnemyNum.
    /// </summary>
    private void SetEnemyTeam()
    {
        if (fightType == FightType.CITY)
        {
            foreach (EnemySlot item in enemys)
            {
                item.Empty();
            }
        }
        else if (fightType == FightType.ARENA)
        {
            foreach (EnemySlot item in enemys)
            {
                item.Empty();
            }
        }
        else if (fightType == FightType.CHALLENGE)
        {
            foreach (EnemySlot item in enemys)
            {
                item.Empty();
            }
        }
        else if (monsterTeam[curEnemyNum] != 0)
        {
            // Each team entry gives a monster id, looked up in cfg_Monster for its icon and colour
            // frame.
            ConfigsData.MonsterTeam teamData = ConfigsData.cfg_MonsterTeam[monsterTeam[curEnemyNum]];
            // Walks every enemy slot, so teamData.team must hold at least enemys.Count entries; a
            // zero id leaves that slot blank instead of hidden.
            for (int i = 0; i < enemys.Count; i++)
            {
                enemys[i].unknow.SetActive(false);
                if (teamData.team[i].id != 0)
                {
                    ConfigsData.Monster configMonster = ConfigsData.cfg_Monster[teamData.team[i].id];
                    enemys[i].icon.atlas = UIAtlasManager.instance.heroAtlas;
                    // A monster icon missing from the hero atlas is replaced by a fixed default
                    // sprite name.
                    enemys[i].icon.spriteName = UIMethod.SearchAtlas(enemys[i].icon.atlas, configMonster.icon)
                        ? configMonster.icon
                        : "item_monster_yezhu_1001";
                    enemys[i].color.spriteName = UIMethod.SetHeroColorIcon(configMonster.color);
                    // teamData.leader counts from 1, so slot index 0 matches leader value 1.
                    if (teamData.leader == i + 1)
                    {
                        enemys[i].leader.SetActive(true);
                    }
                    else
                    {
                        enemys[i].leader.SetActive(false);
                    }
                }
                else
                {
                    enemys[i].icon.spriteName = string.Empty;
                    enemys[i].color.spriteName = UIMethod.SetHeroColorIcon((uint)1);
                    enemys[i].leader.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// If the pressed button is not in bt_enemys, curEnemyNum stays the same and nothing is
    /// redrawn.
    /// </summary>
    private void OnChangeMonsterTeam()
    {
        // Redraws only when a different team button was pressed, so tapping the current team does
        // nothing.
        int oldTeamNum = curEnemyNum;
        for (int i = 0; i < bt_enemys.Count; i++)
        {
            if (UIButton.current == bt_enemys[i])
            {
                // For example, pressing the third team button sets curEnemyNum to 2, which selects
                // monsterTeam[2].
                curEnemyNum = i;
                break;
            }
        }

        if (oldTeamNum != curEnemyNum)
        {
            SetEnemyTeam();
        }
    }

    /// <summary>
    /// Runs from Init, after monsterTeam has been set by the fight's Init method.
    /// </summary>
    private void SetEnemyButton()
    {
        // Button 0 is never disabled, so the first enemy team is always selectable; the others
        // start disabled and are enabled only for a nonzero team id.
        for (int i = 1; i < bt_enemys.Count; i++)
        {
            bt_enemys[i].isEnabled = false;
        }

        // Entries in monsterTeam beyond bt_enemys.Count would index past the button list, so a
        // config must not list more teams than there are buttons.
        for (int i = 1; i < monsterTeam.Count; i++)
        {
            // For example, with team ids 101, 0 and 205 and three buttons, button 1 stays disabled
            // and button 2 is enabled.
            if (monsterTeam[i] != 0)
            {
                bt_enemys[i].isEnabled = true;
            }
            else
            {
                bt_enemys[i].isEnabled = false;
            }
        }
    }

    /// <summary>
    /// Releases the references to scene objects; it runs from OnDestroy, so no other method should
    /// run after it.
    /// </summary>
    private void SetNull()
    {
        enemys = null;
        bt_challenge = null;
        bt_mop_up = null;
        sp_mop_up = null;
        lb_exp = null;
        lb_money = null;
        lb_reward = null;
        go_FixReward = null;
        curSection = null;
        go_ready = null;
        go_section = null;
        ui_mop_up = null;
        go_item = null;
        itemGrid = null;
        myFormat = null;
        bt_enemys = null;
        tg_enemys = null;
        go_vsIcon = null;
        go_itemList = null;
        pa_items = null;
        bt_rune = null;
    }

    void OnDestroy()
    {
        // Clears the static reference so code checking instance sees null after destruction.
        instance = null;
        if (UIManager.instance != null)
        {
            // UIManager may already be destroyed during scene teardown, hence the null check.
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        SetNull();
    }
}
