/*
 * Shows one rune slot. If the player's level reaches openLv, it uses UIRune's normal atlas with
 * the rune icon and shows go_battle. Otherwise it uses the grey atlas and the required level,
 * hiding the lock and showing an icon plus "_h" sprite only for the slot marked isNextOpen.
 */
using UnityEngine;

public class UIRuneSlot : MonoBehaviour
{

	public ConfigsData.TxtRuneSkill localRune;
	
	public UISprite sp_runeSlot;
	
	public UILabel lb_openLv;

	public UISprite sp_lock;
	
	public GameObject go_battle;

	public bool isNextOpen;
	
	public uint fixSlot;
	
	public void Init()
	{
        if (localRune.openLv <= UIGlobal.playerdata.Lv)
		{
			lb_openLv.text = string.Empty;
			sp_lock.gameObject.SetActive(false);
            go_battle.SetActive(true);
            // Atlases come from UIRune.instance, so the rune screen must exist before Init is
            // called.
            sp_runeSlot.atlas = UIRune.instance.runeAtlas;
            if (UIMethod.SearchAtlas(sp_runeSlot.atlas, localRune.icon))
            {
			    sp_runeSlot.spriteName = localRune.icon;
			}
			else
			{
				sp_runeSlot.spriteName = sp_runeSlot.atlas.spriteList[0].name;
			}
		}
		else
		{
            lb_openLv.text = localRune.openLv + "级";
			sp_runeSlot.atlas = UIRune.instance.rune_greyAtlas;
			go_battle.SetActive(false);
			if(isNextOpen)
			{
				sp_lock.gameObject.SetActive(false);
				// Falls back to the grey atlas's first sprite when no _h variant exists.
				sp_runeSlot.spriteName = UIMethod.SearchAtlas(sp_runeSlot.atlas,localRune.icon+"_h")? localRune.icon+"_h":sp_runeSlot.atlas.spriteList[0].name;
			}
			else
			{
				sp_lock.gameObject.SetActive(true);
				sp_runeSlot.spriteName = string.Empty;
			}
		}
	}

    private void OnDestroy()
    {
        localRune = null;
        sp_runeSlot = null;
        lb_openLv = null;
        sp_lock = null;
        go_battle = null;
    }
}
