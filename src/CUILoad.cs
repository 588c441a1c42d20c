/*
 * Loading screen: on the first Update it starts additive loading of UIGlobal.LoadMap. OnGUI moves
 * the slider toward the load progress. Update waits until the load is done, the slider is full and
 * LocalData reports Load, then sets LoadRun, turns off its camera and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CUILoad : MonoBehaviour
{
    public Camera C_camera;
    public string Loadmap;
    bool m_BLoadOK;
    bool m_Loading = false;
    public UISlider m_loadslider;
    float m_waittime;
    public UITexture BG_tex;

    public UILabel lb_tips;

    void Awake()
    {

        Resources.UnloadUnusedAssets();
        if (UIGlobal.tex != null)
        {
            BG_tex.mainTexture = UIGlobal.tex;
        }
       
        // Both flags are cleared here, so completion depends on LocalData.Load being set again
        // after this screen appears.
        LocalData.instance.Load = false;
        LocalData.instance.LoadRun = false;

    }

    void Start()
    {

        m_Loadprogress = 0;
        m_loadslider.value = 0;


        // Picks a random tip; tip keys are expected to be numbered from 1001 upward, and a missing
        // key only logs a warning.
        int tipsId = UnityEngine.Random.Range(0, ConfigsData.cfg_loadingTips.Keys.Count);
        try
        {
            lb_tips.text = ConfigsData.cfg_loadingTips[(uint)(tipsId + 1001)].china;
        }
        catch
        {
            Debuger.LogWarning("tipsId:" + tipsId + "Error");
        }
    }

    void Update()
    {
        if (!m_BLoadOK)
        {
            if (!m_Loading)
            {
                m_Loading = true;
                // StartCoroutine runs SetLoad up to its first yield at once, so async is already
                // assigned when the check below reads it.
                StartCoroutine(SetLoad(UIGlobal.LoadMap));
                
            }



            // The slider has to reach exactly 1 as well, so the screen stays until the bar visibly
            // fills.
            if (async.isDone && m_loadslider.value == 1)
            {

                m_waittime += Time.deltaTime;

                // Completion waits for at least half a second after both conditions hold, counted
                // across frames.
                if (m_waittime > 0.5f)
                {

                    if (LocalData.instance.Load == true)
                    {
                        LocalData.instance.LoadRun = true;
                        m_BLoadOK = true;
                        C_camera.gameObject.SetActive(false);
                        UIGlobal.tex = null;
                        // The short delay lets this frame finish before the object is removed.
                        Destroy(this.gameObject, 0.05f);
                    }
                }
              
            }
        }
        
    }


    public IEnumerator SetLoad(string p_map)
    {

      async=  Application.LoadLevelAdditiveAsync(p_map);
            // Polls every 0.02 s until progress reaches 0.99.
            while (async.progress <0.99f)
            {
                yield return new WaitForSeconds(0.02f);
            }
        
    }

    float m_Loadprogress;
    AsyncOperation async;
    public void OnGUI()
    {
        if (!m_BLoadOK)
        {
        if (async != null)
        {
            // The slider rises by 0.02 per OnGUI call toward async.progress, or snaps to it if it
            // is already higher.
            m_Loadprogress = m_loadslider.value;
            if (m_Loadprogress < async.progress)
            {
                m_Loadprogress += 0.02f;
            }
            else
            {
                m_Loadprogress = async.progress;
            }
            m_loadslider.value = m_Loadprogress;
            
        }
      
        }

    
    }


    void OnDestroy()
    {
      

    }

}
