/*
 * Button and toggle subclasses that tell a long press from a normal click, plus a test component
 * that logs which event fired. A release at least one second of real time after the press counts
 * as a long press.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIButtonTest : MonoBehaviour {
	private UIMyButton button;
	void Start()
    {
		button = gameObject.GetComponent<UIMyButton> ();
		EventDelegate.Add (button.onLongClick, OnLongClick);
		EventDelegate.Add (button.onClick, OnButton);
    }
	void OnLongClick()
	{
		Debuger.Log ("长按");
	}
	void OnButton()
	{
		Debuger.Log ("点击");
	}	
}
public class UIMyButton : UIButton
{
	private bool longPress = false;
	private float pressTime = 0;
	public List<EventDelegate> onLongClick = new List<EventDelegate> ();
    /// <summary>
    /// Runs onLongClick instead of onClick when the last release was long. While another button is
    /// set as current, the call does nothing.
    /// </summary>
    protected virtual void OnClick ()
	{
		if (current == null)
		{
			current = this;

			if (longPress) 
				EventDelegate.Execute(onLongClick);
            else
                EventDelegate.Execute (onClick);
			current = null;
		}
	}
	void OnPress(bool press)
	{
		if (press) 
		{
			// The long-press flag is cleared only by the next press.
			longPress = false;
			pressTime = Time.realtimeSinceStartup;
		}
		else if (Time.realtimeSinceStartup - pressTime >= 1f) 
		{
			longPress = true;
			pressTime = 0;
		}

	}

}
public class UIMyToggle : UIToggle
{
	private bool longPress = false;
	private float pressTime = 0;
    void OnClick()
	{
		// After a long press the toggle keeps its value.
		if (enabled && !longPress)
        {
			value = !value;
		}
	}
	void OnPress (bool press)
	{
		if (press )
        {
			longPress = false;
			pressTime = Time.realtimeSinceStartup;
		}
		else if (Time.realtimeSinceStartup - pressTime >= 1f)
        {
			longPress = true;
			pressTime = 0;
		}
        
	}
}
