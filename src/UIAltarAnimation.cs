using UnityEngine;

/// <summary>
/// Altar: plays the animation of the common (mode 1) or the advanced (mode 2) recruit.
/// </summary>
public class UIAltarAnimation : MonoBehaviour
{
	public TweenScale tw_mode1;
	public TweenScale tw_mode2;

	public void PlayMode1()
	{
		tw_mode1.ResetToBeginning();
		tw_mode1.PlayForward();
	}

	public void PlayMode2()
	{
		tw_mode2.ResetToBeginning();
		tw_mode2.PlayForward();
	}
}
