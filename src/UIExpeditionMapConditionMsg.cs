/*
 * One entry of the exit list: the exit point's name and its description with "*1" to "*3" turned
 * into stars, plus a mark set by SetRight or SetWrong and cleared by Not.
 */
using UnityEngine;

public class UIExpeditionMapConditionMsg : MonoBehaviour {
	public UILabel lb_name;
	public UILabel lb_desc;
	public GameObject wrong;
	public GameObject right;

	void Start () {
	
	}
	
	public void Init(ConfigsData.TxtExpeditionPoint info){
		lb_name.text=ConfigsData.cfg_expeditionPosData[info.posId].name;
		string str=info.desc;
		str=str.Replace("*1","★");
		str=str.Replace("*2","★★");
		str=str.Replace("*3","★★★");
		str=str.Replace("*4","★★★");
		lb_desc.text=str;
	}

	public void SetRight(){
		wrong.SetActive(false);
		right.SetActive(true);
	}

	public void SetWrong(){
		wrong.SetActive(true);
		right.SetActive(false);
	}

	public void Not(){
		wrong.SetActive(false);
		right.SetActive(false);
	}
}
