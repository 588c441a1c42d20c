/*
 * Shows one reward row per entry in ConfigsData.cfg_growUp and handles the buy button. OnEnter
 * rebuilds the rows as copies of the go_msg template under grid, OnExit destroys them, and
 * UpdateMsg asks each existing row to refresh its claim state. The static instance is set in Awake
 * and cleared in OnDestroy, and the panel registers with UIManager by its type name.
 */
using UnityEngine;
using System.Collections.Generic;
using Mes;

public class UIGrowUp : UIBase
{
    public static UIGrowUp instance = null;

    public UIButton bt_buy;
    public GameObject go_msg;
    public UIGrid grid;

    /// <summary>
    /// Filled in step with allMsg, so each row's GameObject and its UIGrowUpMsg sit at the same
    /// index.
    /// </summary>
    List<GameObject> go_all = new List<GameObject>();
    List<UIGrowUpMsg> allMsg = new List<UIGrowUpMsg>();

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }


    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(bt_buy.onClick, OnBuy);
    }

    public override void OnEnter()
    {
        Init();
    }

    public override void OnExit()
    {
        foreach (GameObject go in go_all)
        {
            Destroy(go);
        }
        allMsg.Clear();
        go_all.Clear();
    }

    public void Init()
    {
        // Old rows are destroyed first, so calling Init again replaces the list instead of
        // appending a second copy.
        foreach (GameObject go in go_all)
        {
            Destroy(go);
        }
        allMsg.Clear();
        go_all.Clear();
        foreach (KeyValuePair<uint, ConfigsData.TxtGrowUp> kvp in ConfigsData.cfg_growUp)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_msg);
            UIGrowUpMsg msg = go.GetComponent<UIGrowUpMsg>();
            msg.Init(kvp.Key);
            allMsg.Add(msg);
            go_all.Add(go);
        }
        // Makes the grid lay out the newly added children on its next update.
        grid.repositionNow = true;
    }

    public void UpdateMsg()
    {
        foreach (UIGrowUpMsg msg in allMsg)
            msg.SetGet();
    }

    private void OnBuy()
    {
        if (UIGlobal.playerdata.Vip.Lv >= 3)
        {
            // Bit 16 of Growup is the bit UIGrowUpMsg.SetGet needs set before any row can show a
            // claim button, and the buy request goes out only while it reads 0.
            if (UIMethod.GetBinary(UIGlobal.playerdata.Growup, 16) == 0)
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_BuyGrowUp);
            }
            else
            {
                UIBoxManager.instance.CommonTips(12085);
            }
        }
        else
        {
            UIBoxManager.instance.CommonTips(12044);
        }
    }

    void SetNull()
    {

    }

    void OnDestroy()
    {
        // UIManager may already be gone during teardown, so unregistering is skipped then.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
