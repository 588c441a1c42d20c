/*
 * Reward cell that shows either an item (type 1, drawn by UIItemBase.Init) or a hero (type 2, icon
 * from the hero atlas and hero config), plus a colour frame and a "×" count. A click opens item or
 * hero details for the same type.
 */
using UnityEngine;

public class UICheckItemMsg : UIItemBase {

	uint recType;
	public void Init(uint id, uint type, uint num, uint color) {
		recType = type;
		itemId = id;
		itemNum = num;
        if (type == 1)
        {
            base.Init();
        }
        else if (type == 2)
        {
            ConfigsData.Hero hero = ConfigsData.cfg_hero[id];
            sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
            sp_icon.spriteName = hero.icon;
        }
        if (sp_color) {
            sp_color.spriteName = UIMethod.SetItemColorIcon(color);
        }
		lb_num.text = "×" + UIMethod.SetNum(itemNum);
	}

    void OnClick() {
		if (recType == 1) {
			UIPopupManager.instance.ShowItemInfo(itemId, itemNum);
		} 
		if (recType == 2){
			UIPopupManager.instance.ShowHeroMoreInfo(itemId);
		}
    }
}
