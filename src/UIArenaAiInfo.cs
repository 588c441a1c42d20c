/*
 * Fills an opponent info panel from an arena entry: power, level and name come from the entry,
 * while the VIP line always shows 0 and the camp name for camp 1.
 */
using UnityEngine;
using Msg;

public class UIArenaAiInfo : MonoBehaviour 
{
    public UILabel lb_fight = null;
    public UILabel lb_name = null;
    public UILabel lb_lv = null;
    public UILabel lb_vip = null;
	
    public void Init(Arena arena)
    {
        lb_fight.text = UIMethod.LoadUIText(50018) + "：" + arena.Fight.ToString();
        lb_lv.text = UIMethod.LoadUIText(20058) + "：" + arena.Lv + "\n";
        lb_vip.text = string.Format("VIP：{0}\n{1}：{2}", 0, UIMethod.LoadUIText(50020), UIMethod.SetCampName(1));
        lb_name.text = arena.Name;
    }
}
