/*
 * Board activity window with 100 squares. Awake collects the square anchors, and OnEnter draws a
 * cell on each and places the marker at UIGlobal.CheckerboardData.Post. OnRandom sends a roll
 * request and starts the spinner. RecCnt and SetItems are filled from outside. OnEnd stops the
 * spinner at an angle drawn from the config for RecCnt. SetStep then tweens the marker one square
 * at a time and finally shows the rewards. UpdateTime counts down CheckerboardData.Time and
 * re-enables rolling when it reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Msg;
using System;

public class UICheckerboard : UIBase {

    public GameObject posParent;
    public GameObject go_msg;
    public static UICheckerboard instance;
    public TweenPosition tw_curPos;
    /// <summary>
    /// Moves made so far in the current walk; OnRandom resets it and SetStep compares it with
    /// RecCnt.
    /// </summary>
    uint step;
    public UIButton bt_random;
    public UICheckerboardAmin amin;
    public UILabel lb_num;
    public UILabel lb_endDat;
    public UILabel lb_time;
    public GameObject go_collider;

    List<GameObject> pos = new List<GameObject>();
    List<GameObject> all_msg = new List<GameObject>();
    List<Msg.ItemList> recGetItem = new List<ItemList>();

    void Awake() {
        instance = this;
        UIManager.instance.RegisterUI(this);
        // The queue holds only posParent and is emptied at once, so pos receives posParent's
        // direct children in hierarchy order; square n uses pos[n - 1].
        Queue posQueue = new Queue();
        posQueue.Enqueue(posParent);
        GameObject pa = posQueue.Dequeue() as GameObject;
        foreach (Transform item in pa.transform) {
            pos.Add(item.gameObject);
        }

        // Puts the marker in the same local space as the square anchors whose localPosition
        // SetStep tweens toward.
        tw_curPos.transform.parent = posParent.transform;

    }
    protected override void Start() {
        base.Start();
        EventDelegate.Add(bt_random.onClick, OnRandom);
    }

    public override void OnEnter() {
        // Without CheckerboardData, only tip 12066 is shown and the board is not built.
        if (UIGlobal.CheckerboardData != null) {
            Init();
            SetPost();
        } else {
            UIBoxManager.instance.CommonTips(12066);
        }
    }

    public override void OnExit() {
        foreach (GameObject go in all_msg) {
            GameObject.Destroy(go);
        }
        all_msg.Clear();

        // Cancels every timed call, so no pending SetStep, OnEnd or countdown runs after the
        // window closes.
        CancelInvoke("UpdateTime");
        CancelInvoke("SetStep");
        CancelInvoke("OnEnd");
        go_collider.SetActive(false);
    }

    public void Init() {
        lb_num.text = UIMethod.LoadUIText(50057) + "\n" + UIGlobal.CheckerboardData.Num;
        // Days left is the whole-day part of the time between the activity's end and the current
        // server time.
        int d = UITimer.TimeChange(UIMethod.GetActControlsTime(UIConstValue.ActivityEvent.CHECKERBOARD).OverTime).Subtract(UITimer.ServerTime).Days;
        lb_endDat.text = UIMethod.LoadUIText(50058, " " + UIConstValue.Greed + d);
        // Rolling starts disabled; UpdateTime, which runs every second from now on, enables it
        // once the timer has run out.
        SetRandomButton(false);
        CancelInvoke("UpdateTime");
        InvokeRepeating("UpdateTime", 0, 1);
    }

    void SetPost() {
        foreach (GameObject go in all_msg) {
            GameObject.Destroy(go);
        }
        all_msg.Clear();
        for (int i = 0; i < 100; i++) {
            GameObject go = NGUITools.AddChild(pos[i], go_msg);
            go.GetComponent<UICheckerboardMsg>().Init(i + 1);
            all_msg.Add(go);
        }
        // Post is 1-based. A value of 0 puts the marker at a fixed start spot, and any other value
        // lifts it 25 units above that square's cell, the same offset SetStep uses.
        if (UIGlobal.CheckerboardData.Post != 0) {
            tw_curPos.transform.position = all_msg[(int)UIGlobal.CheckerboardData.Post - 1].transform.position;
            tw_curPos.transform.localPosition += new Vector3(0, 25, 0);
        } else {
            tw_curPos.transform.localPosition = new Vector3(-304, 239, 0);
        }
    }

    void UpdateTime() {
        // Example: 3725 seconds left shows 01:02:05. At zero or below, rolling is enabled unless
        // the marker is on square 100, and the countdown stops.
        int to = (int)(UIGlobal.CheckerboardData.Time - UITimer.second);
        if (to > 0) {
            lb_time.text = (to / 3600).ToString("00") + ":" + (to % 3600 / 60).ToString("00") + ":" + (to % 3600 % 60).ToString("00");
        } else {
            lb_time.text = string.Empty;
            if (UIGlobal.CheckerboardData.Post != 100) {
                SetRandomButton(true);
            } else {
                SetRandomButton(false);
            }
            CancelInvoke("UpdateTime");
        }
    }

    void OnRandom() {
        // A roll requires Num above zero. The reward list is reset before the request, so rewards
        // from an earlier roll are not shown again unless SetItems replaces them.
        if (UIGlobal.CheckerboardData.Num > 0) {
            recGetItem = new List<ItemList>();
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ChessBoard);
            SetRandomButton(false);
            amin.Begin();
            step = 0;
            go_collider.SetActive(true);
        } else {
            UIBoxManager.instance.CommonTips(12067);
        }
    }

    void OnEnd() {
        // RecCnt selects the angle range; SetStep starts two seconds after the spinner is told to
        // stop.
        ConfigsData.TxtCheckerboardAngle txtData = ConfigsData.cfg_checkerboardAngle[RecCnt];
        float envAngle = UnityEngine.Random.Range((float)txtData.minAngle, (float)txtData.maxAngle);
        amin.End(envAngle);
        Invoke("SetStep", 2f);
    }

    public void SetRandomButton(bool show) {
        bt_random.isEnabled = show;
    }

    /// <summary>
    /// Number of squares the current roll moves, set from outside before OnEnd runs.
    /// </summary>
    public uint RecCnt { get; set; }

    public List<ItemList> SetItems {
        set {
            recGetItem = value;
        }
    }

    void SetStep() {
        Debuger.Log("SetStep");
        if (step < RecCnt) {
            tw_curPos.from = tw_curPos.transform.localPosition;
            // Post already holds the new square. Example: with Post 12 and RecCnt 3, p runs 9, 10,
            // 11, so the marker moves to squares 10, 11 and 12. From the second move on, the
            // square just left is redrawn.
            int p = (int)(UIGlobal.CheckerboardData.Post - RecCnt + step);
            tw_curPos.to = pos[p].transform.localPosition + new Vector3(0, 25, 0);
            tw_curPos.ResetToBeginning();
            tw_curPos.PlayForward();
            if (p != 0 && step != 0) {
                all_msg[p - 1].GetComponent<UICheckerboardMsg>().Init(p);
            }

            Invoke("SetStep", tw_curPos.duration);
            step++;
            // When p exceeds 100, setting step to RecCnt sends the next call to the final branch.
            if (p > 100) {
                step = RecCnt;
            }
        } else {
            // Redraws the landing square and shows the items received through SetItems, if there
            // are any, then hides go_collider, which stays active from the roll until this point.
            all_msg[(int)UIGlobal.CheckerboardData.Post - 1].GetComponent<UICheckerboardMsg>().Init((int)UIGlobal.CheckerboardData.Post);
            List<Msg.Item> items = new List<Msg.Item>();
            foreach (var item in recGetItem) {
                Msg.Item it = new Msg.Item();
                it.ItemId = item.Id;
                it.Num = item.Num;
                items.Add(it);
            }
            if (items .Count>0) {
                UIPopupManager.instance.ShowGetItems(items);
            }
            go_collider.SetActive(false);
        }
    }

    void SetNull() {
        posParent = null;
        pos = null;
        go_msg = null;
        all_msg = null;
        tw_curPos = null;
        bt_random = null;
        go_collider = null;
    }

    void OnDestroy() {
        if ((UIManager.instance != null)) {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }

}
