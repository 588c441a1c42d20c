/*
 * Turns the left and right rune bars into rune skill casts. Once the rune skill config has been
 * grouped by rune type and sorted by level, Update waits for HolyManager's UPdataFuwen flag while
 * no WarFuwenMove instance exists, then Fewen scans the left bar and then the right bar. Each scan
 * splits a bar into runs of adjacent runes sharing an id and collects each run in F_list. It then
 * spends the run greedily on the highest-level skills of the first rune's type that fit the run
 * length and current mana. Chain flags gathered in both scans are written to the UI chain
 * indicators at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using Mes;

public class FuwenManager : MonoBehaviour {
    
	public static FuwenManager  		_inst;
    /// <summary>
    /// Start replaces these three lists with the main UI's own list objects, so this manager and
    /// the UI work on the same lists.
    /// </summary>
    public List<WarFuwenBase> 			m_ObjectFuwen 		= new List<WarFuwenBase>();       //当前战斗符文
    public List<WarFuwenBase> 			m_ObjectFuwenLeft 	= new List<WarFuwenBase>();       //左符文
    public List<WarFuwenBase> 			m_ObjectFuwenRight 	= new List<WarFuwenBase>();       //右符文
    public GameObject 					FW02;

    //符文战斗配置数据
    public Dictionary<uint,List<FuData>> cfg_fudata=new Dictionary<uint,List<FuData>> ();

    //传递符文队列
    public List<WarFuwenBase> 			F_list 				= new List<WarFuwenBase>(); 
    
    /// <summary>
    /// Set to true once initFuwen has built cfg_fudata; it both stops further rebuilds and gates
    /// the Update trigger.
    /// </summary>
    private bool 						b_no_init;
    /// <summary>
    /// False while the left bar is scanned and true for the right bar; Ondiguei passes it to
    /// Getliansuo to choose which side's chain rule and flag apply.
    /// </summary>
    private bool 						liansuoLR;
    private bool 						b_liangsuo_L;
    private bool 						b_liangsuo_R;
	/// <summary>
	/// Rune count of the bar currently being scanned; Setfewenright uses it as the bound when
	/// extending a run.
	/// </summary>
	private int 						m_fuwengeshu;
	
    private GameObject 					p_Fw;
    
	private void Awake()
	{
		_inst=this;
	}
	
	private void Start () {
        m_ObjectFuwen   	= HolyManager._instance.mainui.m_ObjectFuwen;
        m_ObjectFuwenLeft  	= HolyManager._instance.mainui.m_ObjectFuwenLeft;
        m_ObjectFuwenRight 	= HolyManager._instance.mainui.m_ObjectFuwenRight;
	}

    //符文属性初始化
    public struct FuData
    {
        public uint zhonglei;    //符文种类
        public uint dengji;      //符文等级
        public uint ID;          //符文ID
        public int mofazhi;      //消耗魔法值
    }

    /// <summary>
    /// Runs its body only once. It groups every rune skill config entry under its type, then
    /// exchange-sorts each group ascending by level, so Onjiuma can walk a group from the back and
    /// try the highest level first.
    /// </summary>
    private void initFuwen()
    {
        if (!b_no_init)
        {
            foreach (ConfigsData.TxtRuneSkill td in ConfigsData.cfg_runeSkill.Values)
            {
                FuData shuju = new FuData();
                shuju.zhonglei = td.type;
                shuju.dengji = td.lv;
                shuju.ID = td.runeId;
                shuju.mofazhi = td.consumeValue;
				if(!cfg_fudata.ContainsKey(shuju.zhonglei))
				{
					cfg_fudata[shuju.zhonglei]=new List<FuData>();
				}
				cfg_fudata[shuju.zhonglei].Add(shuju);
            }
			foreach (List<FuData> td in cfg_fudata.Values)
            {
                FuData temp = new FuData();
                if (td.Count > 1)
                {
					int a=td.Count;
                    for (int i = 0; i < a-1; i++)
                    {
						for (int j = i+1; j <a ; j++)
						{
							if (td[i].dengji > td[j].dengji)
							{
								temp=td[i];
								td[i]=td[j];
								td[j]=temp;
							}
						}
                    }
                }
            }
            b_no_init = true;
        }
    }
    
	void Update () {
        initFuwen();
        // Fewen runs only after config is built, while no WarFuwenMove instance exists, and when
        // UPdataFuwen was raised; clearing the flag afterwards makes each request produce one
        // pass.
        if (b_no_init&&WarFuwenMove._inst==null&&HolyManager._instance.UPdataFuwen)
            {             
				Fewen();
                HolyManager._instance.UPdataFuwen=false;
            }
	}

    /// <summary>
    /// 符文逻辑总方法
    /// </summary>
    public void Fewen()
    {       
        b_liangsuo_L = false;                               //带连锁的符文是否有连续三个
        b_liangsuo_R = false; 
        liansuoLR = false;                                  //判断是不是第一次判断（左右各一次）

       // The left bar must be scanned before liansuoLR flips, since Getliansuo reads that field to
       // pick the side.
       Onliansuo(m_ObjectFuwenLeft);                             //左符文循环判断

       liansuoLR = true;

       Onliansuo(m_ObjectFuwenRight);                            //右符文循环判断

       // Runs after both scans so the UI flags reflect the chain results of this whole pass.
       Setlianuopandu();

    }
    

//------------------------------------------------逻辑相关

    /// <summary>
    /// 对符文列表进行判断是否有满足传递的符文
    /// </summary>
    /// <param name="fuwen">符文列表</param>
    private void Onliansuo(List<WarFuwenBase> fuwen)
    {
        m_fuwengeshu = fuwen.Count;                               //当前符文栏符文的个数
        // Setfewenright returns the index of the last rune in the run it collected, so the loop's
        // increment moves to the next run; e.g. ids A,A,A,B give three A runes with i=2, then B
        // alone at i=3. F_list is cleared after each run so leftovers never carry into the next
        // one.
        for (int i = 0; i < m_fuwengeshu; i++)
        {
            i=Setfewenright(i,fuwen);

            Onjiuma();
            F_list.Clear();
        }
    }

    /// <summary>
    /// 符文传递前的一些行为逻辑
    /// </summary>
    private void Onjiuma()
    {
        int n = F_list.Count;                              //传递符文的个数
        uint ID_first = 0;                                 //第一个传递符文的种类

        if ( n > 0)
        {
            ID_first = F_list[0].type;
        }
        // The config group is chosen by the first rune's type, not its id, and that type must
        // exist in cfg_fudata, as the indexer throws otherwise. Iterating from the end offers the
        // run to the highest level first; e.g. a run of 5 with levels 1, 2, 3 casts level 3 once
        // (2 left), then level 2 once (0 left), and level 1 gets nothing.
        if (ID_first > 0)
        {
            List<FuData> shuju = cfg_fudata[ID_first];                //第一个传递符文的全部数据
            int countnum = shuju.Count;                              //这种类型符文的总个数
            int num = 0;                                            //传递符文的下标
            for (int i = countnum - 1; i >= 0; i--)
            {
                num = (int)shuju[i].dengji;
                Ondiguei(num, shuju[i].ID, shuju[i].mofazhi);
            }
        }
    }
    /// <summary>
    /// 递归调用，判断符文可以释放符文技能的具体数量和种类
    /// </summary>
    /// <param name="n">符文技能需要的等级</param>
    /// <param name="id">符文技能ID</param>
    /// <param name="mofa">消耗魔法值</param>
    private void Ondiguei(int n, uint id, int mofa)
    {
        // Casts as many times as the run allows: each pass needs n runes left in F_list and at
        // least mofa mana, which is only compared here, not deducted. Getliansuo runs before
        // RemoveRange so it still sees the runes about to be consumed. The n front runes move into
        // d, each usable one receives d with the skill id and cost, and the call repeats on the
        // shortened F_list.
        if (n <= F_list.Count && mofa <= HolyManager._instance.m_mofazhi)
        {
            Getliansuo(liansuoLR, n);                                    //调用连锁的表现处理方法
            List<WarFuwenBase> d = new List<WarFuwenBase>();             //需要传递符文的列表
            d = F_list.GetRange(0, n);
            F_list.RemoveRange(0, n);

            int count = d.Count;
            for (int j = 0; j < count; j++)
            {
                if (d[j].can_use)
                {
                    d[j].OnAddFuwen(d,id,mofa);
                }
            }
            Ondiguei(n, id, mofa);
        }
    }

    /// <summary>
    /// 递归调用，判断符文传递列表包含符文的数量
    /// </summary>
    /// <returns>The fewenright.</returns>
    /// <param name="n">for循环的次数</param>
    /// <param name="fuwen">符文列表</param>
    public int Setfewenright(int n,List<WarFuwenBase> fuwen)
    {
		// Adds fuwen[n] and extends the run while the next rune has the same id. Outside Guide
		// mode both runes must also be can_use, so an unusable rune ends a run and stands alone.
		// Returns the index of the last rune taken.
		F_list.Add(fuwen[n]);
        if (n + 1 < m_fuwengeshu)
        {
            if(HolyManager._instance.wartype==WarType.Guide)
            {
                if (fuwen[n + 1].id == fuwen[n].id)
                {
                    n = Setfewenright(n + 1, fuwen);
                }
            }
            else
            {
                if (fuwen[n + 1].id == fuwen[n].id && fuwen[n + 1].can_use && fuwen[n].can_use)
                {
                    n = Setfewenright(n + 1, fuwen);
                }
            }
        }
        return n;
    }

    /// <summary>
    /// 符文连锁的表现逻辑
    /// </summary>
    /// <param name="lianLR">判断是不是左面</param>
    /// <param name="n">符文的数量</param>
    public void Getliansuo(bool lianLR, int n)
    {
        // The left bar flags a chain for any cast of 3 or more runes, the right bar only for
        // exactly 3. Effects are spawned only while that side's UI flag is still false, that is,
        // when no chain was shown after the previous pass, because Setlianuopandu sets the flag at
        // the end of Fewen.
        if (!lianLR)
        {
            if (n >= 3)
            {
                b_liangsuo_L = true;
                if (!HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo)
                {
                    for (int i = 0; i < n; i++)
                    {
						// FW02 is spawned at the rune's position and parented to it with unit
						// local scale, so the effect follows the rune.
						p_Fw=Instantiate(FW02,F_list[i].gameObject.transform.position, Quaternion.identity) as GameObject;
						p_Fw.transform.parent=F_list[i].gameObject.transform;
						p_Fw.transform.localScale=Vector3.one;
                    }
                }
            }
        }
        else
        {
            if (n == 3)
            {
                b_liangsuo_R = true;
                if (!HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo)
                {
                    for (int i = 0; i < n; i++)
                    {
						p_Fw=Instantiate(FW02,F_list[i].gameObject.transform.position, Quaternion.identity) as GameObject;
						p_Fw.transform.parent=F_list[i].gameObject.transform;
						p_Fw.transform.localScale=Vector3.one;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 判断符文是否连锁的表现处理
    /// </summary>
    private void  Setlianuopandu()
    {
        // Each side's indicator is set to whether this pass found a chain, so a chain that is
        // missing this time switches the indicator off.
        if (!b_liangsuo_L)
        {
            HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo = false;
        }
        else
        {
            HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo = true;
        }
        if (!b_liangsuo_R)
        {
            HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo = false;
        }
        else
        {
            HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo = true;
        }
    }

	private void OnDestroys () 
	{
		_inst=null;
    }
}
