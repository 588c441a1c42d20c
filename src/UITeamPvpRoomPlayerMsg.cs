/*
 * One player slot in the room panel, fixed by the slot and team values set in the inspector. Init
 * finds the RoomPlayer in that slot and team, fills the labels, and shows owner, ready and kick
 * markers as seen by the local player; an empty slot is cleared through NotPlayer. Clicking an
 * empty slot asks the server to move the local player there, and the kick button sends a kick for
 * the slot's player.
 */
using UnityEngine;
using Msg;
public class UITeamPvpRoomPlayerMsg : MonoBehaviour
{
    public UILabel lb_name;
    public UILabel lb_lv;
    public UILabel lb_fight;
    public UILabel lb_camp;
    public GameObject go_master;
    public UIButton bt_T;
    public GameObject go_ready;
    public UISprite sp_headIcon;
    public GameObject go_emtyBg;
    public UILabel lb_emtyLabel;
    public int slot;//1 2 3
    public int team;//left right

    /// <summary>
    /// Reset to a new RoomPlayer at each Init, so PlayerId 0 marks a slot with no matching player.
    /// </summary>
    private Msg.RoomPlayer curRp = new RoomPlayer();

    void Start()
    {
        EventDelegate.Add(bt_T.onClick, OnT);
    }

    public void Init(Msg.Room rm)
    {
        curRp = new RoomPlayer();
        foreach(Msg.RoomPlayer rp in rm.Players)
        {
            if(rp.Slot == slot && rp.Team == team)
            {
                curRp = rp;
                lb_name.text = rp.Name;
                lb_lv.text = ":" + rp.Lv;
                lb_fight.text = ":" + rp.FightScore;
                lb_camp.text = UIMethod.SetCampName(rp.Camp);
                UIMethod.SetPlayerHeadIcon(rp.Head, sp_headIcon);
                break;
            }
        }
        // Owner view: the owner's own slot shows the owner marker, other slots show ready state
        // and the kick button. Non-owner view: the owner's slot shows the marker, other slots show
        // ready state, and kick is hidden. For an empty slot NotPlayer hides these again.
        if (rm.Owner == UIGlobal.playerdata.PlayerId)
        {
            if (curRp.PlayerId == UIGlobal.playerdata.PlayerId)
            {

                go_master.SetActive(true);
                go_ready.SetActive(false);
                bt_T.gameObject.SetActive(false);
            }
            else
            {

                go_master.SetActive(false);
                go_ready.SetActive(curRp.Ready == 1);
                bt_T.gameObject.SetActive(true);
            }
        }
        else
        {
            if (curRp.PlayerId == rm.Owner)
            {
                go_master.SetActive(true);
                go_ready.SetActive(false);
            }
            else
            {

                go_master.SetActive(false);
                go_ready.SetActive(curRp.Ready == 1);
            }
            bt_T.gameObject.SetActive(false);
        }
        if (curRp.PlayerId == 0)
        {
            NotPlayer();
        }
        else
        {
            go_emtyBg.SetActive(false);
            sp_headIcon.gameObject.SetActive(true);
        }
    }

    void OnT()
    {
        Debuger.Log(curRp.Name);
        NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_KICK_PLAEYR(curRp.PlayerId);
    }

    void NotPlayer()
    {
        go_master.SetActive(false);
        go_ready.SetActive(false);
        bt_T.gameObject.SetActive(false);
        lb_camp.text = string.Empty;
        lb_fight.text = string.Empty;
        lb_lv.text = string.Empty;
        lb_name.text = null;
        sp_headIcon.spriteName = string.Empty;
        go_emtyBg.SetActive(true);
        sp_headIcon.gameObject.SetActive(false);
        // Team 2 in a Type 1 room uses a different empty text, in line with OnClick, which allows
        // team 2 slots only in Type 2 rooms.
        if (UITeamPVP.instance.curRoom.Type == 1 && team == 2)
        {
            lb_emtyLabel.text = UIMethod.LoadUIText(54025);
        }else
        {
            lb_emtyLabel.text = UIMethod.LoadUIText(54026);
        }
    }

    void OnClick()
    {
        if(curRp.PlayerId == 0)
        {
            // Team 1 slots are open in any room type, team 2 slots only when Type is 2. The move
            // is sent only while the local player is not ready; a ready player gets tip 12126.
            if(team == 1 || (team == 2 && UITeamPVP.instance.curRoom.Type == 2))
            {
                foreach(RoomPlayer rp in UITeamPVP.instance.curRoom.Players)
                {
                    if(rp.PlayerId == UIGlobal.playerdata.PlayerId)
                    {
                        if(rp.Ready == 0)
                        {
                            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ANS_CHANGE_SLOT((uint)team, (uint)slot);
                        }
                        else
                        {
                            UIBoxManager.instance.CommonTips(12126);
                        }
                    }
                }
            }
            else
            {
                UIBoxManager.instance.CommonTips(12127);
            }
        }
    }

    void OnDestroy()
    {
        lb_name = null;
        lb_lv = null;
        lb_fight = null;
        lb_camp = null;
        go_master = null;
        bt_T = null;
        go_ready = null;
        sp_headIcon = null;
        go_emtyBg = null;
        lb_emtyLabel = null;
    }

}
