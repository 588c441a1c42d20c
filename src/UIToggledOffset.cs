using UnityEngine;

/// <summary>
/// Moves the toggle's object to activateOffset while its UIToggle is on and to deactivateOffset while it is off.
/// </summary>
public class UIToggledOffset : MonoBehaviour
{
	public Vector3 activateOffset;
	public Vector3 deactivateOffset;

	void Awake()
	{
		EventDelegate.Add(GetComponent<UIToggle>().onChange, Toggle);
	}

	void Toggle()
	{
		transform.localPosition = UIToggle.current.value ? activateOffset : deactivateOffset;
	}
}
