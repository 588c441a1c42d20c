/*
 * Runs the rune equip screen. CreatRune places equipped runes from UIGlobal.runesData.Rune at the
 * slot positions and every other unlocked rune in the left or right grid chosen by its config
 * target. Clicks on any entry go to EventClick, which keeps the first pick in curRuneMsg and the
 * second in otherMsg; an equipped and an unequipped rune with the same target are swapped. The
 * swap plays a tween on clones in ChangeAnim, then Change updates runesData.Rune and sends the
 * change request to the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UINewRune : UIBase {
    public static UINewRune instance;
    public UIGrid grid_left;
    public UIGrid grid_left_slot;
    public UIGrid grid_right;
    public UIGrid grid_right_slot;
    public GameObject go_runeMsg;
    public UINewRuneMsg curRuneMsg;
    public UILabel lb_desc;
    public UILabel lb_desc_right;
    public GameObject go_runeSlot;
    public UIPanel animPanel;
    public float speed;
    public GameObject animCollider;

    public List<UINewRuneMsg> battleMsgs = new List<UINewRuneMsg>();
    public List<UINewRuneMsg> runeMsgs = new List<UINewRuneMsg>();
    public List<GameObject> go_battlePos = new List<GameObject>();
    private List<GameObject> go_msgs = new List<GameObject>();
    private List<uint> battleId = new List<uint>();
    /// <summary>
    /// Second pick of a swap; it stays set after the swap until the next click clears both picks.
    /// </summary>
    private UINewRuneMsg otherMsg;

    private iTween.EaseType easeType=iTween.EaseType.easeInOutQuad;

    void Awake() {
        instance=this;
        UIManager.instance.RegisterUI(this);
    }

    void Start() {
        base.Start();
    }

    public override void OnEnter() {
        curRuneMsg=null;
        CreatRune();
    }

    public override void OnExit() {
        foreach (var each in go_msgs) {
            Destroy(each);
        }
        go_msgs.Clear();
        runeMsgs.Clear();
        curRuneMsg=null;
    }

    /// <summary>
    /// 生成符文
    /// </summary>
    private void CreatRune() {
        foreach (var each in go_msgs) {
            Destroy(each);
        }
        go_msgs.Clear();
        runeMsgs.Clear();
        battleMsgs.Clear();
        battleId.Clear();
        foreach (var each in UIGlobal.runesData.Rune) {
            // Slots are 1-based, so slot 3 goes under go_battlePos[2].
            GameObject go=NGUITools.AddChild(go_battlePos[(int)each.Slot-1],go_runeMsg);
            UINewRuneMsg msg=go.GetComponent<UINewRuneMsg>();
            msg.Init(each);
            battleMsgs.Add(msg);
            go_msgs.Add(go);
            msg.eventClick+=EventClick;
            // Collected ids let the Openrune pass skip runes that are already equipped.
            battleId.Add(each.Id);
        }
        foreach(var each in UIGlobal.runesData.Openrune) {
            if(!battleId.Contains(each)) {
                ConfigsData.TxtRuneSkill local=ConfigsData.cfg_runeSkill[each];
                GameObject go;
                GameObject slot;
                if(local.target==1) {
                    go=NGUITools.AddChild(grid_left.gameObject,go_runeMsg);
                    // Each unequipped rune also gets a slot background in the matching slot grid,
                    // tracked in go_msgs so it is destroyed with the entries.
                    slot=NGUITools.AddChild(grid_left_slot.gameObject,go_runeSlot);
                } else {
                    go=NGUITools.AddChild(grid_right.gameObject,go_runeMsg);
                    slot=NGUITools.AddChild(grid_right_slot.gameObject,go_runeSlot);
                }
                UINewRuneMsg msg =go.GetComponent<UINewRuneMsg>();
                msg.Init(each,0);
                runeMsgs.Add(msg);
                go_msgs.Add(go);
                go_msgs.Add(slot);
                msg.eventClick+=EventClick;
            }
        }
        grid_left.repositionNow=true;
        grid_left_slot.repositionNow=true;
        grid_right.repositionNow=true;
        grid_right_slot.repositionNow=true;
    }

    /// <summary>
    /// 符文按钮的回调
    /// </summary>
    private void EventClick(UINewRuneMsg msg) {
        // Both picks set means the last click finished a swap, so this click starts a new
        // selection.
        if(curRuneMsg!=null && otherMsg!=null) {
            curRuneMsg=null;
            otherMsg=null;
        }
        if(curRuneMsg==null) {
            curRuneMsg=msg;
            SetRuneMsgSelect(curRuneMsg);
        } else {
            otherMsg=msg;
            // Two equipped or two unequipped runes cannot be swapped; the new click just moves the
            // selection.
            if(curRuneMsg.mRune.Slot==0 && otherMsg.mRune.Slot==0 ||
                curRuneMsg.mRune.Slot!=0 && otherMsg.mRune.Slot!=0) {
                curRuneMsg=otherMsg;
                otherMsg=null;
                SetRuneMsgSelect(curRuneMsg);
            } else if(ConfigsData.cfg_runeSkill[curRuneMsg.mRune.Id].target==ConfigsData.cfg_runeSkill[otherMsg.mRune.Id].target) {
                SetEmty();
                ChangeAnim(curRuneMsg,otherMsg);
                Change(curRuneMsg,otherMsg);
            } else {
                curRuneMsg=otherMsg;
                otherMsg=null;
                SetRuneMsgSelect(curRuneMsg);
            }
        }
        // The description goes to the panel side of the clicked rune's target, with literal
        // backslash-n sequences turned into line breaks.
        if(ConfigsData.cfg_runeSkill[msg.mRune.Id].target==1) {
            lb_desc.text=UIConstValue.Black+ConfigsData.cfg_runeSkill[msg.mRune.Id].desc.Replace("\\n","\n");
        } else {
            lb_desc_right.text=UIConstValue.Black+ConfigsData.cfg_runeSkill[msg.mRune.Id].desc.Replace("\\n","\n");
        }
    }

    /// <summary>
    /// 符文移动
    /// </summary>
    private void ChangeAnim(UINewRuneMsg r1,UINewRuneMsg r2) {
        // Clones both entries into animPanel at their current world positions and tweens each
        // clone to the other's position over speed seconds.
        GameObject go1=NGUITools.AddChild(animPanel.gameObject,r1.gameObject);
        go1.transform.position=r1.transform.position;
        GameObject go2=NGUITools.AddChild(animPanel.gameObject,r2.gameObject);
        go2.transform.position=r2.transform.position;
        // Needs curRuneMsg and otherMsg both set; the originals stay hidden and animCollider
        // blocks input until the clones' OnComplete restores them.
        SetRuneMsg(false);
        iTween.MoveTo(go2,iTween.Hash("position",r1.transform.position,"time",speed,"oncomplete","OnComplete","easetype",easeType));
        iTween.MoveTo(go1,iTween.Hash("position",r2.transform.position,"time",speed,"oncomplete","OnComplete","easetype",easeType));
        SetCollider(true);
    }

    /// <summary>
    /// 添加或卸载符文
    /// </summary>
    private void Change(UINewRuneMsg r1,UINewRuneMsg r2) {
        // Whichever argument is in battleMsgs is the equipped one: it keeps its slot and takes the
        // other's id, while the other becomes unequipped with the old id. Example: r1 equipped in
        // slot 2 with id 5, r2 with id 9: Rune entry 5 is removed, r1 becomes (9, 2) and is added,
        // r2 becomes (5, 0), and the request sends slot 2, id 9.
        bool isr1=true;
        uint slot=0u;
        uint chaNew=0u;
        uint chaOld=0u;
        foreach(var each in battleMsgs) {
            if(r1==each) {
                slot=r1.mRune.Slot;
                chaNew=r2.mRune.Id;
                chaOld=r1.mRune.Id;
                foreach(var rune in UIGlobal.runesData.Rune) {
                    if(rune.Id==r1.mRune.Id) {
                        // Breaking straight after Remove stops the foreach before it enumerates
                        // the changed list.
                        UIGlobal.runesData.Rune.Remove(rune);
                        break;
                    }
                }
                r1.Init(r2.mRune.Id,r1.mRune.Slot);
                // Adds the entry's own mRune object, so runesData.Rune and r1 share it.
                UIGlobal.runesData.Rune.Add(r1.mRune);
                Debuger.Log(r1.mRune.Slot+":"+r1.mRune.Id);
                isr1=true;
                break;
            } else if(r2==each) {
                slot=r2.mRune.Slot;
                chaNew=r1.mRune.Id;
                chaOld=r2.mRune.Id;
                foreach(var rune in UIGlobal.runesData.Rune) {
                    if(rune.Id==r2.mRune.Id) {
                        UIGlobal.runesData.Rune.Remove(rune);
                        break;
                    }
                }
                r2.Init(r1.mRune.Id,r2.mRune.Slot);
                UIGlobal.runesData.Rune.Add(r2.mRune);
                isr1=false;
                break;
            }
        }
        if(isr1) {
            r2.Init(chaOld,0);
        } else {
            r1.Init(chaOld,0);
        }
        Debuger.Log(ConfigsData.cfg_runeSkill[chaNew].name+":"+slot);
        NetworkMgr.m_pSend.SEND_CG_REQ_CHANGE_RUNES(slot,chaNew);
    }

    /// <summary>
    /// 设置符文是否选中
    /// </summary>
    private void SetRuneMsgSelect(UINewRuneMsg rune) {
        // Highlights only the given entry across both lists.
        foreach (var each in runeMsgs) {
            if(rune==each) {
                each.SetCur(true);
            } else {
                each.SetCur(false);
            }
        }
        foreach(var each in battleMsgs) {
            if(rune==each) {
                each.SetCur(true);
            } else {
                each.SetCur(false);
            }
        }
    }

    private void SetEmty() {
        foreach (var each in runeMsgs) {
            each.SetCur(false);
        }
        foreach (var each in battleMsgs) {
            each.SetCur(false);
        }
    }

    /// <summary>
    /// animCollider is shown while a swap animates and hidden by the clone's OnComplete.
    /// </summary>
    public void SetCollider(bool show) {
        animCollider.gameObject.SetActive(show);
    }

    public void SetRuneMsg(bool show) {
        curRuneMsg.gameObject.SetActive(show);
        otherMsg.gameObject.SetActive(show);
    }

    public void AnsNetWork(int id,Stream body) {
        switch ((Msg.MsgId)(id)) {
            case Msg.MsgId.ID_Rune:
                Debuger.Log("ID_Rune");
                Msg.Rune msg=new Msg.Rune();
                Msg.Rune.Deserialize(body,msg);
                
                break;
        }

    }

    /// <summary>
    /// Drops references on destroy; OnDestroy unregisters from UIManager before calling this.
    /// </summary>
    void SetNull() {
        battleMsgs=null;
        runeMsgs=null;
        grid_left=null;
        grid_left_slot=null;
        grid_right=null;
        grid_right_slot=null;
        go_battlePos=null;
        go_runeMsg=null;
        curRuneMsg=null;
        lb_desc=null;
        lb_desc_right=null;
        go_runeSlot=null;
        go_msgs=null;
        animPanel=null;
        animCollider=null;
        otherMsg=null;
    }
    
    void OnDestroy() {
        if(UIManager.instance!=null) {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance=null;
        SetNull();
    }
}
