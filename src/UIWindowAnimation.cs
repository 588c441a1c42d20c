/*
 * Plays a window's tweens forward each time it is enabled and backward when a close button is
 * pressed, then hides or destroys the window. Only tw[0] reports the end. OnClose attaches
 * OnFinished to it before reversing, and OnEnable detaches it so the opening run does not close
 * the window. isDestroy picks between Destroy and SetActive(false).
 */
using AnimationOrTween;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWindowAnimation : MonoBehaviour
{
    public List<UIButton> bt_close = new List<UIButton>();
    public bool isDestroy;
    public UITweener[] tw;

    public void OnClose()
    {
        if ((this.tw == null) || (this.tw.Length == 0))
        {
            return;
        }
        // Tweeners other than tw[0] are not waited for. One that runs longer is cut off when the
        // object is hidden or destroyed.
        EventDelegate.Add(this.tw[0].onFinished, new EventDelegate.Callback(this.OnFinished));
        UITweener[] tweenerArray = this.tw;
        for (int i = 0; i < tweenerArray.Length; i++)
        {
            tweenerArray[i].PlayReverse();
        }
    }

    private void OnDestroy()
    {
        this.bt_close = null;
        this.tw = null;
    }

    private void OnEnable()
    {
        if ((this.tw == null) || (this.tw.Length == 0))
        {
            return;
        }
        EventDelegate.Remove(this.tw[0].onFinished, new EventDelegate.Callback(this.OnFinished));
        UITweener[] tweenerArray = this.tw;
        for (int i = 0; i < tweenerArray.Length; i++)
        {
            tweenerArray[i].PlayForward();
        }
    }

    private void OnFinished()
    {
        if (this.isDestroy)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        // OnEnable runs before Start. If tw is not assigned in the inspector, the first OnEnable
        // finds it null or empty and plays nothing.
        if ((this.tw == null) || (this.tw.Length == 0))
        {
            // Falls back to the tweeners on this same object.
            this.tw = base.GetComponents<UITweener>();
        }
        if ((this.tw == null) || (this.tw.Length == 0))
        {
            return;
        }
        // Close buttons are hooked only when some tweener exists.
        using (List<UIButton>.Enumerator enumerator = this.bt_close.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIButton current = enumerator.Current;
                EventDelegate.Add(current.onClick, new EventDelegate.Callback(this.OnClose));
            }
        }
    }
}
