/*
 * Fills an item detail view from the item config. Callers set itemId, itemNum, itemLv and, for
 * equipment, refines, then call Init. Init writes the shared fields (name, count, sale price,
 * color, icon, fragment marker), clears the text labels, then branches on item Type, and for props
 * on Stype, to one Show method. Each Show method builds one color-tagged string and writes it to
 * lb_info; equipment also gets its level frame, slot name, strengthened stats and refine stats.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIItemInfoBase : MonoBehaviour 
{
	public UISprite sp_itemIcon;			//道具图标
	public UISprite sp_itemColor;			//道具色
	public UISprite sp_lv;					//装备等级图框
	public UILabel lb_lv;					//装备等级数字
	public UILabel lb_quality;				//道具品质
	public UILabel lb_name;					//道具名
	public UILabel lb_info;					//道具描述
	public UILabel lb_function;				//道具指引（有就显示链接，没就显示查看掉落）
	public UILabel lb_sellMoney;			//回收价格
	public UILabel lb_num;
	public GameObject go_stype;				//道具类型直接看这个
	public UILabel lb_stype;

	public uint itemId;						//道具ID
	public uint itemNum;					//数量
	public uint itemCid;
	public uint itemLv;						//装备强化等级

	/// <summary>
	/// Each entry carries a Type from 1 to 11 and a Value; only ShowEquipInfo reads the list, and
	/// types outside that range add nothing.
	/// </summary>
	public List<Refine> refines;		//装备的洗练属性有哪些	

    public GameObject go_debris;

	void Start () 
	{
		
	}
	
	public virtual void Init()
	{
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);

        lb_name.text = (UIMethod.ItemStringColor(msg.Color)) + msg.Name;
		// Color tags frame the count: black label text, [-] to close it, then the number in green.
		lb_num.text = UIConstValue.Black+UIMethod.LoadUIText(52042)+"："+"[-]"+UIConstValue.Greed+itemNum;
		lb_sellMoney.text = UIMethod.LoadUIText(52043)+" "+msg.SalePrice.ToString();

		sp_itemColor.spriteName = UIMethod.SetItemColorIcon(msg.Color);
		// Searched among all atlases; when none matches, a message is logged and the sprite keeps
		// its current atlas while its spriteName still changes.
		UIAtlas atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.allAtlas,msg.Icon);
		if(atlas != null)
		{
			sp_itemIcon.atlas = atlas;
		}
		else
		{
			Debuger.Log("can't find "+ConfigsData.GetItemData(itemId).Icon);
		}
		sp_itemIcon.spriteName = ConfigsData.GetItemData(itemId).Icon;
        // Both labels are cleared first, so a type or subtype with no Show branch leaves them
        // empty instead of keeping the previous item's text.
        lb_function.text = string.Empty;
        lb_info.text = string.Empty;

        //碎片标记
        if (go_debris != null)
        {
            if (msg.hasDebrisIcon == 1)
            {
                go_debris.SetActive(true);
            }
            else
            {
                go_debris.SetActive(false);
            }
        }

		// Equipment and virtual items branch directly; props branch again on Stype. Any other type
		// gets only the shared fields above.
		switch(ConfigsData.GetItemData(itemId).Type)
		{
        case ((uint)ItemType.EQUIP):	//普通装备
				ShowEquipInfo();
				go_stype.SetActive(true);
				
				break;
        case ((uint)ItemType.PROP):	//道具细分类
				// Props hide the type row and the level frame.
				go_stype.SetActive(false);
				if(sp_lv!=null)
					sp_lv.gameObject.SetActive(false);
				switch(ConfigsData.GetItemData(itemId).Stype)
				{
                    case ((uint)ItemSType.CONSUMABLE):	//消耗品
							ShowConsumeInfo();
							break;
                    case ((uint)ItemSType.MATERIAL):	//材料
							ShowStuffInfo();
							break;
                    case ((uint)ItemSType.PIECE):	//碎片
							ShowDebrisInfo();
							break;
                    case ((uint)ItemSType.SOUL):	//战魂
							ShowAdamWarInfo();
							break;
                    case ((uint)ItemSType.GEN):	//灵根
							ShowGenInfo();
							break;
                    case ((uint)ItemSType.EXP):	//宝箱
							ShowTreasureInfo();
							break;
				}
				break;
		case ((uint)ItemType.VIRTUAL):	//虚拟/银币
				ShowVirtual();
				break;
		}
	}

	/// <summary>
	/// 普通装备
	/// </summary>
	private void ShowEquipInfo()
	{
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
        // Appends the strengthen level to the colored name, e.g. " +3".
        lb_name.text += " +" + itemLv;
		if(sp_lv!=null)
		{
			sp_lv.gameObject.SetActive(true);
			// Frame sprite is the color sprite name plus "_t", the same rule as UIItemBase; lb_lv
			// must be assigned whenever sp_lv is.
			sp_lv.spriteName = UIMethod.SetItemColorIcon(msg.Color) + "_t";
			lb_lv.text = itemLv.ToString();
		}

        lb_quality.text = UIMethod.LoadUIText(20057) + "：" + msg.Quality;
		// Slot name by subtype; any other subtype leaves lb_stype with its earlier text.
		switch(ConfigsData.GetItemData(itemId).Stype)
		{
            case ((uint)ItemSType.WEAPON):
                lb_stype.text = UIMethod.LoadUIText(52008);
                break;
            case ((uint)ItemSType.HELM):
                lb_stype.text = UIMethod.LoadUIText(52009);
                break;
            case ((uint)ItemSType.SHOES):
                lb_stype.text = UIMethod.LoadUIText(52011);
                break;
            case ((uint)ItemSType.ARMOR):
                lb_stype.text = UIMethod.LoadUIText(52010);
                break;
		}

        // Each stat above 0 adds a line of base + Strent × level in green; e.g. Attack 50, Strent
        // 4, level 2 shows 58.
        string info = UIConstValue.White;
        //强化增幅
        if (msg.Con > 0)
            info += UIMethod.LoadUIText(50041) + "+" + UIConstValue.Greed + (msg.Con + msg.Strent * (float)itemLv) + "[-]\n";
        if (msg.Attack > 0)
            info += UIMethod.LoadUIText(50042) + "+" + UIConstValue.Greed + (msg.Attack + msg.Strent * (float)itemLv) + "[-]\n";
        if (msg.Phydef > 0)
            info += UIMethod.LoadUIText(50043) + "+" + UIConstValue.Greed + (msg.Phydef + msg.Strent * (float)itemLv) + "[-]\n";
        if (msg.Magdef > 0)
            info += UIMethod.LoadUIText(50044) + "+" + UIConstValue.Greed + UIConstValue.Greed + (msg.Magdef + msg.Strent * (float)itemLv) + "[-]\n";

        if (msg.Hit > 0)
            info += UIMethod.LoadUIText(50048) + "+" + UIConstValue.Greed + (msg.Hit + msg.Strent * (float)itemLv) + "[-]\n";
        if (msg.Rat > 0)
            info += UIMethod.LoadUIText(50050) + "+" + UIConstValue.Greed + (msg.Rat + msg.Strent * (float)itemLv) + "[-]\n"; 
        if (msg.Blo > 0)
            info += UIMethod.LoadUIText(50045) + "+" + UIConstValue.Greed + (msg.Blo + msg.Strent * (float)itemLv) + "[-]\n";
        if (msg.Pen > 0)
            info += UIMethod.LoadUIText(50049) + "+" + UIConstValue.Greed + (msg.Pen + msg.Strent * (float)itemLv) + "[-]\n";

		//洗练属性
		if(refines!=null && refines.Count!=0)
		{
            // Refine lines: each Type maps to one stat text and its Value is shown in green,
            // closed by [-] and a newline; unknown types are skipped.
            info += UIConstValue.Greed;
			foreach(Refine attr in refines)
			{
			    switch(attr.Type)
			    {
			        case 1:
                        info += UIMethod.LoadUIText(50041) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 2:
                        info += UIMethod.LoadUIText(50042) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 3:
                        info += UIMethod.LoadUIText(50043) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 4:
                        info += UIMethod.LoadUIText(50044) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 5:
                        info += UIMethod.LoadUIText(50048) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 6:
                        info += UIMethod.LoadUIText(50050) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 7:
                        info += UIMethod.LoadUIText(50046) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 8:
                        info += UIMethod.LoadUIText(52032) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 9:
                        info += UIMethod.LoadUIText(50051) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 10:
                        info += UIMethod.LoadUIText(50045) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
                    case 11:
                        info += UIMethod.LoadUIText(50049) + "+" + UIConstValue.Greed + attr.Value + "[-]\n";
						break;
			    }
			}
		}

        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "[-]\n";
        if (msg.function != string.Empty)
            info += msg.function;

		// Written once, after the whole string is built.
		lb_info.text = info;
	}

	/// <summary>
	/// 消耗品
	/// </summary>
	private void ShowConsumeInfo()
	{
		// Quality line, then description and function only; the other Show methods for props and
		// virtual items keep this shape.
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
		lb_quality.text = UIMethod.LoadUIText(20057)+"："+msg.Quality;
        string info = UIConstValue.White;
        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "[-]\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;	
	}

	/// <summary>
	/// 材料
	/// </summary>
	private void ShowStuffInfo()
	{
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
		lb_quality.text = UIMethod.LoadUIText(20057)+"："+msg.Quality;
        string info = UIConstValue.White;
        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "[-]\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;	
	}

	/// <summary>
	/// 碎片
	/// </summary>
	private void ShowDebrisInfo()
	{
		// Unlike the consumable version, the description here gets no [-], so the white tag stays
		// open into the function text.
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
		lb_quality.text = UIMethod.LoadUIText(20057)+"："+msg.Quality;
        string info = UIConstValue.White;
        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;	
	}

	/// <summary>
	/// 战魂
	/// </summary>
	private void ShowAdamWarInfo()
	{
		ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
		lb_quality.text = UIMethod.LoadUIText(20057) + "：" + msg.Quality;
        string info = UIConstValue.White;
        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;	
	}

    /// <summary>
    /// 灵根
    /// </summary>
    private void ShowGenInfo()
    {
        // Shows raw base stats with no level scaling, including Cri and Criadd; e.g. Attack 30
        // shows +30.
        ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
        lb_quality.text = UIMethod.LoadUIText(20057) + "：" + msg.Quality;
        string info = UIConstValue.White;
        //属性增幅
        if (msg.Con > 0)
            info = info + UIMethod.LoadUIText(50041) + "+" + UIConstValue.Greed + msg.Con.ToString() + "[-]\n";
        if (msg.Attack > 0)
            info = info + UIMethod.LoadUIText(50042) + "+" + UIConstValue.Greed + msg.Attack.ToString() + "[-]\n";
        if (msg.Phydef > 0)
            info = info + UIMethod.LoadUIText(50043) + "+" + UIConstValue.Greed + msg.Phydef.ToString() + "[-]\n";
        if (msg.Magdef > 0)
            info = info + UIMethod.LoadUIText(50044) + "+" + UIConstValue.Greed + msg.Magdef.ToString() + "[-]\n";

        if (msg.Hit > 0)
            info = info + UIMethod.LoadUIText(50048) + "+" + UIConstValue.Greed + msg.Hit.ToString() + "[-]\n";
        if (msg.Rat > 0)
            info = info + UIMethod.LoadUIText(50050) + "+" + UIConstValue.Greed + msg.Rat.ToString() + "[-]\n";
        if (msg.Cri > 0)
            info = info + UIMethod.LoadUIText(50046) + "+" + UIConstValue.Greed + msg.Cri.ToString() + "[-]\n";
        if (msg.Criadd > 0)
            info = info + UIMethod.LoadUIText(52032) + "+" + UIConstValue.Greed + msg.Criadd.ToString() + "[-]\n";

        if (msg.Blo > 0)
            info = info + UIMethod.LoadUIText(50045) + "+" + UIConstValue.Greed + msg.Blo.ToString() + "[-]\n";
        if (msg.Pen > 0)
            info = info + UIMethod.LoadUIText(50049) + "+" + UIConstValue.Greed + msg.Pen.ToString() + "[-]\n";

        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;	
    }

    /// <summary>
    /// 宝箱
    /// </summary>
    private void ShowTreasureInfo()
    {
        ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
        lb_quality.text = UIMethod.LoadUIText(20057) + "：" + msg.Quality;
        string info = UIConstValue.White;
        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;   
    }

	/// <summary>
	/// 虚拟道具
	/// </summary>
	private void ShowVirtual()
	{
        ConfigsData.ItemDateTxt msg = ConfigsData.GetItemData(itemId);
		// Virtual items show no quality line.
		lb_quality.text = string.Empty;
        string info = UIConstValue.White;
        //道具描述
        if (msg.desc != string.Empty)
            info += msg.desc + "[-]\n";
        if (msg.function != string.Empty)
            info += msg.function;

        lb_info.text = info;
	}

	private void SetNull()
	{
		// Clears references, the refines list included, on destroy.
		sp_itemIcon=null;
		sp_itemColor=null;
		sp_lv=null;
		lb_lv=null;
		lb_quality=null;
		lb_name=null;
		lb_info=null;
		lb_function=null;
		lb_sellMoney=null;
		lb_num=null;
		go_stype=null;
		lb_stype=null;
		refines=null;
        go_debris = null;
	}

	void OnDestroy()
	{
		SetNull();
	}
}
