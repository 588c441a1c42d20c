using UnityEngine;

/// <summary>
/// Backpack: replays the slide-in of the item grid or of the item info panel.
/// </summary>
public class UIBagAnimation : MonoBehaviour
{
	public TweenPosition tw_slot;
	public TweenPosition tw_info;

	public void Animation_Slot()
	{
		tw_slot.ResetToBeginning();
		tw_slot.PlayForward();
	}

	public void Animation_Info()
	{
		tw_info.ResetToBeginning();
		tw_info.PlayForward();
	}
}
