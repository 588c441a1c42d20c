/*
 * Shows or hides the wave panel by setting its alpha to 1 or 0, and does nothing if no panel is
 * assigned.
 */
using UnityEngine;

public class CUIboshu : MonoBehaviour
{

    public UIPanel ShowUI_boshu;           //显示第X波
    void Start()
    {

    }
    public void HitShowPanel(bool show)     //显示第X波
    {
        if (ShowUI_boshu)
        {
            if (show)
            {
                ShowUI_boshu.alpha = 1.0f;
            }
            else
            {
                ShowUI_boshu.alpha = 0;
            }
        }

    }
    void Update()
    {

    }
}
