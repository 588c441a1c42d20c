using UnityEngine;

public class UIBox_ItemMsg : UIItemInfoBase
{
	/// <summary>
	/// The scale.
	/// </summary>
	public TweenScale ts;

	public UIButton bt_close;

	/// <summary>
	/// 角色信息跳转按钮
	/// </summary>
	public UIButton bt_heroInfo;

	void Start()
	{
		EventDelegate.Add(bt_close.onClick,Hide);
		if(bt_heroInfo)
			EventDelegate.Add(bt_heroInfo.onClick,OnShowHeroInfo);
	}

	public override void Init ()
	{
		base.Init ();
		if(bt_heroInfo)
		{
			// Same rule as the item guide: only items of Type 2 with Stype 4 show the hero button.
			if(ConfigsData.GetItemData(itemId).Type == 2 && ConfigsData.GetItemData(itemId).Stype == 4)
			{
				bt_heroInfo.gameObject.SetActive(true);
			}
			else
			{
				bt_heroInfo.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Show this instance.
	/// </summary>
	public void Show(){
		NGUITools.SetActive (gameObject, true);
		if (ts) {
			ts.PlayForward();
		}
	}
	/// <summary>
	/// Hide this instance.
	/// </summary>
	public void Hide(){
		if (ts) {
			ts.PlayReverse();
			// Deactivates the object only after the reverse tween has had its delay plus duration;
			// without a tween, Hide does nothing.
			Invoke("hide", (ts.delay + ts.duration));
		}
	}
	/// <summary>
	/// Hide this instance.
	/// </summary>
	void hide( ){
		NGUITools.SetActive (gameObject, false);
	}

	/// <summary>
	/// 显示角色纵览界面
	/// </summary>
	private void OnShowHeroInfo()
	{
		UIPopupManager.instance.ShowHeroMoreInfo(ConfigsData.GetItemData(itemId).compose);
	}

	void OnDestroy( )
	{
		ts = null;
		bt_close = null;
	}
}
