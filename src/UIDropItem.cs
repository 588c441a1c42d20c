/*
 * Item cell that also shows its count if a count label exists, and opens item info on click.
 */
using UnityEngine;

public class UIDropItem : UIItemBase {

    public override void Init()
    {
        base.Init();
        if(lb_num != null)
        {
            lb_num.text = UIMethod.SetNum(itemNum);
        }
    }

    void OnClick()
    {
        UIPopupManager.instance.ShowItemInfo(itemId, itemNum);
    }
}
