/*
 * Shows a dialogue box voiced by the team leader in one of three variants: plain text, a grid of
 * received items, or a life-recovery line. Each Init overload starts with the plain one. That call
 * resets the extras, loads the leader's card and stores the section id that OnNext uses to move on
 * or leave.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIExpeditionDialogue : MonoBehaviour {

    public UITexture tx_hero;

    public UILabel lb_name;
    public UILabel lb_desc;

    public UIButton bt_next;

    private uint mSecId;

    public UILabel lb_bloom;//回復

    public GameObject go_item;
    public UIGrid grid;
    private List<GameObject> go_items = new List<GameObject>();

	// Use this for initialization
	void Start () 
    {
        EventDelegate.Add(bt_next.onClick, OnNext);
	}

    //無道具
    public void Init(uint secId, uint descId)
    {
        lb_bloom.gameObject.SetActive(false);
        grid.gameObject.SetActive(false);
        gameObject.SetActive(true);
        mSecId = secId;

        // If no team entry has Leader 1, heroId stays 0 and both the config and the card are
        // looked up for 0.
        uint heroId = 0;
        for (int i = 0; i < UIGlobal.heroTeam.Team.Count; i++)
        {
            if (UIGlobal.heroTeam.Team[i].Leader == 1)
            {
                heroId = CHeroData.heros[UIGlobal.heroTeam.Team[i].HeroId].hero.ActorId;
                break;
            }
        }

        ConfigsData.Hero _heroCfg = ConfigsData.cfg_hero[heroId];

        tx_hero.transform.localPosition = _heroCfg.pos;
        tx_hero.transform.localScale = _heroCfg.scale;
        DownLoadManager.instance.SetHeroCard(tx_hero, heroId); 

        lb_name.text = _heroCfg.name;

        lb_desc.text = UIConstValue.Black + ConfigsData.cfg_boxTip[descId].cncontent;
    }

    //獲得道具
    public void Init(uint secId, uint descId,List<Msg.ItemList> items)
    {
        Init(secId, descId);
        // Items from the previous call are destroyed before new ones are added, so the grid never
        // keeps earlier entries.
        for (int i = 0; i < go_items.Count; i++)
        {
            Destroy(go_items[i]);
        }
		go_items.Clear ();

        Debuger.Log(items.Count);
        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_item);

            UIItemBase item = go.GetComponent<UIItemBase>();
            item.itemId = items[i].Id;
            item.Init();
            item.lb_num.text = "×" +items[i].Num;

            go_items.Add(go);
        }


        grid.repositionNow = true;
        grid.gameObject.SetActive(true);

    }

    //恢復生命
    public void Init(uint secId, uint descId,string blood)
    {
        Init(secId, descId);
        lb_bloom.text = blood;
        lb_bloom.gameObject.SetActive(true);
    }

    //點擊下一步了或離開
    private void OnNext()
    {
        // A nonzero section id moves on to that section; 0 closes the expedition start view
        // instead.
        if (mSecId != 0)
        {
            UIExpedition.instance.ui_begin.SetGoOrBack(mSecId);
        }
        else
        {
            UIExpedition.instance.ui_begin.OnExit();
            UIExpedition.instance.ui_begin.ui.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
