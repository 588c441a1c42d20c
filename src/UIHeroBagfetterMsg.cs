/*
 * Shows one fetter bonus: a row of hero icons for the hero types the gift lists, and its
 * description, which is marked active only when the player owns a hero of every listed type.
 * UIHeroBag calls Init and then reads State to count active fetters.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroBagfetterMsg : MonoBehaviour
{
    public UILabel lb_desc;
    public UIGrid grid;
    public GameObject go_hero;

    List<GameObject> heroLsit = new List<GameObject>();

    int mGiftId;
    /// <summary>
    /// Stays true unless Init finds a listed type with no owned hero, so a gift that lists no types
    /// counts as active.
    /// </summary>
    private bool allHas = true;
    public UISprite sp_state;
    public void Init(int giftId)
    {
        mGiftId = giftId;
        ConfigsData.TxtGift gift = ConfigsData.cfg_Gift[giftId];

        // Clears icons from an earlier Init so that reusing the entry does not stack rows.
        for (int i = 0; i < heroLsit.Count; i++)
        {
            Destroy(heroLsit[i]);
        }
        heroLsit.Clear();

        allHas = true;
        for (int i = 0; i < gift.fetterId.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_hero);
            UIHeroSlotBase s = go.GetComponent<UIHeroSlotBase>();
            heroLsit.Add(go);
            uint heroId = 0;
            bool hasHero = false;
            // Takes the first owned hero whose configured type matches; its ActorId picks the
            // icon.
            foreach (Hero hero in UIGlobal.heroData.Hero)
            {
                if (gift.fetterId[i] == ConfigsData.cfg_hero[(uint)hero.ActorId].type)
                {
                    heroId = (uint)hero.ActorId;
                    hasHero = true;
                    break;
                }
            }
            // With no owned match, the summon config supplies a hero id of that type for display;
            // if none matches, heroId stays 0 and is still passed to s.Init.
            if (heroId == 0)
            {
                allHas = false;
                foreach (var pair in ConfigsData.cfg_heroSummon)
                {
                    if (gift.fetterId[i] == (long)pair.Value.type)
                    {
                        heroId = pair.Value.heroId;
                        break;
                    }
                }
            }
            grid.repositionNow = true;
            s.Init(heroId);

            // Unowned heroes use the heroAtlas_bing atlas and the color frame for value 1.
            if (!hasHero)
            {
                s.sp_icon.atlas = UIAtlasManager.instance.heroAtlas_bing;
                s.sp_color.spriteName = UIMethod.SetHeroColorIcon(1);
            }
        }

        if (allHas)
        {
            // Active fetters prefix the name with UIConstValue.Greed and use the "ui_jm_hdb" state
            // sprite.
            lb_desc.text = UIConstValue.Greed + gift.name + "\n  " + gift.describe;
            sp_state.spriteName = "ui_jm_hdb";
        }
        else
        {
            lb_desc.text = gift.name + "\n  " + gift.describe;
            sp_state.spriteName = "ui_jm_hdb_wkq";
        }
    }

    public bool State
    {
        get { return allHas; }
    }
}
