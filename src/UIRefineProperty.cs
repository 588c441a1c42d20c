/*
 * Builds one refine property label. curRefine and itemColor must be set before Init. SetColor
 * first overwrites the text with a colour prefix chosen by curRefine.Num. Init then appends the
 * localized name for curRefine.Type and the current value. It compares that value with the last
 * configured entry for itemColor to mark it Max or show the cap in gray, and sets isMax to match.
 * OnClick shows a tip when the toggle is disabled.
 */
using UnityEngine;

public class UIRefineProperty : MonoBehaviour {

	public UIToggle toggle;
	public UILabel lb_property;

	public Msg.Refine curRefine;
	public uint itemColor;

	public bool isMax;

	public void Init(){
		// Must come first because SetColor assigns lb_property.text while everything after appends
		// to it.
		SetColor ();
		// Types 1 to 11 append a localized name plus padding, type 8 with a single space; any
		// other type appends no name.
		switch(curRefine.Type){
		case 1:
			lb_property.text+=UIMethod.LoadUIText(50041)+"       ";
			break;
		case 2:
			lb_property.text+=UIMethod.LoadUIText(50042)+"       ";
			break;
		case 3:
			lb_property.text+=UIMethod.LoadUIText(50043)+"       ";
			break;
		case 4:
			lb_property.text+=UIMethod.LoadUIText(50044)+"       ";
			break;
		case 5:
			lb_property.text+=UIMethod.LoadUIText(50048)+"       ";
			break;
		case 6:
			lb_property.text+=UIMethod.LoadUIText(50050)+"       ";
			break;
		case 7:
			lb_property.text+=UIMethod.LoadUIText(50046)+"       ";
			break;
		case 8:
			lb_property.text+=UIMethod.LoadUIText(50047)+" ";
			break;
		case 9:
			lb_property.text+=UIMethod.LoadUIText(50051)+"       ";
			break;
		case 10:
			lb_property.text+=UIMethod.LoadUIText(50045)+"       ";
			break;
		case 11:
			lb_property.text+=UIMethod.LoadUIText(50049)+"       ";
			break;
		}

		// The entry is chosen by Type minus 1, so type 1 reads entry 0; the y of the list's last
		// Vector2 is the cap compared below.
		System.Collections.Generic.List<Vector2> vector2List = ConfigsData.cfg_refineProperty[itemColor].Property [(int)curRefine.Type - 1].values;

		lb_property.text += "+" + curRefine.Value;

		// Example: value 30 with a last y of 30 gives "+30 Max" and isMax true; value 20 gives
		// "+20" then a gray " (+30)".
		if (curRefine.Value == (uint)vector2List [vector2List.Count - 1].y) {
			lb_property.text+=" Max";
			isMax=true;
		}else{
			lb_property.text+=UIConstValue.Gray+" (+"+vector2List [vector2List.Count - 1].y.ToString ("0")+")";
			isMax=false;
		}

	}


	private void SetColor(){
		switch(curRefine.Num){
		case 1:
			lb_property.text=UIConstValue.White;
			break;
		case 2:
			lb_property.text=UIConstValue.Greed;
			break;
		case 3:
			lb_property.text=UIConstValue.Blue;
			break;
		case 4:
			lb_property.text=UIConstValue.Purple;
			break;
		case 5:
			lb_property.text=UIConstValue.Orange;
			break;
		// Num 5 and any value outside 1 to 5 both use orange.
		default:
			lb_property.text=UIConstValue.Orange;
			break;
		}
	}
	void OnClick(){
		if (!toggle.enabled) {
			UIBoxManager.instance.CommonTips (11804);
		}
	}

	//退出删除UI控件
	void OnDestroy() {
		toggle = null;
		lb_property = null;
		curRefine = null;

	}
}
