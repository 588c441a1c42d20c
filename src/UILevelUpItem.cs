/*
 * Shows one level-up reward. Type 1 is an item drawn by the UIItemBase Init, and type 2 is a hero
 * drawn from its hero config; a click opens the matching info popup, and other types draw and open
 * nothing.
 */
using UnityEngine;

/// <summary>
/// 升级奖励物品
/// </summary>
public class UILevelUpItem : UIItemBase {
    private uint recType;
    public void Init(uint id, uint type, uint num) {
        recType = type;
        itemId = id;
        itemNum = num;
        if (type == 1) {
            Init();
        } else if (type == 2) {
            ConfigsData.Hero cfg = ConfigsData.cfg_hero[id];
            sp_color.spriteName = UIMethod.SetItemColorIcon(cfg.color);
            sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
            sp_icon.spriteName = cfg.icon;
        }
    }

    void OnClick() {
        if (recType == 1)
            UIPopupManager.instance.ShowItemInfo(itemId, itemNum);
        else if (recType == 2)
            UIPopupManager.instance.ShowHeroMoreInfo(itemId);
    }
}
