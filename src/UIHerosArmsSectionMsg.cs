/*
 * Sets up one floor tile of a group from cfg_herosRoad and the monster tables, and starts the
 * ready scene for that group when clicked in State 0.
 */
using UnityEngine;

public class UIHerosArmsSectionMsg : MonoBehaviour
{
    public UILabel lb_name;
    public UIButton bt_button;

    public GameObject go_pass;
    public UISprite sp_bg;
    public UISprite sp_icon;

    private int group = 0;
    public void Init(int group, int index)
    {
        this.group = group;
        // Floor number from group and tile index: group 2 with index 3 gives (2 - 1) * 10 + 1 + 3
        // = 14.
        int f = (group - 1) * 10 + 1 + index;
        ConfigsData.TxtHerosRoad info = ConfigsData.cfg_herosRoad[(uint)f];

        lb_name.text = info.sectionName;

        // Floors below CurFloor are marked passed and floors above are dark; only the tile for
        // CurFloor itself keeps its button enabled.
        if (f < UIGlobal.herosRoad.CurFloor)
        {
            go_pass.SetActive(true);

            sp_bg.spriteName = "ui_yxzl_fb_ytg";
            sp_bg.color = Color.white;
            sp_icon.color = Color.white;
            bt_button.isEnabled = false;
        }
        else if (f > UIGlobal.herosRoad.CurFloor)
        {
            go_pass.SetActive(false);
            sp_bg.spriteName = "ui_yxzl_fb_xkq";
            sp_bg.color = Color.black;
            sp_icon.color = Color.black;
            bt_button.isEnabled = false;
        }
        else
        {
            go_pass.SetActive(false);
            sp_bg.spriteName = "ui_yxzl_fb_xkq";
            sp_bg.color = Color.white;
            sp_icon.color = Color.white;
            bt_button.isEnabled = true;
        }

        ConfigsData.MonsterTeam team = ConfigsData.cfg_MonsterTeam[info.monsterId];
        // The leader field counts from 1, so it is shifted by one to index the team list; that
        // member's monster gives the icon.
        uint monId = team.team[(int)team.leader - 1].id;

        sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
        sp_icon.spriteName = ConfigsData.cfg_Monster[monId].icon;
    }
    /// <summary>
    /// NGUI sends OnClick to this object. States other than 0 show a tip instead.
    /// </summary>
    void OnClick()
    {
        if (UIGlobal.herosRoad.State == 0)
        {
            StartCoroutine(UIQuickEnter.EnterHerosArmsReady(group, 0.002f));
        }
        else if (UIGlobal.herosRoad.State == 1)
        {
            UIBoxManager.instance.CommonTips(12102);
        }
        else
        {
            UIBoxManager.instance.CommonTips(12101);
        }
    }
}
