/*
 * Shows one recovery-pool slot, chosen by the slot field, from the shared UIGlobal.bloodPools
 * list. Init finds the matching pool entry, and SetState draws it as locked with its unlock cost,
 * occupied with a per-second countdown, or empty with a hint. Clicking the slot asks to unlock it
 * or to take its hero out. The speed-up button asks for a gold confirmation priced on the
 * remaining time.
 */
using UnityEngine;
using Msg;
/// <summary>
/// 遠征 -- 治療
/// </summary>
public class UIExpeditionCureMsg : MonoBehaviour {

    public UIExpeditionHero hero;

    public UILabel lb_time;
    public GameObject go_add;
    public GameObject go_lock;
    public UIButton bt_quicken;
    /// <summary>
    /// Compared against Pool[i].Slot to pick this widget's entry.
    /// </summary>
    public int slot;

    //治療狀態Msg.BloodPool 0關閉鎖住，1解鎖，id為0可供玩家治療，1治療中
    Msg.BloodPool bloodPool;

	// Use this for initialization
	void Start () 
    {
        EventDelegate.Add(bt_quicken.onClick, OnQuicken);
	}

    public void Init()
    {
        for (int i = 0; i < UIGlobal.bloodPools.Pool.Count; i++)
        {
            // If no entry matches, bloodPool keeps its previous value, which is null before the
            // first match; SetState then only stops the timer.
            if ((int)UIGlobal.bloodPools.Pool[i].Slot == slot)
            {
                bloodPool = UIGlobal.bloodPools.Pool[i];
                break;
            }
        }
        SetState();
    }

    //設置顯示狀態
    private void SetState()
    {
        // Stopping any running countdown first keeps repeated Init calls from stacking UpdateTime
        // timers.
        CancelInvoke("UpdateTime");
        if (bloodPool != null)
        {
            if (bloodPool.State == 0)
            {
                go_add.SetActive(false);
                go_lock.SetActive(true);
                hero.gameObject.SetActive(false);
            
                // The unlock cost comes from the slot-open config keyed by slot, and the item
                // config supplies the item's name.
                ConfigsData.TxtExpeditionCureSlotOpen open = ConfigsData.cfg_expeditionCureSlotOpen[bloodPool.Slot];

                lb_time.text = UIConstValue.Brown + open.value + ConfigsData.cfg_ItemData[open.itemType].Name + "解锁疗养池";
                lb_time.fontSize = 24;
                bt_quicken.gameObject.SetActive(false);
            }
            else if (bloodPool.State == 1)
            {
                go_lock.SetActive(false);
                if (bloodPool.Id != 0)
                {
                    // Occupied: the hero is looked up in CHeroData by the entry's Id, and Time is
                    // the finish moment on the UITimer.second clock.
                    hero.Init(CHeroData.heros[bloodPool.Id].hero);
                    hero.gameObject.SetActive(true);
                    int lastTime = (int)(bloodPool.Time - UITimer.second);

                    Debuger.Log(UITimer.TimeChange(bloodPool.Time));
                    Debuger.Log("Now:" + UITimer.ServerTime);

                    if (lastTime > 0)
                    {
                        bt_quicken.gameObject.SetActive(true);
                        InvokeRepeating("UpdateTime", 0, 1);
                    }
                    else
                    {
                        lb_time.text = UIConstValue.Brown + "治疗完成";
                        lb_time.fontSize = 24;
                        bt_quicken.gameObject.SetActive(true);
                        CancelInvoke("UpdateTime");
                    }
                    go_add.SetActive(false);
                }
                else//空格
                {
                    hero.gameObject.SetActive(false);
                    go_add.SetActive(true);
                    lb_time.text = UIConstValue.Brown + "请点击未上阵的受伤英雄进行治疗";
                    lb_time.fontSize = 20;
                    bt_quicken.gameObject.SetActive(false);
                }
            }
        }
    }

    //更新治療時間
    private void UpdateTime()
    {
        int lastTime = (int)(bloodPool.Time - UITimer.second);
        if (lastTime > 0)
        {
            // Shown as hh:mm:ss; for 3725 s, 3725/3600 = 1, 3725%3600 = 125, 125/60 = 2 and 125%60
            // = 5, giving 01:02:05.
            lb_time.text = UIConstValue.Brown + (lastTime / 3600).ToString("00") + ":" + (lastTime % 3600 / 60).ToString("00") + ":" + (lastTime % 3600 % 60).ToString("00")
                + "后康复[-]\n" + UIConstValue.Greed + "点击离开疗养池";
            bt_quicken.gameObject.SetActive(true);
            lb_time.fontSize = 24;
        }
        else
        { 
            lb_time.text = UIConstValue.Brown + "治疗完成";
            lb_time.fontSize = 24;
            bt_quicken.gameObject.SetActive(true);
            CancelInvoke("UpdateTime");
        }
    }

    //加速
    private void OnQuicken()
    {
        // The cost is 30 gold per 18000 s of remaining time, rounded down by integer division:
        // 3600 s gives 6, and anything under 600 s gives 0.
        int num = (int)(30 * (bloodPool.Time - UITimer.second)) / 18000;
        string des = "是否花费" + num + "金币加速治疗？";
        UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.EXPEDITIONCURESPEEDUP, "提示", des, bloodPool.Slot);
    }

    //點擊
    private void OnClick()
    {
        // NGUI sends OnClick to this object. A locked slot offers to unlock, an occupied one
        // requests its hero's release, and an empty unlocked one does nothing.
        if (bloodPool.State == 0)
        {
            ConfigsData.TxtExpeditionCureSlotOpen open = ConfigsData.cfg_expeditionCureSlotOpen[bloodPool.Slot];

            string des = "是否花费" + open.value + ConfigsData.cfg_ItemData[open.itemType].Name + "解锁疗养池？";
            UIPopupManager.instance.ConfirmTips(UIConfirmTips.ConfirmType.EXPEDITIONCURELOCK, "提示", des, bloodPool.Slot);
        }
        else if (bloodPool.Id != 0)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_OUT_POOL(bloodPool.Slot);
        }
    }
}
