/*
 * Fills one item cell's widgets from the item config row for itemId. Callers set itemId, itemNum
 * and itemLv, then call Init; every widget is optional and skipped when unassigned. A click opens
 * the item info popup only when canClick is set.
 */
using UnityEngine;


public class UIItemBase : MonoBehaviour 
{
	public UISprite sp_icon;
	public UISprite sp_color;
	public UILabel lb_num;
	public UILabel lb_name;
	public UILabel lb_quality;

	public uint itemId;
	public uint itemNum;
	public uint itemLv;

	public UISprite sp_lv;
	public UILabel lb_lv;
	public GameObject go_debris;	//碎片标记

	public bool canClick;
	public virtual void Init()
	{
		if(sp_icon!=null)
		{
			ConfigsData.ItemDateTxt item = ConfigsData.GetItemData(itemId);
			UIAtlas atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas,ConfigsData.GetItemData(itemId).Icon);
			if(atlas!=null)
				sp_icon.atlas = atlas;
			sp_icon.spriteName = ConfigsData.GetItemData(itemId).Icon;
			//底部小物件
			if(go_debris!=null)
			{
				// hasDebrisIcon equal to 1 shows the marker; any other value hides it.
				if(ConfigsData.GetItemData(itemId).hasDebrisIcon==1)
					go_debris.SetActive(true);
				else
					go_debris.SetActive(false);
			}
		}
		if(sp_color!=null)
		{
			sp_color.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(itemId).Color);
		}
		if(lb_num!=null)
		{
			// A count of 0 leaves the label empty instead of showing 0.
			lb_num.text = itemNum>0 ? UIMethod.SetNum(itemNum):string.Empty;
		}
		if(lb_name!=null)
		{
			lb_name.text = (UIMethod.ItemStringColor(ConfigsData.GetItemData(itemId).Color))+ConfigsData.GetItemData(itemId).Name;
		}
		if(lb_quality!=null)
		{
			lb_quality.text = UIMethod.LoadUIText(20057)+": "+ConfigsData.GetItemData(itemId).Quality;
		}
		if(sp_lv!=null)
		{
			if(ConfigsData.GetItemData(itemId).Type==(uint)ItemType.EQUIP)
			{
					sp_lv.gameObject.SetActive(true);
					// The level frame reuses the color sprite name with "_t" appended, so sp_color
					// must be assigned whenever sp_lv is; items that are not equipment hide the
					// frame.
					sp_lv.spriteName = sp_color.spriteName + "_t";
					if (lb_lv != null)
					{
						lb_lv.text = itemLv.ToString();
					}
			}
			else
				sp_lv.gameObject.SetActive(false);
		}
	}
	
	void OnClick()
	{
		if(canClick)
		{
			UIPopupManager.instance.ShowItemInfo(itemId,itemNum);
		}
	}

	private void SetNull()
	{
		sp_icon=null;
		sp_color=null;
		lb_num=null;
		lb_name=null;
		lb_quality=null;
		sp_lv=null;
		lb_lv=null;
		go_debris=null;
	}
	
	void OnDestroy()
	{
		SetNull();
	}
}
