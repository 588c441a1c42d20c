using UnityEngine;

/// <summary>
/// Helpers of the battle scene's buttons.
/// </summary>
public class L_GMangerbase
{
    /// <summary>
    /// The skip button gets NGUI's clicks only through a collider.
    /// </summary>
    public static void InitJump(GameObject go)
    {
        if (go.GetComponent<Collider>() == null)
        {
            go.AddComponent<BoxCollider>();
        }
    }
}
