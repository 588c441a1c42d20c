/*
 * Base hero icon slot that draws a hero's icon, color frame and optional name from cfg_hero, and
 * opens the hero popup for hero.ActorId on click.
 */
using UnityEngine;
using Msg;

public class UIHeroSlotBase : MonoBehaviour
{
	public UISprite sp_icon;
	public UISprite sp_color;
	public Hero hero = new Hero ();
	public UILabel lb_name;
	
	/// <summary>
	/// Changes only the ActorId of the hero object it already holds, whereas Init(Hero) replaces
	/// the reference.
	/// </summary>
	public virtual void Init (uint heroId)
	{
		hero.ActorId = heroId;
		ConfigsData.Hero _hero = ConfigsData.cfg_hero [heroId];
		sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
		sp_icon.spriteName = _hero.icon;
		sp_color.spriteName = UIMethod.SetHeroColorIcon(_hero.color);

		// The name label is optional and is filled only when assigned.
		if (lb_name) {
			lb_name.text = UIMethod.SetHeroNameAndColor(heroId);
		}
	}

	public virtual void Init (Hero he)
	{
		hero = he;
		ConfigsData.Hero _hero = ConfigsData.cfg_hero [he.ActorId];
		sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
		sp_icon.spriteName = _hero.icon;
		sp_color.spriteName = UIMethod.SetHeroColorIcon(_hero.color);
		if (lb_name) {
			lb_name.text = UIMethod.SetHeroNameAndColor(he.ActorId);
		}
	}

	void OnDestroy ()
	{
		sp_icon = null;
		sp_color = null;
		hero = null;
		lb_name = null;
	}

	void OnClick ()
	{
		UIPopupManager.instance.ShowHero (hero.ActorId, string.Empty, false);
	}


}
