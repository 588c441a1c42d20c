/*
 * Presents one row of the arena ranking list. Init copies an Arena record into the labels, picks a
 * background sprite and a nickname by rank slot, and sets the head icon. Start wires the button to
 * OnLookUp. OnLookUp branches on the stored record: for another real player it sends a lookup
 * request, for the local player it shows a tip, and when PlayerId is 0 it opens the AI info panel.
 */
using UnityEngine;
using Msg;

public class UIArenaRankMsg : MonoBehaviour
{
	public UISprite sp_color;
	public UISprite sp_icon;
	public UILabel lb_rank;
	public UILabel lb_nickname;
	public UILabel lb_name;
	public UILabel lb_fight;
	public UIButton bt_formation;
	public UISprite sp_bg;
	
	/// <summary>
	/// OnLookUp reads this record, so the row reflects the button's target only after Init has run.
	/// </summary>
	public Arena arena = new Arena ();

	void Start ()
	{
		if (bt_formation)
			EventDelegate.Add (bt_formation.onClick, OnLookUp);
	}

	public void Init (Arena ar)
	{
		arena = ar;
		lb_rank.text = ar.Slot.ToString ();
		lb_name.text = ar.Name;
		// lb_fight and sp_bg are optional and are skipped when unassigned. The fight text is a UI
		// text, a line break, then the number.
		if (lb_fight) {
			lb_fight.text = UIMethod.LoadUIText (50018) + "\n" + ar.Fight;
		}
		
		if (sp_bg) {
			sp_bg.spriteName = SetBg (ar.Slot);
		}


		//头像
		SetNick ();
		// A Head of 0 leaves the sprite as it was. Errors from the icon lookup are logged and not
		// rethrown.
		if (arena.Head != 0) {
			try {
				UIMethod.SetPlayerHeadIcon (arena.Head, sp_icon);
			} catch {
				Debuger.LogError ("HeroId:" + arena.Head + ",is error");
			}
		}
		
	}
	//设置nickname
	private void SetNick ()
	{
		// Slots 1 to 10 map to text ids 50025 to 50034, which is the slot plus 50024; for example,
		// slot 4 gives 50028. Any other slot leaves the label unchanged.
		switch (arena.Slot) {
		case 1:
			lb_nickname.text = UIMethod.LoadUIText (50025);
			break;
		case 2:
			lb_nickname.text = UIMethod.LoadUIText (50026);
			break;
		case 3:
			lb_nickname.text = UIMethod.LoadUIText (50027);
			break;
		case 4:
			lb_nickname.text = UIMethod.LoadUIText (50028);
			break;
		case 5:
			lb_nickname.text = UIMethod.LoadUIText (50029);
			break;
		case 6:
			lb_nickname.text = UIMethod.LoadUIText (50030);
			break;
		case 7:
			lb_nickname.text = UIMethod.LoadUIText (50031);
			break;
		case 8:
			lb_nickname.text = UIMethod.LoadUIText (50032);
			break;
		case 9:
			lb_nickname.text = UIMethod.LoadUIText (50033);
			break;
		case 10:
			lb_nickname.text = UIMethod.LoadUIText (50034);
			break;
		default:
			break;
		}

	}
	/// <summary>
	/// Only slots 1 to 3 get their own backgrounds. Every other slot gets the shared default.
	/// </summary>
	private string SetBg (uint slot)
	{		
			switch (slot) {
			case 1:
		
				return "ui_jjc_xdk_cheng";
			case 2:
			return "ui_jjc_xdk_zi";
			case 3:
			return "ui_jjc_xdk_lan";
			default:
			return "ui_jm_hdb";
			}
		
	}


	void OnLookUp ()
	{
		// A PlayerId of 0 marks an AI entry, which is shown locally instead of being requested
		// from the server.
		if (arena.PlayerId != 0) {
			if (arena.PlayerId != UIGlobal.playerdata.PlayerId) {
				NetworkMgr.m_pSend.SEND_CG_REQ_LOOKUP_INFO (arena.PlayerId);
			} else {
				UIBoxManager.instance.CommonTips (12061);
			}
			return;
		} else {
			UIArena.instance.aiInfo.Init (arena);
			UIArena.instance.aiInfo.gameObject.SetActive (true);
		}
	}

	void OnDestroy ()
	{
		sp_color = null;
		sp_icon = null;
		lb_rank = null;
		lb_nickname = null;
		lb_name = null;
		lb_fight = null;
		bt_formation = null;
		sp_bg = null;
	}
}
