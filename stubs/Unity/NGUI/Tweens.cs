// Stands in for NGUI 3.6's tweens and animation helpers: values move over the tween's delay and duration, then onFinished runs.
using System;
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }
	public Style style;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor, mDir = 1f, mWait;
	bool mPlaying;

	public void PlayForward() { Play(1f); }
	public void PlayReverse() { Play(-1f); }
	void Play(float dir) { mDir = dir; mWait = delay; mPlaying = true; enabled = true; }
	public void ResetToBeginning() { mFactor = mDir < 0f ? 1f : 0f; mWait = delay; OnUpdate(mFactor); }
	protected virtual void OnUpdate(float factor) { }

	void Update()
	{
		if (!mPlaying || (mWait -= Time.deltaTime) > 0f) return;
		// The factor moves in a straight line with the scaled Time.deltaTime, unlike NGUI, whose
		// tweens by default ignore the time scale and shape the factor with a curve.
		mFactor += duration > 0f ? mDir * Time.deltaTime / duration : mDir;
		if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mDir = -mDir;
		}
		bool done = style == Style.Once && (mFactor >= 1f || mFactor <= 0f);
		mFactor = Math.Max(0f, Math.Min(1f, mFactor));
		OnUpdate(mFactor);
		if (!done) return;
		mPlaying = false;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate(float factor)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = from + (to - from) * factor;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	protected override void OnUpdate(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, factor);
	}
}

/// <summary>
/// No rotation happens here, while NGUI's TweenRotation turns the object between its two angles.
/// </summary>
public class TweenRotation : UITweener { }

public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			if (forward) tw.PlayForward();
			else tw.PlayReverse();
		}
	}
}

// No clips play here: the animation ends on the next frame, then onFinished runs and the disable condition applies.
public class ActiveAnimation : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	Direction mDir;
	DisableCondition mDisable;
	bool mPlaying;

	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		GameObject go = anim.gameObject;
		if (enableBeforePlay == EnableCondition.EnableThenPlay) go.SetActive(true);
		ActiveAnimation aa = go.GetComponent<ActiveAnimation>() ?? go.AddComponent<ActiveAnimation>();
		aa.mDir = playDirection;
		aa.mDisable = disableCondition;
		aa.mPlaying = true;
		aa.enabled = true;
		aa.onFinished.Clear();
		return aa;
	}
	void Update()
	{
		if (!mPlaying) return;
		mPlaying = false;
		EventDelegate.Execute(onFinished);
		if (mDisable != DisableCondition.DoNotDisable && (int)mDisable == (int)mDir) gameObject.SetActive(false);
	}
}

public class SpringPosition : MonoBehaviour
{
	public bool updateScrollView;
	public Vector3 target;
	// Springs at once: the object is put at pos straight away.
	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>() ?? go.AddComponent<SpringPosition>();
		sp.target = pos;
		go.transform.localPosition = pos;
		return sp;
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	protected UISprite mSprite;
	protected float mDelta;
	protected int mIndex;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();
	/// <summary>
	/// Nothing changes the sprite here, while NGUI's UISpriteAnimation steps through its sprite
	/// names frame by frame.
	/// </summary>
	void Start() { mSprite = GetComponent<UISprite>(); }
}
