/*
 * Lists one UIOnlineMsg row per cfg_onlineRewards key and, shortly after building, scrolls the
 * clipped panel to the first claimable row. UpdateState re-evaluates every row after the online
 * data changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOnlineRewards : UIBase {
    public static UIOnlineRewards instance;
    public UIGrid grid;
    public GameObject go_rewards;
    public UIPanel panel;

    private List<GameObject> go_msgs = new List<GameObject>();
    private List<UIOnlineMsg> msgs = new List<UIOnlineMsg>();

    void Awake() {
        instance=this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start() {
        base.Start();
    }

    public override void OnEnter() {
        Init();
    }

    public override void OnExit() {
        foreach (var each in go_msgs) {
            Destroy(each);
        }
        go_msgs.Clear();
        msgs.Clear();
    }

    private void Init() {
        
        foreach (var each in go_msgs) {
            Destroy(each);
        }
        go_msgs.Clear();
        msgs.Clear();
        foreach(var each in ConfigsData.cfg_onlineRewards) {
            GameObject go = NGUITools.AddChild(grid.gameObject,go_rewards);
            UIOnlineMsg script = go.GetComponent<UIOnlineMsg>();
            script.Init(each.Key);
            go_msgs.Add(go);
            msgs.Add(script);
        }
        grid.repositionNow=true;
        // Delayed by 0.1 s so the grid has repositioned the rows before their positions are read.
        Invoke("AutoJump",0.1f);
    }

    private void AutoJump() {
        // Only the first claimable row counts, and rows above y -300 need no scrolling. E.g. y
        // -500 moves the panel to y 170 and sets clipOffset y to -170, shifting both by the same
        // amount so the row sits near the top.
        foreach (var each in msgs) {
            if(each.canGet) {
                if(each.transform.localPosition.y<-300f) {
                    panel.transform.localPosition=new Vector3(0,-each.transform.localPosition.y-330f,0);
                    panel.clipOffset=new Vector2(0,each.transform.localPosition.y+330f);
                }
                break;
            }
        }
    }

    public void UpdateState() {
        foreach (var each in msgs) {
            each.State();
        }
    }

    void SetNull() {
        grid = null;
        go_rewards = null;
        go_msgs = null;
        msgs = null;
    }

    void OnDestroy() {
        instance=null;
        if(UIManager.instance!=null) {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        SetNull();
    }
}
