/*
 * Runs the liveness screen. Init builds one UILivenessMsg row per entry of
 * ConfigsData.cfg_liveness, then fills the progress bar and the reward boxes from
 * UIGlobal.LivenessData. The bar has five segments of 20 points, each a UISlider in sl_all with a
 * matching object in go_sl. UpdateMsg, UpdateSlider and UpdateRewards redraw parts of the screen
 * without rebuilding the rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活跃界面
/// </summary>
public class UILiveness : UIBase
{
    public List<UISlider> sl_all;
    public List<GameObject> go_sl;
    private float all  ;
    public static UILiveness instance;
    private List<GameObject> go_msgs = new List<GameObject>();
    public List<UILivenessRewards> rewards = new List<UILivenessRewards>();
    public GameObject go_livenessMsg;
    public UIGrid grid;
    private List<UILivenessMsg> msgs = new List<UILivenessMsg>();
    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    protected override void Start()
    {
        base.Start();
    }
    public override void OnExit()
    {
        foreach(GameObject go in go_msgs)
        {
            Destroy(go);
        }
        go_msgs.Clear();
    }
    public override void OnEnter()
    {
        Init();
    }
    private void Init()
    {
        all = 0;
        foreach (GameObject go in go_msgs)
        {
            Destroy(go);
        }
        go_msgs.Clear();
        msgs.Clear();
        foreach (var v in ConfigsData.cfg_liveness)
        {
            // all totals the liveness points of every configured task; it is reset to zero at the
            // start of Init.
            all += v.Value.livenessNum;
            GameObject g = NGUITools.AddChild(grid.gameObject,go_livenessMsg);
            UILivenessMsg ui = g.GetComponent<UILivenessMsg>();
            ui.Init(v);
            msgs.Add(ui);
            go_msgs.Add(g);
        }
        grid.repositionNow = true;
        UpdateSlider();
        UpdateRewards();
    }

    /// <summary>
    /// Refreshes the first row whose config id equals data.Id; if no row matches, nothing changes.
    /// </summary>
    public void UpdateMsg(Msg.LivenessData data)
    {
        foreach(UILivenessMsg ui in msgs)
        {
            if (ui.localInfo.Value.id == data.Id)
            {
                ui.UpdateMsg();
                break;
            }
        }
    }
    /// <summary>
    /// Score picks n, the number of full segments. Score 47 gives n = 2: segments 0 and 1 are shown
    /// and full, segments 2 to 4 are hidden, segments 3 and 4 are empty, and segment 2 gets (47 -
    /// 40) / 20 = 0.35. At 100 or more, n is 5 and every segment is shown and full; n is then
    /// clamped to 4, so the last segment's value is (Score - 80) / 20. Both lists need at least
    /// five entries.
    /// </summary>
    public void UpdateSlider()
    {
        int n = 0;
        if(UIGlobal.LivenessData.Score < 20)
        {
            n = 0;
        }else if(UIGlobal.LivenessData.Score < 40)
        {
            n = 1;
        }else if(UIGlobal.LivenessData.Score < 60)
        {
            n = 2;
        }else if(UIGlobal.LivenessData.Score < 80)
        {
            n = 3;
        }
        else if (UIGlobal.LivenessData.Score < 100)
        {
            n = 4;
        }else if(UIGlobal.LivenessData.Score >= 100)
        {
            n = 5;
        }
        for (int i = 0; i < n; i++)
        {
            go_sl[i].SetActive(true);
        }
        for (int i = 4; i >= n; i--)
        {
            go_sl[i].SetActive(false);
        }
        for (int i = 0; i < n; i++)
        {
            sl_all[i].value = 1f;
        }
        for (int i = 4; i > n; i--)
        {
            sl_all[i].value = 0f;
        }
        if (n >= 5)
            n = 4;
        sl_all[n].value = (UIGlobal.LivenessData.Score - 20 * n) / 20f;
    }
    /// <summary>
    /// Box i gets slot i + 1, so the boxes stand for the thresholds 20, 40 and so on.
    /// </summary>
    public void UpdateRewards()
    {
        for (int i = 0; i < rewards.Count;i++)
        {
            rewards[i].Init((uint)(i+1));
        }
    }

    void SetNull()
    {
        go_livenessMsg = null;
        grid = null;
        sl_all = null;
        go_sl = null;
        go_msgs = null;
        rewards = null;
    }
    void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
