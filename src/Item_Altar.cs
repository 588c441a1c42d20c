/*
 * Shows one reward entry on an altar and plays its entry tween. The public type field picks the
 * source: 1 shows a hero from cfg_hero, 0 an item through the UIItemBase display, and 2 a resolve
 * entry that first yields the real item id and count.
 */
using UnityEngine;
using Msg;

public class Item_Altar : UIItemBase
{
    public uint type = 0;
    public UITweener tw;
    void Start()
    {
    }
    public override void Init()
    {
        if (type == 1)
        {
            sp_color.spriteName = UIMethod.SetItemColorIcon(ConfigsData.cfg_hero[itemId].color);
            lb_name.text = UIMethod.SetHeroNameAndColor(itemId);
            lb_num.text = "1";
            sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
            // Falls back to the atlas sprite at index 4 when the configured icon name is not in
            // the hero atlas.
            sp_icon.spriteName = UIMethod.SearchAtlas(sp_icon.atlas, ConfigsData.cfg_hero[itemId].icon) 
                ? ConfigsData.cfg_hero[itemId].icon : sp_icon.atlas.spriteList[4].name;
            sp_lv.gameObject.SetActive(false);
            go_debris.SetActive(false);
        }
        else if (type == 0)
        {
            base.Init();
            lb_name.text = UIMethod.ItemStringColor(ConfigsData.GetItemData(itemId).Color) + ConfigsData.GetItemData(itemId).Name + "[-]";
        }
        else if (type == 2)
        {
            // The count is read before itemId is overwritten, so both lookups use the original
            // resolve id.
            itemNum = ConfigsData.GetTxtResolve(itemId).value;
            itemId = ConfigsData.GetTxtResolve(itemId).itemId;
            base.Init();
            lb_name.text = UIMethod.ItemStringColor(ConfigsData.GetItemData(itemId).Color) + ConfigsData.GetItemData(itemId).Name + "[-]";
        }
        // Activates the object and restarts the tween from its start on each Init, whatever the
        // type.
        gameObject.SetActive(true);
        tw.ResetToBeginning();
        tw.PlayForward();
    }

    void HasHero()
    {
        foreach (Msg.Hero h in UIGlobal.heroData.Hero)
        {
            if (h.ActorId == itemId)
            {
                Debuger.Log("分解");
                break;
            }
        }
    }
    void OnDestroy()
    {
        tw = null;
    }    
}
