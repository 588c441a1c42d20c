// Stands in for iTween 2.0: a tween waits its delay and time, then sets its end value and sends "onupdate" (ValueTo) and "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutQuad, easeInCirc, easeOutCirc }
	string mType;
	Hashtable mArgs;
	float mLeft;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.mType = type;
		tween.mArgs = args;
		tween.mLeft = Get(args, "delay", 0f) + Get(args, "time", 1f);
	}
	static float Get(Hashtable args, string key, float value) { return args.Contains(key) ? Convert.ToSingle(args[key]) : value; }

	void Update()
	{
		if ((mLeft -= Time.deltaTime) > 0f) return;
		Destroy(this);
		Transform t = transform;
		switch (mType)
		{
		case "move":
			t.position = (Vector3)mArgs["position"];
			break;
		case "scale":
			t.localScale = (Vector3)mArgs["scale"];
			break;
		case "rotate":
			t.Rotate(new Vector3(0f, 0f, Get(mArgs, "z", 0f)));
			break;
		case "value":
			gameObject.SendMessage((string)mArgs["onupdate"], mArgs["to"], SendMessageOptions.DontRequireReceiver);
			break;
		}
		if (mArgs.Contains("oncomplete")) gameObject.SendMessage((string)mArgs["oncomplete"], SendMessageOptions.DontRequireReceiver);
	}
}
