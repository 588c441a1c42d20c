/*
 * Shows one day's row of the consume activity. The day field picks the config entry, and Init sets
 * the row from the server's SerialCon record. The claim button sends that day to the server.
 */
using UnityEngine;

public class UIOpenSerCtsConsumeMsg : MonoBehaviour {

	public UISprite sp_needItem;
	public UILabel lb_needNum;
	public UISprite sp_qi;
	public UISprite sp_bg;

	public UIButton bt_get;

	public UICheckItemMsg item;

	public int day;

	public TweenPosition tw;

	public UIPanel pan;

	void Start()
	{
		EventDelegate.Add (bt_get.onClick, OnGet);
	}

	//需要什么道具、需要多少数量

	public void Init(Msg.SerialCon sc)
	{
		ConfigsData.TxtCtsConsume tc = ConfigsData.cfg_open_ctsConsume[(uint)day];
		//需求道具的图集ICON
		sp_needItem.atlas = UIAtlasManager.instance.item_other;
		sp_needItem.spriteName = ConfigsData.GetItemData (1002).Icon;

		lb_needNum.text = tc.num.ToString();
		//累计消费满足，奖励为空，  显示可领取状态
		if (sc.Gold >= tc.num) {
			if(sc.Prize == 0)
			{
				item.gameObject.SetActive(false);
				bt_get.gameObject.SetActive(true);
				sp_qi.spriteName = "ui_jtjm_hb";
			
				sp_bg.spriteName = "ui_dljl_qddb";
			
				tw.PlayForward();
	
				lb_needNum.gameObject.SetActive(false);
				pan.GetComponent<UISetPanelDepth>().SetDepth();

				// Only the claimable state raises the panel depth, adding 2 on top of what
				// SetDepth set. The other states stop the tween and put it back at zero.
				pan.depth += 2;
			}else
			{
				ConfigsData.TxtCtsConsumeReward tcr = ConfigsData.cfg_open_ctsConsumeReward[sc.Prize];

				item.Init(tcr.itemId,1,tcr.itemNum,ConfigsData.GetItemData(tcr.itemId).Color);

				item.gameObject.SetActive(true);
				bt_get.gameObject.SetActive(false);
				sp_qi.spriteName = "ui_jtjm_zb";
				
				sp_bg.spriteName = "ui_dljl_qddb";
				
				tw.enabled = false;
				tw.transform.localPosition = UnityEngine.Vector3.zero;
				
				lb_needNum.gameObject.SetActive(false);
				pan.GetComponent<UISetPanelDepth>().SetDepth();
			}
		}else
		{
			//累计不满足
			bt_get.gameObject.SetActive(false);
			
			item.gameObject.SetActive(false);
			
			sp_qi.spriteName = "ui_jtjm_lb";
			
			sp_bg.spriteName = "ui_dljl_qddb_ygq";
			
			tw.enabled = false;
			tw.transform.localPosition = UnityEngine.Vector3.zero;
			
			lb_needNum.gameObject.SetActive(true);
		}
	}

	void OnGet()
	{
		Debuger.Log("Get");
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_SERIAL_PRIZE((uint)day);
	}
}
