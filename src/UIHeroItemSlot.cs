/*
 * Shows one equipment item in a selectable slot. Init draws the frame colour and icon from the
 * item's config entry. For a non-empty item, Init also calls CompareItem, which stores in
 * difference the item's stat gain over what the current team wears in the same position. The up
 * arrow shows only when that gain is positive. OnClick passes the item and the stored gain to
 * clickEven subscribers, so Init must run before a click for the gain to be current.
 */
using UnityEngine;

public class UIHeroItemSlot : MonoBehaviour 
{
	public enum Type
	{
		Equiptment	= 0,	//装备
	}
	public UIToggle toggle;
	public GameObject go_up;
	public UISprite sp_itemIcon;
	public UISprite sp_color;
	public GameObject go_equipt;
	public UISprite sp_curIcon;//当前装备的icon

	public Msg.Item item = new Msg.Item();
	public float difference = 0;//增加的属性

	public delegate void ClickDelegate(Msg.Item eqItem,float dif);
	public event ClickDelegate clickEven;

	void Start()
	{

	}
	// Update is called once per frame
	void Update () {
	
	}
	public void Init()
	{
		toggle.value = false;
		sp_curIcon.alpha = 0;
		// An ItemId of 0 marks an empty slot: plain frame, no icon, disabled toggle and no arrow.
		if(item.ItemId!=0)
		{
			sp_color.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(item.ItemId).Color);
			sp_itemIcon.atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas,ConfigsData.GetItemData(item.ItemId).Icon);
			sp_itemIcon.spriteName = ConfigsData.GetItemData(item.ItemId).Icon;
			toggle.enabled = true;
			CompareItem();
		}
		else
		{
			sp_color.spriteName = UIMethod.SetItemColorIcon(0);
			sp_itemIcon.spriteName = string.Empty;
			toggle.enabled = false;
			go_up.SetActive(false);
		}

	}
	void OnClick()
	{
		if(clickEven!=null)
		{
			// Subscribers get whatever difference the last CompareItem left, or 0 if the slot was
			// never compared.
			clickEven(item,difference);
		}
		if(item.ItemId!=0)
		sp_curIcon.alpha = 1;
	}

	public void CompareItem()
	{
		go_up.SetActive(true);
		uint type = (uint)ConfigsData.GetItemData(item.ItemId).Stype;
		// Stype doubles as the equipment position, so Stype 1 reads Eq[0]; an Eq id of 0 means
		// nothing is worn there.
		uint curEqId = UITeamManager.instance.currentTeamData.Eq[(int)type-1].Eq.Id;//当前装备id
		// Types 5 and 6 add no stat, so difference stays 0 and the up arrow is hidden.
		difference = 0;
		switch (ConfigsData.GetItemData(item.ItemId).Stype)
		{
			case 1:
				// The int cast drops any fraction. Example: new Attack 120 against a worn 100
				// gives 20 and the arrow shows; with nothing worn the full 120 counts.
				if(curEqId!=0)
					difference = (int)(ConfigsData.GetItemData(item.ItemId).Attack -  ConfigsData.GetItemData(curEqId).Attack);
				else difference = (int)ConfigsData.GetItemData(item.ItemId).Attack;
				break;
			case 2:
				if(curEqId!=0)
				difference =(int)( ConfigsData.GetItemData(item.ItemId).Phydef - ConfigsData.GetItemData(curEqId).Phydef);
				else difference = (int)ConfigsData.GetItemData(item.ItemId).Phydef;
				break;
			case 3:
				if(curEqId!=0)
				difference = (int)(ConfigsData.GetItemData(item.ItemId).Con - ConfigsData.GetItemData(curEqId).Con);
				else difference = (int)ConfigsData.GetItemData(item.ItemId).Con;
				break;
			case 4:
				if(curEqId!=0)
				difference = (int)ConfigsData.GetItemData(item.ItemId).Magdef - (int)ConfigsData.GetItemData(curEqId).Magdef;
				else difference = (int)ConfigsData.GetItemData(item.ItemId).Magdef;
				break;
			case 5:
				break;
			case 6:
				break;
			default:
				break;
		}
		if(difference>0)
		{
			go_up.SetActive(true);
		}
		else
		{
			go_up.SetActive(false);
		}
	}
	private void SetNull()
	{
		item = null;
		toggle = null;
		go_up = null;
		sp_itemIcon = null;
		sp_color = null;
		go_equipt = null;
		sp_curIcon = null;
	}
	void OnDestroy()
	{
		SetNull();
	}
}
