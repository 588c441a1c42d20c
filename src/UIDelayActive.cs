/*
 * Hides its object on Awake and schedules Start after startDelay to reactivate it.
 */
using UnityEngine;

public class UIDelayActive : MonoBehaviour {
    public float startDelay = 1.0f;

    void Awake()
    {
        gameObject.SetActive(false);
        Invoke("Start", startDelay);
    }

    void Start()
    {
        gameObject.SetActive(true);
    }
}
