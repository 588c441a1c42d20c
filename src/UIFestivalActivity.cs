/*
 * An empty behaviour: Start and Update do nothing.
 */
using UnityEngine;
using DALDANOR;

public class UIFestivalActivity : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
}
