/*
 * Lists every level-up reward. Init destroys the old rows and adds one UILevelUpRewardsMsg under
 * grid for each entry of ConfigsData.cfg_levelUpRewards, passing the entry's key as the level.
 * OnEnter rebuilds the list and OnExit destroys it. UpdateState asks each row to recheck its claim
 * state without rebuilding. The static instance is set in Awake and cleared in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 升级奖励
/// </summary>
public class UILevelUpRewards : UIBase
{
    public static UILevelUpRewards instance;
    private List<GameObject> go_list = new List<GameObject>();
    private List<UILevelUpRewardsMsg> msgList = new List<UILevelUpRewardsMsg>();
    public GameObject go_msg;
    
    public UIGrid grid;
    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }
    protected override void Start()
    {
        base.Start();
    }
    public override void OnEnter()
    {
        Init();
    }
    public override void OnExit()
    {
        foreach (GameObject go in go_list)
        {
            Destroy(go);
        }
        go_list.Clear();
        // msgList holds the components of the same rows as go_list, so both lists are cleared
        // together.
        msgList.Clear();
    }

    private void Init()
    {
        foreach (GameObject go in go_list)
        {
            Destroy(go);
        }
        go_list.Clear();
        msgList.Clear();
        foreach(var v in ConfigsData.cfg_levelUpRewards)
        {
            GameObject g = NGUITools.AddChild(grid.gameObject,go_msg);
            go_list.Add(g);
            UILevelUpRewardsMsg msg = g.GetComponent<UILevelUpRewardsMsg>();
            msgList.Add(msg);
            msg.Init(v.Key);
        }
        // Lays out the new rows on the grid's next update.
        grid.repositionNow = true;
    }

    public void UpdateState()
    {
        foreach(UILevelUpRewardsMsg msg in msgList)
        {
            msg.UpdateState();
        }
    }

    void SetNull()
    {
        go_msg = null;
        grid = null;
        go_list = null;
        msgList = null;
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
