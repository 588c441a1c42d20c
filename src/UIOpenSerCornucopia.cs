/*
 * Runs the horn panel, where the player drops gold into numbered horns; the current horn comes
 * from the activity's CollectNum counter. Init refreshes the running totals, the horn label, the
 * button and the pile of gold objects. UpdateNum also refreshes the button and the totals, so it
 * can be called on its own after the count changes. A click checks VIP and player level against
 * the config before sending the collect request. PlayEff plays the effect and refreshes the gold
 * pile afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Msg;

public class UIOpenSerCornucopia : MonoBehaviour {
	
	public UILabel lb_glod;//看包包投角标里面有多少金币
		
	public UIButton bt_add;//投放按钮
	public UILabel lb_addGlod;//投放后总金币数

	public UILabel lb_num;//投放几号角

	public ParticleSystem eff;

	public List<GameObject> go_gold;

	public UILabel lb_desc;
	public uint recCornucopiaNum;
	
    void Start()
    {
        EventDelegate.Add(bt_add.onClick, OnAdd);
    }

	public void Init()
	{
		UpdateAddGold();
		UpdateNum();
		
		SetGold();
	}

	public void UpdateNum()
	{
		// The current horn is config entry 11 - CollectNum, so a CollectNum of 10 gives entry 1
		// and a CollectNum of 1 gives entry 10. At 0 the cost label falls back to "0" without
		// reading the config.
		lb_num.text = UIMethod.LoadUIText(52053) + ": " + UIMethod.LoadUIText(52054,UIConstValue.Greed + UIGlobal.activityInfo.CollectNum);
		if (UIGlobal.activityInfo.CollectNum > 0) {
			lb_glod.text = ConfigsData.cfg_open_cornucopia[10 + 1 - UIGlobal.activityInfo.CollectNum].gold.ToString ();
		}
		else {
			lb_glod.text = "0";
		}
		UpdataButton ();
		UpdateAddGold ();
		lb_desc.text = "[FF0000]" + "活动说明：" + "[00ff66]" + "在活动期间内，每次将指定数量金币投入号角中，即可获得不同倍率金币。";
		if (UIGlobal.playerdata.Vip.Lv <= 0) {
			// The level hint is added only for players without VIP, and only when the current
			// horn's entry asks for no VIP level.
			if (UIGlobal.activityInfo.CollectNum > 0 && ConfigsData.cfg_open_cornucopia [11 - UIGlobal.activityInfo.CollectNum].vipLv == 0) {
				lb_desc.text += ("（ " + UIConstValue.Red + "VIP[-]或玩家角色等级达到" + UIConstValue.Red + ConfigsData.cfg_open_cornucopia [11 - UIGlobal.activityInfo.CollectNum].playerLv + "级[-]可参与此活动）");
			}
		}
	}

	public void UpdateAddGold()
	{
		uint gold = 0;
		// Sums the entries before the current horn, which is the gold already dropped. With a
		// CollectNum of 8, the loop adds entries 1 and 2.
		for (int i = 1; i < 11 - UIGlobal.activityInfo.CollectNum; i++)
		{
			gold += ConfigsData.cfg_open_cornucopia[(uint)i].gold;
		}
		lb_addGlod.text = UIMethod.LoadUIText(52055, new string[]{UIConstValue.Greed + gold + "[-]", UIConstValue.Greed + UIGlobal.activityInfo.CollectGold + "[-]"});
	}

	//判断剩余号角数量及金币数量是否足够用来投放号角
	public void UpdataButton()
	{
		if (UIGlobal.activityInfo.CollectNum > 0)
		{
			//投放号角需要的金币
			if (UIGlobal.playerdata.Gold >= ConfigsData.cfg_open_cornucopia[(uint)(11 - UIGlobal.activityInfo.CollectNum)].gold)
			{
				bt_add.isEnabled =true;
			}else
			{
				bt_add.isEnabled = false;
			}
		}else
		{
			bt_add.isEnabled = false;
		}
	}

	void OnAdd()
	{
		recCornucopiaNum =(uint)( 11 - UIGlobal.activityInfo.CollectNum);
		// A player who meets the VIP requirement is sent through at once if they hold any VIP
		// level. At VIP 0, the player level from the same entry must also be met.
		if(UIGlobal.playerdata.Vip.Lv >= ConfigsData.cfg_open_cornucopia[recCornucopiaNum].vipLv){
			if(UIGlobal.playerdata.Vip.Lv > 0){
				NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CollectGold);
			}
			else if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_open_cornucopia[recCornucopiaNum].playerLv){
				NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_CollectGold);
			}else{
				UIBoxManager.instance.CommonTips("角色等级不足");
			}
		}else{
			UIBoxManager.instance.CommonTips("Vip"+ConfigsData.cfg_open_cornucopia[recCornucopiaNum].vipLv+"才能投放");
		}
	}
	
	public void PlayEff()
	{
		eff.Play();

		// Invoke calls SetGold by name 3.5 seconds later, so the pile updates after the effect has
		// played.
		Invoke("SetGold",3.5f);
	}

	public void SetGold()
	{
		int len = 0;
		// More horns used shows more gold: a CollectNum of 10 shows none, 7 to 9 show one, 4 to 6
		// show two, and below 4 shows three. The loop only switches objects on.
		if (UIGlobal.activityInfo.CollectNum >= 10) {
			len = 0;
		}else if(UIGlobal.activityInfo.CollectNum >= 7){
			len =1;
		}else if(UIGlobal.activityInfo.CollectNum >= 4)
		{
			len =2;
		}else
		{
			len = 3;
		}
		
		for(int i =0;i < len;i++)
		{
			go_gold[i].gameObject.SetActive(true);
		}
	}
}
