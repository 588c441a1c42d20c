/*
 * An equipment info cell built on UIItemBase. Init runs the base setup, writes one stat line into
 * lb_property, and then appends the level to the name.
 */
using UnityEngine;
using Msg;

public class UIEqMsg : UIItemBase {
    public UILabel lb_property;
    public uint itemNetId;
	public override void Init() {
		base.Init();
		SetProperty();
		// This appends to whatever base.Init left in lb_name; for example, level 5 adds " +5".
		lb_name.text += " +" + itemLv;
	}

	private void Start() {

	}

	/// <summary>
	/// 设置属性
	/// </summary>
	private void SetProperty() {
		// Only the first non-zero stat is shown, checked in a fixed order starting with Con,
		// Attack and Phydef. Its value is base + itemLv × Strent; for example, Con 50, Strent 4
		// and itemLv 3 give +62. If every stat is zero, lb_property keeps its previous text.
		ConfigsData.ItemDateTxt itemData = ConfigsData.GetItemData(itemId);
		if(itemData.Con != 0) {
			lb_property.text = UIMethod.LoadUIText(50041) + " +" + ((float)itemData.Con + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Attack != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50042) + " +" + ((float)itemData.Attack + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Phydef != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50043) + " +" + ((float)itemData.Phydef + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Magdef != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50044) + " +" + (itemData.Magdef + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Blo != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50045) + " +" + ((float)itemData.Blo + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Cri != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50046) + " +" + ((float)itemData.Cri + (float)itemLv * itemData.Strent);
        }
        else if(itemData.Criadd != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50047) + " +" + ((float)itemData.Criadd + (float)itemLv * itemData.Strent);
        }
        else if(itemData.Hit != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50048) + " +" + ((float)itemData.Hit + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Pen != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50049) + " +" + ((float)itemData.Pen + (float)itemLv * itemData.Strent);
        }
        else if(itemData.Rat != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50050) + " +" + ((float)itemData.Rat + (float)itemLv * itemData.Strent);
        }
        else if (itemData.Res != 0)
        {
			lb_property.text = UIMethod.LoadUIText(50051) + " +" + ((float)itemData.Res + (float)itemLv * itemData.Strent);
		}
		Debuger.Log(ConfigsData.GetItemData(111019).Con);

	}

    private void OnDestroy()
    {
        lb_property = null;
    }
}
