/*
 * Fits the scene camera's orthographic size to the screen aspect on start, and shakes the camera
 * vertically along a curve on request. SetShake starts or restarts a shake at a given speed, and
 * Update advances it each frame until the curve time passes 1.
 */
using UnityEngine;

public class CameraSceneFollow : MonoBehaviour 
{
	// Use this for initialization
	void Start ()  
    {
		//摄像机自適應
		float aspect = camera.aspect;
		
		if (aspect > 1.6f)
		{
            // Wider than 1.6, the half-width stays at 512 units; at 16:9 (1.778) the size is 288.
            camera.orthographicSize =320 * (1.6f / aspect);
		}
		else if (aspect > 1.49f)
		{
			camera.orthographicSize = 300;
		}
		else if (aspect > 1.32f)
		{
			// For 4:3 (1.333), the aspect becomes 1.533 and the size about 334.
			aspect *= 1.15f;
            camera.orthographicSize =320 * (1.6f / aspect);
		}
		else
		{
			aspect *= 1.2f;
            camera.orthographicSize =320 * (1.6f / aspect);
		}

	}
	
	// Update is called once per frame
	void Update () 
    {
        Getshake();

	}

    public bool Is_shake = false;
    float shaketime = 0f;
    Vector3 pos = new Vector3(0f, 1000f, -250f);
    float zhoangdu = 1f;
    public AnimationCurve curve=new AnimationCurve();
    public void Getshake()
    {
        if (Is_shake == true)
        {
            // At p_n = 1 a shake lasts 0.5 s. The y value is set absolutely around 1000, not
            // relative to the saved position.
            shaketime += GameTime.deltaTime *2f*zhoangdu;
            pos = gameObject.transform.localPosition;
            pos.y = curve.Evaluate(shaketime) * 10 + 1000;
            gameObject.transform.localPosition = pos;
            if (shaketime > 1)
            {
                Is_shake = false;
                shaketime = 0;
                gameObject.transform.localPosition = pos;
            }
        }
    }
    public void SetShake(float p_n=1)
    {
        if (!Is_shake)
        {
            pos = gameObject.transform.localPosition;
        }
        Is_shake = true;
        zhoangdu = p_n;
    }
}
