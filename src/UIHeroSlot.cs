/*
 * Shows one equipment slot of the current team member and reports clicks with the slot data and
 * its type. Init picks a team member if none is chosen yet and finds the equipment entry whose
 * Slot equals this slot's type. It draws either the equipped item with its level or an empty
 * placeholder, then refreshes the extra mark through UpdateSign.
 */
using UnityEngine;
using Msg;

public class UIHeroSlot : MonoBehaviour
{
	/// <summary>
	/// These values are compared with EqSlot.Slot, so they must match the Slot numbers in the
	/// team's equipment list.
	/// </summary>
	public enum SlotSType
	{
		WEAPON = 1,
		ARMOUR = 2,
		NECKLACE = 3,
		BOOT = 4,
		WING = 5,
		SIT = 6,
	}
	
	public delegate void ClickDelegate (EqSlot eqSt,uint stype);

	public SlotSType stype;
	public EqSlot eqSlot;
	public UISprite eqIcon;
	public UISprite eqColor;
	public UILabel lb_lv;

	public UISprite sp_lv;

	//追加标记
	public GameObject go_sign;

	public event ClickDelegate clickEven;

	public void Init ()
	{
		// With no member chosen, selects the first team entry with a nonzero HeroId. It sets the
		// current hero and checks the toggle at the same index in the hero list.
		if(UITeamManager.instance.currentTeamData == null)
		{
			for (int i = 0; i < UIGlobal.heroTeam.Team.Count; i++)
			{
				if(UIGlobal.heroTeam.Team[i].HeroId != 0)
				{
					Debuger.Log("team"+i);
					UITeamManager.instance.currentTeamData = UIGlobal.heroTeam.Team[i];
					UITeamManager.instance.currentHero = CHeroData.heros[UIGlobal.heroTeam.Team[i].HeroId].hero;
					UITeamManager.instance.heroList[i].toggle.value = true;
					break;
				}
			}
		}
		// If no entry matches, eqSlot keeps whatever value it already had.
		for (uint i = 0; i < UITeamManager.instance.currentTeamData.Eq.Count; i++) {
			if (UITeamManager.instance.currentTeamData.Eq [(int)i].Slot == (uint)stype) {
				eqSlot = UITeamManager.instance.currentTeamData.Eq [(int)i];
				break;
			}
		}
		if (eqSlot.Eq.Id != 0) {
            this.eqIcon.atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas, ConfigsData.GetItemData(this.eqSlot.Eq.Id).Icon);
            this.eqIcon.spriteName = ConfigsData.GetItemData(this.eqSlot.Eq.Id).Icon;
            this.eqColor.spriteName = UIMethod.SetItemColorIcon(ConfigsData.GetItemData(this.eqSlot.Eq.Id).Color);
			sp_lv.gameObject.SetActive(true);
			lb_lv.text = eqSlot.Eq.Lv.ToString();
			// The level background reuses the color sprite name with a '_t' suffix.
			sp_lv.spriteName = eqColor.spriteName + "_t";
		} else
		{
			this.eqIcon.spriteName = setEqIcon_Emty();
			lb_lv.text = string.Empty;
			this.eqColor.spriteName = "ui_wpk_pt";
			sp_lv.gameObject.SetActive(false);
		}
		UpdateSign ();
	}

	void OnClick ()
	{
		if (clickEven != null) {
			clickEven (eqSlot, (uint)stype);
		}
	}
	
	/// <summary>
	/// WING and SIT have no placeholder and get an empty sprite name.
	/// </summary>
	string setEqIcon_Emty ()
	{
		switch (stype) {
		case SlotSType.WEAPON:
			return "ui_wpk_wq";
		case SlotSType.ARMOUR:
			return "ui_wpk_kj";
		case SlotSType.NECKLACE:
			return "ui_wpk_xl";
		case SlotSType.BOOT:
			return "ui_wpk_xz";
		case SlotSType.WING:

			break;
		case SlotSType.SIT:

			break;
		}
		return string.Empty;
	}

	public void UpdateSign ()
	{
		// An empty slot returns early and leaves the mark as it was.
		if (eqSlot.Eq.Id == 0)
		{
			return;
		}
		if (UIMethod.Icon_Eq(eqSlot))
		{
			go_sign.SetActive(true);
		}else
		{
			go_sign.SetActive(false);
		}
	}
	void OnDestroy ()
	{
		eqSlot = null;
		eqIcon = null;
		eqColor = null;
		lb_lv = null;
		sp_lv = null;
		go_sign = null;
	}

}
