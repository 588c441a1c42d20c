/*
 * Mail attachment cell: ids found in the item config draw as usual through UIItemBase.Init. Ids
 * missing from it are special rewards that get fixed sprites and the raw count.
 */
using UnityEngine;

public class UIItem_mail : UIItemBase 
{
	public override void Init()
	{
		if(ConfigsData.cfg_ItemData.ContainsKey(itemId))
		{
			base.Init();
		}
		else
		{
			// Icon is cleared first, so HORN, MARS and POWER, which set nothing, show only the
			// count.
			sp_icon.spriteName = string.Empty;
			lb_num.text = itemNum.ToString();
			switch(itemId)
			{
            case (uint)SpecialType.SILVER:	//钱,邮件里面特殊处理
				sp_color.spriteName = "ui_fbjsjm_yb";
				break;
            case (uint)SpecialType.GOLD:	//元宝
				sp_color.spriteName = "ui_bb_tbk_hui";
					sp_icon.spriteName = "ui_zjm_jb";
				break;
            case (uint)SpecialType.HORN:	//小喇叭
				break;
            case (uint)SpecialType.MARS:	//火星
				break;
            case (uint)SpecialType.POWER:	//活力
				break;
                case (uint)SpecialType.EXP:	//经验
				sp_color.spriteName = "ui_fbjsjm_exp";
				break;
			}
		}
	}
}
