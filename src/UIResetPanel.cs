/*
 * Records each listed panel's local position and clip offset once in Awake, then puts both back
 * whenever this component is enabled or disabled, so scrolled panels return to their starting
 * view.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIResetPanel : MonoBehaviour {

	public List<UIPanel> panels = new List<UIPanel>();
	/// <summary>
	/// Entry i here and in clipOffset belongs to panels[i] as listed when Awake ran.
	/// </summary>
	List<Vector3> pos = new List<Vector3>();
	List<Vector2> clipOffset = new List<Vector2>();
	// Use this for initialization
	void Awake () {
		for(int i = 0; i < panels.Count; ++i){
			pos.Add(panels[i].transform.localPosition);
			clipOffset.Add(panels[i].clipOffset);
		}
	}

	void OnEnable(){
		for(int i = 0; i < panels.Count; ++i){
			panels[i].transform.localPosition = pos[i];
			panels[i].clipOffset = clipOffset[i];
		}
	}

	void OnDisable(){
		for(int i = 0; i < panels.Count; ++i){
			panels[i].transform.localPosition = pos[i];
			panels[i].clipOffset = clipOffset[i];
		}
	}

	void OnDestroy(){
		 panels = null;
	}
}
