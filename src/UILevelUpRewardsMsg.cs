/*
 * One row of the level-up reward list, for level lv. Init builds its reward items, and UpdateState
 * decides whether the row shows a claim button, a claimed mark or a locked state. OnGet only sends
 * the claim request with lv; the row changes when UpdateState runs again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILevelUpRewardsMsg : MonoBehaviour
{
    public UILabel lb_lv;
    public UIButton bt_get;
    private uint lv;
    public UIGrid grid;
    public GameObject go_item;
    private List<GameObject> itemList = new List<GameObject>();
    public GameObject go_hasGet;
    public GameObject go_noLv;
    public UISprite sp_bg;
    void Start()
    {
        EventDelegate.Add(bt_get.onClick,OnGet);
    }
    /// <summary>
    /// Destroys items from a previous Init before building, so a row can be reused for another
    /// level; lv must be a key of cfg_levelUpRewards.
    /// </summary>
    public void Init(uint lv)
    {
        foreach (GameObject go in itemList)
        {
            Destroy(go);
        }
        itemList.Clear();
        this.lv = lv;
        Debuger.Log(ConfigsData.cfg_levelUpRewards[lv].rewardsId);
        List<ConfigsData.TxtReward> list = UIMethod.GetReward(ConfigsData.cfg_levelUpRewards[lv].rewardsId,UIMethod.RewardType.OTHER);
        lb_lv.text = UIMethod.LoadUIText(52044,lv.ToString());
        foreach(ConfigsData.TxtReward r in list)
        {
            GameObject g = NGUITools.AddChild(grid.gameObject,go_item);
            UILevelUpItem item = g.GetComponent<UILevelUpItem >();
            itemList.Add(g);
            item.Init(r.itemId,r.itemType,r.num);
        }
        grid.repositionNow = true;
        UpdateState();
    }
    void OnGet()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_LV_PRIZE(lv);
    }
    public void UpdateState()
    {
        // The claimed flag for a level is read at index lv / 10, so level 30 checks index 3 of
        // PrizeLv.
        int n = (int)lv / 10;
        // If the player has reached the level and GetBinary returns zero, the claim button shows;
        // a nonzero result shows the claimed mark. Below the level, the row shows go_noLv and the
        // dimmed background.
        if (UIGlobal.playerdata.Lv >= lv)
        {
            if (UIMethod.GetBinary(UIGlobal.playerdata.PrizeLv, n)==0)
            {
                bt_get.gameObject.SetActive(true);
                go_hasGet.SetActive(false);
                go_noLv.SetActive(false);
                sp_bg.spriteName = "ui_jm_hdb";
            }
            else
            {
                bt_get.gameObject.SetActive(false);
                go_hasGet.SetActive(true);
                go_noLv.SetActive(false);
                sp_bg.spriteName = "ui_jm_hdb";
            }
        }
        else
        {
            bt_get.gameObject.SetActive(false);
            go_hasGet.SetActive(false);
            go_noLv.SetActive(true);
            sp_bg.spriteName = "ui_jm_hdb_wkq";
        }
    }
    void OnDestroy()
    {
        foreach (GameObject go in itemList)
        {
            Destroy(go);
        }
        itemList.Clear();
        lb_lv = null;
        bt_get = null;
        grid = null;
        go_item = null;
        itemList = null;
        go_noLv = null;
    }
}
