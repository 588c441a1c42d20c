/*
 * Registers the assigned GameCamera, or else this object's own camera, as LocalData's UI camera,
 * and clears it on destroy.
 */
using UnityEngine;


public class CameraUIMain : MonoBehaviour
{
    public Camera GameCamera;
    void Start()
    {
        if (GameCamera == null)
        {
            if (gameObject.camera != null)
                LocalData.instance.uiCamera = gameObject.camera;
        }
        else
        {
            LocalData.instance.uiCamera = GameCamera;
        }
    }

    void OnDestroy()
    {
        LocalData.instance.uiCamera = null;
    }
}
