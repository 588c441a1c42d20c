/*
 * Spawns a copy of go_eff at the pointer's world position, converted through uiCamera, on each
 * left mouse press.
 */
using UnityEngine;

public class UITouchEff : MonoBehaviour {

    //UI点击特效

    public GameObject go_eff;
    public Camera uiCamera;

	
	// Update is called once per frame
	void Update ()
    {
	    if (Input.GetMouseButtonDown(0))
	    {
            GameObject eff = Instantiate(go_eff) as GameObject;
	        eff.transform.position = uiCamera.ScreenToWorldPoint(Input.mousePosition);
	    }
	}

    void OnDestroy()
    {
        go_eff = null;
        uiCamera = null;
    }
}
