// Stands in for NGUI 3.6's event and control scripts: buttons, toggles, sliders, grids, drag and drop; events arrive by SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	Callback mCallback;
	bool mOneShot;

	public static void Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		if (!list.Exists(d => d.mCallback == callback)) list.Add(new EventDelegate { mCallback = callback, mOneShot = oneShot });
	}
	public static void Remove(List<EventDelegate> list, Callback callback) { list.RemoveAll(d => d.mCallback == callback); }
	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; i < list.Count; )
		{
			EventDelegate d = list[i];
			d.mCallback();
			if (i >= list.Count) break;
			if (list[i] != d) continue;
			if (d.mOneShot) list.RemoveAt(i);
			else i++;
		}
	}
	// Runs the list with current set to the sender, unless one of its kind is already running.
	internal static void Execute<T>(ref T current, T sender, List<EventDelegate> list) where T : class
	{
		if (current != null) return;
		current = sender;
		try { Execute(list); }
		finally { current = null; }
	}
}

public class UIButtonColor : MonoBehaviour
{
	public Color defaultColor { get; set; } = Color.white;
}

public class UIButton : UIButtonColor
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool mEnabled = true;

	public bool isEnabled { get { return enabled && mEnabled; } set { mEnabled = value; } }
	public string normalSprite { set { UISprite sp = GetComponent<UISprite>(); if (sp != null) sp.spriteName = value; } }
	// a click sent inside another button's click runs too (UIDungeonManager.SetToggle clicks a region while a click enters
	// the screen), current being this button until it ends
	void OnClick()
	{
		if (!isEnabled) return;
		UIButton outer = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = outer; }
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	static readonly List<UIToggle> list = new List<UIToggle>();
	public UIWidget activeSprite;
	public bool startsActive;
	// toggles of one group other than 0 are radio buttons: one on turns the others off, and the one on stays on
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive = true, mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set { if (!mStarted) startsActive = value; else if (group == 0 || value) Set(value); }
	}
	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }
	void Start() { mIsActive = !startsActive; mStarted = true; Set(startsActive); }
	void OnClick() { if (enabled) value = !value; }
	void Set(bool state)
	{
		if (mIsActive == state) return;
		if (state && group != 0)
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group && t.mStarted) t.Set(false);
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		EventDelegate.Execute(ref current, this, onChange);
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] UIWidget mFG;
	[SerializeField] float mValue = 1f;

	public UIWidget foregroundWidget { get { return mFG; } }
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Math.Max(0f, Math.Min(1f, value));
			if (mValue == v) return;
			mValue = v;
			EventDelegate.Execute(ref current, this, onChange);
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
	public int maxPerLine;
	bool mReposition;
	List<Transform> mOrder = new List<Transform>();

	public bool repositionNow { set { mReposition |= value; } }
	void Start() { Reposition(); }
	void Update() { if (mReposition) Reposition(); }
	public void AddChild(Transform trans, int index)
	{
		trans.parent = transform;
		mOrder.Remove(trans);
		mOrder.Insert(Math.Min(index, mOrder.Count), trans);
		Reposition();
	}
	// Active children in name order (a stable sort, so same-named clones keep their order), one cell each, maxPerLine to a row.
	public void Reposition()
	{
		mReposition = false;
		foreach (Transform t in transform) if (!mOrder.Contains(t)) mOrder.Add(t);
		mOrder = mOrder.Where(t => t && t.parent == transform).OrderBy(t => t.name, StringComparer.Ordinal).ToList();
		int i = 0;
		foreach (Transform t in mOrder)
		{
			if (!t.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			t.localPosition = new Vector3(200f * x, -cellHeight * y, t.localPosition.z);
			i++;
		}
	}
}

// Nothing reads a table's layout: a reposition request is dropped.
public class UITable : MonoBehaviour
{
	public bool repositionNow { set { } }
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 totalDelta;
		public GameObject dragged;
	}
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static int currentTouchID = -1;
	public static GameObject hoveredObject;
	static UICamera mFirst;
	public static Camera mainCamera { get { return mFirst ? mFirst.camera : null; } }
	void Awake() { if (!mFirst) mFirst = this; }
}

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }
	public Restriction restriction;
	public bool cloneOnDrag;
	public float pressAndHoldDelay = 1f;
	protected Transform mTrans;
	protected Transform mParent;
	protected Collider mCollider;
	protected UIButton mButton;
	protected UIRoot mRoot;
	protected UIDragScrollView mDragScrollView;
	protected int mTouchID = int.MinValue;
	protected float mPressTime;

	protected virtual void Start()
	{
		mTrans = transform;
		mCollider = collider;
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}
	protected virtual void OnDragDropStart()
	{
		mTouchID = UICamera.currentTouchID;
		mParent = mTrans.parent;
		if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;
	}
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		mTouchID = int.MinValue;
		// only a container the surface or a parent has (no placeholder's blank one)
		UIDragDropContainer container = null;
		for (Transform t = surface != null ? surface.transform : null; t != null && container == null; t = t.parent)
			container = t.GetComponents<UIDragDropContainer>().FirstOrDefault();
		mTrans.parent = container == null ? mParent : container.reparentTarget != null ? container.reparentTarget : container.transform;
	}
	// UICamera's drag events: the drop surface is the object under the pointer when the drag ends
	protected virtual void OnDragStart() { OnDragDropStart(); }
	protected virtual void OnDragEnd() { OnDragDropRelease(UICamera.hoveredObject); }
}

public static class UIDragDropRoot
{
	public static Transform root;
}

public class UIDragDropContainer : MonoBehaviour
{
	public Transform reparentTarget;
}

public class UIDragScrollView : MonoBehaviour { }

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
}

// Centers at once: CenterOn records the child and calls onFinished.
public class UICenterOnChild : MonoBehaviour
{
	public Action onFinished;
	public GameObject centeredObject { get; private set; }
	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		if (onFinished != null) onFinished();
	}
}
