/*
 * Fills the arena introduction popup. It shows the player's current rank and the reward icons for
 * that rank, then lists every reward tier from cfg_arena_rankReward with its description and item
 * icons. Every icon created goes into one list, so OnClear removes them all. Init calls OnClear
 * itself, so opening the popup again does not stack icons.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIArenaIntroduce : MonoBehaviour 
{
    public UILabel lb_curRank = null;
    public UILabel lb_rewardList = null;

    public GameObject go_item = null;

    /// <summary>
    /// Horizontal step between icons and vertical step between reward rows, both in local units.
    /// </summary>
    public int width = 10;
    public int height = 10;

    List<GameObject> items = new List<GameObject>();
    public void OnClear()
    {
        foreach(GameObject go in  items)
        {
            GameObject.Destroy(go);
        }
        items.Clear();
    }

	// Use this for initialization
	public void Init (Arena ar) 
    {
        lb_curRank.text = UIMethod.LoadUIText(40014) + " " + UIConstValue.Blue + ar.Slot+"[-]\n";
        lb_curRank.text += UIConstValue.Black + UIMethod.LoadUIText(50022) + " ";
        OnClear();
        // When the slot has its own reward entry, its rewards are shown. Otherwise the first key
        // greater than the slot, in the table's enumeration order, supplies the rewards. If no key
        // is greater, no current-rank icons are shown.
        if (ConfigsData.cfg_arena_rankReward.ContainsKey(ar.Slot))
        {
            List<ConfigsData.TxtReward> reward = UIMethod.GetReward(ConfigsData.cfg_arena_rankReward[ar.Slot].rewardNo, UIMethod.RewardType.OTHER);
            int i = 0;
            foreach(ConfigsData.TxtReward re in reward)
            {
                GameObject go_item = NGUITools.AddChild(lb_curRank.gameObject, this.go_item);
                UIItemBase item = go_item.GetComponent<UIItemBase>();
                item.itemId = re.itemId;
                item.Init();
                item.lb_num.text = "×" + UIMethod.SetNum(re.num);
                // Icons are laid out in one row under the rank text. With width 10, the third icon
                // (i = 2) sits at x = 2*10 + 140 = 160.
                go_item.transform.localPosition = new Vector3(i * width + 140, -height-5, 0);
                this.items.Add(go_item);
                ++i;
            }
        }
        else
        {
            foreach (var i in ConfigsData.cfg_arena_rankReward)
            {
                if (i.Key > ar.Slot)
                {
                    List<ConfigsData.TxtReward> reward = UIMethod.GetReward(ConfigsData.cfg_arena_rankReward[i.Key].rewardNo, UIMethod.RewardType.OTHER);
                    int j = 0;
                    foreach(ConfigsData.TxtReward re in reward)
                    {
                        GameObject go_item = NGUITools.AddChild(lb_curRank.gameObject, this.go_item);
                        UIItemBase item = go_item.GetComponent<UIItemBase>();
                        item.itemId = re.itemId;
                        item.Init();
                        item.lb_num.text = "×" + UIMethod.SetNum(re.num);
                        go_item.transform.localPosition = new Vector3(j * width + 140, -height - 5, 0);
                        this.items.Add(go_item);
                        ++j;
                    }
                    // Stops after the first matching key, so only one tier is shown for the
                    // current rank.
                    break;
                }
            }
        }
        Debuger.Log(ConfigsData.cfg_arena_rankReward.Count);
        string str = string.Empty;
        int k = 0;
        foreach(var i in ConfigsData.cfg_arena_rankReward)
        {
            // Builds one text line per tier. Its icons go on row k at y = -k*height - 10, so the
            // icons line up with the matching text line.
            str += i.Value.noDesc + ": ";
            List<ConfigsData.TxtReward> reward = UIMethod.GetReward(i.Value.rewardNo, UIMethod.RewardType.OTHER);
            int j = 0; 
            foreach(ConfigsData.TxtReward re in reward)
            {
                GameObject go_item = NGUITools.AddChild(lb_rewardList.gameObject, this.go_item);
                UIItemBase item = go_item.GetComponent<UIItemBase>();
                item.itemId = re.itemId;
                item.Init();
                item.lb_num.text = "×" + UIMethod.SetNum(re.num);
                go_item.transform.localPosition = new Vector3(j * width + 130, k * -height - 10, 0);
                this.items.Add(go_item);
                ++j;
            }
            str += "\n";
            ++k;
        }
        lb_rewardList.text = str;
	}
    void OnDestroy()
    {
        lb_curRank = null;
        lb_rewardList = null;
    }
}
