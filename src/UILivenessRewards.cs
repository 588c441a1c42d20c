/*
 * One liveness reward box. Init(slot) loads the reward keyed slot * 20 from cfg_livenessRewards
 * and draws it through UIItemBase. The claim button shows only when the prize flag at index slot
 * is zero and Score reaches slot * 20, so slot 2 needs 40 points. A nonzero flag shows the claimed
 * mark. OnGet sends the threshold rather than the slot.
 */
using UnityEngine;

/// <summary>
/// 活跃奖励
/// </summary>
public class UILivenessRewards : UIItemBase
{
    public UIButton bt_get;
    public GameObject go_hasGet;
    private uint slot;
    void Start()
    {
        EventDelegate.Add(bt_get.onClick, OnGet);
    }
    public void Init(uint slot)
    {
        this.slot = slot;
        ConfigsData.TxtLivenessReward rd = ConfigsData.cfg_livenessRewards[slot*20];
        itemId = rd.itemId;
        itemNum = rd.itemNum;
        Init();
        if(UIMethod.GetBinary(UIGlobal.LivenessData.Prize, (int)slot) == 0)
        {
            go_hasGet.SetActive(false);
            if (UIGlobal.LivenessData.Score >= slot * 20)
            {
                bt_get.gameObject.SetActive(true);
            }
            else
            {
                bt_get.gameObject.SetActive(false);
            }
        }
        else
        {
            bt_get.gameObject.SetActive(false);
            go_hasGet.gameObject.SetActive(true);
        }
    }
    void OnGet()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_LIVENESS_PRIZE(slot * 20);
    }
    void OnClick()
    {
    }
}
