/*
 * One tier in the boss reward preview: Init reads the tier config for the given id, sets its title
 * and spawns one item icon per reward under the grid.
 */
using UnityEngine;

public class UIBossRewardMsg : MonoBehaviour
{
    public GameObject go_item;
    public UIGrid itemGrid;
    public UILabel lb_title;

	void Start()
    {

	}
    public void Init(uint id)
    {
        ConfigsData.TxtBossRewards bossReward = ConfigsData.cfg_bossReward[id];

        lb_title.text = bossReward.desc;
        var reward_items = UIMethod.GetReward(bossReward.rewardsId,UIMethod.RewardType.OTHER);
        foreach(ConfigsData.TxtReward item in reward_items)
        {
            // Each reward becomes a child item whose id and count are set before its own Init
            // runs.
            GameObject go = NGUITools.AddChild(itemGrid.gameObject, go_item);
            UIDropItem drop = go.GetComponent<UIDropItem>();
            drop.itemId = item.itemId;
            drop.itemNum = item.num;
            drop.Init();
        }

        itemGrid.repositionNow = true;
    }
    void SetNull()
    {
        go_item = null;
        itemGrid = null;
        lb_title = null;
    }
    void OnDestroy()
    {
        SetNull();
    }
}
