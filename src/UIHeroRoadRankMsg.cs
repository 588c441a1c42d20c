/*
 * Fills one row of a rank list from a RankData: name, camp, a value label and the rank number.
 */
using UnityEngine;
using Msg;

public class UIHeroRoadRankMsg : MonoBehaviour
{
	public UILabel lb_slot;
	public UILabel lb_name;
	public UILabel lb_camp;
	public UILabel lb_level;

	public UISprite sp_slot;

	public void Init (RankData rd)
	{
		lb_name.text = rd.Name;
		lb_camp.text = UIMethod.SetCampName (rd.Camp);
		lb_level.text = UIMethod.LoadUIText(52038,UIConstValue.Orange + rd.Value + "[-]");

		// Ranks 1 to 3 each get their own sprite and a colored number. Any other rank hides the
		// sprite and shows the plain number.
		if (rd.Slot == 1) {
			sp_slot.spriteName = "ui_hdjm_shpm_dy";
			lb_slot.text = UIConstValue.Yellow + rd.Slot;
		} else if (rd.Slot == 2) {
			sp_slot.spriteName = "ui_hdjm_shpm_de";
			lb_slot.text = UIConstValue.Gray + rd.Slot;
		} else if (rd.Slot == 3) {
			sp_slot.spriteName = "ui_hdjm_shpm_ds";
			lb_slot.text = UIConstValue.Copper + rd.Slot;
		} else {
			sp_slot.gameObject.SetActive(false);
			lb_slot.text = rd.Slot.ToString();
		}
		
	}

	void OnDestroy ()
	{
		lb_slot = null;
		lb_name = null;
		lb_camp = null;
		lb_level = null;
		sp_slot = null;
	}

}
