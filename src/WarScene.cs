/*
 * Loads a battle scene's two background layers (front and back), places scene effects on them,
 * lays out two 3×3 grids of cell objects, and scrolls the layers. InitScene picks texture names,
 * clamps the start position, creates the backgrounds and starts coroutines. Textures load through
 * WWW, with a second path tried if the first fails. onScene must run before scrolling, because it
 * sets the front and back step distances. OnMoveScene and OnScenehoutui share m_time and lerp from
 * the stored base positions m_pos_qian and m_pos_hou.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Update also runs in the editor, so ticking Is_huanju in the inspector re-lays the cells without
/// entering play mode.
/// </summary>
[ExecuteInEditMode]

public class WarScene:MonoBehaviour {

    public SceneSprite m_SSceneSpriteqian;
    public SceneSprite m_SSceneSpritehou;

    public GameObject m_CellMove;

    /// <summary>
    /// Kept in the range 1..3 by InitScene, then passed to both sprites once any effects have been
    /// placed.
    /// </summary>
    private int start_pos;
    /// <summary>
    /// The base positions that every lerp starts from. They are replaced when OnMoveScene finishes,
    /// shifted by OnScenejian, and re-read by onLocal.
    /// </summary>
    public Vector3 m_pos_qian;
    public Vector3 m_pos_hou;
    private Vector3 m_Cellmove;

    public List<GameObject> CellLeft = new List<GameObject>();
    public List<GameObject> CellRight = new List<GameObject>();

    /// <summary>
    /// Front and back step distances. They stay 0 until onScene runs, so earlier scroll calls leave
    /// the layers where they are.
    /// </summary>
    private float m_move;
    private float m_hou;

    public GameObject Scene;
    public float hight=100;
    public float wide = 100;

    public float init_hight = 100;
    public float Init_wide = 100;
    /// <summary>
    /// Extra x offset added per row, which slants each grid column.
    /// </summary>
    public float xiedu = 30;
    public bool Is_huanju=false;

    private float m_time=0;

    void Start()
    {
    }

    /// <summary>
    /// Example: Scene "a" with n=2 loads "a_01" on the front and "a_02" on the back. With n=1 only
    /// the front texture is requested.
    /// </summary>
    public void InitScene(string Scene,uint n=1,List<ConfigsData.minEffmap> list=null,int pos=1)
    {
        string map_Q="";
        string map_H = "";
        map_Q = Scene + "_01";

        map_H = Scene + "_01";
        if (n > 1u)
        {
            map_Q = Scene + "_01";
            map_H = Scene + "_02";
        }

        start_pos = pos;
        if (start_pos > 3)
        {
            start_pos = 3;
        }
        if (start_pos < 1)
        {
            start_pos = 1;
        }
        m_SSceneSpriteqian.CreatBackground((int)n);
        // The back layer is always created with a count of 1, whatever n is.
        m_SSceneSpritehou.CreatBackground(1);
        StartCoroutine(Mapbg_Q(map_Q, m_SSceneSpriteqian.GetObject_Scene()));
        if (n > 1u)
        {
            StartCoroutine(Mapbg_Q(map_H, m_SSceneSpritehou.GetObject_Scene()));
        }
        
        // Captured right after the backgrounds are created, so later scrolling is measured from
        // these positions.
        m_pos_qian = m_SSceneSpriteqian.gameObject.transform.localPosition;
        m_pos_hou = m_SSceneSpritehou.gameObject.transform.localPosition;
        // With an effects list, setting the start position waits until the coroutine has placed
        // every effect.
        if (list != null)
        {
            StartCoroutine(EFFminEffmap(list));
        }
        else
        {
            m_SSceneSpriteqian.SetStartpos(start_pos);
            m_SSceneSpritehou.SetStartpos(start_pos);
        }
    }

    /// <summary>
    /// 加载背景
    /// </summary>
    /// <param name="Scene">场景名字</param>
    /// <param name="Obj">场景的father</param>
    /// <returns></returns>
    IEnumerator Mapbg_Q(string Scene, GameObject Obj)
    {
        // The first attempt uses the WGetReadPath location. On error, the second branch retries
        // with GetPath.
        string path  =L_wwwLoad.WGetReadPath(Scene,Mes.LoadType.SCENEMAP);
        WWW bundle = new WWW(path);
        yield return bundle;
        if (string.IsNullOrEmpty(bundle.error))
        {
            Obj.renderer.material.mainTexture = bundle.assetBundle.Load(Scene) as Texture; ;
            // Unload(false) releases the bundle but keeps the texture that was just assigned.
            bundle.assetBundle.Unload(false);
            bundle = null;
            Resources.UnloadUnusedAssets();
            SoundBase.GameGCCollect();
        }
        else //热更新失败，则重新加载Resources
        {
            bundle = null;
            path = L_wwwLoad.GetPath(Scene, Mes.LoadType.SCENEMAP);
            bundle = new WWW(path);

            yield return bundle;
            if (string.IsNullOrEmpty(bundle.error))
            {
                Obj.renderer.material.mainTexture = bundle.assetBundle.Load(Scene) as Texture; ;
                bundle.assetBundle.Unload(false);
                bundle = null;
                Resources.UnloadUnusedAssets();
                SoundBase.GameGCCollect();
            }
            else {
                // If both loads fail, the material keeps its current texture and nothing is
                // retried.
                bundle = null;
            }
        }
    }

    /// <summary>
    /// Effects with maptype 1 go under the front scene object and all others under the back one,
    /// placed at the entry's X, Y, Z. A 0.01-second wait comes before every attempt.
    /// </summary>
    IEnumerator EFFminEffmap(List<ConfigsData.minEffmap> list)
    {

        yield return new WaitForSeconds(0.01f);
        for (int i = 0; i < list.Count; i++)
        {
            yield return new WaitForSeconds(0.01f);

            Object ttt;
            ttt = (Resources.Load("Effects/EFF_Scene/" + list[i].effname)) as Object;
            // An effect name that does not resolve to a prefab is logged and skipped.
            if (ttt) { }
            else {
                Debuger.Log(list[i].effname);
            }
            if (ttt != null)
            {
               
                if (m_SSceneSpriteqian.GetObject_Scene() != null && m_SSceneSpritehou.GetObject_Scene() != null)
                {
                    GameObject EffObj = Object.Instantiate(ttt) as GameObject;
                    if (list[i].maptype == 1)
                    {
                        EffObj.transform.parent = m_SSceneSpriteqian.GetObject_Scene().transform;
                    }
                    else
                    {
                        EffObj.transform.parent = m_SSceneSpritehou.GetObject_Scene().transform;
                    }
                    Vector3 pos;
                    pos.x=list[i].X;
                   pos .y=list[i].Y;
                   pos .z=list[i].Z;
                    EffObj.transform.localPosition =pos;
                    EffObj.transform.localRotation = Quaternion.identity;
                }
                else
                {
                    // Repeats the same entry on the next pass until both scene objects exist. The
                    // loop keeps waiting as long as either one is null.
                    i--;
                }
            }
        }
        m_SSceneSpriteqian.SetStartpos(start_pos);
        m_SSceneSpritehou.SetStartpos(start_pos);
    }
    /// <summary>
    /// 根据编辑器的数值设置格子位置
    /// </summary>
    void SetCellPos()
    {
        // Needs at least nine cells in each list. index = i*3+j. Example with wide=100,
        // Init_wide=100, xiedu=30: the left cell at i=1, j=2 gets x = -100+100-60 = -60 and y =
        // -200+100 = -100.
        int index = 0;
        Vector3 pos = Vector3.zero;
        for (int i = 0; i < 3; i++)
        {
            float tt = 0;
            for (int j = 0; j < 3; j++)
            {
                // 设置间隔为100
                pos = CellLeft[index].transform.localPosition;
                pos.x = i * -this.wide + Init_wide - tt;
                pos.y = j * -this.hight + init_hight;
                CellLeft[index].transform.localPosition = pos;
                tt += xiedu;
                index++;
            }
        }

        index = 0;
        for (int i = 0; i < 3; i++)
        {
            float tt = 0;
            for (int j = 0; j < 3; j++)
            {
                pos = CellRight[index].transform.localPosition;
                // Mirrors the left grid: columns step right and the slant is added rather than
                // subtracted.
                pos.x = i * this.wide - Init_wide + tt;
                pos.y = j * -this.hight + init_hight;
                CellRight[index].transform.localPosition = pos;
                index++;
                tt += xiedu;
            }
        }
    }

    void Update()
    {
        // Runs the layout once, then clears the flag.
        if (Is_huanju == true)
        {
            SetCellPos();
            Is_huanju = false;
        }
    }

    void OnPlayAnim()
    {
    }

    public void onScene()
    {
        float bili=0;

        // The back layer moves in proportion to the two tile widths. Example: back Tilex 1024 and
        // front Tilex 768 give 1024/512 = 2, so m_hou = 1024.
        bili = (m_SSceneSpritehou.Tilex * 2 - 1024) / (m_SSceneSpriteqian.Tilex * 2 - 1024);
        m_move = 512;
        

        m_Cellmove = m_CellMove.transform.localPosition;
        m_Cellmove.x = m_Cellmove.x + m_move;
        m_hou = m_move * bili;
       
        // Example: m_pos_qian.x = 0 puts the cell container at x = 512.
        m_Cellmove.x = -(m_pos_qian.x - m_move);

        m_CellMove.transform.localPosition = m_Cellmove;
    }
    /// <summary>
    /// 设置2号场景的移动
    /// </summary>
    /// <param name="time">时间，1秒</param>
    /// <param name="p_pos">2场景的位置</param>
    public void onMovehuojing1(float time,Vector3 p_pos)
    {
        // Slides the back layer 256 units right of p_pos as time goes from 0 to 1. onMovehuojing2
        // slides it 256 units left.
        m_SSceneSpritehou.gameObject.transform.localPosition = Vector3.Lerp(p_pos, new Vector3(p_pos.x + 256, p_pos.y, p_pos.z), time);
    }
    public void onMovehuojing2(float time, Vector3 p_pos)
    {
        m_SSceneSpritehou.gameObject.transform.localPosition = Vector3.Lerp(p_pos, new Vector3(p_pos.x - 256, p_pos.y, p_pos.z), time);
    }

    public bool OnMoveScene(float time)
    {
        // Progress grows by 0.3 of the given time. With 0.02 per call, it takes about 167 calls to
        // reach 1. Lerp clamps t, so any overshoot lands exactly on the target.
        m_time += time*0.3f;
        m_SSceneSpriteqian.gameObject.transform.localPosition =Vector3.Lerp(m_pos_qian, new Vector3(m_pos_qian.x - m_move, m_pos_qian.y, m_pos_qian.z), m_time);
        m_SSceneSpritehou.gameObject.transform.localPosition =Vector3.Lerp(m_pos_hou, new Vector3(m_pos_hou.x - m_hou, m_pos_hou.y, m_pos_hou.z), m_time);
        if (m_time >= 1.0f)
        {
            // Saves the finished position as the new base and resets progress, so the next call
            // starts the next step.
            m_pos_qian = m_SSceneSpriteqian.gameObject.transform.localPosition;
            m_pos_hou = m_SSceneSpritehou.gameObject.transform.localPosition;
            m_time = 0;
            return true;
            
        }
        return false;
    }

    public void OnScenejian()
    {
        // Moves both bases right by one step. The front step is fixed at 512, the value onScene
        // gives m_move.
        m_pos_qian.x = m_pos_qian.x + 512;
        m_pos_hou.x = m_pos_hou.x + m_hou;
    }
    public void OnScenehoutui(float time)
    {
        // Takes time as an absolute fraction, not an increment. The move goes right from the bases
        // and does not update them.
        m_time = time;
        m_SSceneSpriteqian.gameObject.transform.localPosition =Vector3.Lerp(m_pos_qian, new Vector3(m_pos_qian.x + m_move, m_pos_qian.y, m_pos_qian.z), m_time);
        m_SSceneSpritehou.gameObject.transform.localPosition =Vector3.Lerp(m_pos_hou, new Vector3(m_pos_hou.x + m_hou, m_pos_hou.y, m_pos_hou.z), m_time);
    }

    public void onLocal()
    {
        m_time = 0;
        // Re-reads the bases from the current positions, for example after onMovehuojing has moved
        // the back layer directly.
        m_pos_qian = m_SSceneSpriteqian.gameObject.transform.localPosition;
        m_pos_hou = m_SSceneSpritehou.gameObject.transform.localPosition;
    }

    public void OnShowfuwenkuang(int n)
    {
        int tylenth = 0;
        // n == 1 selects the left grid and any other value selects the right. SendMessage requires
        // each cell to have a receiver.
        if (n == 1)
        {
            tylenth = CellLeft.Count;
            for (int i = tylenth - 1; i >= 0; i--)
            {
                CellLeft[i].SendMessage("OnSetInitFuwenColor");
            }
        }
        else
        {
            tylenth = CellRight.Count;
            for (int i = tylenth - 1; i >= 0; i--)
            {
                CellRight[i].SendMessage("OnSetInitFuwenColor");
            }
        }
        
    }
    /// <summary>
    /// Sends the end message to every cell in both grids.
    /// </summary>
    public void OnHitfuwenkuang()
    {
            int tylenth = 0;
            tylenth = CellLeft.Count;
            for (int i = tylenth - 1; i >= 0; i--)
            {
                CellLeft[i].SendMessage("OnSetInitFuwenEnd");
            }
            tylenth = CellRight.Count;
            for (int i = tylenth - 1; i >= 0; i--)
            {
                CellRight[i].SendMessage("OnSetInitFuwenEnd");
            }
    }

    public void Thefinalblow()
    {
        // Tints both layers dark grey at alpha 0.5. Therelapse sets them to mid grey at the same
        // alpha.
        m_SSceneSpriteqian.OnSetcolour(new Color(0.12f, 0.12f, 0.12f, 0.5f));
        m_SSceneSpritehou.OnSetcolour(new Color(0.12f, 0.12f, 0.12f, 0.5f));
    }

    public void Therelapse()
    {
        m_SSceneSpriteqian.OnSetcolour(new Color(0.5f, 0.5f, 0.5f, 0.5f));
        m_SSceneSpritehou.OnSetcolour(new Color(0.5f, 0.5f, 0.5f, 0.5f));
    }
}
