/*
 * Item guide popup with a compound button. Init reads the player's stack of the item and enables
 * the button only when the stack reaches composeValue. The button requests one compound for that
 * stack's NetId.
 */
using UnityEngine;

public class UIHeroAwakeCompound : UIPopupItemGuide
{
	public UIButton bt_compound;
	/// <summary>
	/// 合成要扣除材料的数量，防止服务器返回之前点击播放动画，影响下一个材料的合成数量
	/// </summary>
	/// <value>The number.</value>
	private uint num;
	/// <summary>
	/// 法宝的Id
	/// </summary>
	private uint netId;
	// Use this for initialization
	void Start () {
		EventDelegate.Add(bt_compound.onClick,OnCompound);
	}

	public override void Init (uint _itemId)
	{
		base.Init (_itemId);
		num = 0;
		//根据id获取数量
		foreach(var item in UIGlobal.itemData.Items)
		{
			if(item.ItemId == _itemId)
			{
				Debuger.Log("hasItem");
				// With no matching stack, num stays 0 and netId keeps its value from an earlier
				// Init.
				netId = item.NetId;
				num = item.Num;
				break;
			}
		}
		//根据数量做判断
		if(ConfigsData.GetItemData(_itemId).composeValue <= num)
		{
			bt_compound.isEnabled = true;
		}
		else
		{
			bt_compound.isEnabled = false;
		}
	}

	private void OnCompound()
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_COMPOUND_ITEM(netId,1);
	}

	void OnDestroy()
	{
		bt_compound = null;
	}
}
