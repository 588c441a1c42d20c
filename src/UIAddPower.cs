/*
 * Handles the power panel's buttons. Use sends a server request to consume one backpack item
 * 121001, showing tip 12060 when none is held; Buy opens the power shop.
 */
using UnityEngine;

public class UIAddPower : MonoBehaviour
{
	public UIButton bt_use;
	public UIButton bt_buy;

	private void Start()
	{
		EventDelegate.Add(bt_buy.onClick, OnBuy);
		EventDelegate.Add(bt_use.onClick, OnUse);
	}

	private void OnUse()
	{
		if (UIBackSack.items.ContainsKey(121001u) && UIBackSack.items[121001u].Num > 0)
		{
			NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(UIBackSack.items[121001u].NetId, 1u, 0u);
		}
		else
		{
			UIBoxManager.instance.CommonTips(12060u);
		}
	}

	private void OnBuy()
	{
		UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.POWER);
	}
}
