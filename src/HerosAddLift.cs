/*
 * Shows floating text on a TextMesh for heal, damage and status events. Each handler writes the
 * text and both colors, then sets End_Pos above the current position. Update eases the object
 * toward that target while blending the color, and destroys it after two seconds.
 */
using UnityEngine;

public class HerosAddLift : MonoBehaviour {
	public TextMesh TxT_lift;
	string str_lift;
	private float m_cleattime=0;
	private Vector3 End_Pos;
	/// <summary>
	/// Update blends from End_Color when m_cleattime is 0 to Start_Color when it is 1, so the
	/// defaults fade in from transparent gray. Each handler overwrites both colors.
	/// </summary>
	public Color End_Color=new Color(0.5f, 0.5f, 0.5f, 0f);
	private Color Start_Color=new Color(0.5f, 0.5f, 0.5f, 1f);
	// Use this for initialization
	void Start () {
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		// At rate 0.5 the limit of 1 is reached after 2 s of Time.deltaTime.
		m_cleattime += Time.deltaTime * 0.5f;
		if (m_cleattime > 1f) {
			Destroy (gameObject);
		} else {
			TxT_lift.color = Color.Lerp (End_Color, Start_Color, m_cleattime);
			// Each frame moves the object by the fraction m_cleattime of the remaining gap, so
			// motion starts slow and closes on End_Pos near the end.
			transform.position = Vector3.Lerp (transform.position, End_Pos, m_cleattime);
		}
	}


	void OnPoisonlift(int m){
		// The lookup is repeated in each handler because a handler may run before Start has filled
		// TxT_lift.
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		// The newline puts the number on its own line under the text.
		str_lift ="中毒\n"+m;
		Start_Color = Color.green;
		End_Color=Color.green;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 150;
	}
	void OnShowxishoushanghai(){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		str_lift = "吸收伤害";
		Start_Color = Color.green;
		End_Color=Color.green;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 170;
	}

	void Onmianyi(int n){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		// 1 and 2 select their own text; every other value falls through to the third.
		if (n == 1) {
			str_lift = "法术免疫";
		} else if(n == 2) {
			str_lift = "物理免疫";
		}else{
			str_lift="无敌免疫";
		}
			Start_Color = Color.green;
		End_Color=Color.red;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 170;
	}
	void OnshowRat(){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		str_lift="闪避";
		Start_Color = Color.green;
		End_Color=Color.red;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 170;
	}
	void OnShowrat(){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		str_lift="暴击";
		Start_Color = Color.green;
		End_Color=Color.red;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 170;
	}

	void OnShowblo(){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		str_lift="格挡";
		Start_Color = Color.green;
		End_Color=Color.red;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 170;
	}

	void OnOnfanshang(){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		str_lift="反伤伤害";
		Start_Color = Color.green;
		End_Color=Color.red;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 170;
	}


	void OnCrilift(int m){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		str_lift ="暴击"+m;
		Start_Color = Color.red;
		End_Color=Color.red;
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 150;
	}
	void Onlift(int m){
		if(TxT_lift==null)
			TxT_lift=GetComponent<TextMesh>();
		// Positive values show a plus sign in green. Zero and negative values show red with their
		// own sign, so -20 gives "-20".
		if (m > 0) {
			str_lift = "+"+m;
			Start_Color = Color.green;
			End_Color=Color.green;
		}
		else{
			str_lift = string.Empty+m;
			Start_Color = Color.red;
			End_Color=Color.red;
		}
		TxT_lift.text=str_lift;
		End_Pos = transform.position;
		End_Pos.y += 150;
	}
	void Onshowstring(int n){
		// Codes 1 to 6 set str_lift and a color pair. Any other code keeps the earlier values but
		// still moves the target 150 up.
		switch (n) {
		case 1:
			str_lift = "闪避";
			Start_Color = Color.blue;
			End_Color=Color.blue;
			break;
		case 2:
			str_lift = "免疫";
			Start_Color = Color.black;
			End_Color=Color.black;
			break;
		case 3:
			str_lift = "暴击";
			Start_Color = Color.black;
			End_Color=Color.black;
			break;
		case 4:
			str_lift = "格挡";
			Start_Color = Color.black;
			End_Color=Color.black;
			break;
		case 5:
			str_lift = "晕";
			Start_Color = Color.black;
			End_Color=Color.black;
			break;
		case 6:
			str_lift = "中毒";
			Start_Color = Color.black;
			End_Color=Color.black;
			break;
		default:
			break;
		}
		End_Pos = transform.position;
		End_Pos.y += 150;
	}
	void Onshowstring(string n){
		str_lift = n;
		End_Pos = transform.position;
		End_Pos.y += 150;
	}
}
