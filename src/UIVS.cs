/*
 * Runs the camp battle lobby screen: a name list for each camp, a battle report list, the player's
 * own record, a top-streak ranking and a countdown label. OnEnter either asks the server for fresh
 * battle info or builds everything from UIGlobal.campFightInfo and UIGlobal.campFightLogs.
 * AddPlayer, DelPlayer and AddReport then patch the lists one entry at a time. isSign tracks
 * whether the sign button will join or cancel, and OnExit uses it to cancel before leaving.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIVS : UIBase
{
    /// <summary>
    /// Chooses which report panel is visible: ALL shows go_allReport and SEFL shows go_selfReport.
    /// </summary>
    public enum Type
    {
        ALL,
        SEFL,
    };

    public UIButton bt_sign;
    public UILabel lb_sign;
    public static UIVS instance;

    public UIGrid grid_left;
    public UIGrid grid_right;
    public UIGrid grid_report;
    public GameObject go_name;
    public GameObject go_report;
    public UIPanel pan_report;

    public List<UIVSHeroRankMsg> rankMsg = new List<UIVSHeroRankMsg>();

    public UILabel lb_reputation;
    public UILabel lb_silver;
    public UILabel lb_curWin;
    public UILabel lb_maxWin;
    public UILabel lb_win;
    public UILabel lb_lose;

    public UILabel lb_bl_score;
    public UILabel lb_lm_score;

    public UIButton bt_allReport;
    public GameObject go_allReport;
    public UIButton bt_selfReport;
    public GameObject go_selfReport;

    public Type curType = Type.ALL;
    private UIButton curButton = null;
    public UILabel lb_time;

    /// <summary>
    /// leftGoList/leftMsg and rightGoList/rightMsg are parallel pairs: index i of each pair refers
    /// to the same row, so they are always added to, removed from and cleared together.
    /// </summary>
    private List<GameObject> leftGoList = new List<GameObject>();
    private List<UIVSNameMsg> leftMsg = new List<UIVSNameMsg>();
    private List<GameObject> rightGoList = new List<GameObject>();
    private List<UIVSNameMsg> rightMsg = new List<UIVSNameMsg>();
    private List<GameObject> reportGoList = new List<GameObject>();

    /// <summary>
    /// True while the sign button would send a join request; OnSign flips it locally regardless of
    /// any server reply.
    /// </summary>
    private bool isSign = true;

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(bt_sign.onClick, OnSign);
        EventDelegate.Add(bt_allReport.onClick, OnChange);
        EventDelegate.Add(bt_selfReport.onClick, OnChange);
    }

    public override void OnEnter()
    {
        isSign = true;
        lb_sign.text = UIMethod.LoadUIText(40160);
        // When the battle has changed, only a CampFightInfo request is sent and the flag is
        // cleared; the lists are not rebuilt in this call.
        if (UIGlobal.isEnterCampFight)
        {
            //战场发生变化,请求重新发送数据
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CampFightInfo);//请求战场信息
            UIGlobal.isEnterCampFight = false;
        }
        else
        {
            CreatRight();
            CreatLeft();
            SelfInfo();
            CreatReport();
        }
    }

    public void CreatLeft()//左边
    {
        ClearLeft();
        int i = 0;
        // Rebuilds from scratch, walking Bl backwards so its last entry becomes the first row; i
        // is the row index whose parity picks the row background.
        for (int index = UIGlobal.campFightInfo.Bl.Count - 1; index >= 0; index--)
        {
            GameObject go = NGUITools.AddChild(grid_left.gameObject, go_name);
            UIVSNameMsg msg = go.GetComponent<UIVSNameMsg>();
            msg.Init(UIGlobal.campFightInfo.Bl[index], i, UIConstValue.Blue);
            leftGoList.Add(go);
            leftMsg.Add(msg);
            i++;
        }
        grid_left.repositionNow = true;
    }

    public void CreatRight()//右边
    {
        ClearRight();
        int i = 0;
        for (int index = UIGlobal.campFightInfo.Lm.Count - 1; index >= 0; index--)
        {
            GameObject go = NGUITools.AddChild(grid_right.gameObject, go_name);
            UIVSNameMsg msg = go.GetComponent<UIVSNameMsg>();
            msg.Init(UIGlobal.campFightInfo.Lm[index], i, UIConstValue.Yellow);
            rightGoList.Add(go);
            rightMsg.Add(msg);
            i++;
        }
        grid_right.repositionNow = true;
    }

    public void AddPlayer(FightPlayer fp)//添加玩家
    {
        // Camp 1 goes to the right, yellow list, and any other camp value goes to the left, blue
        // list, matching CreatRight and CreatLeft.
        if (fp.Camp == 1)
        {
            GameObject go = NGUITools.AddChild(grid_right.gameObject, go_name);
            UIVSNameMsg msg = go.GetComponent<UIVSNameMsg>();
            msg.Init(fp, rightGoList.Count - 1, UIConstValue.Yellow);
            rightGoList.Add(go);
            rightMsg.Add(msg);
            grid_right.repositionNow = true;
        }
        else
        {
            GameObject go = NGUITools.AddChild(grid_left.gameObject, go_name);
            UIVSNameMsg msg = go.GetComponent<UIVSNameMsg>();
            msg.Init(fp, leftGoList.Count - 1, UIConstValue.Blue);
            leftGoList.Add(go);
            leftMsg.Add(msg);
            grid_left.repositionNow = true;
        }
    }

    /// <summary>
    /// Removes only the first row whose stored player has the same PlayerId, from both parallel
    /// lists; an unknown id changes nothing.
    /// </summary>
    public void DelPlayer(FightPlayer fp)//移除玩家
    {
        if (fp.Camp == 1)
        {
            for (int i = 0; i < rightMsg.Count; i++)
            {
                if (fp.PlayerId == rightMsg[i].player.PlayerId)
                {
                    Destroy(rightGoList[i]);
                    rightGoList.RemoveAt(i);
                    rightMsg.RemoveAt(i);
                    grid_right.repositionNow = true;
                    break;
                }
            }
        }
        else
        {

            for (int i = 0; i < leftMsg.Count; i++)
            {
                if (fp.PlayerId == leftMsg[i].player.PlayerId)
                {
                    Destroy(leftGoList[i]);
                    leftGoList.RemoveAt(i);
                    leftMsg.RemoveAt(i);
                    grid_left.repositionNow = true;
                    break;
                }
            }
        }
    }

    private void ClearLeft()
    {
        foreach (GameObject go in leftGoList)
        {
            Destroy(go);
        }
        leftGoList.Clear();
        leftMsg.Clear();
    }

    private void ClearRight()
    {
        foreach (GameObject go in rightGoList)//清空grid
        {
            Destroy(go);
        }
        rightGoList.Clear();
        rightMsg.Clear();
    }

    public void CreatReport()//创建战报
    {
        ClearReport();

        foreach (CampFightLog log in UIGlobal.campFightLogs)
        {
            GameObject go = NGUITools.AddChild(grid_report.gameObject, go_report);
            string texttip = UIMethod.LoadUIText(54002);
            string bl = string.Empty;
            string lm = string.Empty;
            // The player with Flag 1 fills the first format slot and any other flag fills the
            // second, each coloured by camp and closed with [-]. If several players share a flag,
            // the last one wins, and the two extra format slots are left empty.
            foreach (LogPlayer lp in log.Players)
            {
                if (lp.Flag == 1)
                {
                    bl = CampColor(lp.Camp) + lp.Name + "[-]";
                }
                else
                {
                    lm = CampColor(lp.Camp) + lp.Name + "[-]";
                }
            }
            texttip = string.Format(texttip, bl, lm, string.Empty, string.Empty);
            go.GetComponent<UILabel>().text = texttip;
            reportGoList.Add(go);
        }
        grid_report.repositionNow = true;
        // With four or more rows, the panel shifts up by (count - 3) rows plus 16 while its clip
        // offset moves the opposite way, keeping the clip window fixed and showing the bottom
        // rows; with 5 rows and cellHeight 30 the shift is 76.
        if (reportGoList.Count >= 4)
        {
            float height = (reportGoList.Count - 3) * grid_report.cellHeight + 16;
            pan_report.transform.localPosition = new Vector3(0, height, 0);
            pan_report.clipOffset = new Vector2(0, -height);
        }
    }

    public void AddReport(CampFightLog log)//添加战报
    {
        GameObject go = NGUITools.AddChild(grid_report.gameObject, go_report);
        string texttip = UIMethod.LoadUIText(54002);
        string bl = string.Empty;
        string lm = string.Empty;
        foreach (LogPlayer lp in log.Players)
        {
            if (lp.Flag == 1)
            {
                bl = CampColor(lp.Camp) + lp.Name + "[-]";
            }
            else
            {
                lm = CampColor(lp.Camp) + lp.Name + "[-]";
            }
        }
        grid_report.AddChild(go.transform, 0);
        texttip = string.Format(texttip, bl, lm, string.Empty, string.Empty);
        go.GetComponent<UILabel>().text = texttip;
        reportGoList.Add(go);

        if (reportGoList.Count >= 4)
        {
            float height = (reportGoList.Count - 3) * grid_report.cellHeight + 16;
            pan_report.transform.localPosition = new Vector3(0, height, 0);
            pan_report.clipOffset = new Vector2(0, -height);
        }
    }

    /// <summary>
    /// Camp 1 is yellow and every other camp is blue.
    /// </summary>
    private string CampColor(uint camp)
    {
        if (camp == 1)
        {
            return UIConstValue.Yellow;
        }
        else
        {
            return UIConstValue.Blue;
        }
    }

    private void ClearReport()
    {
        foreach (GameObject go in reportGoList)
        {
            Destroy(go);
        }
        reportGoList.Clear();
    }

    public void SelfInfo()
    {
        FightPlayer fp = UIGlobal.campFightInfo.Mydata;
        lb_maxWin.text = fp.MaxWinning.ToString();
        lb_win.text = fp.Win.ToString();
        lb_curWin.text = fp.Winning.ToString();
        lb_lose.text = fp.Lost.ToString();
        lb_reputation.text = UIMethod.LoadUIText(54003) + " " + fp.Reputation.ToString();
        lb_silver.text = UIMethod.LoadUIText(50064, " " + fp.Silver);

        lb_bl_score.text = UIGlobal.campFightInfo.BlScore.ToString();
        lb_lm_score.text = UIGlobal.campFightInfo.LmScore.ToString();

        // All rank rows are hidden first and then one is shown per entry in Win, so rankMsg needs
        // at least Win.Count rows; a null Win list is replaced by an empty one, which shows no
        // rows.
        foreach (UIVSHeroRankMsg item in rankMsg)
        {
            item.gameObject.SetActive(false);
        }

        if (UIGlobal.campFightInfo.Win == null) UIGlobal.campFightInfo.Win = new List<FightPlayer>();

        for (int i = 0; i < UIGlobal.campFightInfo.Win.Count; i++)
        {
            rankMsg[i].Init(UIGlobal.campFightInfo.Win[i]);
            rankMsg[i].gameObject.SetActive(true);
        }
        // Restarts the countdown, ticking once a second starting immediately; cancelling first
        // keeps repeated calls from stacking invokes.
        CancelInvoke("SetTime");
        InvokeRepeating("SetTime", 0, 1);
    }

    private void SetTime()
    {
        // Convert.ToDateTime with only a time uses the current date, so the target is 21:00 today,
        // compared against UITimer.ServerTime.
        DateTime dt = Convert.ToDateTime("21:00");//夜战时间开始
        TimeSpan ts = dt.Subtract(UITimer.ServerTime);
        if (ts.TotalSeconds > 0)
        {
            // Whole hours are folded into the minutes, so 1 h 5 min 9 s shows as 65:09.
            lb_time.text = UIMethod.LoadUIText(54004) + "：" + UIConstValue.Red + (ts.Hours * 60 + ts.Minutes).ToString("00") + ":" + ts.Seconds.ToString("00");
        }
        else
        {
            // Once 21:00 has passed, text 54005 is shown and the countdown stops.
            lb_time.text = UIMethod.LoadUIText(54005);
            CancelInvoke("SetTime");
        }
    }

    /// <summary>
    /// Both report buttons share this handler, and UIButton.current identifies which one was
    /// clicked; clicking the already selected button does nothing.
    /// </summary>
    private void OnChange()
    {
        if (curButton == UIButton.current)
        {
            return;
        }
        else
        {
            curButton = UIButton.current;
            if (curButton == bt_allReport)
            {
                curType = Type.ALL;
            }
            else if (curButton == bt_selfReport)
            {
                curType = Type.SEFL;
            }
        }

        SetButtonSelect();
    }

    private void SetButtonSelect()
    {
        switch (curType)
        {
            case Type.ALL:
                go_allReport.SetActive(true);
                go_selfReport.SetActive(false);
                break;
            case Type.SEFL:
                go_allReport.SetActive(false);
                go_selfReport.SetActive(true);
                break;
        }

    }

    /// <summary>
    /// If a join request was sent (isSign false), a cancel is sent before the exit request; then
    /// all rows are destroyed and the countdown is stopped.
    /// </summary>
    public override void OnExit()
    {
        if (!isSign)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CancelCampFight);
        }
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ExitCampFight);//退出战场请求
        ClearLeft();
        ClearRight();
        ClearReport();
        CancelInvoke("SetTime");
    }


    /// <summary>
    /// Alternates between join and cancel requests on each click and switches the button text to
    /// match.
    /// </summary>
    private void OnSign()
    {
        if (isSign)
        {
            lb_sign.text = UIMethod.LoadUIText(54006);

            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_JoinCampFight);
        }
        else
        {
            lb_sign.text = UIMethod.LoadUIText(40160);
            NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CancelCampFight);

        }
        isSign = !isSign;

    }

    private void SetNull()
    {
        bt_sign = null;
        lb_sign = null;
        grid_left = null;
        grid_right = null;
        grid_report = null;
        go_name = null;
        go_report = null;
        lb_reputation = null;
        lb_silver = null;
        lb_curWin = null;
        lb_maxWin = null;
        lb_win = null;
        lb_lose = null;
        lb_bl_score = null;
        lb_lm_score = null;
        bt_allReport = null;
        go_allReport = null;
        bt_selfReport = null;
        go_selfReport = null;
        rankMsg = null;
        leftGoList = null;
        leftMsg = null;
        rightGoList = null;
        rightMsg = null;
        reportGoList = null;
        curButton = null;
        lb_time = null;
    }

    /// <summary>
    /// Unregisters from UIManager only while it still exists, then clears the static handle and
    /// drops all references.
    /// </summary>
    void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
