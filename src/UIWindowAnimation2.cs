/*
 * Runs a window's legacy animation forward when enabled and in reverse when a close button is
 * pressed. The reverse run disables the object at its end. UIGlobal.isPlayAnimation stays true
 * from enable until the forward run finishes, and OnFinish then raises eventFinish.
 */
using AnimationOrTween;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWindowAnimation2 : MonoBehaviour
{
    private ActiveAnimation acAnim;
    public List<UIButton> bt_close = new List<UIButton>();

    public event FinishDelegate eventFinish;

    private void Awake()
    {
        // Starts at half scale, before the first OnEnable plays the clip.
        base.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    }

    public void OnClose()
    {
        // Closing relies on DisableAfterReverse to hide the object; no callback is attached here.
        ActiveAnimation.Play(base.animation, string.Empty, AnimationOrTween.Direction.Reverse, EnableCondition.EnableThenPlay, DisableCondition.DisableAfterReverse);
    }

    private void OnDestroy()
    {
        this.bt_close = null;
    }

    private void OnEnable()
    {
        UIGlobal.isPlayAnimation = true;
        this.acAnim = ActiveAnimation.Play(base.animation, string.Empty, AnimationOrTween.Direction.Forward, EnableCondition.EnableThenPlay, DisableCondition.DoNotDisable);
        EventDelegate.Add(this.acAnim.onFinished, new EventDelegate.Callback(this.OnFinish));
    }

    private void OnFinish()
    {
        UIGlobal.isPlayAnimation = false;
        if (this.eventFinish != null)
        {
            this.eventFinish();
        }
    }

    private void Start()
    {
        using (List<UIButton>.Enumerator enumerator = this.bt_close.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIButton current = enumerator.Current;
                EventDelegate.Add(current.onClick, new EventDelegate.Callback(this.OnClose));
            }
        }
    }

    public delegate void FinishDelegate();
}
