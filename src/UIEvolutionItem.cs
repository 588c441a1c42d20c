/*
 * Shows how many of one item the player holds against the number an evolution needs, and sets
 * enough for callers to read. Init sums the holdings and colors the count, NoNeed blanks the slot
 * and counts it as satisfied, and a click opens item info or an item guide.
 */
using UnityEngine;

public class UIEvolutionItem : UIItemBase
{
    /// <summary>
    /// 需要道具数量
    /// </summary>
    public uint needNum;
    /// <summary>
    /// 进化需要道具数量是否足够
    /// </summary>
    public bool enough;

    public override void Init()
    {
        base.Init();
        itemNum = 0;
        // Adds Num from every stack whose ItemId matches, so split stacks count together: stacks
        // of 3 and 4 give itemNum 7.
        foreach (var item in UIGlobal.itemData.Items)
        {
            if (item.ItemId == itemId)
            {
                itemNum += item.Num;
            }
        }
        // Without a label this returns before enough is set, so enough keeps whatever value it had
        // before.
        if (lb_num == null)
        {
            return;
        }
        // For example, itemNum 7 and needNum 5 show the Greed prefix with "7/5" and set enough
        // true, while 4 against 5 shows the Red prefix with "4/5".
        if (itemNum >= needNum)
        {
            lb_num.text = UIConstValue.Greed + itemNum + "/" + needNum;
            enough = true;
        }
        else
        {
            lb_num.text = UIConstValue.Red + itemNum + "/" + needNum;
            enough = false;
        }
    }
    /// <summary>
    /// 置空方法
    /// </summary>
    public void NoNeed()
    {
        sp_color.spriteName = UIMethod.SetItemColorIcon(1);
        sp_icon.spriteName = string.Empty;
        lb_num.text = string.Empty;
        itemId = 0;
        go_debris.SetActive(false);
        enough = true;
    }

    void OnClick()
    {
        Debuger.Log(itemId);
        // A needNum of 0 opens item info and any other needNum opens the guide; itemId 0, as
        // NoNeed leaves it, does neither.
        if (itemId != 0 && needNum == 0)
        {
            UIPopupManager.instance.ShowItemInfo(itemId, itemNum);
        }
        else if (itemId != 0 && needNum != 0)
        {
            UIPopupManager.instance.ShowItemGuide(itemId);
        }
    }
}
