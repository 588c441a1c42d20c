/*
 * Fills one ranking row from a Msg.RankData: the background sprite depends on the rank slot, and
 * the four labels show slot, name, level and value.
 */
using UnityEngine;

public class UIRankMsgBase : MonoBehaviour {

	//底图
	public UISprite sp_bg;
	//排名
	public UILabel lb_no;
	//名字
	public UILabel lb_name;
	//等级
	public UILabel lb_lv;
	//其他
	public UILabel lb_other;

	void Start () {
	}
	//根据数据初始化
	public void Init(Msg.RankData rd){
		#region
		// Slots 1 to 3 each get their own background; any other slot alternates by parity, e.g.
		// slot 4 gets the _02 sprite and slot 5 the _01 sprite.
		if (rd.Slot == 1) {
			sp_bg.spriteName="ui_dc_pm_cpmb";
		}else if(rd.Slot == 2){
			sp_bg.spriteName="ui_dc_pm_zpmb";
		}else if(rd.Slot == 3){
			sp_bg.spriteName="ui_dc_pm_lpmb";
		}else{
			if(rd.Slot%2==1){
				sp_bg.spriteName="ui_dc_pm_typmb_01";
			}else{
				sp_bg.spriteName="ui_dc_pm_typmb_02";
			}
		}
		lb_no.text=rd.Slot.ToString();
		lb_name.text=rd.Name;
		lb_lv.text=rd.Lv.ToString();
		lb_other.text=rd.Value.ToString();
		#endregion
	}

	//退出删除UI控件
	void OnDestroy()
	{
		sp_bg = null;
		lb_no = null;
		lb_name = null;
		lb_lv = null;
		lb_other = null;
	}
}
