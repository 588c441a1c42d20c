/*
 * Displays one compose entry: Init looks up the item's config, then sets its coloured name, its
 * icon and optionally its quality frame and a stock-against-cost label.
 */
using UnityEngine;

/// <summary>
/// 条目组件
/// </summary>
public class UICompoundItem : MonoBehaviour
{
    /// <summary>
    /// 图标
    /// </summary>
    public UISprite sp_icon;
    /// <summary>
    /// 品阶
    /// </summary>
    public UISprite sp_color;
    /// <summary>
    /// 名字
    /// </summary>
	public UILabel lb_name;
    /// <summary>
    /// 数量
    /// </summary>
    public UILabel lb_num;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
	public void Init(uint id,uint num)
	{
		ConfigsData.ItemDateTxt data = ConfigsData.GetItemData(id);
		lb_name.text = UIMethod.ItemStringColor(data.Color) + data.Name;
		UIAtlas atl = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas, data.Icon);
		if (atl != null)
		{
			sp_icon.atlas = atl;
			sp_icon.spriteName = data.Icon;
		}
		else
		{
			// When the icon is not in the item atlas, the first sprite of the current atlas is
			// shown instead.
			sp_icon.spriteName = sp_icon.atlas.spriteList[0].name;
		} 
		// The count label is optional; with 3 owned and a cost of 5, it shows the red prefix
		// followed by 3/5.
		if (lb_num)
		{
			if (num >= data.composeValue)
			{
				lb_num.text = UIConstValue.Greed;
			}
			else
			{
				lb_num.text = UIConstValue.Red;
			}
			lb_num.text = lb_num.text + num + "/" + data.composeValue;
		}
		if (sp_color)
		{
			sp_color.spriteName = UIMethod.SetItemColorIcon(data.Color);
		}
	}

    /// <summary>
    /// Drops the widget references when the object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        sp_icon = null;
        sp_color = null;
        lb_name = null;
        lb_num = null;
    }
}
