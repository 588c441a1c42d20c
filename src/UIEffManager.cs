/*
 * Holds the item gain and spend effect prefab as a singleton. SetGet returns a new unparented
 * copy, leaving placement and cleanup to the caller.
 */
using UnityEngine;
using Msg;

public class UIEffManager : MonoBehaviour 
{

	public static UIEffManager instance;
	//物品item收支特效
	public GameObject eff_get;

	void Awake()
	{
		instance = this;
	}
	
	public GameObject SetGet()
	{
		GameObject t = Instantiate(instance.eff_get) as GameObject;

		return t;
	}

}
