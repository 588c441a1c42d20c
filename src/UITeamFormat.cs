/*
 * Drives the formation screen. It lays hero cards over the slots stored in
 * UIGlobal.heroTeam.Formation, lets the player pick a hero to lead and a slot to strengthen, and
 * sends the new layout to the server when the screen closes. OnEnter calls Init, which rebuilds
 * the cards and, when a strengthening button is wired, picks the current leader and calls
 * InitFormatIntensify. That call turns curHeroCid into curSlot and curFormatSlot. The 1-based
 * propertyType and moneyType, set by the toggles, then index that slot's Value list when pricing
 * and sending an upgrade.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITeamFormat : MonoBehaviour {

    public GameObject go_hero;
    public Transform pTrans;
    public List<UIFormatSlot> formSlot = new List<UIFormatSlot>();
    public List<UIFormatHoreCard> formHeroList = new List<UIFormatHoreCard>();
    public List<GameObject> heroGoList = new List<GameObject>();
    public List<UIButton> bt_exit;
    public UIButton bt_setLeader;
    public GameObject ui_cur;
    public UISlider sl_life;
    public UISlider sl_attack;
    public UISlider sl_def;
    public UISlider sl_maf;
    public UILabel lb_life;
    public UILabel lb_lifeLv;
    public UILabel lb_attack;
    public UILabel lb_attackLv;
    public UILabel lb_def;
    public UILabel lb_defLv;
    public UILabel lb_maf;
    public UILabel lb_mafLv;
    public UIButton bt_intensify;
    public UILabel lb_money;
    public UIToggle tg_silver;
    public UIToggle tg_glod;
    public UIToggle tg_life;
    public UIToggle tg_attack;
    public UIToggle tg_def;
    public UIToggle tg_maf;
    /// <summary>
    /// Cid of the hero whose slot the strengthening panel shows. A value of 0 means none, and
    /// OnSetLeader and InitFormatIntensify then return at once.
    /// </summary>
    uint curHeroCid=0;
    /// <summary>
    /// Formation entry that InitFormatIntensify finds for curSlot. OnIntensify, OnChangeProperty
    /// and OnChangeMoneyType all read its Value list, so they rely on InitFormatIntensify having
    /// run first.
    /// </summary>
    Msg.FormatSlot curFormatSlot;
    uint curSlot=0;
    /// <summary>
    /// Stat to strengthen: 1 life, 2 attack, 3 def, 4 maf, matching the four toggles. Minus one, it
    /// is used as the index into curFormatSlot.Value.
    /// </summary>
    uint propertyType = 1;
    /// <summary>
    /// 1 pays with silver and 2 with gold. Any other value makes OnIntensify send nothing and
    /// leaves lb_money unchanged in OnChangeProperty.
    /// </summary>
    uint moneyType = 1;
    //gamoeObj
    public GameObject go_expUp;
    public GameObject go_expUpX3;
    public UILabel lb_silver;
    public UILabel lb_gold;
    public UILabel lb_intensifyOpenLv;
    public GameObject go_intensifyLock;
    public GameObject go_intensifySign;
    /// <summary>
    /// The four stat toggles share OnChangeProperty and the two currency toggles share
    /// OnChangeMoneyType. Each handler tells its toggles apart through UIToggle.current.
    /// </summary>
    void Start () {
        if (bt_setLeader != null)
        {
            EventDelegate.Add(bt_setLeader.onClick, OnSetLeader);
        }
        for (int i = 0; i < bt_exit.Count; i++)
        {
            EventDelegate.Add(bt_exit[i].onClick, OnExit);
        }
        if (bt_intensify)
            EventDelegate.Add(bt_intensify.onClick,OnIntensify);
        if (tg_life)
        {
            EventDelegate.Add(tg_life.onChange, OnChangeProperty);
        }
        if (tg_attack)
        {
            EventDelegate.Add(tg_attack.onChange, OnChangeProperty);
        }
        if (tg_def)
        {
            EventDelegate.Add(tg_def.onChange, OnChangeProperty);
        }
        if (tg_maf)
        {
            EventDelegate.Add(tg_maf.onChange, OnChangeProperty);
        }
        if (tg_silver)
        {
            EventDelegate.Add(tg_silver.onChange, OnChangeMoneyType);
        }
        if (tg_glod)
        {
            EventDelegate.Add(tg_glod.onChange, OnChangeMoneyType);
        }


    }
    /// <summary>
    /// Shows ui_cur when it is assigned, then rebuilds the screen through Init.
    /// </summary>
    public void OnEnter()
    {
        if (ui_cur)
            ui_cur.gameObject.SetActive(true);
        Init();
    }
    public void OnExit()
    {
        // The layout is built on a copy, so UIGlobal's formation stays untouched until the new
        // layout is accepted and sent.
        List<Msg.FormatSlot> formatList = new List<Msg.FormatSlot>();
        CopyFormatSlotList(UIGlobal.heroTeam.Formation.Slot, formatList);
        // Each entry gets its 1-based position as Slot and the Id of the card placed on that slot,
        // or 0 when none is. For example, three entries with cards on slots 1 and 3 end as slot 1
        // holding that card's Id, slot 2 holding 0 and slot 3 holding the other card's Id. Value
        // is carried over from the stored formation unchanged.
        for (int i = 0; i < formatList.Count; i++)
        {
            formatList[i].Id = 0;
            formatList[i].Slot = (uint)i + 1;
            foreach (UIFormatHoreCard heroCard in formHeroList)
            {

                if (formatList[i].Slot == heroCard.slot)
                {
                    formatList[i].Id = heroCard.heroNetId;
                }
            }
        }
        // A layout that DataError rejects is not sent; the player sees common tip 12116 instead.
        if (!DataError(formatList))
        {
            // The layout is sent only when some shared slot's Id differs from the stored
            // formation, and only when at least one slot holds a hero.
            if (!CompareFormat(formatList, UIGlobal.heroTeam.Formation.Slot))
            {
                bool hasF = false;
                foreach (Msg.FormatSlot format in formatList)
                {
                    if (format.Id != 0)
                    {
                        hasF = true;
                        break;
                    }
                }
                if (hasF)
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_SET_ALL_FORMATION(formatList);
                    // After sending, the stored formation is replaced with the new layout, so the
                    // next comparison starts from it.
                    CopyFormatSlotList(formatList, UIGlobal.heroTeam.Formation.Slot);
                }
            }
        }
        else {
            Debuger.Log("FormatError");
            UIBoxManager.instance.CommonTips(12116);
        }


        //不同在login界面里进行清除
		if(Application.loadedLevelName!="LoadScene"&&Application.loadedLevelName!="LoadScene2")
        {
            // Runs only outside LoadScene and LoadScene2. The card objects are destroyed and both
            // lists emptied, so the next Init starts from nothing.
            foreach (GameObject heroGo in heroGoList)
            {
				GameObject.Destroy(heroGo);
            }
            heroGoList.Clear();
            formHeroList.Clear();
        }
    }
    /// <summary>
    /// Returns true when every pair of entries with the same Slot also has the same Id. A Slot that
    /// appears in only one list is never compared, and two empty lists compare equal.
    /// </summary>
    bool CompareFormat(List<Msg.FormatSlot> a, List<Msg.FormatSlot> b)
    {
        foreach (Msg.FormatSlot aF in a)
        {
            foreach (Msg.FormatSlot bF in b)
            {
                if (aF.Slot == bF.Slot)
                {
                    if (aF.Id != bF.Id)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Returns true, meaning an error, when the number of non-zero Ids in the layout differs from
    /// the number of team members with a HeroId, or when either count is 0. For example, 3 placed
    /// cards against 3 team heroes gives false, and 2 cards against 3 heroes gives true.
    /// </summary>
    bool DataError(List<Msg.FormatSlot> _format)
    {
        uint noZero = 0;
        foreach (Msg.FormatSlot format in _format)
        {
            if (format.Id != 0)
                noZero++;
        }
        uint heroNum = 0;
        foreach (Msg.TeamData teamData in UIGlobal.heroTeam.Team)
        {
            if (teamData.HeroId != 0)
            {
                heroNum++;
            }
        }
        if (noZero != heroNum||noZero==0||heroNum==0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the target, then refills it with new FormatSlot objects carrying Id, Slot and Value.
    /// from and to must be different lists, because clearing to first would also empty from.
    /// </summary>
    void CopyFormatSlotList(List<Msg.FormatSlot> from, List<Msg.FormatSlot> to)
    {
        to.Clear();
        foreach (Msg.FormatSlot tem in from)
        {
            Msg.FormatSlot toTem = new Msg.FormatSlot();
            toTem.Id = tem.Id;
            toTem.Slot = tem.Slot;
            toTem.Value = tem.Value;
            to.Add(toTem);
        }
    }
    /// <summary>
    /// Refreshes the money labels, destroys the old cards, then rebuilds the slots and cards from
    /// the stored formation.
    /// </summary>
    public void Init()
    {
		Debuger.Log ("Init");
        if (lb_silver)
            UpdateSilver();
        if (lb_gold)
            UpdateGlod();
        //销毁已生成的
        foreach (GameObject heroGo in heroGoList)
        {
			GameObject.Destroy(heroGo);
        }
        heroGoList.Clear();
        formHeroList.Clear();
        uint unLockNum = SlotNum();
        // formSlot is walked in step with UIGlobal.heroTeam.Formation.Slot, so it must not be
        // longer than that list. The first SlotNum() slots are unlocked and the rest locked; with
        // SlotNum 3 and five slots, slots 0 to 2 unlock and slots 3 and 4 stay locked.
        for (int i = 0; i < formSlot.Count; i++)
        {
            formSlot[i].foSlot = UIGlobal.heroTeam.Formation.Slot[i];
            if (unLockNum != 0)
            {
                formSlot[i].isUnLock = true;
                unLockNum--;
            }
            else
            {
                formSlot[i].isUnLock = false;
            }
            formSlot[i].Init();
            // A card is made only for a slot that holds a hero. It sits at the slot's world
            // position under pTrans, and its click reports its Cid to SetLeaderId.
            if (UIGlobal.heroTeam.Formation.Slot[i].Id != 0)
            {
                GameObject go = Instantiate(go_hero) as GameObject;
                go.transform.parent = pTrans;
                go.transform.position = formSlot[i].gameObject.transform.position;
                go.transform.localScale = Vector3.one;
                heroGoList.Add(go);
                UIFormatHoreCard format = go.GetComponent<UIFormatHoreCard>();
                format.slot = formSlot[i].foSlot.Slot;
                format.heroNetId = formSlot[i].foSlot.Id;
                format.Init();
                format.eventClick += SetLeaderId;
                formHeroList.Add(format);
            }
        }
        //设置队长后重新初始化这个
        if (bt_intensify)
        {
            // With no hero selected yet, the formation hero whose leader is 1 becomes the
            // selection. If none is leader, curHeroCid stays 0 and InitFormatIntensify returns at
            // once.
            if (curHeroCid == 0)
            {
                List<HeroProperty> heroList = CHeroData.GetFormatHeros();
                foreach (HeroProperty hero in heroList)
                {
                    if (hero.leader == 1)
                    {
                        curHeroCid = hero.hero.Cid;
                        break;
                    }
                }
            }
            InitFormatIntensify();
        }
    }
    /// <summary>
    /// Walks cfg_Formation.Values in the order they are yielded and keeps the num of each row whose
    /// minLv the player has reached. It stops at the first row above the player's level, so it
    /// needs rows in rising minLv order. For example, rows (1,2), (10,3), (20,5) with player level
    /// 12 give 3. The result is 1 when the first row is already too high.
    /// </summary>
    uint SlotNum()
    {
        uint unLockNum = 1;
        foreach (ConfigsData.TxtFormation cfg in ConfigsData.cfg_Formation.Values)
        {
            if (cfg.minLv <= UIGlobal.playerdata.Lv)
            {
                unLockNum = cfg.num;
            }
            else {
                return unLockNum;
            }
        }
        return unLockNum;
    }
    /// <summary>
    /// Finds the selected hero among the formation heroes and asks the server to make its slot
    /// leader, but only when it is not leader already. Nothing local changes here.
    /// </summary>
    void OnSetLeader()
    {
        if (curHeroCid == 0)
            return;
            List<HeroProperty> heroList= CHeroData.GetFormatHeros();
            foreach (HeroProperty hero in heroList)
            {
                if (hero.hero.Cid == curHeroCid)
                {
                    if (hero.leader != 1)
                    {
                        NetworkMgr.m_pSend.SEND_CG_REQ_HERO_LEADER(hero.slot);
                    }
                    break;
                }
            }
    }
    /// <summary>
    /// Card click handler. It records the chosen Cid and, when ui_cur is assigned, redraws the
    /// strengthening panel for that hero.
    /// </summary>
    void SetLeaderId(uint cid)
    {
        curHeroCid = cid;
        if (ui_cur)
        {
            InitFormatIntensify();
        }
    }
    /// <summary>
    /// Re-runs Init on each existing card without recreating any of them.
    /// </summary>
    public void UpdateHeroCard()
    {
        foreach (UIFormatHoreCard heroCard in formHeroList)
        {
            heroCard.Init();
        }
    }
    //阵法强化初始化
    public void InitFormatIntensify()
    {
        // Nothing is shown until a hero is selected, because curSlot and curFormatSlot are derived
        // from curHeroCid.
        if (curHeroCid == 0)
            return;
		Debuger.Log("InitFormatIntensify");
        // Strengthening opens at the level given by cfg_openLv entry 28. Below that level the lock
        // overlay shows, with the opening level in its label.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[28u].lv)
        {
            go_intensifyLock.SetActive(false);
        }
        else
        {
            lb_intensifyOpenLv.text = ConfigsData.cfg_openLv[28u].lv + "级开启";
            go_intensifyLock.SetActive(true);
        }
        //红点
        UpdateIntesifySign();
		// Maps the selected Cid to its card's slot. If no card matches, curSlot keeps its previous
		// value, and the same holds for curFormatSlot in the next loop.
		for(int i=0;i<formHeroList.Count;i++){
			if(formHeroList[i].heroNetId==curHeroCid){
				curSlot=formHeroList[i].slot;
                Debuger.Log("curSlot"+curSlot);
				break;
			}
		}
		for(int i=0;i<UIGlobal.heroTeam.Formation.Slot.Count;i++){
			if(UIGlobal.heroTeam.Formation.Slot[i].Slot==curSlot){
                curFormatSlot = UIGlobal.heroTeam.Formation.Slot[i];
                Debuger.Log("Get it"+ curFormatSlot.Id);
                Debuger.Log(curFormatSlot.Value.Count);
				break;
			}
		}
        // Each Value entry's Type, 1 to 4, picks one stat row. Its label shows the bonus percent
        // from cfg_formatIntensify at the entry's Lv, and its slider shows Exp as a fraction of
        // that level's exp. For example, Exp 30 against a level exp of 120 gives 0.25.
        for (int i = 0; i < curFormatSlot.Value.Count; i++)
        {
            switch (curFormatSlot.Value[i].Type)
            {
                case 1:
                    Debuger.Log("con"+ curFormatSlot.Value[i].Exp);
                    lb_life.text = "生命" + UIConstValue.Greed + "+" + ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].con + "%";
                    sl_life.value =(float) curFormatSlot.Value[i].Exp/ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].exp;
                    lb_lifeLv.text = "Lv." + curFormatSlot.Value[i].Lv;
                    break;
                case 2:
                    Debuger.Log("attack" + curFormatSlot.Value[i].Exp);
                    lb_attack.text = "攻击" + UIConstValue.Greed + "+" + ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].attack + "%";
                    sl_attack.value = (float)curFormatSlot.Value[i].Exp / ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].exp;
                    lb_attackLv.text = "Lv." + curFormatSlot.Value[i].Lv;
                    break;
                case 3:
                    Debuger.Log("def" + curFormatSlot.Value[i].Exp);
                    lb_def.text = "物防" + UIConstValue.Greed + "+" + ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].def + "%";
                    sl_def.value = (float)curFormatSlot.Value[i].Exp / ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].exp;
                    lb_defLv.text = "Lv." + curFormatSlot.Value[i].Lv;
                    break;
                case 4:
                    Debuger.Log("maf" + curFormatSlot.Value[i].Exp);
                    lb_maf.text = "法防" + UIConstValue.Greed + "+" + ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].maf + "%";
                    sl_maf.value = (float)curFormatSlot.Value[i].Exp / ConfigsData.cfg_formatIntensify[curFormatSlot.Value[i].Lv].exp;
                    lb_mafLv.text = "Lv." + curFormatSlot.Value[i].Lv;
                    break;
            }
        }
        // Refreshes the price label. Unless UIToggle.current is one of the stat toggles,
        // propertyType keeps its last value.
        OnChangeProperty();
    }

    /// <summary>
    /// Compares the player's silver or gold with needSliver or needGlod for the chosen stat's
    /// current level. If the player can pay, it sends the slot, the stat and the payment type. No
    /// local data changes here.
    /// </summary>
    void OnIntensify()
    {
        if (moneyType == 1)
        {
            if (UIGlobal.playerdata.Silver >= ConfigsData.cfg_formatIntensify[curFormatSlot.Value[(int)propertyType - 1].Lv].needSliver)
            {
                Debuger.Log("slot：" + curFormatSlot.Slot+"type:"+ propertyType+"way:" +moneyType);
                NetworkMgr.m_pSend.SEND_CG_FORMAT_SLOT_UP(curFormatSlot.Slot, propertyType, moneyType);
            }
            else
            {
                UIBoxManager.instance.CommonTips("银币不足！");
            }
        }
        else if(moneyType == 2)
        {
            if (UIGlobal.playerdata.Gold >= ConfigsData.cfg_formatIntensify[curFormatSlot.Value[(int)propertyType - 1].Lv].needGlod)
            {
                Debuger.Log("slot：" + curFormatSlot.Slot + "type:" + propertyType + "way:" + moneyType);
                NetworkMgr.m_pSend.SEND_CG_FORMAT_SLOT_UP(curFormatSlot.Slot, propertyType, moneyType);
            }
            else
            {
                UIBoxManager.instance.CommonTips("金币不足！");
            }
        }
        // The red-dot flag is cleared after every press, even when the request was not sent.
        UIState.showFormatIntesifySign = false;
        UpdateIntesifySign();
    }

    /// <summary>
    /// Sets propertyType from whichever stat toggle fired, then shows the price of that stat's next
    /// upgrade in the currency now chosen.
    /// </summary>
    void OnChangeProperty()
    {
        if (UIToggle.current == tg_life)
        {
            propertyType = 1;
        }
        else if (UIToggle.current == tg_attack)
        {
            propertyType = 2;
        }
        else if (UIToggle.current == tg_def)
        {
            propertyType = 3;
        }
        else if (UIToggle.current == tg_maf)
        {
            propertyType = 4;
        }
        if (moneyType == 1)
        {
            lb_money.text = ConfigsData.cfg_formatIntensify[curFormatSlot.Value[(int)propertyType - 1].Lv].needSliver.ToString();
        }
        else if (moneyType == 2)
        {
            lb_money.text = ConfigsData.cfg_formatIntensify[curFormatSlot.Value[(int)propertyType - 1].Lv].needGlod.ToString();
        }
    }
    /// <summary>
    /// Switching currency sets moneyType and shows the matching price column, needGlod or
    /// needSliver, from the same cfg_formatIntensify row.
    /// </summary>
    void OnChangeMoneyType()
    {
        if (UIToggle.current == tg_glod)
        {
            moneyType = 2;
            lb_money.text = ConfigsData.cfg_formatIntensify[curFormatSlot.Value[(int)propertyType - 1].Lv].needGlod.ToString();
        }
        else if (UIToggle.current == tg_silver)
        {
            moneyType = 1;
            lb_money.text = ConfigsData.cfg_formatIntensify[curFormatSlot.Value[(int)propertyType - 1].Lv].needSliver.ToString();
        }
    }
	//经验属性经验飘入
	public void ExpUp(bool isCri){
        // Returns only when both effect prefabs are missing. Otherwise an effect is attached under
        // the current stat's toggle: go_expUpX3 when isCri is true, go_expUp otherwise. Each
        // effect gets a UIDestroySelf with delayTime 1.
        if (go_expUp == null&&go_expUpX3==null)
        {
            return;
        }
		GameObject tar=null;
		switch(propertyType){
		case 1:
			tar=tg_life.gameObject;
			break;
		case 2:
			tar=tg_attack.gameObject;
			break;
		case 3:
			tar=tg_def.gameObject;
			break;
		case 4:
			tar=tg_maf.gameObject;
			break;
		}
		if (isCri)
        {
            GameObject obj = NGUITools.AddChild(tar, go_expUpX3);
            UIDestroySelf destroyScript = obj.AddComponent<UIDestroySelf>();
            destroyScript.delayTime = 1;
        }
        else
        {
            GameObject obj = NGUITools.AddChild(tar, go_expUp);
            UIDestroySelf destroyScript = obj.AddComponent<UIDestroySelf>();
            destroyScript.delayTime = 1;
        }
	}

    //更新钱
    public void UpdateSilver()
    {
        // Copies the player's silver into its label; UpdateGlod does the same for gold.
        if (lb_silver)
        {
            lb_silver.text = UIGlobal.playerdata.Silver.ToString();
        }
    }
    public void UpdateGlod()
    {
        if (lb_gold)
        {
            lb_gold.text = UIGlobal.playerdata.Gold.ToString();
        }
    }

    //更新小红点
    public void UpdateIntesifySign()
    {
        // Whether the red dot shows is decided by UIMethod.Icon_formatIntesify.
        if (go_intensifySign)
        {
            go_intensifySign.SetActive(UIMethod.Icon_formatIntesify());
        }
    }

    /// <summary>
    /// Drops the references to scene objects and lists when the component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        go_hero=null;
        pTrans = null;
        formSlot = null;
        formHeroList = null;
        heroGoList = null;
        bt_exit=null;
        bt_setLeader = null;
        go_intensifyLock = null;
    }
}
