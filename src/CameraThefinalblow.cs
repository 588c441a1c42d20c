/*
 * For aspects above 1.6, keeps the half-width at 320 units by scaling down the orthographic size.
 */
using UnityEngine;

public class CameraThefinalblow : MonoBehaviour
{
	public GameObject Object_L;
	public GameObject Object_R;

	// Use this for initialization
	void Start ()
	{
		float aspect = camera.aspect;

		if (aspect > 1.6f)
		{
			camera.orthographicSize =200 * (1.6f / aspect);
		}
	}
}
