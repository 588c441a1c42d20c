/*
 * Holds the sp_icon sprite and three labels for one entry, clearing these references on destroy.
 */
using UnityEngine;

public class UIMilitaryMsg : MonoBehaviour {
	public UISprite sp_icon;
	public UILabel lb_lv;
	public UILabel lb_name;
	public UILabel lb_needHonor;

	public void Init(uint honorId) {

	}

	void OnDestroy() {
		sp_icon=null;
		lb_lv=null;
		lb_name=null;
		lb_needHonor=null;
	}
}
