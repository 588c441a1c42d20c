/*
 * Shows one reward slot of the daily gold activity. slot picks both the config entry and the
 * TimeRmb record at index slot-1. Init fills the reward icon from the first reward of the entry,
 * and State chooses the text, sprite and button from that record and the current day.
 */
using System.Collections.Generic;
using UnityEngine;
using Msg;

public class UIOpenSerDayGoldMsg : MonoBehaviour {

	public UISprite sp_state;
	public UILabel lb_state;

	public UIButton bt_get;

	public int slot;

	public UIItemBase item;

	void Start()
	{
		EventDelegate.Add(bt_get.onClick,OnGet);
	}

	public void Init(int day)
	{
		ConfigsData.TxtOpenService tos = ConfigsData.cfg_open_dayGoldNum[(uint)slot];

		List<ConfigsData.TxtReward> rewards = UIMethod.GetReward(tos.rewardId,UIMethod.RewardType.OTHER);

			// The reward list must hold at least one entry.
			item.itemId = rewards[0].itemId;

			item.itemNum = rewards [0].num;
			item.Init();

		State(day);

	}

	public void State(int day)
	{
		ConfigsData.TxtOpenService tos = ConfigsData.cfg_open_dayGoldNum[(uint)slot];

		SerialCon sc = UIGlobal.activityInfo.TimeRmb[slot - 1];

		// Prize 0 means nothing is claimable yet. The text then depends on whether the gold target
		// is met and on slot versus day, and slot 4 compares day against 3 instead of against its
		// own number. Prize 1 shows the claim button; any other value is shown as claimed.
		if (sc.Prize == 0) {
			if (sc.Gold >= tos.parameter) {
				if (slot != 4) {
					if (slot == day) {
						lb_state.text = UIMethod.LoadUIText(52059);
					} else {
						
						lb_state.text = UIMethod.LoadUIText(52060);
						
					}
				} else {
					
					if (day <= 3) {
						lb_state.text = UIMethod.LoadUIText(52061);
						
					} else {
						
						lb_state.text = UIMethod.LoadUIText(52060);
						
					}
				}
				
				bt_get.gameObject.SetActive(false);
				
				sp_state.spriteName = "ui_jtjm_lb";

			} else {
				
				if (slot != 4) {
					if (day <= slot) {
						lb_state.text = UIMethod.LoadUIText(52062,tos.parameter.ToString());
						
					} else if (day > slot) {
						
						lb_state.text = UIMethod.LoadUIText(52060);
					}
				} else {
					
					if (day <= 3) {
						lb_state.text = UIMethod.LoadUIText(52061);
					} else {
						
						lb_state.text = UIMethod.LoadUIText(52060);
						
					}
				}
				
				bt_get.gameObject.SetActive(false);
				
				sp_state.spriteName = "ui_jtjm_lb";

			}
		} else if (sc.Prize == 1) {
			
			lb_state.text = string.Empty;
			
			bt_get.gameObject.SetActive(true);
			
			sp_state.spriteName = "ui_jtjm_hb";
		}else
		{
			
			lb_state.text = UIMethod.LoadUIText(30017);
			bt_get.gameObject.SetActive(false);
			
			sp_state.spriteName = "ui_dljl_qddb";
		}
	}

	void OnGet()
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_GET_TIMERMB_PRIZE((uint)slot);
	}
}
