/*
 * Fills a compound-result popup with either an item, shown with its quality-colored name and
 * count, or a hero card. Each overload activates only its own section, and the item overload also
 * spawns a copy of the effect prefab.
 */
using UnityEngine;
using Msg;

public class UICompoundPopupInfo : MonoBehaviour {
    public GameObject ui_hero;
    public UIHeroCardBase heroCard;
    public GameObject ui_item;
    public UIItemBase itemMsg;
    public GameObject go_eff;

    public void SetCompoundPopupInfo(Msg.Item it, uint num)
    {
        ConfigsData.ItemDateTxt cfg = ConfigsData.GetItemData(it.ItemId);
        itemMsg.itemId = it.ItemId;
        itemMsg.Init();
        // Example: a count of 3 gives the color tag, then the config name, then "×3".
        itemMsg.lb_name.text = UIMethod.ItemStringColor(cfg.Color) + cfg.Name + "×" + num;
        ui_item.SetActive(true);
        GameObject go = Instantiate(go_eff) as GameObject;
    }

    public void SetCompoundPopupInfo(Hero it)
    {
        ui_hero.SetActive(true);
        heroCard.Init(it.ActorId);
    }

    void OnDestroy() {
        ui_hero = null;
        heroCard = null;
        ui_item = null;
        itemMsg = null;
        go_eff = null;
    }
}
