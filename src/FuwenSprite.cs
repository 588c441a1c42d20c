using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Holds a list of rune GameObjects that is filled in from the Inspector and has no behaviour of
/// its own.
/// </summary>
public class FuwenSprite : MonoBehaviour {

	public List<GameObject> m_fuwen=new List<GameObject>();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
       
	}
}
