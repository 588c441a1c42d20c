using UnityEngine;

public class UIBubblingTips : MonoBehaviour {

	/// <summary>
	/// 冒泡文本组件
	/// </summary>
	public UILabel lb_tips;
	/// <summary>
	/// 坐标组件
	/// </summary>
	public TweenPosition tw_pos;


	/// <summary>
	/// 冒泡文本初始化
	/// </summary>
	/// <param name="tips">内容</param>
	/// <param name="from">起始点</param>
	/// <param name="to">终止点</param>
	/// <param name="time">持续时间</param>
	public void Init(string tips,Vector3 from,Vector3 to,float time)
	{
		lb_tips.text = tips;

		// Sets only the tween endpoints and duration; nothing here starts or resets the tween.
		tw_pos.from = from;
		tw_pos.to = to;
		tw_pos.duration = time;
		lb_tips.gameObject.SetActive(true);
	}

	/// <summary>
	/// Sets the null.
	/// </summary>
	void OnDestroy()
	{
		lb_tips = null;
		tw_pos = null;
	}
}
