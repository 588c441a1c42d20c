/*
 * On click, opens the item info popup with this item's owned count from itemData: the last
 * matching entry, or 0 if none.
 */
using UnityEngine;
using Msg;

public class UIDungeonRewardItem : UIItemBase
{
	
	void OnClick()
	{

		uint num = 0;
		foreach(Msg.Item _item in UIGlobal.itemData.Items)
		{
			if(_item.ItemId == itemId)
			{
				num = _item.Num;
			}
		}
		UIPopupManager.instance.ShowItemInfo(itemId,num);
	}
}
