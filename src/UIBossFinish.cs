/*
 * Shows the boss battle result. Init writes damage and rank into one label and one line per reward
 * item into another. The back button loads MainUI only while the current UI is FIGHTING in boss
 * mode.
 */
using Msg;
using System.Collections.Generic;
using UnityEngine;

public class UIBossFinish : MonoBehaviour
{
    public UILabel lb_hurtAndRank;
    public UILabel lb_rewards;
    public UIButton bt_back;

	void Start()
    {
        EventDelegate.Add(bt_back.onClick, OnBack);
	}

    public void Init(uint damage,uint rank,List<ItemList> items)
    {
        lb_hurtAndRank.text = UIMethod.LoadUIText(50037) + " " + damage + "\n" + UIMethod.LoadUIText(50038) + " " + rank;
        lb_rewards.text = string.Empty;
        // An empty item list leaves the rewards label empty.
        foreach(ItemList i in items)
        {
            lb_rewards.text += UIMethod.LoadUIText(50039) + ConfigsData.GetItemData(i.Id).Name + "   " + i.Num + "\n";
        }
    }
    private void OnBack()
    {
        if(UIGlobal.currentUI == UIGlobal.UI.FIGHTING && UIGlobal.warType == Mes.WarType.BossMode)
        {
            UIGlobal.OnLoade("MainUI");
        }
    }

    void SetNull()
    {
        lb_hurtAndRank = null;
        lb_rewards = null;
        bt_back = null;
    }
    void OnDestroy()
    {
        SetNull();
    }
}
