/*
 * Flies this object to its parent's position over 0.4 seconds, then destroys it in the tween's
 * OnComplete callback.
 */
using UnityEngine;

public class UIHeroLvUp_FlyItem : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",gameObject.transform.parent.position,"time",0.4f,"oncomplete","OnComplete"));
	}
	void OnComplete()
	{
		Destroy(gameObject);
	}
}
