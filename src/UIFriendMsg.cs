/*
 * Shows one friend as a list row. Init fills the icon, name and state label, shows or hides the
 * add button, and stores the friend. A row click raises eventClick with that friend. The add
 * button sends a friend request using its Fid.
 */
using UnityEngine;

public class UIFriendMsg : MonoBehaviour {
	public UISprite	sp_icon;
	
	public UILabel	lb_name;
	public UILabel	lb_state;
	public UIButton bt_add;

	private Msg.Friend friend;

	public delegate void ClickDelegate( Msg.Friend  f);
	
	public event ClickDelegate eventClick;

	void Start() {
		EventDelegate.Add(bt_add.onClick, OnAdd );
	}

	public void Init( Msg.Friend f ,bool add) {
		UIMethod.SetPlayerHeadIcon(f.Head, sp_icon);
		friend = f;
		lb_name.text =f.Fname;
		// State 0 gets the gray prefix with text 52021; any other state gets the other prefix with
		// text 52022.
		lb_state.text = (f.State==0)? UIConstValue.Gray + UIMethod.LoadUIText(52021):UIConstValue.Greed + UIMethod.LoadUIText(52022);
		if(add){
			bt_add.gameObject.SetActive(true);
		}else{
			bt_add.gameObject.SetActive(false);
		}
	}

	void OnClick() {

		if (eventClick != null)
		{
			eventClick(friend);
		}
	}


	void OnAdd(){
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FRIEND(friend.Fid);
	}

	void OnDestroy() {
		sp_icon	 	= null;	
		lb_name 	= null;
		lb_state	= null;
		bt_add		= null;
		friend		= null;
	}
}
