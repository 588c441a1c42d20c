/*
 * Fills an item guide popup from the item's config entry: name, quality line, icon, the count held
 * in the player's inventory, a block of stat lines and a set of link entries. Init sets the id,
 * fills the labels and sprite, then calls SetInfo and SetLink in turn. SetLink reuses entries
 * placed ahead of time in links by index instead of creating new ones, and OnDestroy drops every
 * reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPopupItemGuide : MonoBehaviour
{
    public uint itemId;
    public UILabel itemNum;
    public UILabel lb_name;
    public UILabel lb_quality;
    public UILabel lb_info;

    public UISprite sp_icon;
    public UISprite sp_color;

    public GameObject go_links;

    /// <summary>
    /// Entries are matched to the item's Link list by index, so there must be at least as many
    /// entries as links; a longer Link list would index past the end and throw.
    /// </summary>
    public List<UIGetItemGuide> links = new List<UIGetItemGuide>();

    public virtual void Init(uint _itemId)
    {
        itemId = _itemId;
        ConfigsData.ItemDateTxt item = ConfigsData.GetItemData(_itemId);
        lb_name.text = item.Name;
        lb_quality.text = UIMethod.LoadUIText(20057) + "：" + item.Quality;
        sp_icon.atlas = UIMethod.SearchAtlas(UIAtlasManager.instance.itemAtlas, ConfigsData.GetItemData(_itemId).Icon);
        sp_icon.spriteName = ConfigsData.GetItemData(_itemId).Icon;

        // The count starts at zero and is replaced by the first inventory entry whose id matches;
        // the loop stops there, so any later entries with the same id are ignored.
        itemNum.text = UIMethod.LoadUIText(52087) + "  0";
        foreach (Msg.Item item2 in UIGlobal.itemData.Items)
        {
            if (item2.ItemId == itemId)
            {
                itemNum.text = UIMethod.LoadUIText(52087) + "  " + item2.Num;
                break;
            }
        }

        SetInfo(item);

        SetLink(item);
    }

    /// <summary>
    /// Every entry is hidden first, so entries shown for a previous item don't stay visible. Only
    /// LinkType 1 shows the container; with two links, links[0] and links[1] are filled and shown
    /// and the rest stay hidden. Type 2 and all other types hide the container.
    /// </summary>
    void SetLink(ConfigsData.ItemDateTxt it)
    {
        foreach (var item in links)
        {
            item.gameObject.SetActive(false);
        }

        Debuger.Log(it.LinkType);

        if (it.LinkType == 1)
        {
            go_links.SetActive(true);

            for (int i = 0; i < it.Link.Count; i++)
            {
                links[i].Init(it.Link[i]);

                links[i].gameObject.SetActive(true);
            }
        }
        else if (it.LinkType == 2)
        {
            go_links.SetActive(false);
        }
        else
        {
            go_links.SetActive(false);
        }
    }

    /// <summary>
    /// Each non-zero stat adds one line of the form label, " +", value, in a fixed order, then the
    /// description is appended with no newline. For example, Attack 5 and Hit 3 give two lines
    /// followed by desc. Without an info label, nothing is built.
    /// </summary>
    private void SetInfo(ConfigsData.ItemDateTxt it)
    {
        if (lb_info == null)
        {
            return;
        }

        string sinfo = string.Empty;

        if (it.Con != 0)
            sinfo += UIMethod.LoadUIText(50041) + " +" + it.Con + "\n";
        if (it.Attack != 0)
            sinfo += UIMethod.LoadUIText(50042) + " +" + it.Attack + "\n";
        if (it.Phydef != 0)
            sinfo += UIMethod.LoadUIText(50043) + " +" + it.Phydef + "\n";
        if (it.Magdef != 0)
            sinfo += UIMethod.LoadUIText(50044) + " +" + it.Magdef + "\n";
        if (it.Blo != 0)
            sinfo += UIMethod.LoadUIText(50045) + " +" + it.Blo + "\n";
        if (it.Cri != 0)
            sinfo += UIMethod.LoadUIText(50046) + " +" + it.Cri + "\n";
        if (it.Criadd != 0)
            sinfo += UIMethod.LoadUIText(50047) + " +" + it.Criadd + "\n";
        if (it.Hit != 0)
            sinfo += UIMethod.LoadUIText(50048) + " +" + it.Hit + "\n";
        if (it.Pen != 0)
            sinfo += UIMethod.LoadUIText(50049) + " +" + it.Pen + "\n";
        if (it.Rat != 0)
            sinfo += UIMethod.LoadUIText(50050) + " +" + it.Rat + "\n";
        if (it.Res != 0)
            sinfo += UIMethod.LoadUIText(50051) + " +" + it.Res + "\n";


        sinfo += it.desc;

        lb_info.text = sinfo;
    }

    void OnDestroy()
    {
        itemNum = null;
        lb_name = null;
        lb_quality = null;
        lb_info = null;
        sp_icon = null;
        sp_color = null;
        go_links = null;
        links = null;
    }
}
