/*
 * Item reveal card: PlayTurn fills the inner UIItemBase, plays the rotation tween and activates
 * the item object 0.25 seconds later; a click raises eventClick with this card.
 */
using UnityEngine;
using Msg;

public class UIItemCard : MonoBehaviour 
{
	public TweenRotation tw;
	public UIItemBase item;
	public UISprite sp_itemColor;

	public GameObject go_icon;

	public delegate void ClickDelegate(UIItemCard card);
	public event ClickDelegate eventClick;

	private void Init(uint itemId, uint itemNum,uint color)
	{
		item.itemId = itemId;
		item.itemNum = itemNum;
		item.Init();
		// Overwrites what item.Init wrote: the count always shows with a × prefix, even 0, and the
		// name uses the passed color instead of the config color.
		item.lb_num.text = "×"+UIMethod.SetNum(itemNum);
		item.lb_name.text = (UIMethod.ItemStringColor(color))+ConfigsData.GetItemData(itemId).Name;

		sp_itemColor.spriteName = UIMethod.SetItemColorIcon(color);
	}

	public void PlayTurn(uint itemId, uint itemNum,uint color)
	{
		Init(itemId, itemNum, color);
		tw.PlayForward();
		Invoke("OnTurn", 0.25f);
	}

	public void SetIcon()
	{
		go_icon.SetActive (true);
	}

	private void OnTurn()
	{
		item.gameObject.SetActive(true);
	}

	private void OnClick()
	{
		if(eventClick != null)
			eventClick(this);
	}
}
