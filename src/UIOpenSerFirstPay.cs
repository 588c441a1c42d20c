/*
 * Shows the first-pay gift panel: a hero card texture, a grid of reward items built from the
 * first-pay reward config, and one button. The button's action and label follow the player's
 * FirstGift value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Msg;

public class UIOpenSerFirstPay : MonoBehaviour {

	public GameObject go_item;

	public UIGrid grid;

	public UIButton bt_pay;
	public UILabel lb_pay;

	public UITexture te_hero;
	
	private List<GameObject> items = new List<GameObject>();

	void Start()
	{
		EventDelegate.Add(bt_pay.onClick,OnPay);
		DownLoadManager.instance.SetHeroCard(te_hero,204404);
	}

	public void Init()
	{
		// Reloads the hero card only if its texture is missing.
		if (!te_hero.mainTexture) {
			DownLoadManager.instance.SetHeroCard(te_hero,204404);
		}
		List<ConfigsData.TxtReward> allItem = UIMethod.GetReward(UIConstValue.frisPayPrizeId,UIMethod.RewardType.OTHER);

		// Items are built once and then reused. OnExit destroys them, so the next Init builds them
		// again.
		if (items.Count == 0) {
			foreach (var item in allItem) {
				
				GameObject go = NGUITools.AddChild(grid.gameObject, go_item);
				
				UIItemBase ib = go.GetComponent<UIItemBase>();
				
				ib.itemId = item.itemId;
				
				ib.itemNum = item.num;
				
				ib.Init();

				items.Add(go);
			}
			
			grid.repositionNow = true;
		}

		SetButton();
	}

	public void OnExit()
	{
		foreach (var item in items) {
			Destroy(item);
		}
		items.Clear();
	}


	void OnPay()
	{
		// FirstGift 0 opens the pay shop and 1 requests the gift from the server. SetButton
		// disables the button for any other value.
		if (UIGlobal.playerdata.FirstGift == 0) {
			StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.PAY, 0.001f));
		} else if (UIGlobal.playerdata.FirstGift ==1) {
			NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_GetFirstGift);
		}
	}

	public void SetButton()
	{
		if (UIGlobal.playerdata.FirstGift == 0) {
			lb_pay.text = UIMethod.LoadUIText(40112);
			bt_pay.isEnabled = true;
		} else if (UIGlobal.playerdata.FirstGift ==1) {
			lb_pay.text = UIMethod.LoadUIText(40141);
			bt_pay.isEnabled = true;
		} else {
			lb_pay.text = UIMethod.LoadUIText(30017);
			bt_pay.isEnabled = false;
		}
	}
}
