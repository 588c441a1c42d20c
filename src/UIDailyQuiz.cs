/*
 * Runs a three-question daily quiz. OnEnter starts only when the player's Answer flag is zero.
 * ShowTopic draws an unrepeated random question, shuffles its four answers and starts a per-second
 * Countdown. OnNext scores the choice, locks the controls and shows the next question two seconds
 * later. Free or gold-paid helpers hide a wrong option or pick the right one. After the last
 * question, ShowTopic sends the right count and gold spent to the server and shows a summary.
 * Dropping out goes through the confirm dialog, whose DAILYQUIZ branch sends the same totals and
 * closes this window.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIDailyQuiz : UIBase {
    public static UIDailyQuiz instance;
    public List<UIToggle> tg_answers;
    public List<UIButton> bt_answers;
    public List<UILabel> lb_anseers;
    public UIButton bt_next;
    public UITexture heroCard;
    public UILabel lb_title;
    public UILabel lb_curScore;
    public GameObject go_right;
    /// <summary>
    /// Index 0 to 3 of the label that received the configured correct answer after shuffling.
    /// </summary>
    private int rightAnswer;
    /// <summary>
    /// -1 means nothing chosen yet. A timeout sets 5, which never equals rightAnswer and so counts
    /// as wrong.
    /// </summary>
    private int selectAnswer;
    public UITweener tw_bingo;
    public UITweener tw_wrong;
    public UILabel lb_num;
    /// <summary>
    /// 1-based number of the next question. ShowTopic increments it, so after question 3 it is 4,
    /// exceeds allNum and ends the run.
    /// </summary>
    private int num = 1;
    public UILabel lb_time;
    private int countdown = 15;
    /// <summary>
    /// Correct answers so far; also the key used to read the reward amount from
    /// cfg_dailyQuizRewards.
    /// </summary>
    public uint rightNum;
    public UIButton bt_removeOne;
    public UILabel lb_removeOne;
    public uint usedGold = 0;
    public UIButton bt_removeOne_gold;
    /// <summary>
    /// One free use per component lifetime; ShowTopic does not restore it between questions.
    /// </summary>
    private int removeNum = 1;
    public UIButton bt_selectRight;
    public UILabel lb_selectRight;
    public UIButton bt_selectRignt_gold;
    private int selectRightNum = 1;
    public UIWindowAnimation2 anim;
    public UIButton bt_dropout;
    /// <summary>
    /// Config indexes already shown, so ShowTopic never repeats a question; OnEnter and OnExit
    /// clear it.
    /// </summary>
    private List<int> recTopic = new List<int>();
    private int allNum = 3;

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        foreach (var answer in bt_answers)
        {
            EventDelegate.Add(answer.onClick, OnChange);
        }
        EventDelegate.Add(bt_dropout.onClick, OnDropout);
        EventDelegate.Add(bt_next.onClick, OnNext);
        EventDelegate.Add(bt_removeOne.onClick, OnUse);
        EventDelegate.Add(bt_removeOne_gold.onClick, OnUse);
        EventDelegate.Add(bt_selectRight.onClick, OnUse);
        EventDelegate.Add(bt_selectRignt_gold.onClick, OnUse);
        bt_dropout.gameObject.SetActive(true);
    }

    public override void OnExit()
    {
        recTopic.Clear();
    }

    private void OnDropout()
    {
        UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.DAILYQUIZ, UIMethod.LoadUIText(50097), UIMethod.LoadUIText(50098));
    }

    public override void OnEnter()
    {
        // A nonzero Answer means the quiz is not available, so only a tip is shown.
        if (UIGlobal.playerdata.Answer == 0)
        {
            recTopic.Clear();
            ShowTopic();
        }
        else
        {
            UIBoxManager.instance.CommonTips(12077);
        }
    }

    /// <summary>
    /// Maps the clicked button to answer index 0 to 3 and submits at once through OnNext.
    /// </summary>
    private void OnChange()
    {
        if (UIButton.current == bt_answers[0])
        {
            selectAnswer = 0;
        }
        else if (UIButton.current == bt_answers[1])
        {
            selectAnswer = 1;
        }
        else if (UIButton.current == bt_answers[2])
        {
            selectAnswer = 2;
        }
        else if (UIButton.current == bt_answers[3])
        {
            selectAnswer = 3;
        }
        else
        {
            selectAnswer = -1;
        }
        OnNext();
    }

    private void OnNext()
    {
        // Reached from the next button when no answer is chosen.
        if(selectAnswer == -1)
        {
            UIBoxManager.instance.CommonTips(12078);
            return;
        }
        Debuger.Log(rightAnswer + ":" + selectAnswer);
        if (rightAnswer == selectAnswer)
        {
            tw_bingo.gameObject.SetActive(true);
            tw_bingo.ResetToBeginning();
            tw_bingo.PlayForward();
            rightNum++;
        }
        else
        {
            tw_wrong.gameObject.SetActive(true);
            tw_wrong.ResetToBeginning();
            tw_wrong.PlayForward();
        }
        // Example: with 2 right the label shows cfg_dailyQuizRewards[2].num. With 0 right it shows
        // "0" and skips the lookup.
        lb_curScore.text = rightNum > 0 ? ConfigsData.cfg_dailyQuizRewards[rightNum].num.ToString() : "0";
        foreach (var answer in bt_answers) { answer.isEnabled = false; }
        bt_next.isEnabled = false;
        // Puts the tick mark 50 units to the right of the correct option's toggle.
        go_right.transform.localPosition = tg_answers[rightAnswer].transform.localPosition + new Vector3(50, 0, 0);
        go_right.SetActive(true);
        lb_time.text = string.Empty;
        // Stopping the timer keeps it from calling OnNext again. Showing all toggles undoes any
        // RemoveOne before the next question.
        CancelInvoke("Countdown");
        Invoke("ShowTopic", 2.0f);

        foreach (var tg in tg_answers)
        {
            tg.gameObject.SetActive(true);
        }
        bt_removeOne.isEnabled = false;
        bt_removeOne_gold.isEnabled = false;
        bt_selectRight.isEnabled = false;
        bt_selectRignt_gold.isEnabled = false;
    }

    private void ShowTopic()
    {
        // After question 3 the totals go to the server, a summary shows, the dropout button hides,
        // and exit is wired to close the window.
        if (num > allNum)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ACTIVITY_ANSWER(usedGold, rightNum);
            if(rightNum > 0)
                UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.NULL, UIMethod.LoadUIText(50099), UIMethod.LoadUIText(50100, new string[] { UIConstValue.Greed + rightNum + "[-]", UIConstValue.Greed + ConfigsData.cfg_dailyQuizRewards[rightNum].num + "[-]" }));
            else UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.NULL, UIMethod.LoadUIText(50101),UIMethod.LoadUIText(50102));
            bt_dropout.gameObject.SetActive(false);
            EventDelegate.Add(bt_exit.onClick, ExitCurUI);
            return;
        }
        selectAnswer = -1;
        countdown = 15;
        tg_answers[4].value = true;
        go_right.SetActive(false);
        tw_bingo.gameObject.SetActive(false);
        tw_wrong.gameObject.SetActive(false);
        foreach (var answer in bt_answers) { answer.isEnabled = true; }
        bt_next.isEnabled = true;
        bt_removeOne.isEnabled = true;
        bt_removeOne_gold.isEnabled = true;
        bt_selectRight.isEnabled = true;
        bt_selectRignt_gold.isEnabled = true;
        lb_num.text = UIMethod.LoadUIText(50103, new string[] { num.ToString(), allNum.ToString() });
        num++;
        // Rerolls until it finds an unused index. This needs at least allNum config entries keyed
        // 0 to Count - 1.
        int rdm = UnityEngine.Random.Range(0, ConfigsData.cfg_dailyQuiz.Count);
        while (recTopic.Contains(rdm))
            rdm = UnityEngine.Random.Range(0, ConfigsData.cfg_dailyQuiz.Count);
        recTopic.Add(rdm);
        ConfigsData.TxtDailyQuiz curTopic = ConfigsData.cfg_dailyQuiz[(uint)rdm];
        // Type 1 reads title as a hero id and shows that card; type 2 shows title as text.
        if(curTopic.type == 1)
        {
            lb_title.text = string.Empty;
            heroCard.gameObject.SetActive(true);
            DownLoadManager.instance.SetHeroCard(heroCard, uint.Parse(curTopic.title));
            
        }
        else if(curTopic.type == 2)
        {
            lb_title.text = curTopic.title;
            heroCard.gameObject.SetActive(false);
        }
        // Each label takes a random remaining source index, and source 0 holds the correct answer.
        // Example: if label 2 draws source 0, rightAnswer becomes 2.
        List<int> ran = new List<int>(){ 0, 1, 2, 3};
	    	int randNum;
        for (int i = 0; i < lb_anseers.Count; i++)
        {
            randNum = UnityEngine.Random.Range(0, ran.Count);
            lb_anseers[i].text = curTopic.answer[ran[randNum]];
            if(ran[randNum] == 0)
            {
                rightAnswer = i;
                Debuger.Log("正确答案是" + (rightAnswer + 1));
            }
            ran.RemoveAt(randNum);
        }
        // First tick runs immediately, then once per second.
        InvokeRepeating("Countdown", 0, 1);
    }

    private void Countdown()
    {
        // Shows the value before decrementing, so the label reads 15 down to 0. The sixteenth
        // tick, when countdown drops to -1, submits.
        lb_time.text = UIMethod.LoadUIText(50104, UIConstValue.Red + countdown + "[-]");
        countdown--;
        if(countdown < 0)
        {
            CancelInvoke("Countdown");
            // No choice at timeout becomes 5, so it is scored wrong.
            if (selectAnswer == -1)
                selectAnswer = 5;
            OnNext();
        }
    }

    private void OnUse()
    {
        if (UIButton.current == bt_removeOne)
        {
            // Counts the visible options. With fewer than two, only the correct one is left, so
            // nothing can be removed.
            int num = 0;
            for (int i = 0; i < 4; i++)
            {
                if (tg_answers[i].gameObject.activeSelf)
                {
                    num++;
                }
            }
            if(num < 2)
            {
                UIBoxManager.instance.CommonTips(12079);
                return;
            }
            if (removeNum > 0)
            {

                removeNum--;
                // Label shows the remaining free uses out of 1.
                lb_removeOne.text = UIMethod.LoadUIText(50105, new string[] { " " + removeNum, "1" });
                RemoveOne();
            }
            else UIBoxManager.instance.CommonTips(12080);
        }
        else if (UIButton.current == bt_removeOne_gold)
        {
            int num = 0;
            for (int i = 0; i < 4; i++)
            {
                if (tg_answers[i].gameObject.activeSelf)
                {
                    num++;
                }
            }
            if(num < 2)
            {
                UIBoxManager.instance.CommonTips(12079);
                return;
            }
            // Gold is checked and deducted locally. The running total in usedGold goes to the
            // server with the results.
            if (UIGlobal.playerdata.Gold >= 5)
            {
                usedGold += 5;
                RemoveOne();
                UIGlobal.playerdata.Gold -= 5;
            }
            else UIBoxManager.instance.CommonTips(11801);
        }
        else if (UIButton.current == bt_selectRight)
        {
            if (selectRightNum > 0)
            {
                selectRightNum--;
                lb_selectRight.text = UIMethod.LoadUIText(50106, new string[] { " " + selectRightNum, "1" });
                // Forces the correct index, ticks its toggle and submits as if the player chose
                // it.
                selectAnswer = rightAnswer;
                tg_answers[selectAnswer].value = true;
                OnNext();
            }
            else UIBoxManager.instance.CommonTips(12080);
        }
        else if (UIButton.current == bt_selectRignt_gold)
        {
            if (UIGlobal.playerdata.Gold >= 10)
            {
                usedGold += 10;
                selectAnswer = rightAnswer;
                UIGlobal.playerdata.Gold -= 10;
                tg_answers[selectAnswer].value = true;
                OnNext();
            }
            else UIBoxManager.instance.CommonTips(11801);
        }
    }

    private void RemoveOne()
    {
        // Candidates are the visible options other than the correct one, and one of them is hidden
        // at random. OnUse requires two visible options first, and the correct one is never
        // hidden, so the list has at least one entry.
        List<int> remainingFalse = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            if(i != rightAnswer && tg_answers[i].gameObject.activeSelf)
            {
                Debuger.Log("i:" + i);
                remainingFalse.Add(i);
            }
        }
        int rdm = UnityEngine.Random.Range(0, remainingFalse.Count);
        Debuger.Log(remainingFalse[rdm]);
        tg_answers[remainingFalse[rdm]].gameObject.SetActive(false);
    }

    private void SetNull() {
        tg_answers = null;
        bt_answers = null;
        lb_anseers = null;
        bt_next = null;
        heroCard = null;
        lb_title = null;
        lb_curScore = null;
        go_right = null;
        tw_bingo = null;
        tw_wrong = null;
        lb_num = null;
        lb_time = null;
        bt_removeOne = null;
        lb_removeOne = null;
        bt_removeOne_gold = null;
        bt_selectRight = null;
        lb_selectRight = null;
        bt_selectRignt_gold = null;
        bt_dropout = null;
        anim = null;
    }

    /// <summary>
    /// Unregisters only while UIManager still exists, then drops references and releases the
    /// downloaded hero card assets.
    /// </summary>
    void OnDestroy () {
        if (UIManager.instance != null) UIManager.instance.UnRegisterUI(GetType().Name);
        instance = null;
        SetNull();
        DownLoadManager.RemoveWWWAssets(Mes.LoadType.TE_HeroCard);
    }
}
