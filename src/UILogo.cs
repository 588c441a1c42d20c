/*
 * Waits time seconds, 2 by default, then loads the scene named Login.
 */
using UnityEngine;

public class UILogo : MonoBehaviour
{
    public UITexture te_logo;

    public float time = 2f;
    private void Start()
    {
        Invoke("LoadLogin",time);
    }
    
     void LoadLogin()
    {
        Application.LoadLevel("Login");
    }
}
