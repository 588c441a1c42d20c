/*
 * Shows a configured tip when a button or toggle is clicked while that component is disabled.
 * Toggle chooses which component Start looks up.
 */
using UnityEngine;

public class UIButtonTips : MonoBehaviour {


	public int tipsId;

	private UIButton button;

	private UIToggle toggle;

	public bool Toggle;
	void Start () {
		if(!Toggle)
		{
			button = this.gameObject.GetComponent<UIButton>();
		}
		else
		{
			toggle = this.gameObject.GetComponent<UIToggle>();
		}
	}

	/// <summary>
	/// NGUI click handler; a tip appears only if the component is disabled, and a fixed fallback
	/// message is shown if looking up the tip id throws.
	/// </summary>
	void OnClick()
	{

		if(!Toggle)
		{
			if(button == null)
				return;
			if(!button.enabled)
			{
				try
				{
					UIBoxManager.instance.CommonTips((uint)tipsId);
				}
				catch
				{
					UIBoxManager.instance.CommonTips("提示id错误!");
				}
			}
		}
		else
		{
			if(toggle == null)
				return;
			if(!toggle.enabled)
			{
				try
				{
					UIBoxManager.instance.CommonTips((uint)tipsId);
				}
				catch
				{
					UIBoxManager.instance.CommonTips("提示id错误!");
				}
			}
		}

	}

	void OnDestroy()
	{
		button = null;
		toggle = null;
	}
}
