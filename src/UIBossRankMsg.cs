/*
 * One row of the boss damage ranking. Init fills name, slot, damage and level from a PlayerBoss
 * and keeps that player for the formation button. The button shows a tip when the row is the local
 * player, and otherwise asks the server for that player's info.
 */
using UnityEngine;

public class UIBossRankMsg : MonoBehaviour
{
    public UILabel lb_name;
    public UILabel lb_rank;
    public UILabel lb_damage;
    public UIButton bt_formation;
    public UISprite sp_rank;
    public UILabel lb_lv;
    private Msg.PlayerBoss mPlayer;

	void Start()
    {
        Debuger.Log(gameObject.activeSelf);
        EventDelegate.Add(bt_formation.onClick, OnFormation);
	}

    public void Init(Msg.PlayerBoss player)
    {
        mPlayer = player;
        lb_name.text = player.Name;
        lb_rank.text = player.Slot.ToString();
        lb_damage.text = UIMethod.LoadUIText(50040) + " " + player.Damage;
        lb_lv.text = "Lv." + player.Lv;

        // Slots 1 to 3 each get their own rank sprite. Any other slot destroys the sprite object,
        // leaving only the number in lb_rank.
        if(player.Slot == 1)
        {
            sp_rank.spriteName = "ui_hdjm_shpm_dy";
        }
        else if(player.Slot == 2)
        {
            sp_rank.spriteName = "ui_hdjm_shpm_de";
        }
        else if(player.Slot == 3)
        {
            sp_rank.spriteName = "ui_hdjm_shpm_ds";
        }
        else
        {
            Destroy(sp_rank.gameObject);
        }
    }

    private void OnFormation()
    {
        if(mPlayer.PlayerId == UIGlobal.playerdata.PlayerId)
        {
            UIBoxManager.instance.CommonTips(12061);
        }    
        else
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_LOOKUP_INFO(mPlayer.PlayerId);
        }
    }

    void SetNull()
    {
        lb_name = null;
        lb_rank = null;
        lb_damage = null;
        bt_formation = null;
        sp_rank = null;
        lb_lv = null;
        mPlayer = null;
    }
    void OnDestroy()
    {
        SetNull();
    }
}
