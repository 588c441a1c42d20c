/*
 * Forces its own GameObject active on Awake and logs each time Awake runs.
 */
using UnityEngine;

public class UIAwakeBySelf : MonoBehaviour
{
	public float delay;

	void Awake ()
	{
		Debuger.Log ("Awake");
		gameObject.SetActive (true);
	}

	void SetActive ()
	{
		gameObject.SetActive (true);
	}
}
