/*
 * Spins this object with iTween in two phases. Begin adds a half turn, then re-enables the
 * TweenRotation. End disables it, snaps to angle z, adds a full turn, then calls
 * UICheckerboard.instance.Init.
 */
using UnityEngine;

public class UICheckerboardAmin : MonoBehaviour
{
	public TweenRotation tw;

	public void Begin()
	{
		iTween.RotateAdd(this.gameObject, iTween.Hash("z", -180, "time", 0.5f, "oncomplete", "OnComplete", "easetype", iTween.EaseType.easeInCirc));
	}

	public void End(float z)
	{
		// The looping TweenRotation is stopped first so it cannot fight the snap and the iTween
		// spin that follow.
		tw.enabled = false;
		this.gameObject.transform.localRotation = Quaternion.Euler(0, 0, z);
		iTween.RotateAdd(this.gameObject, iTween.Hash("z", -360, "time", 2, "oncomplete", "OnCompleteEnd", "easetype", iTween.EaseType.easeOutCirc));
	}

	private void OnComplete()
	{
		tw.enabled = true;
	}

	private void OnCompleteEnd()
	{
		UICheckerboard.instance.Init();
	}
}
