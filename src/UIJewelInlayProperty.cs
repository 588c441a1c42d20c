/*
 * Draws one jewel stat row. Init maps a numeric type code to a property icon and a localised name,
 * then appends the value in green with a plus sign; Empty clears and hides the row.
 * UIJewelInlay.Init creates these rows with codes 1 to 11.
 */
using UnityEngine;

public class UIJewelInlayProperty : MonoBehaviour
{
    public UILabel lb_property;
    public UISprite sp_icon;

    /// <summary>
    /// Type codes 1 to 11 each pick a Chinese property key for UIMethod.SetHeroPropertyIcon and a
    /// UIText id, in the same order as the stat checks in UIJewelInlay.Init. For any other code the
    /// icon and label are not reset, so the value is appended to whatever text the label already
    /// had.
    /// </summary>
    public void Init(uint type , float value)
    {
        gameObject.SetActive(true);
        if (type == 1)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("生命");
            lb_property.text = UIMethod.LoadUIText(50041) + " ";
        }
        else if (type == 2)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("攻击"); 
            lb_property.text = UIMethod.LoadUIText(50042) + " ";
        }
        else if (type == 3)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("物防"); 
            lb_property.text = UIMethod.LoadUIText(50043) + " ";
        }
        else if (type == 4)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("法防"); 
            lb_property.text = UIMethod.LoadUIText(50044) + " ";
        }
        else if (type == 5)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("命中"); 
            lb_property.text = UIMethod.LoadUIText(50048) + " ";
        }
        else if (type == 6)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("闪避"); 
            lb_property.text = UIMethod.LoadUIText(50050) + " ";
        }
        else if (type == 7)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("暴击"); 
            lb_property.text = UIMethod.LoadUIText(50046) + " ";
        }
        else if (type == 8)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("暴击伤害"); 
            lb_property.text = UIMethod.LoadUIText(52032)+ " ";
        }
        else if (type == 9)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("韧性"); 
            lb_property.text = UIMethod.LoadUIText(50051) + " ";
        }
        else if (type == 10)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("格挡"); 
            lb_property.text = UIMethod.LoadUIText(50045) + " ";
        }
        else if (type == 11)
        {
            sp_icon.spriteName = UIMethod.SetHeroPropertyIcon("穿透"); 
            lb_property.text = UIMethod.LoadUIText(50049) + " ";
        }
        // Resizes the icon to its sprite's native size after the sprite changes.
        NGUITools.MakePixelPerfect(sp_icon.transform);
        // For example, type 2 with value 15 ends as the attack label, a space, the green colour
        // code and +15.
        lb_property.text += UIConstValue.Greed + "+" + value;
    }
    public void Empty()
    {
        sp_icon.spriteName =string.Empty;
        lb_property.text = string.Empty;
        gameObject.SetActive(false);
    }
}
