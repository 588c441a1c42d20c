/*
 * One advancement material slot. NeedItem sets itemId and needNum, then Init finds how many the
 * player owns and colors the count green or red. It sets isEnough for OnAdvanced and picks the
 * icon and frame. itemId 0 leaves the slot blank and counted as enough.
 */
using UnityEngine;
using Msg;

public class UIHeroAdvancedSlot : MonoBehaviour {
	public UILabel lb_num;
	public UISprite sp_icon;
	public UISprite sp_color;
	public uint itemId;
	//需要多少
	public uint needNum;
	//拥有多少
	public Item item = new Item();
	public bool isEnough = true;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}

	void OnClick()
	{
		if(itemId == 0) return;
		UIPopupManager.instance.ShowItemGuide(itemId);
	}


	public void Init()
	{
		if(itemId != 0)
		{
			GetItem();
			// Item 1001 shows only the required amount; other items show owned/needed, for example
			// 3/5 in red.
			if(item.Num >= needNum)
			{
				//金钱特殊显示
				if(item.ItemId == 1001)
					lb_num.text = UIConstValue.Greed + needNum + "[-]";
				else
					lb_num.text = UIConstValue.Greed + item.Num + "/" + needNum + "[-]";
				isEnough = true;
			}
			else
			{
				//金钱特殊显示
				if(item.ItemId == 1001)
					lb_num.text = UIConstValue.Red + needNum + "[-]";
				else
					lb_num.text = UIConstValue.Red + item.Num + "/" +  needNum + "[-]";
				isEnough = false;
			}
			UIAtlas  atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas,ConfigsData.GetItemData(itemId).Icon);
			if(atlas != null)
			{
				sp_icon.atlas = atlas;
					sp_icon.spriteName = ConfigsData.GetItemData(itemId).Icon;
			}
			else
			{
				// When no atlas holds the icon, the first sprite of the current atlas is shown.
				sp_icon.spriteName = sp_icon.atlas.spriteList[0].name;
			}
			sp_color.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(itemId).Color);

		}
		else
		{
			sp_icon.spriteName = string.Empty;
			sp_color.spriteName = UIMethod.SetItemColorIcon(0);
			lb_num.text = string.Empty;
			isEnough = true;
		}
	}

	//获取该道具
	private void GetItem()
	{
		// Silver comes from the player's Silver. Other ids take the player's matching item object
		// itself; with no match, the current item's Num is set to 0.
		if(itemId == 1001)
		{
			item.ItemId = itemId;
			item.Num = UIGlobal.playerdata.Silver;
			return;
		}
		foreach(var it in UIGlobal.itemData.Items)
		{
			if(it.ItemId == itemId)
			{
				item = it;
				return;
			}
		}
		item.Num = 0;
	}

	void OnDestroy () {
		lb_num = null;
		sp_icon = null;
		sp_color = null;
		item = null;
	}
}
