/*
 * Shows one selectable head icon and checks it if it is the player's head (36 when none is set). A
 * click requests that head.
 */
using UnityEngine;

public class UIHeadMsg:MonoBehaviour{
	private uint headId;
	public UISprite sp_icon;
	public UIToggle tg;
	// Use this for initialization
	void Start () {
	
	}

	public void Init(uint id)
	{
		headId = id;
		uint _id = UIGlobal.playerdata.HeadIcon == 0? 36:UIGlobal.playerdata.HeadIcon;
		UIMethod.SetPlayerHeadIcon(id,sp_icon);
		if(_id == id)
			tg.value = true;
	}

	private void OnClick()
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_CHANGE_HEAD(headId);
	}
}
