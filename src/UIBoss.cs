/*
 * Drives the world-boss screen. OnEnter and OnExit ask the server to enter or leave the boss, and
 * AnsNetWork turns each server reply into screen changes. A RankBoss reply switches to the waiting
 * panel with the killer and top three. A BossData reply switches to the fight panel and runs
 * InitFight, which fills HP, gold, names and the sorted damage ranking and starts a
 * once-per-second revive countdown. The ranking popup reuses the list last received in rank, and
 * the reward popup is built from config; both popups destroy their previous rows before
 * rebuilding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Msg;

public class UIBoss : UIBase
{
    public UIButton bt_hurtRank;
    public UIButton bt_rewards;
    public UILabel lb_killer;
    //等待界面
    public UILabel lb_top_three;
    //战斗界面
    public UILabel lb_top_ten;
    public UILabel lb_myHurt;
    public UILabel lb_myRank;
    public UIButton bt_attack;
    public UIButton bt_revive;
    public UILabel lb_reviveMoney;
    public UISlider sl_bossHP;
    public UILabel lb_bossHP;
    public UILabel lb_bossName;
    public UILabel lb_bossName2;
    public UILabel lb_reviveTime;
    public UILabel lb_gold;
    //主界面
    public GameObject ui_fight;
    public GameObject ui_ready;
    //复活界面
    public GameObject ui_revive;
    public UIToggle tg_revive;
    public UIButton bt_confirmRevive;

    
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no boss screen exists.
    /// </summary>
    public static UIBoss instance;
    //排行界面
    //战斗排名 items 
    public GameObject ui_rank;
    public GameObject go_rankMsg;
    public UIGrid rankGrid;
    /// <summary>
    /// Rows spawned by OnRank; OnExitRank destroys them and empties the list.
    /// </summary>
    private List<GameObject> go_msgList = new List<GameObject>(); 
    public UIButton bt_exitRank;
    //奖励界面
    //奖励预览 items 
    public GameObject ui_rewards;
    public GameObject go_rewardMsg;
    public UIGrid rewardGrid;
    /// <summary>
    /// Rows spawned by OnReward; OnExitReward destroys them and empties the list.
    /// </summary>
    private List<GameObject> go_rewardList = new List<GameObject>(); 
    public UIButton bt_exitRewards;


    /// <summary>
    /// The latest player list from the server. Each RankBoss or BossData reply replaces it
    /// wholesale, and InitFight sorts it in place.
    /// </summary>
    public List<Msg.PlayerBoss> rank = new List<Msg.PlayerBoss>();
    private void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

	protected override void Start()
     {
         base.Start();
         // Packets reach AnsNetWork only after this registration; OnDestroy removes the same
         // delegate.
         NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        EventDelegate.Add(bt_attack.onClick, OnAttack);
         EventDelegate.Add(bt_revive.onClick, OnRevive);
         EventDelegate.Add(tg_revive.onChange, OnChangeRevive);
         EventDelegate.Add(bt_confirmRevive.onClick, OnConfirmRevive);
        EventDelegate.Add(bt_hurtRank.onClick, OnRank);
        EventDelegate.Add(bt_exitRank.onClick, OnExitRank);
        EventDelegate.Add(bt_rewards.onClick, OnReward);
        EventDelegate.Add(bt_exitRewards.onClick, OnExitReward);
	}

    public override void OnEnter()
    {
        UITimer.CheckTime();

        // AnsNetWork handles the RankBoss and BossData packets that fill this screen.
        NetworkMgr.m_pSend.Send(MsgId.ID_EnterBoss);
    }

    public override void OnExit()
    {
        NetworkMgr.m_pSend.Send(MsgId.ID_ExitBoss);
    }

    public void InitFight(uint bossId,ulong con)
    {
        UpdateHP(bossId,con);
        UpdateGold();
        lb_bossName.text = lb_bossName2.text = ConfigsData.cfg_bossData[bossId].name;

        // Sorts by damage, highest first: damages 300, 900, 500 become 900, 500, 300, so index i
        // is rank i+1.
        rank.Sort((p1,p2)=>p2.Damage.CompareTo(p1.Damage));

        lb_top_ten.text = string.Empty;

        for (int i = 0; i < rank.Count; i++)
        {
            // find is reset on every pass, so it only marks whether the current row belongs to the
            // local player.
            bool find = false;
            if (rank[i].PlayerId == UIGlobal.playerdata.PlayerId)
            {
                find = true;
                lb_myHurt.text = rank[i].Damage.ToString();
                lb_myRank.text = (i+1).ToString();
            }
            // Only the first ten rows go into the label. Each line is the rank and name in the
            // yellow code and the damage in the red code, and each [-] closes a color.
            if (i < 10)
            {
                lb_top_ten.text += UIConstValue.Yellow + (i + 1) + "[-] " + rank[i].Name + " " + UIConstValue.Red + rank[i].Damage + "[-]\n";
            }

            // Past the tenth row, the loop keeps scanning only to find the local player's damage
            // and rank, and it stops at that player's row.
            if (i >= 10 && find)
            {
                break;
            }
        }
        UpdateReviveTime();
    }

    public void UpdateReviveTime()
    {
        // Cancelling first keeps a repeated InitFight from stacking a second repeating timer.
        CancelInvoke("UpdateTime");
        InvokeRepeating("UpdateTime", 0, 1);
    } 

    private void UpdateTime()
    {
        // Seconds left until revive. With ReliveTime 1000 and current second 988 the result is 12;
        // ToString("00") pads 5 to "05".
        int time = (int)(UIGlobal.playerdata.ReliveTime - UITimer.second);
        // While the countdown is zero or more, attacking is blocked and revive is offered; once it
        // goes negative, attack is enabled and revive is disabled.
        if(time >= 0)
        {
            lb_reviveTime.text = UIMethod.LoadUIText(50035) + time.ToString("00");
            bt_attack.isEnabled = false;
            bt_revive.isEnabled = true;
        }
        else
        {
            CancelInvoke("UpdataReviveTime");
            lb_reviveTime.text = UIMethod.LoadUIText(50035);
            bt_attack.isEnabled = true;
            bt_revive.isEnabled = false;
        }
    }


    private void InitWait(uint bossId,PlayerBoss killer,List<PlayerBoss> top_three)
    {
        lb_killer.text = killer.Name;

        lb_top_three.text = string.Empty;
        // Stops at three names even if the list is longer; a shorter list just gives fewer lines.
        for (int i = 0; i < top_three.Count; i++)
        {
            if(i == 3)
            {
                break;
            }
            lb_top_three.text += top_three[i].Name + "\n";
        }
    }

    public void UpdateGold()
    {
        lb_gold.text = UIGlobal.playerdata.Gold.ToString();
    }
    private void OnAttack()
    {
        NetworkMgr.m_pSend.Send(MsgId.ID_BossFight);
    }
    private void OnRevive()
    {
        // When bossRevive is true, the confirmation panel is shown first. Its toggle can turn this
        // off so that later revives send the request directly.
        if (UIState.bossRevive)
        {
            ui_revive.SetActive(true);

        }
        else
        {
            NetworkMgr.m_pSend.Send(MsgId.ID_Relive);
        }
    }
    private void OnChangeRevive()
    {
        // A checked toggle turns the confirmation step off; an unchecked one turns it back on.
        if (tg_revive.value)
        {
            UIState.bossRevive = false;
        }
        else
        {
            UIState.bossRevive = true;
        }
    }

    private void OnConfirmRevive()
    {
        NetworkMgr.m_pSend.Send(MsgId.ID_Relive);
    }
    private void UpdateHP(uint bossId ,ulong con)
    {
        // The cast makes this a float division: 5000 of 20000 puts the slider at 0.25 and the
        // label at "5000/20000".
        sl_bossHP.value = (float)con / ConfigsData.cfg_bossData[bossId].property.con;
        lb_bossHP.text = con + "/" + ConfigsData.cfg_bossData[bossId].property.con;
        
    }

    private void OnRank()
    {
        // Clears rows left from an earlier opening before rebuilding; it also hides the panel,
        // which the next line shows again.
        OnExitRank();
        ui_rank.SetActive(true);

        foreach (Msg.PlayerBoss p in rank)
        {
            GameObject msg = NGUITools.AddChild(rankGrid.gameObject, go_rankMsg);
            go_msgList.Add(msg);
            msg.GetComponent<UIBossRankMsg>().Init(p);
        }

        // Asks the grid to lay out the new children on its next update.
        rankGrid.repositionNow = true;
    }

    private void OnReward()
    {
        OnExitReward();
        ui_rewards.SetActive(true);

        // One row per reward config entry, passing the entry's key.
        foreach (var p in ConfigsData.cfg_bossReward)
        {
            GameObject msg = NGUITools.AddChild(rewardGrid.gameObject, go_rewardMsg);
            go_rewardList.Add(msg);
            msg.GetComponent<UIBossRewardMsg>().Init(p.Key);
        }

        rewardGrid.repositionNow = true;
    }

    private void OnExitRank()
    {
        foreach (GameObject go in go_msgList)
        {
            Destroy(go);
        }
        go_msgList.Clear();
        ui_rank.SetActive(false);
    }
    private void OnExitReward()
    {
        foreach (GameObject go in go_rewardList)
        {
            Destroy(go);
        }
        go_rewardList.Clear();
        ui_rewards.SetActive(false);
    }

    void AnsNetWork(int id,Stream body)
	{
        // Each case deserializes its own message type from body.
        switch ((MsgId)id)
        {
            case MsgId.ID_RankBoss:
                {
                    Debuger.Log("RankBoss");
                    RankBoss msg = new RankBoss();
                    RankBoss.Deserialize(body, msg);
                    ui_fight.SetActive(false);
                    ui_ready.SetActive(true);
                    // Keeps these players so the ranking popup can show them.
                    rank = msg.Ten;
                    InitWait(msg.BossId,msg.Kill,msg.Ten);
                    break;
                }
            case MsgId.ID_BossData:
                {
                    Debuger.Log("BossData");
                    Msg.BossData msg = new Msg.BossData();
                    Msg.BossData.Deserialize(body, msg);
                    ui_fight.SetActive(true);
                    ui_ready.SetActive(false);
                    rank = msg.Rank;
                    InitFight(msg.Id,msg.Con);

                    // The current boss HP and id are also stored in UIGlobal.
                    UIGlobal.bossCon = msg.Con;
                    UIGlobal.bossId = msg.Id;
                    break;
                }
            case MsgId.ID_NoticeBoss:
                {
                    Debuger.Log("NoticeBoss");
                    Msg.NoticeBoss msg = new Msg.NoticeBoss();
                    Msg.NoticeBoss.Deserialize(body, msg);

                    break;
                }
            case MsgId.ID_BossFight:
                {
                    Debuger.Log("BossFight");
                    Msg.BossFight msg = new Msg.BossFight();
                    Msg.BossFight.Deserialize(body, msg);

                    // Result 0 starts the boss battle: it sets the war type to BossMode, records
                    // BOSS as the screen to return to, then loads the main game. Results 1 and 2
                    // show tips 12062 and 12063, and other values do nothing.
                    if (msg.Result == 0)
                    {
                        UIGlobal.warType = Mes.WarType.BossMode;
                        UIBackMainScene.RecUI(UIBackMainScene.BackUI.BOSS);
                        UIQuickEnter.LoadMainGame();
                    }
                    if(msg.Result == 1)
                    {
                        UIBoxManager.instance.CommonTips(12062);
                    }
                    if (msg.Result == 2)
                    {
                        UIBoxManager.instance.CommonTips(12063);
                    }
                    break;
                }
            case MsgId.ID_Relive:
                {
                    Debuger.Log("Relive");
                    Msg.Relive msg = new Msg.Relive();
                    Msg.Relive.Deserialize(body, msg);

                    // Success re-enables attack; any other result opens the gold payment prompt.
                    if(msg.Result == 0)
                    {
                        bt_attack.isEnabled = true;
                    }
                    else
                    {
                        UIBoxManager.instance.PayGlod(UIMethod.LoadUIText(50036));
                    }
                    break;
                }
        }
    }

    void SetNull()
    {
        bt_hurtRank = null;
        bt_rewards = null;
        lb_killer = null;
        lb_top_three = null;
        lb_top_ten = null;
        lb_myHurt = null;
        lb_myRank = null;
        bt_attack = null;
        bt_revive = null;
        lb_reviveMoney = null;
        sl_bossHP = null;
        lb_bossHP = null;
        lb_bossName = null;
        lb_bossName2 = null;
        lb_reviveTime = null;
        lb_gold = null;
        ui_fight = null;
        ui_ready = null;
        ui_rank = null;
        go_rankMsg = null;
        rankGrid = null;
        bt_exitRank = null;
        ui_rewards = null;
        go_rewardMsg = null;
        rewardGrid = null;
        bt_exitRewards = null;
        go_rewardList = null;
        rank = null;
        
    }
	void OnDestroy()
	{
		// These checks let teardown run even when the managers no longer exist.
		if(UIManager.instance != null)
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
}
