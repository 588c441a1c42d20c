/*
 * Shows one team-slot button as locked, empty or holding a hero, with its icon, leader mark, red
 * dot and add sign. Init first resolves teamData and hero by slot from UIGlobal.heroTeam.Team and
 * CHeroData.heros. It then sets state, icon and signs from them, so GetHero must run before the
 * other setters. Toggle changes raise onChangeEvent with the slot's data, and clicking an open
 * empty slot opens UIReplaceHero to fill it.
 */
using UnityEngine;
using System.Collections.Generic;
public class UITeamHeroMsg : MonoBehaviour {
    public Msg.Hero hero=new Msg.Hero();
    public UISprite sp_icon;
    public UISprite sp_quality;
    public GameObject go_catainIcon;
    public GameObject go_addHero;
    public GameObject go_lock;
    public UILabel lb_openLv;
    public UIToggle toggle;
    /// <summary>
    /// Slot number that GetHero matches against TeamData.Slot.
    /// </summary>
    public int slot;
    public Msg.TeamData teamData;
    public GameObject go_sign;
    void Start () {
        if (toggle != null)
        {
            EventDelegate.Add(toggle.onChange, onChange);
        }
    }
    /// <summary>
    /// Lock == 1 means the slot is open. The toggle is enabled only for an open slot that holds a
    /// hero. A closed slot shows text 52044 with its unlock level from cfg_teamSlotLv.
    /// </summary>
    public void SetState()
    {
        if (teamData.Lock == 1)
        {
            go_lock.SetActive(false);
            if (teamData.HeroId != 0)
            {
                if (toggle != null)
                    toggle.enabled = true;
                sp_icon.gameObject.SetActive(true);
                if (teamData.Leader == 1)
                {
                    go_catainIcon.SetActive(true);
                }
                else
                {
                    go_catainIcon.SetActive(false);
                }
            }
            else
            {
                if (toggle != null)
                    toggle.enabled = false;
                go_catainIcon.SetActive(false);
                sp_icon.gameObject.SetActive(false);
            }
        }
        else
        {
            if (toggle != null)
                toggle.enabled = false;
            go_lock.SetActive(true);
            go_catainIcon.SetActive(false);
            sp_icon.gameObject.SetActive(false);
            if (lb_openLv)
            {
                lb_openLv.text = UIMethod.LoadUIText(52044, ConfigsData.cfg_teamSlotLv[(uint)slot].lv.ToString());
            }

        }
    }
    void SetHeroIcon()
    {
        if (teamData.HeroId != 0)
        {
			sp_icon.atlas=UIAtlasManager.instance.heroAtlas;
			// Falls back to a fixed sprite name when the hero's configured icon is not found in
			// the hero atlas.
			sp_icon.spriteName=UIMethod.SearchAtlas(sp_icon.atlas,ConfigsData.cfg_hero[hero.ActorId].icon)?ConfigsData.cfg_hero[hero.ActorId].icon:"item_hero_nvjing_09";
        }
    }
    public void Init()
    {
        GetHero();
        SetState();
        SetHeroIcon();
        SetSign();
        SetAddSign();
        NGUITools.MarkParentAsChanged(this.gameObject);
    }
    /// <summary>
    /// Only an open, empty slot reacts. The manager's current team data is saved as recTeamData
    /// before this slot's data replaces it, and the replace window opens with isReplace set to
    /// false.
    /// </summary>
    void OnClick()
    {
        if (teamData.HeroId == 0 && teamData.Lock == 1)
        {
            UIReplaceHero.instance.ui_self.SetActive(true);
            UIReplaceHero.instance.isReplace = false;
            UIReplaceHero.instance.recTeamData = UITeamManager.instance.currentTeamData;
            UITeamManager.instance.currentTeamData = this.teamData;
            UIReplaceHero.instance.OnEnter();
        }
    }
    public event changeDelegate onChangeEvent;
    void onChange()
    {
        if (onChangeEvent!=null)
        {
            onChangeEvent(teamData,hero);
        }
    }
    /// <summary>
    /// If no team entry has this slot, teamData keeps its previous value. Likewise, hero is
    /// unchanged when no entry in CHeroData.heros matches HeroId.
    /// </summary>
    void GetHero()
    {
        foreach (Msg.TeamData team in UIGlobal.heroTeam.Team)
        {
            if ((int)team.Slot == slot)
            {
                teamData = team;
                break;
            }
        }
        foreach (KeyValuePair<uint, HeroProperty> kv in CHeroData.heros)
        {
            if (teamData.HeroId == kv.Value.hero.Cid)
            {
                hero = kv.Value.hero; break;
            }
        }
    }
    public void SetAddSign()
    {
    }
    /// <summary>
    /// For a filled slot, the red dot shows when the jewel check, the advancement check or any
    /// equipped item's check passes, tried in that order and stopping at the first hit. For an
    /// empty slot, both the add sign and the red dot follow UIMethod.HasHeroBattle.
    /// </summary>
    public void SetSign()
    {
        if (teamData.HeroId != 0)
        {
            go_addHero.SetActive(false);
            if (UIMethod.Icon_Jewel(teamData))
            {
                go_sign.SetActive(true);
                return;
            }
            if (UIMethod.Icon_HeroAdvanced(hero))
            {
                go_sign.SetActive(true);
                return;
            }
            foreach (Msg.EqSlot eq in teamData.Eq)
            {
                if (eq.Eq.Id != 0)
                {
                    if (UIMethod.Icon_Eq(eq))
                    {
                        go_sign.SetActive(true);
                        return;
                    }
                }
            }
            go_sign.SetActive(false);
        }
        else
        {
            if (UIMethod.HasHeroBattle(teamData))
            {
                go_addHero.SetActive(true);
                go_sign.SetActive(true);
            }
            else
            {
                go_addHero.SetActive(false);
                go_sign.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Clears all references; OnDestroy calls this.
    /// </summary>
    void SetNull()
    {
        sp_icon=null;
        sp_quality=null;
        go_catainIcon=null;
        go_addHero=null;
        go_lock = null;
        lb_openLv = null;
        hero=null;
        toggle=null;
        teamData=null;
        go_sign=null;
    }
    void OnDestroy()
    {
        SetNull();
    }
    public delegate void changeDelegate (Msg.TeamData teamData, Msg.Hero hero);
}
