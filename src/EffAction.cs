/*
 * Keeps the device screen from sleeping and caps the frame rate at 30 when the object starts, and
 * holds editable curves and three text values.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffAction : MonoBehaviour
{
    [System.Serializable]
    public class curv
    {
        public AnimationCurve curve;
        public curv()
        {
            // A new curve is flat, at value 0 from time 0 to time 1.
            curve = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 0.0f));
        }
    }

    public List<curv> curve;
    public string[] datas = new string[3] { "0", "0", "0"};

    void Awake()
    {
	}
	
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Application.targetFrameRate = 30;
    }

    void OnDestroy()
    {
    }
}
