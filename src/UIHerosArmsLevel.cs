/*
 * Shows one group card. Start names the card after the group's first floor and relays clicks as
 * its level number through EventClick. SetColor styles the card against the current floor and the
 * sweep state in UIGlobal.herosRoad.
 */
using UnityEngine;

public class UIHerosArmsLevel : MonoBehaviour
{
    /// <summary>
    /// Group number this card stands for; it picks the name floor and is compared with
    /// cfg_herosRoad groups.
    /// </summary>
    public int level;
    public UIButton bt_level;
    public UILabel lb_name;

    public UISprite sp_color;
    public GameObject go_icon;
    public UILabel lb_state;
    public GameObject go_pass;

    void Start()
    {
        // The first floor of a group is 1 + (level - 1) * 10, so level 3 reads floor 21.
        lb_name.text = ConfigsData.cfg_herosRoad[(uint)(1 + (level - 1) * 10)].name;
        EventDelegate.Add(bt_level.onClick, Click);
    }

    public delegate void ClickDelegate(int lv);
    public event ClickDelegate EventClick;
    private void Click()
    {
        if (EventClick != null)
        {
            EventClick(level);
        }
    }

    /// <summary>
    /// Current group: white, no pass mark. Passed group: black with a pass mark. Later group:
    /// black, no mark. If this is also the CleanStart group, State 1 shows text 52039 followed by
    /// dots, and State 2 shows go_icon, white, with no pass mark.
    /// </summary>
    public void SetColor(uint curFloor)
    {
        if (ConfigsData.cfg_herosRoad[curFloor].group == level)
        {
            sp_color.color = Color.white;
            go_pass.SetActive(false);
            lb_state.text = "";
            go_icon.SetActive(false);

            if (UIGlobal.herosRoad.CleanStart != 0 && ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CleanStart].group == level)
            {
                if (UIGlobal.herosRoad.State == 0)
                {
                    lb_state.text = "";
                    go_icon.SetActive(false);
                }
                else if (UIGlobal.herosRoad.State == 1)
                {
                    lb_state.text = UIMethod.LoadUIText(52039) + "...";
                    go_icon.SetActive(false);
                }
                else
                {
                    lb_state.text = "";
                    go_icon.SetActive(true);
                    sp_color.color = Color.white;
                    go_pass.SetActive(false);
                }
            }
        }
        else if (ConfigsData.cfg_herosRoad[curFloor].group > level)
        {
            sp_color.color = Color.black;
            go_pass.SetActive(true);
            lb_state.text = "";
            go_icon.SetActive(false);
        // A passed group that is also the CleanStart group ends white with no pass mark in every
        // State.
        if (UIGlobal.herosRoad.CleanStart != 0 && ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CleanStart].group == level)
        {
            if (UIGlobal.herosRoad.State == 0)
            {
                lb_state.text = "";
                go_icon.SetActive(false);
            }
            else if (UIGlobal.herosRoad.State == 1)
            {
                lb_state.text = UIMethod.LoadUIText(52039) + "...";
                go_icon.SetActive(false);
            }
            else 
            {
                lb_state.text = "";
                go_icon.SetActive(true);
                sp_color.color = Color.white;
                go_pass.SetActive(false);
            }
            sp_color.color = Color.white;
            go_pass.SetActive(false);
        }
        }
        else
        {
            sp_color.color = Color.black;
            go_pass.SetActive(false);
            lb_state.text = "";
            go_icon.SetActive(false);
        }
    }
}
