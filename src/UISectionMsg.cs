/*
 * Fills one dungeon-section entry. Init shows the star score and the challenge count as
 * Time/challenge_num, then enables the button. SetLocalInfo shows the config name, power value and
 * a monster leader's icon, then disables the button. Clicking starts the dungeon-entry coroutine
 * for section.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UISectionMsg : MonoBehaviour
{	
	public Section section;
	
	public KeyValuePair<uint,ConfigsData.FB_Section> localSection = new KeyValuePair<uint, ConfigsData.FB_Section>();

	public UILabel lb_name;
	
	public UISprite sp_icon;
	
	public UILabel lb_times;

	public UILabel lb_vitality;

	public GameObject go_star1;

	public GameObject go_star2;

	public GameObject go_star3;

	public GameObject go_new;

	public GameObject go_pass;
	
	public UIButton button;

	public void Init()
	{
		SetStar();
		// Example: Time 2 and challenge_num 5 give the UI text 52053 followed by :2/5.
		lb_times.text = UIMethod.LoadUIText(52053) + ":"
			+ section.Time.ToString() + "/" + localSection.Value.challenge_num.ToString();
		button.isEnabled = true;
	}

	private void SetStar()
	{
		// Scores 1 to 3 light that many stars plus the pass marker; 0 shows only the new marker;
		// any other value changes nothing.
		switch(section.Score) 
		{
		case 0:
			go_star1.SetActive(false);
			go_star2.SetActive(false);
			go_star3.SetActive(false);
			go_new.SetActive(true);
			break;
		case 1:
			go_star1.SetActive(true);
			go_star2.SetActive(false);
			go_star3.SetActive(false);
			go_pass.SetActive(true);
			break;
		case 2:
			go_star1.SetActive(true);
			go_star2.SetActive(true);
			go_star3.SetActive(false);
			go_pass.SetActive(true);
			break;
		case 3:
			go_star1.SetActive(true);
			go_star2.SetActive(true);
			go_star3.SetActive(true);
			go_pass.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	public void SetLocalInfo()
	{
		
		lb_name.text = localSection.Value.name;
		lb_vitality.text = UIMethod.LoadUIText(52092)+" " + localSection.Value.power.ToString();

        ConfigsData.MonsterTeam temp = new ConfigsData.MonsterTeam();

        // Uses the last non-zero of the three team ids, looked up by localSection.Key; e.g. {101,
        // 102, 0} picks 102.
        if (localSection.Value.MonsterTeam[2] != 0)
        {
            temp = ConfigsData.cfg_MonsterTeam[ConfigsData.cfg_FB_Section[localSection.Key].MonsterTeam[2]];
        }
        else if (localSection.Value.MonsterTeam[1] != 0)
        {
            temp = ConfigsData.cfg_MonsterTeam[ConfigsData.cfg_FB_Section[localSection.Key].MonsterTeam[1]];
        }
        else
        {
            temp = ConfigsData.cfg_MonsterTeam[ConfigsData.cfg_FB_Section[localSection.Key].MonsterTeam[0]];
        }
		
        // leader is a 1-based index into team, so leader 2 reads team[1]; a leader of 0 leaves the
        // icon unchanged.
        if (temp.leader != 0)
        {
            uint id = temp.team[(int)temp.leader - 1].id;
            if (id != 0)
            {
                sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
                // Falls back to a fixed monster sprite name when the icon is missing from the hero
                // atlas.
                sp_icon.spriteName = UIMethod.SearchAtlas(sp_icon.atlas, ConfigsData.cfg_Monster[id].icon) ?
                    ConfigsData.cfg_Monster[id].icon : "item_mon_yezhu_1001";
            }
            else
            {
                Debuger.LogError("怪物队列ID " + temp.id + " 队长设置有错");
            }
        }

		button.isEnabled = false;
	}
	
	private void OnClick()
	{
		StartCoroutine(UIQuickEnter.EnterDungeonReady(section,0.02f));
	}

    void OnDestroy()
    {
        section = null;
        lb_name = null;
        sp_icon = null;
        lb_times = null;
        lb_vitality = null;
        go_star1 = null;
        go_star2 = null;
        go_star3 = null;
        go_new = null;
        go_pass = null;
        button = null;
    }
}
