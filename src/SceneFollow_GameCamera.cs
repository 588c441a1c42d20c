using UnityEngine;

/// <summary>
/// Marks the battle scene's game camera; HolyManager switches it back on after a final blow.
/// </summary>
public class SceneFollow_GameCamera : MonoBehaviour
{
    public static new Camera camera;

    void Awake()
    {
        camera = GetComponent<Camera>();
    }
}
