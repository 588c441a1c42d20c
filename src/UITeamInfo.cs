/*
 * Fills the hero detail panel for UITeamManager.instance.currentHero with stats, skill text, gift
 * lines, level and experience. Start registers the static instance, then hooks bt_enter and the
 * change event of every UITeamHeroMsg, each of which just calls Init again. Init reads the hero's
 * HeroProperty through CHeroData along with the config tables. It does nothing when no hero is
 * selected or the hero's ActorId is 0.
 */
using UnityEngine;

using System.Collections.Generic;

public class UITeamInfo : MonoBehaviour {
    public UILabel lb_info1;
    public UILabel lb_info1_2;
    public UILabel lb_info2;
    public UILabel lb_info2_2;
    public UILabel lb_info3;
    public UILabel lb_info3_2;
    public UILabel lb_info4;
    public List<UILabel> lb_info5;
    public UIToggle tg_info;
	/// <summary>
	/// Set in Start and cleared in OnDestroy.
	/// </summary>
	public static UITeamInfo instance;
    public UIButton bt_enter;
    public UILabel lb_name;
    public UILabel lb_lv;
    public UISlider sl_exp;
    public UILabel lb_exp;
    public UIPanel panel;
	void Start () {
        instance = this;
        EventDelegate.Add(bt_enter.onClick,onChange);
        // Needs UITeamManager.instance and its heroList to exist by the time this Start runs.
        foreach (UITeamHeroMsg hero in UITeamManager.instance.heroList)
        {
            hero.onChangeEvent += OnChange;
        }
	}
    public void Init()
    {
        if (UITeamManager.instance.currentHero != null&&UITeamManager.instance.currentHero.ActorId!=0)
        {
            HeroProperty hp =CHeroData.GetHeroPro(UITeamManager.instance.currentHero.Cid);
            lb_info1.text = UIConstValue.Orange + UIMethod.LoadUIText(52028) + "    [-]" + setStypeLabel();
            lb_info1_2.text = UIConstValue.Orange + UIMethod.LoadUIText(52029) + "   [-]" + hp.hero.FightCapability.ToString("0");
            lb_info2.text = UIConstValue.Orange + UIMethod.LoadUIText(50041) + "   [-]" + hp.con.ToString("0")+"\n";
            // Heroes with stype 3 show attack under text 52031; all others show it under 52030.
            lb_info2.text += ConfigsData.cfg_hero[hp.hero.ActorId].stype==3? UIConstValue.Orange + UIMethod.LoadUIText(52031) + "   [-]" + hp.attack.ToString("0")+"\n":UIConstValue.Orange + UIMethod.LoadUIText(52030) + "   [-]" + hp.attack.ToString("0") + "\n";
            lb_info2_2.text = UIConstValue.Orange + UIMethod.LoadUIText(50043) + "   [-]" + hp.phydef.ToString("0") + "\n" + UIConstValue.Orange + UIMethod.LoadUIText(50044) + "   [-]" + hp.magdef.ToString("0");
            // Hit is shown with 1000 subtracted, so a stored hit of 1150 displays as 150.
            float val = hp.hit - 1000;
            lb_info3.text = UIConstValue.Orange + UIMethod.LoadUIText(50048) + "   [-]" + val.ToString("0") + "\n";
            lb_info3.text += UIConstValue.Orange + UIMethod.LoadUIText(50050) + "   [-]" + hp.rat.ToString("0") + "\n";
            lb_info3.text += UIConstValue.Orange + UIMethod.LoadUIText(50046) + "   [-]" + hp.cri.ToString("0") + "\n";
            lb_info3.text += UIConstValue.Orange + UIMethod.LoadUIText(52032) + "   [-]" + hp.criadd.ToString("0");
            lb_info3_2.text = UIConstValue.Orange + UIMethod.LoadUIText(50051) + "   [-]" + hp.res.ToString("0") + "\n";
            lb_info3_2.text += UIConstValue.Orange + UIMethod.LoadUIText(50045) + "   [-]" + hp.blo.ToString("0") + "\n";
            lb_info3_2.text += UIConstValue.Orange + UIMethod.LoadUIText(50049) + "   [-]" + hp.pen.ToString("0");
            lb_info4.text = hp.skillDesc;
            Info5(hp);
            lb_lv.text = "Lv." + UITeamManager.instance.currentHero.Lv;
            // Experience is measured against cfg_Exp's heroExp for the hero's level. For example,
            // 40 of 200 shows as 40/200 and fills the slider to 0.2.
            lb_exp.text = UITeamManager.instance.currentHero.Exp + "/" + ConfigsData.cfg_Exp[UITeamManager.instance.currentHero.Lv].heroExp;
            sl_exp.value =(float) UITeamManager.instance.currentHero.Exp / ConfigsData.cfg_Exp[UITeamManager.instance.currentHero.Lv].heroExp;
        }
    }
    void onChange()
    {
        Init();
    }
    void OnChange(Msg.TeamData _teamData, Msg.Hero _hero)
    {
        Init();
    }
    /// <summary>
    /// An unknown stype falls back to the same text as stype 1.
    /// </summary>
    string setStypeLabel()
    {
        switch(ConfigsData.cfg_hero[UITeamManager.instance.currentHero.ActorId].stype)
        {
            case 1:
                return UIMethod.LoadUIText(52033);
            case 2:
                return UIMethod.LoadUIText(52034);
            case 3:
                return UIMethod.LoadUIText(52035);
            default:
               return UIMethod.LoadUIText(52033);
        }
    }

