/*
 * Shows one item's detail box: the item icon, the owned count, an optional fragment marker and
 * hero-info button, a list of ways to obtain the item, and its non-zero stat bonuses with icons
 * above the description. Init is the entry point, and it runs every other step in a fixed order.
 * The lists msgList and infoIcon own the child objects spawned by SetLinks and ShowInfo, and each
 * list is destroyed and cleared before it is rebuilt. OnExit tears down only the guide entries.
 * The stat icons stay until the next ShowInfo call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item guide.
/// </summary>
public class UIBox_ItemGuide : MonoBehaviour
{
	/// <summary>
	/// Receives itemId and is re-initialised on every Init call, so it always shows the item
	/// currently being guided.
	/// </summary>
	public UIItemBase itemMsg;

	public uint itemId;

	//拥有数量
	public UILabel lb_num;

	//简介文字
	public UILabel lb_info;

	//有碎片标志
	public GameObject go_debris;

	//引导面板
	public UIPanel panel;

	//退出
	public UIButton bt_exit;

	//引导面板预制体
	public GameObject go_guideMsg;

	//滚动层级设置
	public UISetPanelDepth sviewPanel;

	//角色信息跳转按钮
	public UIButton bt_heroInfo;

	//引导面板
	public UIGrid grid_msg;

	public UIGrid infoGrid;

	//引导列表
	private List<GameObject> msgList = new List<GameObject>();

	/// <summary>
	/// Stat sprites created by ShowInfo, one per non-zero stat, destroyed at the start of the next
	/// ShowInfo call.
	/// </summary>
	private List<GameObject> infoIcon = new List<GameObject>();

	/// <summary>
	/// The exit button is required, while the hero-info button is optional and is wired only when
	/// assigned.
	/// </summary>
	void Start( )
	{
		EventDelegate.Add(bt_exit.onClick,new EventDelegate.Callback(OnExit));
		if(bt_heroInfo)
			EventDelegate.Add(bt_heroInfo.onClick,new EventDelegate.Callback(OnShowHeroInfo));
	}

	/// <summary>
	/// Removes only the acquisition-guide entries; stat icons in infoGrid are left until ShowInfo
	/// runs again.
	/// </summary>
	void OnExit( )
	{
		foreach(GameObject go in msgList)
		{
			Destroy(go);
		}
		msgList.Clear();
	}

	public void Init(uint _itemId)
	{
		// Places this panel one depth above the current global UI depth so it draws over the box
		// that opened it.
		panel.depth = UIGlobal.curDepth + 1;

		sviewPanel.SetDepth();
		sviewPanel.ResetPanel();

		itemId = _itemId;
		Debuger.Log((object)_itemId);

		itemMsg.itemId = itemId;
		itemMsg.Init( );

		SetLinks();

		// Falls back to 0 when the player holds none of the item; the loop does not break, so with
		// duplicate entries the last match's count is shown.
		lb_num.text = "拥有数量 0";
		foreach(Msg.Item tempItem in UIGlobal.itemData.Items)
		{
			if(tempItem.ItemId == _itemId)
			{
				lb_num.text = "拥有数量 " + tempItem.Num;
			}
		}

		if (go_debris != null)
		{
			if (ConfigsData.GetItemData(_itemId).hasDebrisIcon == 1)
			{
				go_debris.SetActive(true);
			}
			else
			{
				go_debris.SetActive(false);
			}
		}
		if(bt_heroInfo)
		{
			// Only items whose config has Type 2 and Stype 4 get the hero-info button;
			// OnShowHeroInfo then opens the hero view using that item's compose value.
			if(ConfigsData.GetItemData(_itemId).Type == 2 && ConfigsData.GetItemData(_itemId).Stype == 4)
			{
				bt_heroInfo.gameObject.SetActive(true);
			}
			else
			{
				bt_heroInfo.gameObject.SetActive(false);
			}
		}
		// Must run after SetLinks, because it replaces the lb_info text that SetLinks wrote with
		// the stat lines followed by the description.
		ShowInfo();
	}

	/// <summary>
	/// Rebuilds the guide list: one entry per system-guide config whose item list contains itemId,
	/// initialised with that config's key, then one entry per chapter listed for the item in
	/// cfg_itemGuide. System entries are therefore added before chapter entries.
	/// </summary>
	private void SetLinks()
	{
		foreach(GameObject go in msgList)
		{
			Destroy(go);
		}
		msgList.Clear();

		// Reads itemId, so Init has to assign it before calling this method.
		ConfigsData.ItemDateTxt tempData = ConfigsData.GetItemData(itemId);

		//介绍文字
		lb_info.text = tempData.desc;

		//道具获取引导
		foreach(KeyValuePair<uint,ConfigsData.TxtItemSystemGuide> tempLink in ConfigsData.cfg_itemSystemGuide)
		{
			if(tempLink.Value.itemId.Contains(itemId))
			{
				GameObject go_MSG = NGUITools.AddChild(grid_msg.gameObject,go_guideMsg);
				go_MSG.GetComponent<UIGetItemGuide>().InitSystem(tempLink.Key);
				msgList.Add(go_MSG);
			}
		}
		//转场景获取引导
		if(ConfigsData.cfg_itemGuide.ContainsKey(itemId))
		{
			foreach(uint chapterId in ConfigsData.cfg_itemGuide[itemId].chapterId)
			{
				GameObject go_MSG = NGUITools.AddChild(grid_msg.gameObject,go_guideMsg);
				go_MSG.GetComponent<UIGetItemGuide>().Init(chapterId);
				msgList.Add(go_MSG);
			}
		}

		// Asks the grid to lay out the freshly added children on its next update.
		grid_msg.repositionNow = true;
	}

	private void ShowInfo()
	{
		foreach(GameObject go in infoIcon)
		{
			Destroy(go);
		}
		infoIcon.Clear();

		ConfigsData.ItemDateTxt tempData = ConfigsData.GetItemData(itemId);
		string infoTxt = string.Empty;
		// Each non-zero stat adds a line indented by four spaces, as "label +value" with a
		// newline, plus one icon. For example, Con 120 and every other stat 0 gives one line with
		// text 50041 and "+120", and one icon named A.
		if(tempData.Con != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50041) + " +" + tempData.Con +"\n";
			UISprite iconSprite0 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("生命"));
			iconSprite0.MakePixelPerfect();
			// Icon names run from A to K in the same order as the stat checks below.
			iconSprite0.gameObject.name = "A";
			infoIcon.Add(iconSprite0.gameObject);
		}
		if(tempData.Attack != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50042)  + " +" + tempData.Attack + "\n";
			UISprite iconSprite1 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("攻击"));
			iconSprite1.MakePixelPerfect();
			iconSprite1.gameObject.name = "B";
			infoIcon.Add(iconSprite1.gameObject);
		}
		if(tempData.Phydef != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50043)  + " +" + tempData.Phydef + "\n";
			UISprite iconSprite2 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("物防"));
			iconSprite2.MakePixelPerfect();
			iconSprite2.gameObject.name = "C";
			infoIcon.Add(iconSprite2.gameObject);
		}
		if(tempData.Magdef != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50044)  + " +" + tempData.Magdef + "\n";
			UISprite iconSprite3 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("法防"));
			iconSprite3.MakePixelPerfect();
			iconSprite3.gameObject.name = "D";
			infoIcon.Add(iconSprite3.gameObject);
		}
		if(tempData.Blo != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50045)  + " +" + tempData.Blo + "\n";
			UISprite iconSprite4 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("格档"));
			iconSprite4.MakePixelPerfect();
			iconSprite4.gameObject.name = "E";
			infoIcon.Add(iconSprite4.gameObject);
		}
		if(tempData.Cri != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50046)  + " +" + tempData.Cri + "\n";
			UISprite iconSprite5 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("暴击"));
			iconSprite5.MakePixelPerfect();
			iconSprite5.gameObject.name = "F";
			infoIcon.Add(iconSprite5.gameObject);
		}
		if(tempData.Criadd != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50047)  + " +" + tempData.Criadd + "\n";
			UISprite iconSprite6 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("暴击加成"));
			iconSprite6.MakePixelPerfect();
			iconSprite6.gameObject.name = "G";
			infoIcon.Add(iconSprite6.gameObject);
		}
		if(tempData.Hit != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50048)  + " +" + tempData.Hit + "\n";
			UISprite iconSprite7 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("命中"));
			iconSprite7.MakePixelPerfect();
			iconSprite7.gameObject.name = "H";
			infoIcon.Add(iconSprite7.gameObject);
		}
		if(tempData.Pen != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50049)  + " +" + tempData.Pen + "\n";
			UISprite iconSprite8 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("穿透"));
			iconSprite8.MakePixelPerfect();
			iconSprite8.gameObject.name = "I";
			infoIcon.Add(iconSprite8.gameObject);
		}
		if(tempData.Rat != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50050)  + " +" + tempData.Rat + "\n";
			UISprite iconSprite9 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("闪避"));
			iconSprite9.MakePixelPerfect();
			iconSprite9.gameObject.name = "J";
			infoIcon.Add(iconSprite9.gameObject);
		}
		if(tempData.Res != 0)
		{
			infoTxt = infoTxt + "    " + UIMethod.LoadUIText(50051)  + " +" + tempData.Res + "\n";
			UISprite iconSprite10 = NGUITools.AddSprite(infoGrid.gameObject,UIAtlasManager.instance.heroPropertyAtlas,UIMethod.SetHeroPropertyIcon("韧性"));
			iconSprite10.MakePixelPerfect();
			iconSprite10.gameObject.name = "K";
			infoIcon.Add(iconSprite10.gameObject);
		}
		// Set after all icons exist so the grid positions the full set at once.
		infoGrid.repositionNow = true;
		// The item description always comes last, after any stat lines; with no non-zero stats,
		// only the description is shown.
		infoTxt = infoTxt + tempData.desc;
		lb_info.text = infoTxt;
	}

	/// <summary>
	/// 显示角色纵览界面
	/// </summary>
	private void OnShowHeroInfo()
	{
		UIPopupManager.instance.ShowHeroMoreInfo(ConfigsData.GetItemData(itemId).compose);
	}

	/// <summary>
	/// Clears every serialized reference and both lists; it is called from OnDestroy.
	/// </summary>
	private void SetNull( )
	{
		itemMsg = null;
		lb_num = null;
		lb_info = null;
		go_debris = null;
		panel = null;
		bt_exit = null;
		go_guideMsg = null;
		infoIcon = null;
		infoGrid = null;
		grid_msg = null;
		msgList = null;
		sviewPanel = null;
		bt_heroInfo = null;
	}

	void OnDestroy( )
	{
		SetNull();
	}
}
