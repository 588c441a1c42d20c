/*
 * NGUI widgets for the opening-activity rows, the player-info panels, arena sign-up, the top-up
 * popup and the shop entries. They read shared state from UIGlobal (playerdata, activityInfo,
 * heroData, curDepth) and tables from ConfigsData, and build reward or hero icons as children of a
 * UIGrid with NGUITools.AddChild. Claims and other actions go through NetworkMgr.m_pSend. A parent
 * calls Init to store the row's slot, type or level and build it, and UpdateMsg later refreshes
 * the state without rebuilding the icons. UIOpenServiceLimitedLvUp creates one
 * UIOpenServiceDayPayMsg of type 4 per config key and runs a countdown once per second.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIOpenServiceConsumeRankMsg:MonoBehaviour {
    public UILabel lb_name;
    public UILabel lb_desc;
    public UIItemBase item;
    public UILabel lb_num;


   /// <summary>
   /// Fills one consumption-rank row. Slot 1 lists rank 1, slot 2 lists ranks 2 to 3, and slot 4
   /// lists every rank from 4 up, and each shown place count has a fixed capacity. Empty places are
   /// padded with a placeholder line. Example: slot 2 with one entry at rank 3 gives that name, one
   /// placeholder and "（1/2）". Any other slot value leaves the name label empty and lb_num
   /// unchanged.
   /// </summary>
   public void Init(uint slot,Msg.ActConRank data) {
       ConfigsData.TxtOpenService txt=ConfigsData.cfg_open_consumeRank[slot];
       // Only the first reward of the list is shown, so the reward config must yield at least one
       // entry or indexing fails.
       List<ConfigsData.TxtReward> rewardList=UIMethod.GetReward(txt.rewardId,UIMethod.RewardType.OTHER);
       item.itemId=rewardList[0].itemId;
       item.itemNum=rewardList[0].num;
       item.Init();
       lb_desc.text = UIMethod.LoadUIText(52068, txt.parameter.ToString());
       string str = string.Empty;
        uint realNum = 0;
        if (slot == 1){
           foreach(Msg.ConRank rank in data.Data) {
                if (rank.Slot==1){
                   realNum++;
                   str += rank.Name + '\n';
               }
           }
           if (realNum<1){
               // Counts down from the capacity to realNum, so it adds exactly capacity minus
               // realNum placeholder lines.
               for(int i=1; i>realNum; i--) {
                   str += UIMethod.LoadUIText(52069) + '\n';
               }
           }
           lb_num.text="（"+realNum+"/1）";
        }
        else if (slot == 2) {
           foreach(Msg.ConRank rank in data.Data) {
                if (rank.Slot >= 2&&rank.Slot<=3) {
                   realNum++;
                   str += rank.Name + '\n';
               }
           }
           if (realNum < 2) {
               for(int i=2; i>realNum; i--) {
                   str += UIMethod.LoadUIText(52069) + '\n';
               }
           }
           lb_num.text="（"+realNum+"/2）";
        }
        else if (slot == 4) {
           foreach(Msg.ConRank rank in data.Data) {
                // No upper bound here, so if the server sends more than nine entries from rank 4
                // up, all of them are listed and the count can exceed "/9".
                if (rank.Slot >= 4) {
                   realNum++;
                   str += rank.Name + '\n';
               }
           }
           if (realNum < 9) {
               for(int i=9; i>realNum; i--) {
                   str += UIMethod.LoadUIText(52069) + '\n';
               }
           }
           lb_num.text="（"+realNum+"/9）";
        }
        lb_name.text=str;
    }
}
public class UIOpenServiceDayPayMsg:MonoBehaviour {
    public UILabel lb_payDesc;
    public UILabel lb_payNum;
    public UIGrid grid;
    public GameObject go_item;
    public UIButton bt_get;
    public GameObject go_hasGet;
    /// <summary>
    /// Config key of this row. Init sets it, and UpdateMsg and OnGet reuse it.
    /// </summary>
    private uint slot;
    private uint type=1;//1累计2每日
    /// <summary>
    /// Tracks spawned reward icons only for type 3 rows. It exists so a type 3 row builds its
    /// rewards once.
    /// </summary>
    private List<GameObject> go_items=new List<GameObject>();
    public UILabel lb_getNum;

    void Start() {
        EventDelegate.Add(bt_get.onClick,new EventDelegate.Callback(OnGet));
    }

    /// <summary>
    /// Type picks the config table and the progress value. 1 uses cumulative pay, 2 daily pay, 3
    /// looping pay and 4 the limited level-up table, where "rmb" holds the player's level instead
    /// of money. Prize is a claimed-flags value read with GetBinary. For type 3 it stays 0, because
    /// that branch never reads it.
    /// </summary>
    public void Init(uint id,uint type) {
        this.slot = id;
        this.type=type;
        

        ConfigsData.TxtOpenService msg=new ConfigsData.TxtOpenService();
        uint prize=0;
        float rmb=0;
        if(type==2){
            msg=ConfigsData.cfg_open_DayPay[id];
            prize=UIGlobal.activityInfo.DatePrize;
            rmb=UIGlobal.activityInfo.DateRmb;
        }else if(type==1){
            msg=ConfigsData.cfg_open_addPay[id];
            prize=UIGlobal.activityInfo.Addprize;
            rmb=UIGlobal.activityInfo.TotalRmb;
        }else if(type==3){
            msg=ConfigsData.cfg_open_loopPay[id];
            rmb=UIGlobal.activityInfo.LoopRmb;
        }else if(type==4){
            msg=ConfigsData.cfg_open_limitedLvUp[id];
            rmb=UIGlobal.playerdata.Lv;
        }
        lb_payNum.text=msg.parameter.ToString();
        if(type==4){
            lb_payNum.text=lb_payNum.text + UIMethod.LoadUIText(52044, string.Empty);
        }else{
            lb_payNum.text=lb_payNum.text + UIMethod.LoadUIText(52070, string.Empty);
        }

        // Types other than 3 add a fresh set of reward icons to the grid on every Init call. Type
        // 3 skips this once go_items is filled.
        if(type!=3||(type==3&&go_items.Count==0)){
            List<ConfigsData.TxtReward> rewardList = UIMethod.GetReward(msg.rewardId, UIMethod.RewardType.OTHER);
            foreach (ConfigsData.TxtReward reward in rewardList) {
                GameObject go = NGUITools.AddChild(grid.gameObject, go_item);
                UILevelUpItem item = go.GetComponent<UILevelUpItem>();
                item.Init(reward.itemId, 1, reward.num);
                if(type==3){
                    go_items.Add(go);
                }
            }
            grid.repositionNow = true;
        }
        if(type==3){
            uint nextNum=0;
            // Looks up the next threshold for this slot. If no entry matches, nextNum stays 0 and
            // the claim button is enabled for any rmb.
            foreach(Msg.LoopPrize loopInfo in UIGlobal.activityInfo.LoopPrize){
                if(loopInfo.Cn==slot){
                    nextNum=loopInfo.NextRmb;
                    break;
                }
            }
            if(rmb>=nextNum){
                bt_get.isEnabled=true;
                // The division is in float and the cast truncates. Example: rmb 350 and nextNum
                // 100 give 250/100 + 1 = 3.5, shown as ×3.
                lb_getNum.text="×"+(int)((rmb-nextNum)/100+1);
            }else{
                bt_get.isEnabled=false;
                lb_getNum.text=string.Empty;
            }
        }else if(type==4){
            // State 0 shows neither button nor claimed mark, state 1 offers the claim, and any
            // other state shows the claimed mark. A slot with no LvPrize entry keeps its previous
            // visibility.
            foreach(Msg.LvTime time in UIGlobal.activityInfo.LvPrize){
                if(time.Id==slot){
                    if(time.State==0){
                        go_hasGet.SetActive(false);
                        bt_get.gameObject.SetActive(false);
                    }else if(time.State==1){
                        go_hasGet.SetActive(false);
                        bt_get.gameObject.SetActive(true);
                    }else{
                        go_hasGet.SetActive(true);
                        bt_get.gameObject.SetActive(false);
                    }
                    break;
                }
            }
        }
        else if (UIMethod.GetBinary(prize, (int)id) == 1) {
            go_hasGet.SetActive(true);
            bt_get.gameObject.SetActive(false);
        } else {

            go_hasGet.SetActive(false);
            Debuger.Log("rmb:"+rmb+msg.parameter);
            if(rmb>=msg.parameter){
                bt_get.gameObject.SetActive(true);
            }else{
                bt_get.gameObject.SetActive(false);
            }
        }
        if(lb_payDesc&&type==1){
            lb_payDesc.text=UIMethod.LoadUIText(40103);
        }
    }

    /// <summary>
    /// Repeats Init's label and state logic with the stored slot and type but never builds reward
    /// icons. Init must have run first, or slot and type are still at their defaults (0 and 1).
    /// </summary>
    public void UpdateMsg(){
        ConfigsData.TxtOpenService msg=new ConfigsData.TxtOpenService();
        uint prize=0;
        float rmb=0;
        if(type==2){
            msg=ConfigsData.cfg_open_DayPay[slot];
            prize=UIGlobal.activityInfo.DatePrize;
            rmb=UIGlobal.activityInfo.DateRmb;
        }else if(type==1){
            msg=ConfigsData.cfg_open_addPay[slot];
            prize=UIGlobal.activityInfo.Addprize;
            rmb=UIGlobal.activityInfo.TotalRmb;
        }else if(type==3){
            msg=ConfigsData.cfg_open_loopPay[slot];
            rmb=UIGlobal.activityInfo.LoopRmb;
        }else if(type==4){
            msg=ConfigsData.cfg_open_limitedLvUp[slot];
            rmb=UIGlobal.playerdata.Lv;
        }
        lb_payNum.text=msg.parameter.ToString();
        if(type==4){
            lb_payNum.text=lb_payNum.text + UIMethod.LoadUIText(52044, string.Empty);
        }else{
            lb_payNum.text=lb_payNum.text + UIMethod.LoadUIText(52070, string.Empty);
        }

        if(type==3){
            uint nextNum=0;
            foreach(Msg.LoopPrize loopInfo in UIGlobal.activityInfo.LoopPrize){
                if(loopInfo.Cn==slot){
                    nextNum=loopInfo.NextRmb;
                    break;
                }
            }
            if(rmb>=nextNum){
                bt_get.isEnabled=true;
                lb_getNum.text="×"+(int)((rmb-nextNum)/100+1);
            }else{
                bt_get.isEnabled=false;
                lb_getNum.text=string.Empty;
            }
        }else if(type==4){
            foreach(Msg.LvTime time in UIGlobal.activityInfo.LvPrize){
                if(time.Id==slot){
                    if(time.State==0){
                        go_hasGet.SetActive(false);
                        bt_get.gameObject.SetActive(false);
                    }else if(time.State==1){
                        go_hasGet.SetActive(false);
                        bt_get.gameObject.SetActive(true);
                    }else{
                        go_hasGet.SetActive(true);
                        bt_get.gameObject.SetActive(false);
                    }
                    break;
                }
            }
        }
        else if (UIMethod.GetBinary(prize, (int)slot) == 1) {
            go_hasGet.SetActive(true);
            bt_get.gameObject.SetActive(false);
        } else {

            go_hasGet.SetActive(false);
            if(rmb>=msg.parameter){
                bt_get.gameObject.SetActive(true);
            }else{
                bt_get.gameObject.SetActive(false);
            }
        }
        if(lb_payDesc&&type==1){
            lb_payDesc.text=UIMethod.LoadUIText(40103);
        }

    }
    /// <summary>
    /// Type 4 rows claim through the timed-level request, which takes only the slot. All other
    /// types send both type and slot to the activity prize request.
    /// </summary>
    void OnGet() {

        if(type!=4){
            Debuger.Log(type+":"+slot);
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_ACTIVITY_PRIZE( type, slot );
        }else{
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_TIME_LV_PRIZE( slot );
        }
    }
}
public class UIOpenServiceLimitedLvUp:MonoBehaviour {
    public GameObject go_msg;
    public UIGrid grid;
    public UILabel lb_time;
    public UILabel lb_lv;
    public UIPanel pan;
    private List<GameObject> go_allMsg=new List<GameObject>();
    private List<UIOpenServiceDayPayMsg> allMsg=new List<UIOpenServiceDayPayMsg>();
    
    /// <summary>
    /// Destroys rows left from a previous call before rebuilding, so Init can be called again. It
    /// then resets the scroll panel to its origin and restarts the one-second countdown.
    /// </summary>
    public void Init() {
        foreach(GameObject go in go_allMsg){
            Destroy(go);
        }
        allMsg.Clear();
        go_allMsg.Clear();
        foreach(uint key in ConfigsData.cfg_open_limitedLvUp.Keys) {
            GameObject go=NGUITools.AddChild(grid.gameObject,go_msg);
            UIOpenServiceDayPayMsg msg=go.GetComponent<UIOpenServiceDayPayMsg>();
            msg.Init(key,4);
            go_allMsg.Add(go);
            allMsg.Add(msg);
        }
        grid.repositionNow=true;
        pan.transform.localPosition=Vector3.zero;
        pan.clipOffset=Vector2.zero;

        // Cancelling first keeps repeated Init calls from stacking several UpdateTime timers.
        CancelInvoke("UpdateTime");
        InvokeRepeating("UpdateTime", 0, 1);
    }

    /// <summary>
    /// The deadline is registration time plus 24 hours. The remaining seconds are split into
    /// HH:MM:SS. Example: 3725 seconds left shows 01:02:05. Once the deadline passes, the texts
    /// switch and the repeating call stops itself.
    /// </summary>
    void UpdateTime() {
        uint time = UIGlobal.playerdata.RegTime + 24 * 3600;
        if (time > UITimer.second) {
            uint min = time - UITimer.second;
            lb_time.text = UIMethod.LoadUIText(52071) + " " + UIConstValue.Greed + (min / 3600).ToString("00") + ":" + ((min % 3600) / 60).ToString("00") + ":" + ((min % 3600) % 60).ToString("00");
            lb_lv.text = UIMethod.LoadUIText(52072) + " " + UIMethod.LoadUIText(52044, UIConstValue.Greed + UIGlobal.activityInfo.Lv + "[-] ");
        } else {
            lb_time.text = UIMethod.LoadUIText(52073) + " ";
            lb_lv.text = UIMethod.LoadUIText(52074, " " + UIConstValue.Greed + UIGlobal.activityInfo.Lv + "[-] ");
            CancelInvoke("UpdateTime");
        }
    }

    /// <summary>
    /// Forwards to every row built by Init, so claim results can be shown without recreating the
    /// rows.
    /// </summary>
    public void UpdateMsg(){
        foreach(UIOpenServiceDayPayMsg msg in allMsg){
            msg.UpdateMsg();
        }
    }

    /// <summary>
    /// Tears down the rows and stops the countdown. Init rebuilds both.
    /// </summary>
    public void OnExit(){
        foreach(GameObject go in go_allMsg){
            Destroy(go);
        }
        allMsg.Clear();
        go_allMsg.Clear();
        CancelInvoke("UpdateTime");
    }
}

public class UIOpenServiceVipGiftMsg : MonoBehaviour {
    public UILabel lb_vipLv;
    public UIGrid grid;
    public GameObject go_item;
    public UIButton bt_get;
    public GameObject go_hasGet;
    private uint mLv;
    private List<GameObject> go_items = new List<GameObject>();

    void Start() {
        EventDelegate.Add(bt_get.onClick, new EventDelegate.Callback(OnGet));
    }

    /// <summary>
    /// Rebuilds the reward icons for one VIP level from that level's oneRewares entry. A level
    /// whose oneRewares is 0 gets no icons. It then sets the button state.
    /// </summary>
    public void Init(uint vipLv) {
        mLv = vipLv;
        ConfigsData.TxtVip msg = ConfigsData.cfg_vip[vipLv];
        for (int i = 0; i < go_items.Count; i++) {
            Destroy(go_items[i]);
        }

        go_items.Clear();

        lb_vipLv.text = "Vip " + vipLv;
        if (msg.oneRewares != 0) {
            List<ConfigsData.TxtReward> rewardList = UIMethod.GetReward(msg.oneRewares, UIMethod.RewardType.OTHER);
            for (int i = 0; i < rewardList.Count; i++) {
                GameObject go_Image = NGUITools.AddChild(grid.gameObject, go_item);
                UILevelUpItem item = go_Image.GetComponent<UILevelUpItem>();
                item.itemNum = rewardList[i].num;
                item.Init(rewardList[i].itemId, 1, rewardList[i].num);
                go_items.Add(go_Image);
            }
            grid.repositionNow = true;
        }
        SetVipState();
    }
    public void SetVipState() {

        // The claim button shows only when the player's VIP level is at least this level and
        // nonzero, the flag for this level is not yet set, and the level has a reward configured.
        // Otherwise the claimed mark follows the flag alone.
        if (UIGlobal.playerdata.Vip.Lv >= mLv && UIMethod.GetBinary(UIGlobal.playerdata.Vip.LvPrize, (int)mLv) == 0 && UIGlobal.playerdata.Vip.Lv != 0 && ConfigsData.cfg_vip[mLv].oneRewares != 0) {
            bt_get.gameObject.SetActive(true);
            go_hasGet.SetActive(false);
        } else {
            bt_get.gameObject.SetActive(false);
            if (UIMethod.GetBinary(UIGlobal.playerdata.Vip.LvPrize, (int)mLv) == 1) {
                go_hasGet.SetActive(true);
            } else {
                go_hasGet.SetActive(false);
            }
        }
    }

    void OnGet() {
        // The first argument is passed as the literal 2, and mLv picks the level to claim.
        NetworkMgr.m_pSend.SEND_CG_REQ_VIP_PRIZE(2, mLv);
    }
}
public class UIOpenserCheckIn:MonoBehaviour{
    public UITexture te_hero;
    public List<UICheckInMsg> msgList=new List<UICheckInMsg>();
    void Start() {
        DownLoadManager.instance.SetHeroCard(te_hero,202101);
    }
    /// <summary>
    /// Finds the first day index from 1 to 7 whose Sign flag reads 0, and defaults to 7 when all
    /// seven are set. Example: flags set for days 1 and 2 only gives 3. Every entry gets that value
    /// to work out its own state.
    /// </summary>
    public void Init() {
        
        int toGetNum=7;
        for(int i=1; i<8; i++) {
            if(UIMethod.GetBinary(UIGlobal.playerdata.Sign,i)==0){
                toGetNum=i;
                break;
            }
        }
        foreach(UICheckInMsg msg in msgList)
        {
            msg.Init();
            msg.SetState(toGetNum);
        }
        // Reloads the hero card if the texture requested in Start has not arrived yet.
        if(!te_hero.mainTexture){
            DownLoadManager.instance.SetHeroCard(te_hero, 202101);
        }
    }

    void SetNull(){
        msgList=null;
        te_hero=null;
    }
    void OnDestroy(){
        SetNull();
    }

}
public class UIOtherPlayerInfo : MonoBehaviour {
    public UILabel lb_fight;
    public UILabel lb_name;
    public UILabel lb_lv;
    public UILabel lb_vip;
    public UIGrid grid;
    public GameObject go_hero;
    public UIButton bt_exit;
    public UIPanel panel;
    public UIButton bt_pk;
    private Msg.LookUpInfo player;
    private List<GameObject> heroList = new List<GameObject>();
    private float f_WaitPK;
    void Start() {
        EventDelegate.Add(bt_exit.onClick, new EventDelegate.Callback(OnExit));
        EventDelegate.Add(bt_pk.onClick, new EventDelegate.Callback(OnPK));
    }

    /// <summary>
    /// Init sets the panel depth to curDepth + 10 and then calls OnExit. OnExit writes panel.depth
    /// - 10 back into curDepth, which is the same value just read, so curDepth ends unchanged. The
    /// call's real effect is to clear hero icons left from a previously shown player.
    /// </summary>
    public void Init(Msg.LookUpInfo playInfo) {
        player=playInfo;
        panel.depth = UIGlobal.curDepth + 10;
        OnExit();
        Msg.Pinfo info=playInfo.Info;
        lb_fight.text = UIMethod.LoadUIText(50018) + "：" + info.FightScore.ToString();
        lb_lv.text = UIMethod.LoadUIText(20058) + "：" + info.Lv + "\n";
        lb_vip.text ="VIP："+ info.Vip +"\n"+ UIMethod.LoadUIText(50020) + "：" + UIMethod.SetCampName(info.Camp) ;
        lb_name.text = info.Name;
        foreach (Msg.HeroInfo hInfo in playInfo.Heros) {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_hero);
            UIPlayerHeroInfo UIhInfo = go.GetComponent<UIPlayerHeroInfo>();
            UIhInfo.Init(hInfo);
            heroList.Add(go);
        }
        grid.repositionNow = true;

    }

    void OnPK(){
        // Allows a challenge request only if more than 20 seconds of real time have passed since
        // the last one. Since f_WaitPK starts at 0, the first press also needs the app to have run
        // over 20 seconds. Otherwise a tip is shown.
        if (Time.realtimeSinceStartup - f_WaitPK > 20.0f){
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FRIEND_PK(player.Id);
            f_WaitPK = Time.realtimeSinceStartup;
        }
        else{
            UIBoxManager.instance.CommonTips(12108);
        }
    }

    /// <summary>
    /// Also wired to the exit button. It restores curDepth from this panel's depth and destroys the
    /// hero icons, but it does not hide or destroy the panel itself.
    /// </summary>
    void OnExit() {
        UIGlobal.curDepth = panel.depth - 10;
        foreach (GameObject go in heroList) {

            GameObject.Destroy(go);
        }
        heroList.Clear();
    }

    void OnDestroy() {
        lb_fight = null;
        lb_name = null;
        lb_lv = null;
        lb_vip = null;
        grid = null;
        go_hero = null;
        bt_exit = null;
        panel = null;
        heroList = null;
        bt_pk=null;
    }
}

//竞技场
public class UIPVP : UIBase {
    public static UIPVP instance;
    public UIButton bt_apply;
    public UILabel lb_apply;
    public GameObject go_state;
    /// <summary>
    /// True means the next press joins the arena queue, and false means it cancels.
    /// </summary>
    private bool isApply = true;

    void Awake() {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start() {
        base.Start();
        EventDelegate.Add(bt_apply.onClick, new EventDelegate.Callback(OnApply));
    }

    /// <summary>
    /// Entering needs no setup. Sign-up starts only from the button.
    /// </summary>
    public override void OnEnter() {

    }

    /// <summary>
    /// Leaving always sends a cancel, whether or not the player had joined, and resets the button
    /// to its join state.
    /// </summary>
    public override void OnExit() {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_CancelArenaPk);
        go_state.SetActive(false);
        lb_apply.text =UIMethod.LoadUIText(52088);
        isApply = true;
    }

    /// <summary>
    /// The state object is shown while queued. The flag flips after the request, so presses
    /// alternate between join and cancel.
    /// </summary>
    void OnApply() {
        if (isApply) {
            lb_apply.text =UIMethod.LoadUIText(52089);
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_JoinArenaPk);
        }
        else {
            lb_apply.text = UIMethod.LoadUIText(52088);
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_CancelArenaPk);
        }
        go_state.SetActive(isApply);
        isApply = !isApply;
    }

    void SetNull() {
        bt_apply = null;
        lb_apply = null;
        go_state = null;
    }

    void OnDestroy() {
        if (UIManager.instance != null)
            UIManager.instance.UnRegisterUI(GetType().Name);
        instance = null;
        SetNull();
    }
}

//购买弹出
public class UIPayGlod : MonoBehaviour {
    public enum Type {
        NO,
        VIP,
        GLOD
    }
    /// <summary>
    /// Set by the caller before Init. It chooses only the title text, and NO leaves the title as it
    /// is.
    /// </summary>
    public Type type = Type.NO;
    public UILabel lb_vipLv;
    public UILabel lb_get;
    public UILabel lb_title;
    public UIButton bt_goToPay;
    public UIButton bt_close;
    public UITweener tw;

    void Start() {
        tw.ResetToBeginning();
        tw.PlayForward();
        EventDelegate.Add(bt_close.onClick, new EventDelegate.Callback(OnExit));
        EventDelegate.Add(bt_goToPay.onClick, new EventDelegate.Callback(OnPay));

    }

    void OnPay() {
        StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
        OnExit();
    }

    /// <summary>
    /// Plays the open tween backwards and destroys the popup only when it finishes, through
    /// OnClose.
    /// </summary>
    void OnExit() {
        tw.PlayReverse();
        EventDelegate.Add(tw.onFinished, new EventDelegate.Callback(OnClose));
    }

    void OnClose() {
        // Removing the callback before destroying keeps the tween's finish list free of a handler
        // on a dead object.
        EventDelegate.Remove(tw.onFinished, new EventDelegate.Callback(OnClose));
        Destroy(gameObject);
    }

    public void Init() {
        switch (type) {
            case Type.GLOD:
                lb_title.text = UIMethod.LoadUIText(50036);
                break;
            case Type.VIP:
                lb_title.text = UIMethod.LoadUIText(52075);
                break;
            case Type.NO:
                break;
        }

        // Below VIP 15 it shows how much is still needed for the next level: the next level's
        // needGlod minus the current Rmb. Example: 1000 needed and 600 paid shows 400. The cast to
        // int lets the result go negative instead of wrapping. From 15 up only the current level
        // is shown.
        if (UIGlobal.playerdata.Vip.Lv < 15) {


            int need = (int)ConfigsData.cfg_vip[UIGlobal.playerdata.Vip.Lv + 1].needGlod - (int)UIGlobal.playerdata.Vip.Rmb;


            lb_vipLv.text = UIMethod.LoadUIText(52076, UIGlobal.playerdata.Vip.Lv.ToString()) + "\n" + UIMethod.LoadUIText(52078, new string[]{ need.ToString(), (UIGlobal.playerdata.Vip.Lv + 1).ToString() });
            lb_get.text = UIMethod.LoadUIText(52077, (UIGlobal.playerdata.Vip.Lv + 1).ToString());
        } else {
            lb_vipLv.text = UIMethod.LoadUIText(52076, UIGlobal.playerdata.Vip.Lv.ToString());
            lb_get.text = string.Empty;
        }
    }
    void OnDestroy() {
        lb_vipLv = null;
        lb_get = null;
        lb_title = null;
        bt_goToPay = null;
        bt_close = null;
        tw = null;
    }
}
public class UIPayItemMsg : MonoBehaviour {
    public delegate void ClickDelegate(Msg.ECShop ecShop);
    private Msg.ECShop ecShop;
    public int slot;
    public UILabel lb_name;
    public UILabel lb_money;
    public UIItemBase itemInfo;
    public UILabel lb_discount;
    public UIBox_ItemMsg boxItemMsg;
    public ClickDelegate eventClick;

    void Start() {

    }

    /// <summary>
    /// Type 1 entries take a fixed name text, and entry Id 1 gets its own text. Type 2 entries take
    /// their name from the item config, but only when an item widget is assigned. The discount
    /// field then picks the suffix. 0 hides the badge and appends the amount. 1 shows Value × 10 in
    /// the badge. Any other value shows Value and splits the amount, so 600 with Value 2 appends
    /// "300×2".
    /// </summary>
    public void Init(Msg.ECShop shop) {
        ecShop = shop;
        uint num=shop.Num;
        if (shop.Type == 1) {
            if (shop.Id != 1) {
                lb_name.text = UIConstValue.Orange + UIMethod.LoadUIText(52101) + " " + UIConstValue.Greed;
            }
            else {
                lb_name.text = UIConstValue.Orange + UIMethod.LoadUIText(52079) + " " + UIConstValue.Greed;
            }
            lb_money.text = UIMethod.LoadUIText(52080) + shop.Sprice;
        }
        else if(shop.Type==2&&itemInfo){
            itemInfo.itemId=shop.ItemId;
            itemInfo.Init();
            lb_name.text=UIConstValue.Orange+ConfigsData.GetItemData(shop.ItemId).Name+ " " + UIConstValue.Greed;
            lb_money.text=UIMethod.LoadUIText(52101)+" "+shop.Sprice;
        }
        if (shop.Discount == 0) {
            lb_discount.gameObject.SetActive(false);

            lb_name.text += num.ToString();

        }
        else if (shop.Discount == 1) {
            lb_discount.text = UIMethod.LoadUIText(52081, (shop.Value * 10).ToString());
            lb_discount.gameObject.SetActive(true);
            lb_name.text += num.ToString();

        }
        else {
            lb_discount.text = UIMethod.LoadUIText(52049, shop.Value.ToString());
            lb_discount.gameObject.SetActive(true);
            lb_name.text += ((float)num / shop.Value).ToString() + "×" + shop.Value;
                
        }
    }

    /// <summary>
    /// No listener is added here. The name matches the message NGUI's event system sends to a
    /// clicked object. Type 1 entries other than Id 1 open a gold-purchase confirmation and set
    /// GameSDKConfig.Buytitle from the amount. Id 1 and all other types go to the eventClick
    /// delegate when one is set.
    /// </summary>
    void OnClick() {
        if (ecShop.Type == 1) {
            if (ecShop.Id != 1) {

                string tips_2 = UIMethod.LoadUIText(52082, new string[] { UIMethod.LoadUIText(52080) + ecShop.Sprice, ecShop.Num.ToString() });
                UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.PAYGOLD, UIMethod.LoadUIText(52083), tips_2, ecShop.Sprice, ecShop.Id);
                GameSDKConfig.Buytitle = "金币_" + ecShop.Num;
            } else {
                if (eventClick != null) {
                    eventClick(ecShop);
                }
            }
        } else {
            if (eventClick != null) {
                eventClick(ecShop);
            }
        }
    }

}
public class UIPlayerHeroInfo : MonoBehaviour {
    public UISprite sp_color;
    public UISprite sp_icon;
    public UILabel lb_lv;

    public void Init(Msg.HeroInfo hInfo) {
        ConfigsData.Hero hero = ConfigsData.cfg_hero[hInfo.HeroId];
        sp_color.spriteName = UIMethod.SetHeroColorIcon(hero.color);
        sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
        // Falls back to a fixed sprite name when the hero's icon is missing from the hero atlas.
        sp_icon.spriteName =UIMethod.SearchAtlas(sp_icon.atlas, hero.icon)? hero.icon:"item_hero_nvjing_09";
        lb_lv.text = "Lv." + hInfo.Lv;
    }

    void OnDestroy() {
        sp_color = null;
        sp_icon = null;
        lb_lv = null;
    }
}
public class UIPlayerInfoManager:MonoBehaviour{
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
public class UIPlayerInfoMessage : MonoBehaviour {
    public static UIPlayerInfoMessage instance;
    public UILabel lb_info_left;
    public UILabel lb_name;
    public UILabel lb_vip;
    public UISprite sp_curHead;
    public GameObject go_head;
    public UIGrid grid;
    public UIButton bt_enter;
    public UISlider sl_exp;
    public UISlider sl_vip;
    public UILabel lb_month;
    private List<GameObject> go_List = new List<GameObject>();
    /// <summary>
    /// The instance is only set in Start, so UIPlayerInfoMessage.instance stays null until this
    /// object's first frame.
    /// </summary>
    void Start() {
        instance = this;
        EventDelegate.Add(bt_enter.onClick, new EventDelegate.Callback(OnEnter));
    }

    void OnEnter() {
        Init();
    }


    public void Init() {
        lb_name.text = UIGlobal.playerdata.Nickname;
        lb_info_left.text = UIMethod.LoadUIText(50020) + ": " +UIMethod.SetCampName(UIGlobal.playerdata.Faction) + "\nID: " + UIGlobal.playerdata.Accid;
        lb_vip.text = "Vip " + UIGlobal.playerdata.Vip.Lv ;
        // Experience progress toward the current level's requirement from cfg_Exp. The current
        // level must have an entry there.
        sl_exp.value = (float)UIGlobal.playerdata.Exp / (float)ConfigsData.cfg_Exp[UIGlobal.playerdata.Lv].playerExp;

        
        // MonthTime 0 means no card. A future time shows the days left, rounded up by integer
        // division plus one. Example: 90000 seconds left gives 1 + 1 = 2 days. A past time shows
        // the expired text.
        if (UIGlobal.playerdata.MonthTime == 0) {
            lb_month.text =UIConstValue.Red+ UIMethod.LoadUIText(52084);
        } else if (UIGlobal.playerdata.MonthTime > UITimer.second) {
            lb_month.text = UIMethod.LoadUIText(52079) + "：" + UIMethod.LoadUIText(52086, UIConstValue.Greed + ((UIGlobal.playerdata.MonthTime - UITimer.second) / (24 * 3600) + 1)+ "[-]");
        } else {
            lb_month.text =UIConstValue.Red+ UIMethod.LoadUIText(52085);
        }

        SetHeadIcon();
        // Old head icons are destroyed before one is added per owned hero, so repeated Init calls
        // do not pile up entries.
        foreach (GameObject tempGo in go_List) {
            Destroy(tempGo);
        }
        go_List.Clear();
        foreach (Msg.Hero hero in UIGlobal.heroData.Hero) {
            GameObject tempGo = NGUITools.AddChild(grid.gameObject, go_head);
            UIHeadMsg msg = tempGo.GetComponent<UIHeadMsg>();
            msg.Init(ConfigsData.cfg_hero[hero.ActorId].type);
            go_List.Add(tempGo);
        }
        grid.repositionNow = true;
    }

    public void SetHeadIcon() {
        UIMethod.SetPlayerHeadIcon(UIGlobal.playerdata.HeadIcon, sp_curHead);
    }

    void OnDestroy() {
        instance = null;
        lb_info_left = null;
        lb_name = null;
        lb_vip = null;
        go_head = null;
        grid = null;
        go_List = null;
        bt_enter = null;
        sp_curHead = null;
        lb_month=null;
    }
}

public class UIPlayerLvUpBox : MonoBehaviour {
    public UILabel lb_lv_bf;
    public UILabel lb_lv_af;
    public UILabel lb_power_bf;
    public UILabel lb_power_af;
    public UILabel lb_heroLv_bf;
    public UILabel lb_heroLv_af;
    public UIButton bt_exit;
    public UIPanel panel;
    public UILabel lb_newFunction;
    public AudioClip sound;
    void Start() {
        EventDelegate.Add(bt_exit.onClick, new EventDelegate.Callback(OnExit));

    }

    /// <summary>
    /// The "before" values are derived, not stored: level minus 1 and power minus 10. Up to level
    /// 10 both hero-level labels read 10. Above that they show the previous and current player
    /// levels. Every cfg_openLv entry whose level equals the new level adds its description line.
    /// </summary>
    public void Init() {
        // Puts the box 30 above the current depth so it draws over the open panels. curDepth
        // itself is not changed.
        panel.depth = UIGlobal.curDepth + 30;
        lb_lv_bf.text = ("lv" + (UIGlobal.playerdata.Lv - 1));
        lb_lv_af.text = "lv" + UIGlobal.playerdata.Lv;
        lb_power_bf.text = (UIGlobal.playerdata.Power - 10).ToString();
        lb_power_af.text = UIGlobal.playerdata.Power.ToString();
        if (UIGlobal.playerdata.Lv <= 10) {
            lb_heroLv_bf.text = "10";
            lb_heroLv_af.text = "10";
        }
        else {
            lb_heroLv_af.text = UIGlobal.playerdata.Lv.ToString();
            lb_heroLv_bf.text = (UIGlobal.playerdata.Lv - 1).ToString();
        }
        lb_newFunction.text = string.Empty;
        foreach (ConfigsData.TxtOpenLv a in ConfigsData.cfg_openLv.Values) {
            if (a.lv == UIGlobal.playerdata.Lv) {
                lb_newFunction.text += a.desc + "\n";
            }
        }

        if (sound) {
            NGUITools.PlaySound(sound);
        }
    }

    /// <summary>
    /// Only clears the global level-up flag. It does not hide or destroy this box.
    /// </summary>
    void OnExit() {
        UIGlobal.isLvUpNow = false;
    }
    void OnDestroy() {
        lb_lv_bf = null;
        lb_lv_af = null;
        lb_power_bf = null;
        lb_power_af = null;
        lb_heroLv_bf = null;
        lb_heroLv_af = null;
        bt_exit = null;
        panel = null;
        lb_newFunction = null;
        sound = null;
    }
}
