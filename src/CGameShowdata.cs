/*
 * Shows a floating combat number or status text above a unit on a label. Each handler picks the
 * label's font and text and lifts the object above where it stood. Update then grows it from zero
 * scale toward S_baozi, holds it for a while, and destroys it. Only Onlift sets mode to 1, and the
 * object drifts upward only when that is true and Setmove has also set move.
 */
using UnityEngine;

public class CGameShowdata : MonoBehaviour {
	/// <summary>
	/// Added to the object's y when a handler runs; most status texts add Addhight on top of it.
	/// </summary>
	public float hight = 140;
	public float Addhight=40f;
	public float Scaletime=2f;
	public float StopTime=0.3f;
	Vector3 S_baozi = Vector3.one;

	public UILabel label;

	public UIFont font_hong;
	public UIFont font_lv;

	/// <summary>
	/// Limit for m_cleattime, set in Start. With the defaults it is 0.3*2+1 = 1.6, reached after
	/// 0.8 s at rate 2: the scale-up fills 0.5 s and StopTime is then held for 0.3 s.
	/// </summary>
	private float Runtime=1f;
	private Transform myTransform;
	private float m_cleattime=0;
	private Vector3 End_Pos;
	private Vector3 Start_Pos;
	/// <summary>
	/// Added once per frame without a time factor, so the drift speed depends on the frame rate.
	/// </summary>
	private Vector3 Vec_move=new Vector3(0,4,-1);
	public bool move = false;
	private int mode=0;
	void Awake(){
		myTransform = gameObject.transform;
		// Starting at zero scale keeps the text invisible until Update begins scaling it.
		myTransform.localScale = Vector3.zero;
	}

	void Start () {
		Runtime = StopTime*Scaletime+1f;
	}

	void Update () {	
		m_cleattime += GameTime.deltaTime * Scaletime;
		if (m_cleattime > Runtime) {
			Destroy (gameObject);
		} else {
			if(move&&mode==1){
				myTransform.position=myTransform.position+Vec_move;
			}
			// Lerp clamps its factor at 1, so the scale stays at S_baozi from m_cleattime 1 until
			// Runtime.
			myTransform.localScale = Vector3.Lerp (Vector3.zero, S_baozi, m_cleattime);
		}
	}
	void Setmove()
	{
		move = true;
	}
	/// <summary>
	/// Positive values get font_lv and a leading plus. Zero and negative values use font_hong and
	/// their own sign, so -35 shows "-35" and 0 shows "0".
	/// </summary>
	void Onlift(int m){
		if (m > 0) {
			label.bitmapFont=font_lv;
			label.text = "+"+m.ToString();
		} else {
			label.bitmapFont=font_hong;
			label.text = m.ToString();
		}
		// The object jumps straight to the raised position; there is no tween up from the old
		// spot. With hight 140 it ends 140 units higher.
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight;
		myTransform.position = End_Pos;
		mode = 1;
	}

	void OnPoisonlift(int m){
			label.bitmapFont=font_hong;
			label.text ="/zhongdu ";

		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}
	void OnShowxishoushanghai(){
		label.bitmapFont=font_hong;
		label.text="/xishou ";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}
	/// <summary>
	/// 3 and 2 select their own text; every other value falls through to the last one.
	/// </summary>
	void Onmianyi(int n){
		label.bitmapFont=font_hong;
		if (n == 3) {
			label.text = "/fashumiyi";
		} else if (n == 2) {
			label.text = "/wulimianyi";
		}else {
			label.text = "/wudi";
		}
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}
	void OnOnfanshang(){
		label.bitmapFont=font_hong;
		label.text="/fanshuan";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}

	void OnAddnuqu(){
		label.bitmapFont=font_hong;
		label.text="/jianuqi/jianujian";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}

	void Onjiannuqi(){
		label.bitmapFont=font_hong;
		label.text="/jiannuqi/jiannujian";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}


	void OnshowRat(){
		label.bitmapFont=font_lv;
		label.text="/shanbi";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}
	/// <summary>
	/// Raised 50 more than other status texts, and its target scale has z shrunk to 0.8.
	/// </summary>
	void OnShowrat(){
		label.bitmapFont=font_hong;
		label.text="/baoji";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+(Addhight+50);
		myTransform.position = End_Pos;
		S_baozi=new Vector3(1,1,0.8f);
		mode = 0;
	}
	/// <summary>
	/// Same text rules as Onlift, but it resets the target scale to one and leaves mode as it was.
	/// </summary>
	void OnBaoji(int m){
		if (m > 0) {
			label.bitmapFont=font_lv;
			label.text = "+"+m.ToString();
		} else {
			label.bitmapFont=font_hong;
			label.text = m.ToString();
		}
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight;
		myTransform.position = End_Pos;
		S_baozi=new Vector3(1,1,1);
	}

	void OnShowblo(){
		label.bitmapFont=font_hong;
		label.text="/gedan";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}
	void OnShowxisheng(){
		label.bitmapFont=font_hong;
		label.text="/xisheng";
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+(Addhight+50);
		myTransform.position = End_Pos;
		mode = 0;
	}
	void OnCrilift(int m){
		label.bitmapFont=font_hong;
		label.text ="/baoji"+m;
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
		mode = 0;
	}
	/// <summary>
	/// Keeps whatever font the label already has and uses the status-text height.
	/// </summary>
	void OnShowname(string S_name){
		label.text =S_name;
		End_Pos = myTransform.position;
		Start_Pos.y += 140;
		End_Pos.y += hight+Addhight;
		myTransform.position = End_Pos;
	}
}
