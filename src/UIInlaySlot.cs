/*
 * Gem slot widget built on UIItemBase: Empty blanks it, Init fills it, and clicks are reported
 * through eventClick.
 */
using UnityEngine;


public class UIInlaySlot : UIItemBase
{
    public delegate void ClickDelegate(UIInlaySlot sl);
    public event ClickDelegate eventClick;

    public uint itemNetId;

    public UIToggle toggle;

    public void Empty()
    {
        if (lb_num)
            lb_num.text = "";

        if (lb_name)
            lb_name.gameObject.SetActive(false);

        if (lb_quality)
            lb_quality.text = "";

        // Empty falls back to the quality 1 frame with no icon.
        sp_color.spriteName = UIMethod.SetItemColorIcon(1);
        sp_icon.spriteName = "";
    }

    public override void Init()
    {
        if (lb_name)
        {
            lb_name.gameObject.SetActive(true);
        }
        base.Init();

        // 增加背景
        if (sp_lv != null)
        {
            sp_lv.gameObject.SetActive(true);
            // The background sprite name is the frame name set by base.Init plus _t, so the
            // background follows the item's frame.
            sp_lv.spriteName = sp_color.spriteName + "_t";
        }
    }

    void OnClick()
    {
        if (eventClick != null)
        {
            eventClick(this);
        }
        gameObject.GetComponent<UIToggledObjects>().activate[0].gameObject.SetActive(true);
    }
}
