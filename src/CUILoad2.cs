/*
 * Loading screen that waits for UIAtlasManager to finish, then loads UIGlobal.LoadMap additively.
 * OnGUI moves two sprites toward each other and fills two sliders as progress grows. Above 90% the
 * sprites are swapped for a joined middle sprite. Completion works like CUILoad: load done, slider
 * full, half a second passed and LocalData.Load set, then the camera is turned off and the object
 * is destroyed.
 */
using UnityEngine;
using System.Collections;

public class CUILoad2 : MonoBehaviour
{
    public Camera C_camera;
    public string Loadmap;
    bool m_BLoadOK;
    bool m_Loading = false;
    public UISlider m_loadsliderL;
    public UISlider m_loadsliderR;
    float m_waittime;
    public UITexture BG_tex;

    public UISprite spriteL;
    public UISprite spriteM;
    public UISprite spriteR;
    public UISprite spritelianjie;
    public UILabel progress;
    /// <summary>
    /// Meeting point of the two side sprites; each starts Distance away from it on its own side.
    /// </summary>
    public Vector3 spritepos = new Vector3(0,-210,0);
    public float Distance = 300;

    private Vector3 spriteposL;
    private Vector3 spriteposR;
    /// <summary>
    /// Starting x positions, which OnGUI offsets by progress.
    /// </summary>
    private float disL;
    private float disR;


    public UILabel lb_tips;

    void Awake()
    {

        Resources.UnloadUnusedAssets();
        if (UIGlobal.tex != null)
        {
            BG_tex.mainTexture = UIGlobal.tex;
        }
        // For example, with spritepos.x = 0 and Distance = 300, the left sprite starts at -300 and
        // the right at 300.
        spriteposL = spritepos;
        spriteposR = spritepos;
        disL = spriteposL.x;
        disR = spriteposR.x;
        spriteposL.x = disL - Distance;
        spriteposR.x = disR + Distance;
        disL = spriteposL.x;
        disR = spriteposR.x;
        spriteL.transform.localPosition = spriteposL;
        spriteR.transform.localPosition = spriteposR;
        spriteM.transform.localPosition = spritepos;
        spriteM.enabled = false;
        spritelianjie.enabled = false;

        LocalData.instance.Load = false;
        LocalData.instance.LoadRun = false;
        // High priority while atlases load, lowered once the scene load begins.
        Application.backgroundLoadingPriority = ThreadPriority.High;
    }

    void Start()
    {

        m_Loadprogress = 0;
        m_loadsliderL.value = 0;
        m_loadsliderR.value = 0;


        int tipsId = UnityEngine.Random.Range(0, ConfigsData.cfg_loadingTips.Keys.Count);
        try
        {
            lb_tips.text = ConfigsData.cfg_loadingTips[(uint)(tipsId + 1001)].china;
        }
        catch
        {
            Debuger.LogWarning("tipsId:" + tipsId + "Error");
        }

        Resources.UnloadUnusedAssets();

    }

    void Update()
    {
        if (!m_BLoadOK)
        {
            // The scene load does not start until UIAtlasManager reports it has finished.
            if(UIAtlasManager.instance != null)
            {
                if(UIAtlasManager.instance.finish)
                {
                    if (!m_Loading)
                    {
                        Application.backgroundLoadingPriority = ThreadPriority.Low;
                        StartCoroutine(SetLoad(UIGlobal.LoadMap));
                        m_Loading = true;

                    }



                    // Runs in the same frame as StartCoroutine, which has already assigned async.
                    if (async.isDone && m_loadsliderL.value == 1)
                    {

                        m_waittime += Time.deltaTime;

                        if (m_waittime > 0.5f)
                        {

                            if (LocalData.instance.Load == true)
                            {
                                LocalData.instance.LoadRun = true;
                                m_BLoadOK = true;
                                C_camera.gameObject.SetActive(false);
                                UIGlobal.tex = null;
                                Destroy(this.gameObject, 0.05f);
                            }
                        }
                    }
                }
            }

            
        }
    }


    public IEnumerator SetLoad(string p_map)
    {

        async = Application.LoadLevelAdditiveAsync(p_map);



        // Yielding the operation resumes the coroutine once loading is complete.
        yield return async;

    }

    float m_Loadprogress;
    AsyncOperation async;
    void OnGUI()
    {
        
        
            // Unlike CUILoad, this keeps updating even after loading has completed.
            if (async != null)
            {
                m_Loadprogress = m_loadsliderL.value;
                if (m_Loadprogress < async.progress)
                {
                    m_Loadprogress += 0.02f;
                }
                else
                {
                    m_Loadprogress = async.progress;
                }



                // For example, at progress 0.5 with Distance 300, each sprite moves 150 toward the
                // centre: left -150, right 150. At 1.0 both reach the centre.
                float value = m_Loadprogress * Distance;
                spriteposL.x = disL + value;
                spriteposR.x = disR - value;
                spriteL.transform.localPosition = spriteposL;
                spriteR.transform.localPosition = spriteposR;
                // Just before the sprites meet, they are replaced by the middle sprite and its
                // CAnim animation; the enabled check makes this happen only once.
                if(m_Loadprogress> 0.9f && spriteM != null && !spriteM.enabled)
                {
                    spriteM.enabled = true;
                    spriteM.gameObject.GetComponent<CAnim>().enabled = true;
                    spriteL.enabled = false;
                    spriteR.enabled = false;
                    spritelianjie.enabled = true;
                }
                // Truncates to a whole percentage, so 0.999 shows as 99%.
                int iProgress = (int)(m_Loadprogress * 100);
                progress.text = iProgress + "%";

                m_loadsliderL.value = m_Loadprogress;
                m_loadsliderR.value = m_Loadprogress;

                

            }


    }


    void OnDestroy()
    {
        Resources.UnloadUnusedAssets();
    }

}
