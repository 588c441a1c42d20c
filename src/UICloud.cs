/*
 * Moves the cloud at half the local offset of go_main plus a fixed height, and scrolls its texture
 * horizontally, wrapping at 1.
 */
using UnityEngine;

public class UICloud : MonoBehaviour {

	void Update () {
		transform.localPosition = go_main.transform.localPosition * 0.5f + new Vector3(0, 153.7f, 0);
		mX += Time.deltaTime * 0.0025f;
		if (mX >= 1f)
			mX = 0f;
		tx_cloud.uvRect = new Rect(mX, 0f, 1, 1);
	}

    public GameObject go_main;

    public UITexture tx_cloud;

	private float mX;

    void OnDestroy()
    {
        go_main = null;
        tx_cloud = null;
    }
}
