/*
 * Runs the expedition recovery panel. It has two modes that share one hero list: a cure mode that
 * sends an injured hero to the first free pool slot, and a massage mode where repeated clicks on a
 * chosen hero spawn floating bubbles and periodically request life. isMassage decides which mode
 * EventReplace serves, and the hero manager's CreatHero(2) wires the injured-hero list to that
 * method. The chosen hero, the massage period (type) and the countdown are shared by the mode
 * switches, the period buttons and the timer. Each period change is resent to the server with the
 * hero's Cid.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

/// <summary>
/// 遠征 -- 治療
/// </summary>
public class UIExpeditionCure : MonoBehaviour {

    public UIButton bt_exit;
    public GameObject ui;
    public UIPanel animPanel;

    public GameObject ui_cure;
    public UIButton bt_goMassage;
    public UIButton bt_goCure;


    public GameObject ui_massage;
    public UIButton bt_massage;
    public UIButton bt_zhong;
    public UIButton bt_tai;
    public UIButton bt_ri;
    public UILabel lb_time;
    /// <summary>
    /// tgs[0], tgs[1] and tgs[2] are the toggles of the three period buttons, matching type 1, 2
    /// and 3.
    /// </summary>
    public List<UIToggle> tgs;
    public UIButton bt_exitMassage;
    public UITexture heroCard;
    public UILabel lb_desc;

    private bool isMassage = false;
    private UIExpeditionHero curExHero = null; 

    //治療狀態Msg.BloodPool 0關閉鎖住，1解鎖，id為0可供玩家治療，1治療中
    public List<UIExpeditionCureMsg> cureMsg = new List<UIExpeditionCureMsg>();
    //按摩碎屑位置
    private Vector2 from = new Vector2(-15, -30);
    /// <summary>
    /// Together with from, this bounds the random spawn offset of each massage bubble: x from -15
    /// to 30 and y from -30 to 50, relative to this object.
    /// </summary>
    private Vector2 to = new Vector2(30, 50);
    public GameObject go_paoPao;
    /// <summary>
    /// Counts massage clicks since the last life request, and goes back to 0 at 10.
    /// </summary>
    private int massageNum = 0;

    /// <summary>
    /// The massage target; a fresh Hero has ActorId 0, which OnMassage and OnChange read as "no
    /// hero chosen".
    /// </summary>
    public Hero hero = new Hero();

    /// <summary>
    /// The massage period: 1, 2 or 3 for bt_zhong, bt_tai and bt_ri, sent with SEND_CG_START_KNEAD.
    /// </summary>
    private int type = 1;
    //治療倒計時
    private int countDown = 0;

    List<Hero> heroList = new List<Hero>();
    private List<GameObject> go_heros = new List<GameObject>();


    private float speed = 0.5f;
    private iTween.EaseType easeType = iTween.EaseType.easeInOutQuad; 
	/// <summary>
	/// The three period buttons share OnChange, which tells them apart by UIButton.current.
	/// </summary>
	void Start () 
    {
        EventDelegate.Add(bt_exit.onClick, OnExit);

        EventDelegate.Add(bt_exitMassage.onClick, OnExitMassage);
        EventDelegate.Add(bt_massage.onClick, OnMassage);
        EventDelegate.Add(bt_goCure.onClick, OnGoCure);
        EventDelegate.Add(bt_goMassage.onClick, OnGoMassage);

        EventDelegate.Add(bt_zhong.onClick, OnChange);
        EventDelegate.Add(bt_tai.onClick, OnChange);
        EventDelegate.Add(bt_ri.onClick, OnChange);
	}
	
    /// <summary>
    /// Refreshes every pool slot from UIGlobal.bloodPools, fills the list with injured heroes and
    /// clears the massage target before opening in cure mode.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < cureMsg.Count; i++)
        {
            cureMsg[i].Init();
        }
        ui.SetActive(true);
        UIExpedition.instance.heromanger.CreatHero(2);
        hero = new Hero();
        heroCard.mainTexture = null;
        // Called directly here, OnGoCure does the massage reset only if bt_goCure is the button
        // currently firing; otherwise it just shows the cure view.
        OnGoCure();
    }

    //更新受傷英雄
    public void UpdateHero()
    {
        UIExpedition.instance.heromanger.CreatHero(2);
    }

    public void UpdataSlot()
    {
        for (int i = 0; i < cureMsg.Count; i++)
        {
            cureMsg[i].Init();
        }
    }

    private void OnExit()
    {
        // Rebuilding the list as type 1 (heroes not fighting) sends their clicks back to the
        // manager's lineup handler instead of this panel.
        UIExpedition.instance.heromanger.CreatHero(1);
    }

    private void OnExitMassage()
    {
        // Ends the massage on the server, then resets the period toggle, the type and the target
        // so the next visit starts clean.
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_OverKnead);

        tgs[0].value = true;
        type = 1;
        hero = new Hero();
        heroCard.mainTexture = null;
        UIExpedition.instance.heromanger.CreatHero(1);
    }

    #region 治療
    /// <summary>
    /// Click handler for injured-hero items; its effect depends on isMassage, which OnGoMassage and
    /// OnGoCure set.
    /// </summary>
    public void EventReplace(UIExpeditionHero msg)
    {
        if (isMassage)//按摩
        {
            // Massage: the clicked hero becomes the target and kneading starts at once with the
            // current period; the card is placed by the hero's configured position and scale.
            hero = msg.hero;
            DownLoadManager.instance.SetHeroCard(heroCard, hero.ActorId);
            heroCard.transform.localPosition = ConfigsData.cfg_hero[hero.ActorId].pos;
            heroCard.transform.localScale = ConfigsData.cfg_hero[hero.ActorId].scale;
            NetworkMgr.m_pSend.SEND_CG_START_KNEAD(hero.Cid,(uint)type);
            lb_desc.gameObject.SetActive(false);
        }
        else//治療
        {
            // Cure: the target is the first pool entry with State 1 (unlocked) and Id 0 (empty).
            // Index i picks both Pool[i] and cureMsg[i], so the slot widgets must be in the same
            // order as the pool list.
            for (int i = 0; i < UIGlobal.bloodPools.Pool.Count; i++)
            {
                if (UIGlobal.bloodPools.Pool[i].State == 1 && UIGlobal.bloodPools.Pool[i].Id == 0)
                {
                    // Reparenting under animPanel lets the item leave the grid while it flies;
                    // iTween then calls OnComplete on the item, which destroys it.
                    msg.transform.parent = animPanel.transform;
                    NGUITools.MarkParentAsChanged(msg.gameObject);
					//上阵动画
					iTween.MoveTo(msg.gameObject, iTween.Hash("position", cureMsg[i].hero.transform.position, "time", speed, "oncomplete", "OnComplete", "easetype", easeType));
					
                    curExHero = msg;

                    Debuger.Log(i);
                    Debuger.Log(UIGlobal.bloodPools.Pool[i].Slot);

                    // The pool request is sent at once rather than after the animation;
                    // repositioning closes the gap left in the grid.
                    NetworkMgr.m_pSend.SEND_CG_REQ_PUT_POOL(msg.hero.Cid, UIGlobal.bloodPools.Pool[i].Slot);
                    UIExpedition.instance.heromanger.heroGrid.repositionNow = true;
                    return;
                }
            }
            // Reached only when no pool entry is both unlocked and empty, which includes an empty
            // pool list.
            UIBoxManager.instance.CommonTips("没有治疗位置了");
        }
    }

	//治療動畫播放完成OnComplete
    private void FinishAnim()
    {
        // Resends the put-pool request for the last animated hero to the first free slot; nothing
        // happens when curExHero is null.
        if (curExHero != null)//有餘留英雄
        {
            for (int i = 0; i < UIGlobal.bloodPools.Pool.Count; i++)
            {
                if (UIGlobal.bloodPools.Pool[i].State == 1 && UIGlobal.bloodPools.Pool[i].Id == 0)
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_PUT_POOL(curExHero.hero.Cid, UIGlobal.bloodPools.Pool[i].Slot);
                    break;
                }
            }            
        }
        
    }
    #endregion

    
    
    #region 按摩
    //前往治療
    private void OnGoCure()
    {
        // Only a real press of bt_goCure ends the massage on the server and clears the target;
        // other callers just switch views.
        if (UIButton.current == bt_goCure)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_OverKnead);

            tgs[0].value = true;
            type = 1;
            hero = new Hero();
            heroCard.mainTexture = null;
        }
        
        isMassage = false;
        ui_cure.gameObject.SetActive(true);
        ui_massage.gameObject.SetActive(false);
    }

    //前往按摩
    private void OnGoMassage()
    {
        // Keeps any chosen hero but resets the period to 1, and shows the hint until a hero is
        // picked.
        isMassage = true;
        ui_massage.gameObject.SetActive(true);
        ui_cure.gameObject.SetActive(false);
        tgs[0].value = true;
        type = 1;
        lb_desc.gameObject.SetActive(true);
    }

    //單擊按摩
    private void OnMassage()
    {
        // ActorId 0 is the cleared-target state.
        if (hero.ActorId == 0)
        {
           UIBoxManager.instance.CommonTips("请先选择要按摩的英雄");
            return;
        }
        // A CurLife of 1 or more counts as full health, matching the CurLife < 1 filter that
        // builds the injured list; the target is dropped and the list is rebuilt.
        if (hero.CurLife >= 1)
        {
            UIBoxManager.instance.CommonTips("此英雄已满血，请换一个受伤的英雄上来");
            hero = new Hero();
            heroCard.mainTexture = null;
            UIExpedition.instance.heromanger.CreatHero(2);
            return;
        }
           
        massageNum++;
        // Each click spawns one bubble showing +5 at a random point in the from/to box.
        GameObject go = NGUITools.AddChild(gameObject, go_paoPao);

        float _x = Random.Range(from.x, to.x);
        float _y = Random.Range(from.y, to.y);
        go.transform.localPosition = new Vector3(_x, _y, 0);
        go.GetComponent<UIExpeditionCurePaoPao>().Init((uint)5);

        // Life is requested once per ten clicks: clicks 1 to 9 only spawn bubbles, and the 10th
        // sends ID_AddHeroLife and restarts the count.
        if (massageNum >= 10)//10下
        {
            massageNum = 0;
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_AddHeroLife);
        }
    }

    //切換時段
    private void OnChange()
    {
        // Each branch selects its toggle and type and resends the knead for the chosen hero; only
        // the first period also clears the countdown label.
        Debuger.Log(UIButton.current.gameObject.name);
        if (UIButton.current == bt_zhong)
        {
            tgs[0].value = true;
            type = 1;
            if (hero.ActorId != 0)
            {
                NetworkMgr.m_pSend.SEND_CG_START_KNEAD(hero.Cid, (uint)1);
            }
            lb_time.text = string.Empty;
        }
        else if (UIButton.current == bt_tai)
        {
            tgs[1].value = true;
            type = 2;
            if (hero.ActorId != 0)
            {
                NetworkMgr.m_pSend.SEND_CG_START_KNEAD(hero.Cid, (uint)2);
            }
       }
       else if (UIButton.current == bt_ri)
       {
            tgs[2].value = true;
            type = 3;
            if (hero.ActorId != 0)
           {
                NetworkMgr.m_pSend.SEND_CG_START_KNEAD(hero.Cid, (uint)3);
           }
        }
    }

    //計時
    public void SetTime(int time)
    {
        // time is an absolute value on the UITimer.second clock, so time 100 seconds ahead gives
        // countDown 100. The countdown runs only for 1 to 999 remaining seconds, and cancelling
        // first keeps repeated calls from stacking timers.
        countDown = time - (int)UITimer.second;
        if (countDown > 0 && countDown < 1000)
        {
            CancelInvoke("CountDown");
            InvokeRepeating("CountDown", 0, 1);
        }
        else
        {
            lb_time.text = string.Empty;
        }
    }

    private void CountDown()
    {
        // Decrements before showing, so the immediate first tick of that example shows 99; at 0
        // the period falls back to type 1 and the knead is resent for the chosen hero.
        countDown--;
        lb_time.text = countDown.ToString();
        if (countDown <= 0)
        {
            CancelInvoke("CountDown");
            tgs[0].value = true;
            type = 1;
            if (hero.ActorId != 0)
            {
                NetworkMgr.m_pSend.SEND_CG_START_KNEAD(hero.Cid, (uint)1);
            }
            lb_time.text = string.Empty;
        }
    }

    #endregion


}
