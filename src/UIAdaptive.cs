/*
 * Raises UIRoot's manual height on screens whose height/width exceeds 0.67; a ratio of 0.75 gives
 * 640*0.75*1.5 = 720.
 */
using UnityEngine;

public class UIAdaptive : MonoBehaviour
{
	public UIRoot root;

	private void Awake()
	{
		float num = (float)Screen.height / (float)Screen.width;
		if (num > 0.67f)
		{
			root.manualHeight = (int)(640f * num * 1.5f);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
