/*
 * Fills one board cell for a step number. It lights and marks the cell once the stored position
 * has reached that step, and shows the configured reward item only when the step has an entry in
 * cfg_checkerboard.
 */
using UnityEngine;

public class UICheckerboardMsg : MonoBehaviour
{
	public UIItemBase item;

	public UISprite sp_getItem;

	public UILabel lb_num;

	public UISprite sp_light;

	public void Init(int step)
	{
		lb_num.text = step.ToString();
		// Post equal to step counts as reached, so the cell at the current position is lit too.
		if (UIGlobal.CheckerboardData.Post >= (uint)step)
		{
			sp_light.gameObject.SetActive(true);
			sp_getItem.gameObject.SetActive(true);
		}
		else
		{
			sp_light.gameObject.SetActive(false);
			sp_getItem.gameObject.SetActive(false);
		}
		if (ConfigsData.cfg_checkerboard.ContainsKey((uint)step))
		{
			ConfigsData.TxtCheckerboard itemChack = ConfigsData.cfg_checkerboard[(uint)step];
			item.gameObject.SetActive(true);
			item.itemId = itemChack.itemId;
			item.itemNum = itemChack.itemNum;
			item.Init();
			item.sp_color.spriteName = UIMethod.SetItemColorIcon(itemChack.itemColor);
		}
		else
		{
			// Steps without a config entry show no item at all.
			item.gameObject.SetActive(false);
		}
	}
}
