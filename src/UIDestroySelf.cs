/*
 * Destroys its GameObject delayTime seconds after Start; zero means the end of that frame.
 */
using UnityEngine;

public class UIDestroySelf : MonoBehaviour {
    public float delayTime = 0f;

    void Start()
    {
        Destroy(gameObject, delayTime);
    }
}
