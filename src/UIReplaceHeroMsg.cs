/*
 * Shows one hero or one empty team slot and reports clicks. InitShow fills labels, icons and two
 * sliders from a Msg.Hero and its config entry. Empty clears the hero and may show the slot's
 * unlock level. OnClick passes this entry to onClickEvent subscribers. Copies made for the swap
 * tween receive OnComplete, which hides the screen's blocking collider, shows the markers again
 * and destroys the copy.
 */
using UnityEngine;

public class UIReplaceHeroMsg : MonoBehaviour {


	public UILabel lb_lv;
	public UILabel lb_name;
	public UILabel lb_fight;
	public UISprite sp_icon;
	public UISprite sp_heroColor;
	public UISlider sl_eq;
	public UISlider sl_gem;
	public UIToggle toggle;
	public UILabel lb_openLv;
	public GameObject go_bg;

	/// <summary>
	/// Empty sets this to null, which UIReplaceHero checks to tell an empty slot from a hero.
	/// </summary>
	public Msg.Hero hero=new Msg.Hero();
	public uint slot;

	public delegate void clickDelegate(UIReplaceHeroMsg msg);
	/// <summary>
	/// Raised by OnClick with this entry; UIReplaceHero adds and removes EventReplace on it.
	/// </summary>
	public event clickDelegate onClickEvent;

	public GameObject go_standby;
	public GameObject go_cure;

	private bool longPress;
	private float pressTime;

	public void InitShow(Msg.Hero he,uint sl){
		sp_heroColor.gameObject.SetActive (true);
		hero=he;
		slot=sl;
		ConfigsData.Hero data = ConfigsData.cfg_hero [he.ActorId];
		lb_lv.text = hero.Lv.ToString();
		lb_name.text = UIMethod.SetHeroNameAndColor (hero.ActorId);
		if(lb_fight){
		lb_fight.text=UIMethod.LoadUIText(52029)+" "+hero.FightCapability.ToString();
		}
		sp_heroColor.spriteName =UIMethod.SetHeroColorIcon (data.color);
		sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
		// Uses a fixed sprite name when the hero atlas has no sprite for the config icon.
		sp_icon.spriteName = UIMethod.SearchAtlas (sp_icon.atlas, data.icon)?data.icon:"item_hero_nvjing_09";
		if(sl_eq){
		// Fight capability over 87700, e.g. 43850 fills half the slider.
		sl_eq.value = hero.FightCapability / 87700f;
		}
		if(sl_gem){
			float value=0;
			// Slot 0 leaves the value at 0. Otherwise the item qualities of filled jewel slots in
			// team entry sl minus 1 are summed and divided by 54, e.g. a sum of 27 gives 0.5.
			if(sl!=0){
				foreach(Msg.JewelSlot item in UIGlobal.heroTeam.Team[(int)sl-1].Jewel.Slots){
					if(item.Id!=0){
						 value += ConfigsData.GetItemData (item.Id).Quality;
					}
				}
			}
			sl_gem.value = value / 54f;
		}

		if(lb_openLv){
			lb_openLv.text=string.Empty;
		}

		// Fight 0 shows the standby marker and Fight 2 the cure marker; other values leave both as
		// they were.
		if(he.Fight==0){
			if(go_cure){
				go_cure.SetActive(false);
			}
			if(go_standby){
				go_standby.SetActive(true);
			}
		}else if(he.Fight==2){
			if(go_cure){
				go_cure.SetActive(true);
			}
			if(go_standby){
				go_standby.SetActive(false);
			}
		}
	}

	//空阵容
	public void Empty(uint sl){
		slot=sl;
		hero=null;
		sp_heroColor.gameObject.SetActive(false);
		if(lb_openLv){
			// The unlock text appears only while the player's level is below the level configured
			// for this slot.
			if(UIGlobal.playerdata.Lv<ConfigsData.cfg_teamSlotLv[slot].lv){
				lb_openLv.text=UIMethod.LoadUIText (50006,ConfigsData.cfg_teamSlotLv[slot].lv.ToString());
			}else{
				lb_openLv.text=string.Empty;
			}
		}

	}

	//替换
	private void OnClick(){
		if (onClickEvent != null) {
			onClickEvent(this);
		}

	}

	private void OnRelease(){
		Debuger.Log ("OnRelease");
	}

	void OnComplete()
	{
		UIReplaceHero.instance.go_animCollider.SetActive (false);
		UIReplaceHero.instance.SetRep (true);
		Destroy (gameObject);
	}

	private void OnDestroy() {
		hero = null;
		lb_lv = null;
		lb_name = null;
		lb_fight =  null;
		sp_icon = null;
		sp_heroColor = null;
		toggle = null;
		sl_eq = null;
		sl_gem = null;
		lb_openLv = null;
	}

}
