/*
 * Destroys its own GameObject T_Destr seconds after Start, two by default.
 */
using UnityEngine;

public class CDestroy : MonoBehaviour {

	public float T_Destr=2f;

	void Start () {

		Destroy (gameObject, T_Destr);
	}

	void Update () {
	
	}
}
