/*
 * Plays a skill cut-in: Seidata fills in the skill name and hero portrait, spawns the Eff_baoji
 * effect and starts the timer, and Update then moves TOnject and LOnject along curve-driven paths.
 * Callers poll GetPlayOK, which ends the effect and hides the widget once the timer passes 2. The
 * static _inc holds the most recently awakened instance until it is destroyed.
 */
using UnityEngine;

public class CUIJinengeff : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no instance exists.
    /// </summary>
    public static CUIJinengeff _inc;

    public UIWidget uiwindget;
    public UILabel m_jinengname;
    public UITexture m_Texture;
    public UISprite m_beijing;
    /// <summary>
    /// Start and end positions and start delay for each animated part, set in the inspector.
    /// </summary>
    public canshu CS_m_jinengname;
    public canshu CS_m_Texture;
    public canshu CS_m_beijing;
    private bool m_isPlaying;

    private float jinengnametime = 0;
    private float Texturetime = 0;
    private float beijingtime = 0;
    private float CUI_time = 0;
     public CAnim canim;
     public GameObject Eff_baoji;
     private float m_waitime;

     public GameObject TOnject;
     public GameObject LOnject;
     public canshu CS_m_TOnject;
     public canshu CS_m_LOnject;
     /// <summary>
     /// Maps the elapsed timer to a 0–1 interpolation factor for TOnject and LOnject.
     /// </summary>
     public AnimationCurve curve = new AnimationCurve();
     public float m_rate = 2;
     public float Waintime = 10;
    void Awake()
    {

        _inc = this;
    }

    void Start()
    {
        
    }
  
  
	
    void Update()
    {

        // Only the curve-driven animation runs each frame.
        Onplayeff2();
    }

    void Onplayeff()
    {


        if (m_isPlaying)
        {
            // The timer advances at m_rate times game speed, so with m_rate 2 it reaches 2 after 1
            // s.
            m_waitime +=GameTime.deltaTime * m_rate;

            CUI_time = m_waitime;



            // Each part starts moving only once the timer passes that part's Flo_time delay.
            if (CUI_time - CS_m_beijing.Flo_time > 0)
            {
                // Adds 10% of the current value each frame, so the motion speeds up. Lerp clamps
                // at 1, so the part stops at its end position.
                beijingtime += GameTime.deltaTime * m_rate + beijingtime * 0.1f;
            }


            if (CUI_time - CS_m_Texture.Flo_time > 0)
            {
                Texturetime += GameTime.deltaTime * m_rate + Texturetime * 0.1f;
            }

            if (CUI_time - CS_m_jinengname.Flo_time > 0)
            {
                jinengnametime += GameTime.deltaTime * m_rate + jinengnametime * 0.1f;
            }



           
            m_beijing.transform.localPosition = Vector3.Lerp(CS_m_beijing.Vec3_start, CS_m_beijing.Vec3_end, beijingtime);
            m_Texture.transform.localPosition = Vector3.Lerp(CS_m_Texture.Vec3_start, CS_m_Texture.Vec3_end, Texturetime);
            m_jinengname.transform.localPosition = Vector3.Lerp(CS_m_jinengname.Vec3_start, CS_m_jinengname.Vec3_end, jinengnametime);

            // The skill name fades from transparent white to opaque white as it moves.
            m_jinengname.color = Color32.Lerp(new Color32(255, 255, 255, 0), new Color32(255,255,255,255),jinengnametime);

                       
            }
   

    }

    void Onplayeff2()
    {
       


        if (m_isPlaying)
        {


            m_waitime += GameTime.deltaTime*m_rate;

            // Position along the path is whatever the curve returns for the elapsed timer.
            CUI_time = curve.Evaluate(m_waitime);

            TOnject.transform.localPosition = Vector3.Lerp(CS_m_TOnject.Vec3_start, CS_m_TOnject.Vec3_end, CUI_time);
            LOnject.transform.localPosition = Vector3.Lerp(CS_m_LOnject.Vec3_start, CS_m_LOnject.Vec3_end, CUI_time);
          
            


            }
   
    }

    public void Seidata( HolyHero phero,Vector3 v_pos)
    {
        m_jinengname.text = phero.useSkill.name;
        // Uses the cached portrait if there is one, otherwise starts loading it into m_Texture.
        if (LocalData.instance.Tex_HeroHead.ContainsKey(phero.hero_name))
        {
            m_Texture.mainTexture = LocalData.instance.Tex_HeroHead[phero.hero_name];
        }

        else
        {

            StartCoroutine(LocalData.instance.LoadTexture(m_Texture, phero.hero_name));

        }
       

        // The spawned effect is not tracked here; it is placed at v_pos with no rotation.
        Instantiate(Eff_baoji, v_pos, Quaternion.identity);



        // Resetting every timer lets the effect play again from the start on each call.
        jinengnametime = 0;
        Texturetime = 0;
        beijingtime = 0;
        CUI_time = 0;
        m_waitime = 0;
        uiwindget.alpha =1;
        m_isPlaying = true;
        if (canim != null)
        {
            canim.enabled = true;
        }
    }

    public bool GetPlayOK()
    {
        // Returns true, and stops the effect, once the timer exceeds 2; until then, every call
        // returns false.
        if (m_waitime >2)
        {
            m_isPlaying = false;
            uiwindget.alpha = 0;
            if (canim != null)
            {
                canim.enabled = false;
            }
            return true;
        }
        return false;
    }

    void OnDestroy()
    {
        _inc = null;
    }




    /// <summary>
    /// Serializable so that each part's start, end and delay can be edited in the inspector.
    /// </summary>
    [System.Serializable]
    public class canshu
    {
        public Vector3 Vec3_start;
        public Vector3 Vec3_end;
        public float Flo_time;
       
    }

}
