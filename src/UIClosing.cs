/*
 * Shows the result screen after a fight and lets the player leave or retry. Start registers
 * AnsNetWork with NetworkMgr, and each result message is deserialized, recorded in type and routed
 * to Pass, InitFail, Fail, PassArena, PassActivityFB or Boss, which fill the grids and toggle
 * panels. Arena and activity results start a card-flip flow: items holds the awarded rewards,
 * TurnEvent reveals them one per click, AutoTurn flips the rest after a timed Invoke, and TurnAll
 * then fills the unflipped cards from the reward table. The buttons return to MainUI through
 * OnGoOn or OnBack, or restart through OnAgain using UIGlobal.curSection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Msg;
using UnityEngine;
public class UIClosing : MonoBehaviour
{
    public GameObject go_item;//物品
    public GameObject go_hero;//英雄
    public List<GameObject> stars = new List<GameObject>();//星星

    /// <summary>
    /// Stars lit by SetActivityFBScore for activity results, separate from the stars used by
    /// SetScore.
    /// </summary>
    public List<GameObject> aStars = new List<GameObject>();

    public List<UIItemCard> itemCards = new List<UIItemCard>();//翻牌子

    /// <summary>
    /// Cards already flipped to show an awarded item, in flip order; TurnAll skips these and
    /// AutoTurn uses this list to avoid picking a card twice.
    /// </summary>
    public List<UIItemCard> recCard = new List<UIItemCard>();//记录Item

    public UIGrid itemGrid;//物品grid

    public UIGrid heroGrid;//英雄组件列表

    public UIGrid startGrid;//星星列表

    public GameObject go_pass;//胜利

    public GameObject go_passPassChallengeFB;

    public UIGrid failItemGrid;

    public GameObject go_fail;//失败

    public GameObject go_failButtons;

    public UIButton bt_goon;

    public UIButton bt_boss_back;//boss返回队伍

    public UIButton bt_again;//再来一次

	public GameObject go_buttons;

    public UISlider loadSlider;//加载进度条

    public GameObject ui_bossResult;

    public UILabel lb_boss_hurt;

    public UILabel lb_boss_silver;

    public enum ClosingType
    {
        CITY,//城市
        DUNGEON,//副本
        ACTIVITY,//活动
        BOSS,
        HEROSROAD,
        CAMPFIGHTRESULT,
        ARENA,
        WANTED,
        EXPEDITION,
    }

    public ClosingType type;

	List<GameObject> itemGoList = new List<GameObject>();

    List<GameObject> heroGoList = new List<GameObject>();
    public UIButton bt_heroAdvance;

    public UIButton bt_inlay;

    public UIButton bt_eqIntensify;

    public UIButton bt_heroLevelUp;

    public GameObject go_moreItem;

    public UIButton bt_backMain;

    public UILabel lb_countDown;

    public UILabel lb_cardNum;

    public GameObject go_stars;

    public UILabel lb_rank;

    public UILabel lb_rankDesc;

    /// <summary>
    /// Num of the Id 1007 entry from the latest result, added to every hero slot built by InitPass.
    /// </summary>
    uint exp;

    public GameObject go_win;

    public GameObject go_lose;

    /// <summary>
    /// Reward table id that TurnEvent and TurnAll read for every non-ACTIVITY result; PassArena
    /// sets it to 50001 or 50002 from the fight result.
    /// </summary>
    uint arenaRewardId = 50001;

    /// <summary>
    /// Rewards awarded for the card-flip flow, revealed in order by TurnEvent using turnNum as the
    /// index.
    /// </summary>
    List<ItemList> items = new List<ItemList>();

	/// <summary>
	/// The packet handler must be registered here, before any result message arrives, or the screen
	/// stays empty.
	/// </summary>
	void Start () {
		NetworkMgr.instance.AddDelegatePacketProc (AnsNetWork);

		EventDelegate.Add (bt_goon.onClick,OnGoOn);
        EventDelegate.Add(bt_boss_back.onClick, OnGoOn);
		EventDelegate.Add (bt_again.onClick,OnAgain);

        EventDelegate.Add(bt_heroAdvance.onClick, OnBack);
        EventDelegate.Add(bt_inlay.onClick, OnBack);
        EventDelegate.Add(bt_heroLevelUp.onClick, OnBack);
        EventDelegate.Add(bt_eqIntensify.onClick, OnBack);
        EventDelegate.Add(bt_backMain.onClick, OnGoOn);

        // Every card flips through TurnEvent until it unsubscribes itself or all rewards have been
        // revealed.
        foreach (UIItemCard itemCard in itemCards)
        {
            itemCard.eventClick += TurnEvent;
        }
	}

	/// <summary>
	/// Clears the previously tracked item and hero objects, adds a drop slot per awarded item, then
	/// adds one hero slot per hero returned by CHeroData.GetFormatHeros.
	/// </summary>
	void InitPass(List<ItemList> items){
		foreach (GameObject temp in itemGoList) {
			Destroy(temp);
		}

        foreach (GameObject temp in heroGoList)
        {
            Destroy(temp);
        }
        heroGoList.Clear();
		itemGoList.Clear ();
		foreach (ItemList temp in items) {
            // An entry with Id 1007 gets no slot; its Num goes into exp instead, and it must be
            // read before the hero loop below so every hero slot receives this result's value.
            if (temp.Id != 1007)
            {
                GameObject item = NGUITools.AddChild(itemGrid.gameObject, go_item);
                UIDropItem slot = item.GetComponent<UIDropItem>();
                Debuger.Log(temp);
                slot.itemId = temp.Id;
                slot.itemNum = temp.Num;
                slot.Init();
            }
            else 
            {
                exp = temp.Num;
            }
			
		}
        List<HeroProperty> team = CHeroData.GetFormatHeros();
        foreach (HeroProperty temp in team)
        {
            GameObject hero = NGUITools.AddChild(heroGrid.gameObject, go_hero);
            UIHeroSlot_Closing slot = hero.GetComponent<UIHeroSlot_Closing>();
            slot.heroExpAdd = exp;
            slot.lv = temp.hero.Lv;
            slot.Init(temp.hero);
        }
        itemGrid.repositionNow = true;

        // The count includes any Id 1007 entry, so five entries with one of them 1007 still show
        // go_moreItem.
        go_moreItem.SetActive(items.Count > 4 ? true : false);
	}

	/// <summary>
	/// Shows the fail panel; a failure that still awards items shows them in failItemGrid instead
	/// of the fail buttons.
	/// </summary>
	void InitFail(List<ItemList> items){
        if(items.Count > 0)
        {
            go_failButtons.SetActive(false);
            foreach (GameObject temp in itemGoList)
            {
                Destroy(temp);
            }

            foreach (GameObject temp in heroGoList)
            {
                Destroy(temp);
            }
            heroGoList.Clear();
            itemGoList.Clear();

            failItemGrid.gameObject.SetActive(true);
            foreach (ItemList temp in items)
            {
                if (temp.Id != 1007)
                {
                    GameObject item = NGUITools.AddChild(failItemGrid.gameObject, go_item);
                    UIDropItem slot = item.GetComponent<UIDropItem>();
                    Debuger.Log(temp);
                    slot.itemId = temp.Id;
                    slot.itemNum = temp.Num;
                    slot.Init();
                }
                else
                {
                    exp = temp.Num;
                }

            }

            failItemGrid.repositionNow = true;

        }
        else
        {
            // With no items the grid is hidden and the fail buttons shown, the same layout Fail
            // produces.
            go_failButtons.SetActive(true);
            failItemGrid.gameObject.SetActive(false);
        }

        UIState.showIntesifySign = true;

		go_buttons.SetActive (true);
		go_fail.SetActive (true);
	}

    /// <summary>
    /// Lights the first score stars; score must not exceed the stars list, since stars[i] is
    /// indexed directly.
    /// </summary>
    void SetScore(uint score)
    {
        for (int i = 0; i < score; i++)
        {
            stars[i].SetActive(true);
            // With exactly two stars, their rotations are reset and the grid is repositioned, e.g.
            // score 2 lights stars[0] and stars[1] and lays them out again, while 1 or 3 keep
            // their scene rotation.
            if (score == 2)
            {
                stars[i].transform.localRotation = Quaternion.identity;
            }
        }
        if (score == 2)
        {
            startGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Lights score activity stars and shows score plus two as the card count, e.g. 3 stars gives
    /// 5.
    /// </summary>
    void SetActivityFBScore(uint score)
    {
        for (int i = 0; i < score; i++)
        {
            aStars[i].SetActive(true);
        }
        lb_cardNum.text = (score + 2).ToString();
    }

    void OnGoOn(){
        // A section with SectionId above 30000 is cleared from UIGlobal before MainUI loads.
        if (UIGlobal.curSection != null && UIGlobal.curSection.SectionId > 30000)
        {
            UIGlobal.curSection = null;
        }
		UIGlobal.OnLoade ("MainUI");
	}

	/// <summary>
	/// Only DUNGEON and ACTIVITY send a restart request, both for UIGlobal.curSection; any other
	/// type does nothing here.
	/// </summary>
	void OnAgain(){
		if (type == ClosingType.DUNGEON) {
			NetworkMgr.m_pSend.SEND_CG_REQ_START_DUNGEON (UIGlobal.curSection.SectionId);
		} else if (type == ClosingType.ACTIVITY) {
            Debuger.Log(UIGlobal.curSection.SectionId);
			NetworkMgr.m_pSend.SEND_CG_REQ_START_ACTION_FB (UIGlobal.curSection.SectionId);
		}
	}

    /// <summary>
    /// Loads MainUI and records in UIBackMainScene.backUI which screen to open, chosen from the
    /// button that raised the click, with TEAM for any other sender.
    /// </summary>
    void OnBack()
    {
		UIGlobal.OnLoade ("MainUI");
        if (UIGlobal.curSection != null && UIGlobal.curSection.SectionId > 30000)
        {
            UIGlobal.curSection = null;
        }

        if (UIButton.current == bt_eqIntensify)
        {
            UIBackMainScene.backUI = UIBackMainScene.BackUI.EQINTESIFY;
        }
        else if (UIButton.current == bt_heroAdvance)
        {
            UIBackMainScene.backUI = UIBackMainScene.BackUI.HEROADVANCE;
        }
        else if (UIButton.current == bt_inlay)
        {
            UIBackMainScene.backUI = UIBackMainScene.BackUI.INLAY;
        }
        else if (UIButton.current == bt_heroLevelUp)
        {
            UIBackMainScene.backUI = UIBackMainScene.BackUI.HEROLEVELUP;
        }
        else
        {
            UIBackMainScene.backUI = UIBackMainScene.BackUI.TEAM;
        }
    }

	/// <summary>
	/// Handles every packet while this screen exists; each case deserializes its message, sets type
	/// where it sets one, and fills the matching view.
	/// </summary>
	public void  AnsNetWork(int id, Stream body)
    {
        // Any open reconnect box is hidden first, since receiving a packet means the link is back.
        if (UIBoxManager.instance.reconnectGo != null && UIBoxManager.instance.reconnectGo.activeSelf) {
            UIBoxManager.instance.ShowReconnect(false);
        }

        switch ( (MsgId)id){
            case MsgId.ID_FinishDungeon:
                FinishDungeon result = new FinishDungeon();
                FinishDungeon.Deserialize(body, result);
                type = ClosingType.DUNGEON;
                // Result 1 is a win and shows the star score from the message; any other value
                // shows the fail view with the returned items.
                if(result.Result == 1)
                {
                    Pass(result.Items, result.Score,ClosingType.DUNGEON);
                }else
                {
                    InitFail(result.Items);
                }
                ReatEnddata();
                break;
            case MsgId.ID_ChallengeResult:
                Debuger.Log("ChallengeResult");
                ChallengeResult arenaResult = new ChallengeResult();
                ChallengeResult.Deserialize(body, arenaResult);
                type = ClosingType.ARENA;
                // The arena Slot value is passed on as the rank shown by SetAreanRank.
                PassArena(arenaResult.Items,arenaResult.Result,arenaResult.Slot);
                ReatEnddata();
                // This case and the city, hero road, PK, FinishActivityMon and AttackPointResult
                // cases disable retry, leaving OnAgain reachable only for dungeon and activity
                // results.
                bt_again.isEnabled = false;
                break;
            case MsgId.ID_BackHome:
                Debuger.Log("BackHome");
                OnGoOn();
                ReatEnddata();
                break;
            case MsgId.ID_AttackCityResult:
                Debuger.Log("AttackCityResult");
                AttackCityResult cityResult = new AttackCityResult();
                AttackCityResult.Deserialize(body, cityResult);
                type = ClosingType.CITY;
                // The raw result and silver amount are also kept in UIGlobal for use after leaving
                // this screen.
                UIGlobal.attackCityResult = cityResult.Result;
                if (cityResult.Result == 1)
                {
                    List<ItemList> items = new List<ItemList>();
                    // Silver becomes a single Id 1001 entry only when positive, so a win with zero
                    // silver shows an empty item grid; the star score is fixed at 3.
                    if (cityResult.Silver > 0)
                    {
                        ItemList silver = new ItemList();
                        silver.Id = 1001;
                        silver.Num = cityResult.Silver;
                        items.Add(silver);
                    }
                    UIGlobal.citySilver = cityResult.Silver;
                    Pass(items, 3, ClosingType.CITY);
                }else
                {
                    Fail();
                }
                ReatEnddata();
                bt_again.isEnabled = false;
                break;
            case MsgId.ID_ActivityFBResult:
                Debuger.Log("ActivityFBResult");
                ActivityFBResult activityResult = new ActivityFBResult();
                ActivityFBResult.Deserialize(body, activityResult);
                type = ClosingType.ACTIVITY;
                if (activityResult.Result == 1)
                {
                    PassActivityFB(activityResult.Items,activityResult.Star);
                }else
                {
                    InitFail(activityResult.Items);
                }
                ReatEnddata();
                break;
            // Boss results set no type and go straight to the damage panel.
            case MsgId.ID_BossFightResult:
                    Debuger.Log("BossFightResult");
                    BossFightResult bossFReResult = new BossFightResult();
                    BossFightResult.Deserialize(body, bossFReResult);
                    Boss(bossFReResult.Damage);
                    ReatEnddata();
                    break;
            case MsgId.ID_HeroLoadResult:
                Debuger.Log("HeroLoadResult");
                HeroLoadResult heroRoadResult = new HeroLoadResult();
                HeroLoadResult.Deserialize(body, heroRoadResult);
                type = ClosingType.HEROSROAD;
                if (heroRoadResult.Result == 1)
                {
                    Pass(heroRoadResult.Items,3,type);
                }else
                {
                    InitFail(heroRoadResult.Items);
                }
                bt_again.isEnabled = false;
                ReatEnddata();
                break;
            case MsgId.ID_PkFightResult:
                Debuger.Log("PkFightResult");
                PkFightResult campResult = new PkFightResult();
                PkFightResult.Deserialize(body, campResult);
                type = ClosingType.CAMPFIGHTRESULT;
                if (campResult.Result == 1)
                {
                    Pass(campResult.Items,3 , type);
                }else
                {
                    InitFail(campResult.Items);
                }
                bt_again.isEnabled = false;
                ReatEnddata();
                break;
            case MsgId.ID_FinishActivityMon:
                Debuger.Log("FinishActivityMon");
                FinishActivityMon wanted = new FinishActivityMon();
                FinishActivityMon.Deserialize(body, wanted);
                
                // This case leaves type as it was and passes that value to Pass.
                if (wanted.Result == 1)
                {
                    Pass(wanted.Items, 3, type);
                }else
                {
                    InitFail(wanted.Items);
                }
                bt_again.isEnabled = false;
                ReatEnddata();
                break;
            case MsgId.ID_AttackPointResult:
                Debuger.Log("AttackPointResult");
                AttackPointResult expedition = new AttackPointResult();
                AttackPointResult.Deserialize(body, expedition);
                // UIState.expeditionWin records the outcome in both branches.
                type = ClosingType.EXPEDITION;
                if (expedition.Result == 1)
                {
                    Pass(expedition.Items, 3, type);
                    UIState.expeditionWin = true;
                }else
                {
                    InitFail(expedition.Items);
                    UIState.expeditionWin = false;

                }
                bt_again.isEnabled = false;
                break;
        }
	}

    /// <summary>
    /// The type argument is not read; only items and score shape the view.
    /// </summary>
    void Pass(List<ItemList> items,uint score,ClosingType type)
    {
        go_pass.SetActive(true);
        go_buttons.SetActive(true);
        InitPass(items);
        SetScore(score);
    }

    /// <summary>
    /// Starts the activity card flip: stores the items for TurnEvent, blocks the back button until
    /// all are revealed, and starts the 10-step countdown.
    /// </summary>
    void PassActivityFB(List<ItemList> items, uint score)
    {

        if (items.Count == 0)
        {
            Debuger.LogError("Items was empty");
            OnGoOn();
            ReatEnddata();
        }
        this.items = items;
        bt_backMain.isEnabled = false;
        go_stars.gameObject.SetActive(true);
        lb_rank.gameObject.SetActive(false);
        go_passPassChallengeFB.SetActive(true);
        SetActivityFBScore(score);

        // Both delays are multiplied by Time.timeScale; at a time scale of 1 AutoTurn fires after
        // 10 seconds, matching the 10 CountDown ticks.
        Invoke("AutoTurn", 10f*Time.timeScale);

        InvokeRepeating("CountDown", 1f, 1f*Time.timeScale);

    }

    /// <summary>
    /// Sets up the arena card flip like PassActivityFB, but picks the reward table from the fight
    /// result and shows rank text instead of stars.
    /// </summary>
    void PassArena(List<ItemList> items, uint result, uint rank)
    {
        if (result == 1)
        {
            arenaRewardId = 50001;
            go_win.SetActive(true);
            go_lose.SetActive(false);
            //win
        }
        else
        {
            arenaRewardId = 50002;
            //lose
            go_lose.SetActive(true);
            go_win.SetActive(false);
            UIState.showIntesifySign = true;
        }

        if (items.Count == 0)
        {
            Debuger.LogError("Items was empty");
            OnGoOn();
            ReatEnddata();
        }
        this.items = items;
        bt_backMain.isEnabled = false;
        go_passPassChallengeFB.SetActive(true);
        go_stars.gameObject.SetActive(false);
        lb_rank.gameObject.SetActive(true);
        SetAreanRank(result, rank);
        // The card count is the number of awarded items, e.g. three items shows 3.
        lb_cardNum.text = items.Count.ToString();

        Invoke("AutoTurn", 10f*Time.timeScale);

        InvokeRepeating("CountDown", 1f, 1f*Time.timeScale);

    }

    /// <summary>
    /// Shows the rank and a bonus line by band: above 100 gives +3, 11 to 100 gives +4 and 10 or
    /// below gives +5, e.g. rank 57 falls in the middle band.
    /// </summary>
    void SetAreanRank(uint result,uint rank)
    {
        lb_rank.text = UIMethod.LoadUIText(40014) + "\n" + rank;
        string rankDesc = string.Empty;
        if (rank > 100)
        {
            rankDesc = rankDesc + UIMethod.LoadUIText(50072,"100") + "：" + UIConstValue.Greed + "+3[-]次";
        }else if (rank >= 11 && rank <= 100)
        {
            rankDesc = rankDesc + UIMethod.LoadUIText(50073,"11-100") + "：" + UIConstValue.Greed + "+4[-]次";
        }else if (rank <= 10)
        {
            rankDesc = rankDesc + UIMethod.LoadUIText(50073,"1-10名") + "：" + UIConstValue.Greed + "+5[-]次";
        }
        lb_rankDesc.text = rankDesc;
    }

    void Fail()
    {
        go_fail.SetActive(true);
        go_failButtons.SetActive(true);
        failItemGrid.gameObject.SetActive(false);
        go_buttons.SetActive(true);
    }

    /// <summary>
    /// Shows the boss damage and a value derived from it by integer division by 20, e.g. 1234
    /// damage shows 61.
    /// </summary>
    void Boss(uint hurt)
    {
        lb_boss_hurt.text = UIMethod.LoadUIText(50037) + " " + UIConstValue.Red + hurt;
        lb_boss_silver.text = UIMethod.LoadUIText(50074) + UIConstValue.Red + Mathf.Round(hurt/20);
        ui_bossResult.SetActive(true);
    }

    /// <summary>
    /// Shakes this panel by up to 0.1 units on x and y for 0.3 seconds.
    /// </summary>
    public void Shake()
    {
        iTween.ShakePosition(gameObject, new Vector3(0.1f, 0.1f,0), 0.3f);
    }

    /// <summary>
    /// Sets the rendend flag on the main UI when a HolyManager instance exists; most result cases
    /// call this after filling the view.
    /// </summary>
    void ReatEnddata()
    {
        if (HolyManager._instance != null)
        {
            HolyManager._instance.mainui.rendend = true;
        }
    }

    /// <summary>
    /// Reveals items[turnNum] on the clicked card; turnNum must be below items.Count on entry.
    /// </summary>
    void TurnEvent(UIItemCard itemCard)
    {
        List<ConfigsData.TxtReward> resultList = new List<ConfigsData.TxtReward>();
        if (type == ClosingType.ACTIVITY)
        {
            resultList = UIMethod.GetReward(ConfigsData.cfg_ChallengeFb[UIGlobal.curSection.SectionId].dropItem, UIMethod.RewardType.CHALLENG);
        }
        else
        {
            resultList = UIMethod.GetReward(arenaRewardId, UIMethod.RewardType.OTHER);
        }
        // Slot 1 is used when no row of the reward table matches the item's Id and Num.
        uint slot = 1;
        foreach (ConfigsData.TxtReward reward in resultList)
        {
            if (turnNum >= items.Count)
            {
                break;
            }

            if (reward.itemId == items[turnNum].Id && reward.num == items[turnNum].Num)
            {
                slot = reward.showSlot;
                break;
            }
        }
        // Unsubscribing first keeps a second click on the same card from revealing another reward.
        itemCard.eventClick -= TurnEvent;
        itemCard.PlayTurn(items[turnNum].Id, items[turnNum].Num, slot);
        recCard.Add(itemCard);
        turnNum++;
        // After the last reward, every card stops taking clicks, TurnAll runs one second later,
        // the back button is enabled and the countdown is stopped.
        if (turnNum >= items.Count)
        {
            foreach (UIItemCard card in itemCards)
            {
                card.eventClick -= TurnEvent;
            }
            Invoke("TurnAll", 1);
            bt_backMain.isEnabled = true;
            CancelInvoke("CountDown");
            lb_countDown.text = string.Empty;
        }
    }

    /// <summary>
    /// Count of rewards revealed so far; it only increases, in TurnEvent.
    /// </summary>
    int turnNum = 0;

    /// <summary>
    /// Removes one matching table row for each awarded item, then gives each unflipped card a
    /// random remaining row and removes it so no row appears twice. E.g. a six-row table with two
    /// awarded items leaves four rows for the other cards.
    /// </summary>
    void TurnAll()
    {
        List<ConfigsData.TxtReward> resultList = new List<ConfigsData.TxtReward>();
        if (type == ClosingType.ACTIVITY)
        {
            resultList = UIMethod.GetReward(ConfigsData.cfg_ChallengeFb[UIGlobal.curSection.SectionId].dropItem, UIMethod.RewardType.CHALLENG);
        }
        else
        {
            resultList = UIMethod.GetReward(arenaRewardId, UIMethod.RewardType.OTHER);
        }

        foreach (ItemList temp in items)
        {
            foreach (ConfigsData.TxtReward tempInfo in resultList)
            {
                if (temp.Id == tempInfo.itemId && temp.Num == tempInfo.num)
                {
                    resultList.Remove(tempInfo);
                    break;
                }
            }
        }

        foreach (UIItemCard card in itemCards)
        {
            if (!recCard.Contains(card))
            {
                int i = UnityEngine.Random.Range(0, resultList.Count);
                card.PlayTurn(resultList[i].itemId, resultList[i].num, resultList[i].showSlot);
                resultList.RemoveAt(i);
            }
        }

        // Flipped cards refresh their icons after the rest have been filled.
        foreach (UIItemCard card in recCard)
        {
            card.SetIcon();
        }
    }

    /// <summary>
    /// Called by the timer when the player has not finished flipping; keeps turning random
    /// unflipped cards through TurnEvent, which advances turnNum, until every reward is revealed.
    /// </summary>
    void AutoTurn()
    {
        while (turnNum <= items.Count - 1)
        {
            // The index runs from 0 to 14, so itemCards must hold at least 15 cards.
            int i = UnityEngine.Random.Range(0, 15);
            if (!recCard.Contains(itemCards[i]))
            {
                TurnEvent(itemCards[i]);
            }
        }
    }

    /// <summary>
    /// Seconds shown by CountDown, counting down from 10.
    /// </summary>
    int downTime = 10;

    /// <summary>
    /// Runs once a second from InvokeRepeating; shows the current value, then decrements it.
    /// </summary>
    void CountDown()
    {
        lb_countDown.text = UIMethod.LoadUIText(50075,UIConstValue.Greed + downTime + UIConstValue.White + " ");
        downTime--;
        // The label shows 10 down to 0; once the value passes zero the repeat stops and the label
        // is cleared.
        if (downTime < 0)
        {
            CancelInvoke("CountDown");
            lb_countDown.text = string.Empty;
        }
    }

    /// <summary>
    /// Drops the references to scene objects and lists when the screen is destroyed.
    /// </summary>
    void SetNull()
    {
        go_item = null;
        go_hero = null;
        itemGrid = null;
        heroGrid = null;
        go_pass = null;
        go_fail = null;
        bt_goon = null;
        bt_again = null;
        go_buttons = null;
        loadSlider = null;
        stars = null;
        aStars = null;
        startGrid = null;
        bt_heroAdvance = null;
        bt_inlay = null;
        bt_eqIntensify = null;
        bt_heroLevelUp = null;
        go_failButtons = null;
        failItemGrid = null;
        ui_bossResult = null;
        lb_boss_hurt = null;
        lb_boss_silver = null;
        bt_boss_back = null;
        itemGoList = null;
        heroGoList = null;
        go_moreItem = null;
        itemCards = null;
        recCard = null;
        lb_countDown = null;
        lb_cardNum = null;
        lb_rankDesc = null;
    }

    void OnDestroy()
    {
        // The check covers the case where NetworkMgr has already been destroyed; removing the
        // handler stops packets from reaching this destroyed screen.
        if (NetworkMgr.instance != null)
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
        SetNull();
    }
}
