/*
 * End-of-battle hero slot that shows the experience gained and animates the experience bar,
 * including across a level-up.
 */
using UnityEngine;
using Msg;

public class UIHeroSlot_Closing : UIHeroSlotBase
{
	public UILabel lb_expAdd;
	public UILabel lb_lv;

	public uint lv;
	public uint heroExpAdd;
	public UISlider sl_exp;
	float from;
	float to;
	public GameObject go_lvUp;

	public override void Init (Hero hero)
	{
		base.Init (hero);
		lb_expAdd.text = UIConstValue.Yellow + UIMethod.LoadUIText (52040) + "[-] " + UIConstValue.Greed + "+" + heroExpAdd;
		// Replaces the colored name set by the base with the plain config name, so lb_name must be
		// assigned here.
		lb_name.text = ConfigsData.cfg_hero [hero.ActorId].name;
		lb_lv.text = lv.ToString ();

		// Values above 1 mean the bar wraps past a level-up. For example, with heroExp 100, Exp 30
		// and add 50, from is (cfg of previous level+30-50)/cfg of previous level, and to is 0.3+1=1.3.
		to = (float)hero.Exp / (float)ConfigsData.cfg_Exp [hero.Lv].heroExp;
		// With enough experience in the current level the bar stays within it: need 100, Exp 80
		// and add 30 give 0.5 to 0.8. Otherwise the start comes from the previous level: previous
		// need 80, Exp 20, add 50 and need 100 give (80+20-50)/80 = 0.625 to 0.2+1 = 1.2. When the
		// hero's level equals the player's level, the start uses the current level's need instead.
		if (hero.Exp >= heroExpAdd) {
			from = (float)(hero.Exp - heroExpAdd) / (float)ConfigsData.cfg_Exp [hero.Lv].heroExp;
		} else {
			if (hero.Lv != UIGlobal.playerdata.Lv) {
				from = (float)(ConfigsData.cfg_Exp [hero.Lv - 1].heroExp + hero.Exp - heroExpAdd) / (float)ConfigsData.cfg_Exp [hero.Lv - 1].heroExp;
			} else {
				from = Mathf.Abs((float)(ConfigsData.cfg_Exp[hero.Lv].heroExp - heroExpAdd)) / (float)ConfigsData.cfg_Exp[hero.Lv].heroExp;
			}
			to++;
		}
		sl_exp.value = from;

		Debuger.Log ("from" + from + ":to" + to);
		// iTween calls OnUpdateTween by name on this object over one second.
		iTween.ValueTo (gameObject, iTween.Hash ("from", from, "to", to, "time", 1f, "onupdate", "OnUpdateTween"));
	}

	void OnUpdateTween (float value)
	{
		// Subtracts one and shows the level-up marker, so 1.2 draws as 0.2.
		if (value > 1)
		{
			value --;
			go_lvUp.SetActive(true);
		}
		sl_exp.value = value;
	}

	void OnDestroy ()
	{
		lb_expAdd = null;
		lb_lv = null;
		sl_exp = null;
		go_lvUp = null;
	}
}