    /// <summary>
    /// Writes one line per gift in the hero's gift team into lb_info5 at the same index, so
    /// lb_info5 needs at least as many labels as the list has entries. Entries with Gift_id 0 hide
    /// their label. A gift is coloured only once the hero's Quality reaches its Juexing_LV; before
    /// that it is gray.
    /// </summary>
    void Info5(HeroProperty _hp)
    {
        List<ConfigsData.GiftTeam> giftTeamList = ConfigsData.cfg_Giftlist[_hp.GiftID].Giftteam;
        for (int i = 0; i < giftTeamList.Count; i++)
        {
            string tempStr = "      ";
            if (giftTeamList[i].Gift_id != 0)
            {

                string hascolor = string.Empty;
                lb_info5[i].gameObject.SetActive(true);
                if (_hp.hero.Quality >= giftTeamList[i].Juexing_LV)
                {
                    // The first gift is white only when every fetterId matches the config type of
                    // some hero on the team, otherwise gray. The later gifts use a fixed colour by
                    // position.
                    switch (i)
                    {
                        case 0:
                            {
                                List<int> fetterList= ConfigsData.cfg_Gift[giftTeamList[i].Gift_id].fetterId;
                                bool hasAll = true;
                                for(int j = 0; j < fetterList.Count; j++)
                                {
                                    Debuger.Log(fetterList[j]);
                                    bool hasAllTeam = false;
                                    foreach (Msg.TeamData teamData in UIGlobal.heroTeam.Team)
                                    {
                                        // Each placed hero is looked up in CHeroData.heros by
                                        // HeroId, so every HeroId on the team must have an entry
                                        // there.
                                        if (teamData.HeroId != 0 && ConfigsData.cfg_hero[CHeroData.heros[teamData.HeroId].hero.ActorId].type == fetterList[j])
                                        {
                                            hasAllTeam = true;break;
                                        }
                                    }
                                    if (!hasAllTeam)
                                    {
                                        hasAll = false; break;
                                    }
                                }
                                Debuger.Log("hasAll"+ hasAll);
                                if (hasAll)
                                {
                                    hascolor = UIConstValue.White;
                                }
                                else
                                {
                                    hascolor = UIConstValue.Gray;
                                }
                            }
                            break;
                        case 1:
                            hascolor = UIConstValue.Greed;
                            break;
                        case 2:
                            hascolor = UIConstValue.Blue;
                            break;
                        case 3:
                            hascolor = UIConstValue.Purple;
                            break;
                        case 4:
                            hascolor = UIConstValue.Orange;
                            break;

                    }
                }
                else
                {
                    hascolor = UIConstValue.Gray;
                }
                // Each line is the leading spaces, then the colour, then the gift's name and
                // description.
                tempStr = tempStr +hascolor+ ConfigsData.GetTxtGift(giftTeamList[i].Gift_id).name + " " + ConfigsData.GetTxtGift(giftTeamList[i].Gift_id).describe;
                lb_info5[i].text = tempStr;
            }
            else
            {
                lb_info5[i].gameObject.SetActive(false);
            }
        }
    }
    void SetNull()
    {
        lb_info1=null;
        lb_info1_2=null;
        lb_info2=null;
        lb_info2_2=null;
        lb_info3=null;
        lb_info3_2=null;
        lb_info4=null;
        lb_info5=null;
        tg_info=null;
        bt_enter=null;
        lb_name=null;
        lb_exp=null;
        sl_exp=null;
        panel = null;
    }
    /// <summary>
    /// Clears the static instance and the references.
    /// </summary>
    void OnDestroy()
    {
        instance=null;
        SetNull();
    }
}
