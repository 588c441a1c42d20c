/*
 * A hero slot item used by both the lineup and recovery screens. A click raises eventClick with
 * itself to whichever handler the owner attached. Init adds the style icon and health bar, and
 * OnComplete is the iTween end callback that destroys the flying item.
 */
using UnityEngine;

public class UIExpeditionHero : UIHeroSlotBase
{
    public delegate void EventDelegate(UIExpeditionHero msg);
    public event EventDelegate eventClick;

    public bool isBattle;
    public int slot;

    public UISlider sl_bloom;
    public UIToggle tg;
    public UISprite sp_stype;
    void OnClick()
    {
        if (eventClick != null)
        {
            eventClick(this);
        }
    }

    public override void Init(Msg.Hero he)
    {
        base.Init(he);

        if (sp_stype)
        {
            sp_stype.spriteName = UIMethod.SetHeroStype(ConfigsData.cfg_hero[he.ActorId].stype);
        }
        gameObject.SetActive(true);
        UpdateBloom();
    }

    public void UpdateBloom()
    {
        // Life is reread from CHeroData by Cid, so the bar follows the shared record; the slider
        // treats CurLife as a 0 to 1 fraction.
        hero.CurLife = CHeroData.heros[hero.Cid].hero.CurLife;
        sl_bloom.value = hero.CurLife;
    }

    public void Emty()
    {
        hero = new Msg.Hero();
        sp_color.spriteName = UIMethod.SetHeroColorIcon(1);
        sp_icon.spriteName = string.Empty;
    }

    void OnComplete()
    {
        Destroy(gameObject);
    }
}
