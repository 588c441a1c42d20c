/*
 * Animates a tutorial hand and ring through three states. Each frame, Update adds
 * GameTime.deltaTime to utime in the poin and tuodong states and calls OntoFuwen or Ontuodong;
 * wanchang does nothing. When HolyManager has a guide cell, the target screenPos2 is projected
 * from the game camera into UI space and the state switches to tuodong, where the hand slides
 * repeatedly from screenPos1 to screenPos2. GameTime.cell_pos reaching 0 hides both sprites.
 */
using UnityEngine;

public class CGameGuidelines : MonoBehaviour {

    public enum GuideType
    {
        poin,
        tuodong,
        wanchang,
    }
    public GuideType  guidetpye;
    public UISprite uishouzhi;
    public UISprite uiquan;
    public Camera uiCamera;
    public Camera GameCamera;
    public Vector3 m_posCell;
    public Vector3 m_posFuwen;
    private Vector3 screenPos2;

	void Start () {
        screenPos1 = uishouzhi.transform.position;
    }
    /// <summary>
    /// Start point of the hand's slide. Start sets it to the hand's position, and InitGuide and
    /// OntoFuwen reset it.
    /// </summary>
    private Vector3 screenPos1;
    /// <summary>
    /// Progress along the slide, reset to 0 once it passes 1.
    /// </summary>
    private float utime;
    public void OntoFuwen()
    {
        if (GameTime.cell_pos != 0)
        {
            uishouzhi.transform.position = m_posFuwen;
            uiquan.transform.position = m_posFuwen;
            if (WarFuwenMove._inst != null)
            {
                screenPos1 = WarFuwenMove._inst.transform.position;
                if (HolyManager._instance.m_GuidCell != null)
                {
                    // The ring is hidden during the drag, so only the hand moves.
                    uiquan.transform.localScale = Vector3.zero;
                    screenPos2 = HolyManager._instance.m_GuidCell.transform.position;
                    screenPos2.y = screenPos2.y + 80;
                    // Converts the game-world point to screen pixels, then to uiCamera world
                    // space, so the hand lines up with the cell on screen.
                    screenPos2 = GameCamera.WorldToScreenPoint(screenPos2);
                    screenPos2 = uiCamera.ScreenToWorldPoint(screenPos2);
                    // The z value is copied from the start point so the slide stays in the UI
                    // plane.
                    screenPos2.z = screenPos1.z;
                    guidetpye = GuideType.tuodong;
                }
            }
            else
            {
                // Mathf.PingPong(Time.time, 1) goes from 0 to 1 and back, so the ring's x and y
                // scale pulse between 1 and 1.5 over two seconds.
                uiquan.transform.localScale = Vector3.Lerp(Vector3.one,new Vector3(1.5f,1.5f,1), Mathf.PingPong(Time.time, 1f));
                uishouzhi.transform.position =Vector3.Lerp(screenPos1,screenPos2,utime);
                if (utime > 1f)
                {
                    utime = 0f;
                }
            }
        }
        else
        {
            uishouzhi.transform.localScale = Vector3.zero;
            uiquan.transform.localScale = Vector3.zero;
        }

    }
    public void Ontuodong()
    {
        uishouzhi.transform.position = Vector3.Lerp(screenPos1,screenPos2,utime);
        // Lerp clamps its input, so a utime of 1.02 shows the end point for one frame before the
        // slide restarts.
        if (utime > 1f)
        {
            utime = 0f;
        }
        if (GameTime.cell_pos == 0)
        {
            uishouzhi.transform.localScale = Vector3.zero;
            uiquan.transform.localScale = Vector3.zero;
            // In wanchang, Update no longer moves either sprite.
            guidetpye = GuideType.wanchang;
        }
        else if (WarFuwenMove._inst == null)
        {
            // Goes back to poin when WarFuwenMove._inst is null while cell_pos is nonzero.
            guidetpye = GuideType.poin;
        }
    }
	// Update is called once per frame
	void Update () {
	    switch(guidetpye)
        {
            case GuideType.poin:
                utime += GameTime.deltaTime;
                OntoFuwen();
                break;
            case GuideType.tuodong:
                utime += GameTime.deltaTime;
                Ontuodong();
                break;
            case GuideType.wanchang:
                break;

        }
	}
    public void InitGuide(int team)
    {
        guidetpye = GuideType.poin;
        uishouzhi.transform.localScale = Vector3.one;
        uiquan.transform.localScale = Vector3.one;
        screenPos1 = m_posFuwen;
        HolyManager._instance.warscene.OnShowfuwenkuang(team);
        if (HolyManager._instance.m_GuidCell != null)
        {
            uiquan.transform.localScale = Vector3.zero;
            screenPos2 = HolyManager._instance.m_GuidCell.transform.position;
            screenPos2.y = screenPos2.y + 80;
            screenPos2 = GameCamera.WorldToScreenPoint(screenPos2);
            screenPos2 = uiCamera.ScreenToWorldPoint(screenPos2);
            screenPos2.z = screenPos1.z;
            guidetpye = GuideType.tuodong;
        }
    }


}
