/*
 * Picks the heroes a skill or rune affects on a 3×3 board numbered 1 to 9 row by row, as in
 * CellArr. A lookup chooses the team to search, then a primary target m_enemy by a priority rule,
 * then expands it into listhurt by a scope rule (single, team, random, cross, row or column). The
 * rune variants skip the priority step and anchor on the caster. listhurt, m_enemy and heroteam
 * are shared fields, so each call overwrites the last, and the returned list is that same
 * instance. Access is through the lazy singleton.
 */
using UnityEngine;
using System.Collections.Generic;

using Mes;

/// <summary>
/// 寻找技能对象类，存储英雄释放技能进的数据，及受技能影响的英雄序列
/// </summary>

public class WarFindTarget : MonoBehaviour
{
	public HolyHero m_oneself=null;
	
	/// <summary>
	/// Anchor for the scope rules; Ordinary, Onhoupai and OnfindheroMaxlift leave it unchanged when
	/// no live hero qualifies.
	/// </summary>
	public HolyHero m_enemy=null;
		
	//对战双方
	public Dictionary<uint,HolyHero> heroteam = new Dictionary<uint, HolyHero>();
	
	//提供给技能的数据源
	public List<HolyHero> listhurt = new List<HolyHero>();
		
	private int m_num;
	
	/// <summary>
	/// How many random picks OnRandom and OnRandom2 make; set from renshu.
	/// </summary>
	public int number = 1;
	
	/// <summary>
	/// Search orders for Ordinary, one per caster column, own column first: a caster in cell 5
	/// tries 2, 5, 8, then 1, 4, 7, then 3, 6, 9.
	/// </summary>
	private	uint[] m_abovecell = {1,4,7,2,5,8,3,6,9};
	private	uint[] m_middlecell = {2,5,8,1,4,7,3,6,9};
	private	uint[] m_followingcell = {3,6,9,2,5,8,1,4,7};
	
	/// <summary>
	/// Search orders for Onhoupai: row 7, 8, 9 first, then 4, 5, 6, then 1, 2, 3, trying the
	/// caster's column first inside each row.
	/// </summary>
	private	uint[] m_abovecell2 = {7,8,9,4,5,6,1,2,3};
	private	uint[] m_middlecell2 = {8,7,9,5,4,6,2,1,3};
	private	uint[] m_followingcell2 = {9,8,7,6,5,4,3,2,1};
	
	public attackscope  Scope = attackscope.single;

	public attackprotasis Protasis = attackprotasis.liftmin;

	/// <summary>
	/// Scratch pool refilled by each random scope.
	/// </summary>
	private List<HolyHero> randomh = new List<HolyHero>();
	
	/// <summary>
	/// 十字的数据形式
	/// </summary>
	///	{1,2,3}
	///	{4,5,6}
	///	{7,8,9}
	private uint[,] CellArr =   
	   {
		{1,2,3}   ,
		{4,5,6}   ,
		{7,8,9}  
         };

	//单例类
	private static WarFindTarget _instance=null;
    /// <summary>
    /// Created on first access via Smvc.singletion; OnDestroy clears it so the next access creates
    /// a new one.
    /// </summary>
    public static WarFindTarget instance
    {
		get
		{
			if(null == (WarFindTarget._instance))
			{
				_instance = Smvc.singletion(typeof(WarFindTarget)) as WarFindTarget;
			}
			
			return _instance;
		}
    }
	
	/// <summary>
	/// protasis 1 to 5 selects the priority rule, any other value the column-based default. scope 1
	/// to 7 selects the expansion, and unknown values mean single. isjineng lets the default,
	/// leader and Onhoupai rules first look for a live hero with a set Ljihuo flag.
	/// </summary>
	public List<HolyHero>  Init(HolyHero her,uint scope,uint protasis,uint renshu,bool isjineng = false)
	{
		listhurt.Clear();
		m_oneself = her;
		
		FindEnemy();
		
		number = (int)renshu;
		switch ( protasis )
	    {
		case 1:
		Protasis = attackprotasis.liftmin;
		Onfindherominlift();
		break;

		case 2:
		Protasis = attackprotasis.liftmax;
		OnfindheroMaxlift();
		break;

		case 3:
		Protasis = attackprotasis.leader;
		OnLeader(isjineng);
		break;

		case 4:
		Protasis = attackprotasis.houpai;
		Onhoupai(isjineng);
		break;

		case 5:
		Protasis = attackprotasis.liftminBB;
		OnfindherominBBlift();
		break;

		default:
		Ordinary(isjineng);
		break;

	    }
		
		switch ( scope )
	    {
		case 1:
		Scope = attackscope.single;
		Onmonosome();
		break;
		
		case 2:
		Scope = attackscope.group;
		Ongroup();
		break;

		case 3:
		Scope = attackscope.multiple;
		OnRandom();
		break;
		
		case 4:
		Scope = attackscope.cross;
		Oncross();
		break;
			
		case 5:
		Scope = attackscope.crosswise;
		Oncrosswise();
		break;
			
		case 6:
		Scope = attackscope.tandem;
		Ontandem();
		break;
		
		case 7:
		Scope = attackscope.multiple;
		OnRandom2();
		break;

		default:
		Scope = attackscope.single;
		Onmonosome();
		break;
	    }
		return listhurt;
	}
	
	/// <summary>
	/// Anchor is the caster and its own team is searched, so scope 1 returns just the caster and
	/// wider scopes spread over allies. InitFuwenBuff runs the same steps.
	/// </summary>
	public List<HolyHero>  InitFuwen(HolyHero her,uint scope,uint  renshu,uint B_team)
	{
		listhurt.Clear();
		m_oneself = her;
		m_enemy = her;
		
		FindEnemy2(B_team);
		
		number = (int)renshu;
		
		switch ( scope )
	    {
		case 1:
		Scope = attackscope.single;
		Onmonosome();
		break;
		
		case 2:
		Scope = attackscope.group;
		Ongroup();
		break;

		case 3:
		Scope = attackscope.multiple;
		OnRandom();
		break;
		
		case 4:
		Scope = attackscope.cross;
		Oncross();
		break;
			
		case 5:
		Scope = attackscope.crosswise;
		Oncrosswise();
		break;
			
		case 6:
		Scope = attackscope.tandem;
		Ontandem();
		break;
		
		case 7:
		Scope = attackscope.multiple;
		OnRandom2();
		break;

		default:
		Scope = attackscope.single;
		Onmonosome();
		break;
	    }
		return listhurt;
	}
	
	public List<HolyHero>  InitFuwenBuff(HolyHero her,uint scope,uint renshu,uint B_team)
	{
		listhurt.Clear();
		m_oneself = her;
		m_enemy = her;
		
		FindEnemy2(B_team);
		
		number = (int)renshu;
		
		switch ( scope )
	    {
		case 1:
		Scope = attackscope.single;
		Onmonosome();
		break;
		
		case 2:
		Scope = attackscope.group;
		Ongroup();
		break;

		case 3:
		Scope = attackscope.multiple;
		OnRandom();
		break;
		
		case 4:
		Scope = attackscope.cross;
		Oncross();
		break;
			
		case 5:
		Scope = attackscope.crosswise;
		Oncrosswise();
		break;
			
		case 6:
		Scope = attackscope.tandem;
		Ontandem();
		break;
		
		case 7:
		Scope = attackscope.multiple;
		OnRandom2();
		break;

		default:
		Scope = attackscope.single;
		Onmonosome();
		break;
	    }
		return listhurt;
	}
	
	public void Init()
	{
	}
	
	/// <summary>
	/// Single-target lookup with the column-based default only; listhurt is untouched.
	/// </summary>
	public HolyHero Init(HolyHero her)
	{
		m_oneself = her;
		
		FindEnemy();
		
		Ordinary();
		
		return m_enemy;
	}
	
    /// <summary>
    /// m_Usbobject 1 searches the caster's own team, other values the opposing team. TeamID 1 means
    /// the left team. heroteam then refers to that team's dictionary, not a copy.
    /// </summary>
    void FindEnemy()
	{
		if(m_oneself.m_Usbobject==1)
		{
			if(m_oneself.TeamID==1)
			{
				heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
			}
			else
			{
				heroteam = HolyManager._instance.HolyTeamRight.heroteam;
			}
		}
		else
		{
			if(m_oneself.TeamID==1)
			{
				heroteam = HolyManager._instance.HolyTeamRight.heroteam;
			}
			else
			{
				heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
			}
		}
	}
	
	void FindEnemy2(uint Usbobject)
	{
		if(m_oneself.TeamID==1)
		{
			heroteam = HolyManager._instance.HolyTeamLeft.heroteam;
		}
		else
		{
			heroteam = HolyManager._instance.HolyTeamRight.heroteam;
		}
	}
	
	/// <summary>
	/// Takes the first live hero in the caster column's order. A caster cell outside 1 to 9 leaves
	/// m_enemy as it was.
	/// </summary>
	void Ordinary(bool jihuo = false)
	{
		if(jihuo)
		{
			for(uint f = 0; f < 9; f++)
			{
			    if(heroteam.ContainsKey(m_abovecell[f]) && heroteam[m_abovecell[f]].Cur_lift > 0&& heroteam[m_abovecell[f]] != null&&heroteam[m_abovecell[f]].c_buffmanager.Ljihuo.GetState)
				{
					m_enemy = heroteam[m_abovecell[f]];
					return;
				}
			}
		}
		uint p_cell =(uint) m_oneself.m_pos_ID;
		LogDebuger.instance.OnDebuger("p_cell="+p_cell);
		if(p_cell==1 || p_cell==4 || p_cell==7)
		{
			for(uint q = 0; q < 9; q++)
			{
			    if(heroteam.ContainsKey(m_abovecell[q]) && heroteam[m_abovecell[q]].Cur_lift > 0&& heroteam[m_abovecell[q]] != null)
				{
					m_enemy = heroteam[m_abovecell[q]];
					return;
				}
			}
		}
		else if(p_cell==2 || p_cell==5 || p_cell==8)
		{
			for(uint q = 0; q < 9; q++)
			{
				if(heroteam.ContainsKey(m_middlecell[q]) && heroteam[m_middlecell[q]].Cur_lift > 0&& heroteam[m_middlecell[q]] != null)
				{
					m_enemy = heroteam[m_middlecell[q]];
					return;
				}
			}
		}
		else if(p_cell==3 || p_cell==6 || p_cell==9)
		{
			for(uint q = 0; q < 9; q++)
			{
			    if(heroteam.ContainsKey(m_followingcell[q]) && heroteam[m_followingcell[q]].Cur_lift > 0&& heroteam[m_followingcell[q]] != null)
				{
					m_enemy = heroteam[m_followingcell[q]];
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Picks the lowest positive Cur_lift over keys 0 to 9, ties to the lower key; null if none is
	/// alive. The first live hero is taken up front, so a hero is picked even if every life is at
	/// least 10,000,000. Example: lives 30, 0, 12 in cells 1, 2, 3 pick cell 3.
	/// </summary>
	void Onfindherominlift()
	{
		int p_lift = 10000000;
		m_enemy = null;
		for(uint i = 0; i <= 9; i++)
		{
		    if(heroteam.ContainsKey(i) )
			{
				if(m_enemy == null && heroteam[i].Cur_lift > 0)
				{
					m_enemy = heroteam[i];
				}
				if(p_lift > heroteam[i].Cur_lift && heroteam[i].Cur_lift > 0)
			    {
				   p_lift = heroteam[i].Cur_lift;
				   m_enemy = heroteam[i];
			    }
			}
		}
	}
	
	
	/// <summary>
	/// Same scan, but compares Cur_lift / Life starting from 100, picking the lowest ratio of
	/// current to full life.
	/// </summary>
	void OnfindherominBBlift()
	{
		
		float p_lift = 100;
		m_enemy = null;
		for(uint i = 0; i <= 9; i++)
		{
		    if(heroteam.ContainsKey(i) )
			{
				if(m_enemy == null && heroteam[i].Cur_lift > 0)
				{
					m_enemy = heroteam[i];
				}
				if(p_lift > heroteam[i].Cur_lift/heroteam[i].Life && heroteam[i].Cur_lift > 0)
			    {
				   p_lift = heroteam[i].Cur_lift / heroteam[i].Life;
				   m_enemy = heroteam[i];
			    }
			}
		}
	}
	
	/// <summary>
	/// Highest positive Cur_lift, ties to the lower key; m_enemy is not reset first.
	/// </summary>
	void OnfindheroMaxlift()
	{
		int p_lift = 0;
		for(uint i =0; i <= 9; i++)
		{
			if(heroteam.ContainsKey(i) )
			{
			   if(p_lift< heroteam[i].Cur_lift && heroteam[i].Cur_lift > 0)
			   {
				  p_lift = heroteam[i].Cur_lift;
				  m_enemy = heroteam[i];
			   }
			}
		}
	}
	
	/// <summary>
	/// First live hero with Leader 1 in key order; otherwise the Onhoupai rule decides.
	/// </summary>
	void OnLeader(bool jihuo = false)
	{
		m_enemy = null;
  		for(uint i =0; i <= 9; i++)
		{
			if(heroteam.ContainsKey(i) && heroteam[i].Leader==1 && heroteam[i].Cur_lift>0)
			{
				m_enemy = heroteam[i];
				return;
			}
		}
		if(m_enemy == null)
		{
			Onhoupai(jihuo);
		}
	}
	
	/// <summary>
	/// With jihuo, a live hero whose Ljihuo GetBout is true is taken first, in the cell 1 column
	/// order.
	/// </summary>
	void Onhoupai(bool jihuo = false)
	{
		if(jihuo)
		{
			for(uint f = 0; f < 9; f++)
			{
			    if(heroteam.ContainsKey(m_abovecell[f]) && heroteam[m_abovecell[f]].Cur_lift > 0&& heroteam[m_abovecell[f]] != null&&heroteam[m_abovecell[f]].c_buffmanager.Ljihuo.GetBout)
				{
					m_enemy = heroteam[m_abovecell[f]];
					return;
				}
			}
		}
		uint p_cell =(uint) m_oneself.m_pos_ID;
		LogDebuger.instance.OnDebuger("p_cell="+p_cell);
		if(p_cell==1 || p_cell==4 || p_cell==7)
		{
			for(uint q = 0; q < 9; q++)
			{
			    if(heroteam.ContainsKey(m_abovecell2[q]) && heroteam[m_abovecell2[q]].Cur_lift > 0&& heroteam[m_abovecell2[q]] != null)
				{
					m_enemy = heroteam[m_abovecell2[q]];
					return;
				}
			}
		}
		else if(p_cell==2 || p_cell==5 || p_cell==8)
		{
			for(uint q = 0; q < 9; q++)
			{
				if(heroteam.ContainsKey(m_middlecell2[q]) && heroteam[m_middlecell2[q]].Cur_lift > 0&& heroteam[m_middlecell2[q]] != null)
				{
					m_enemy = heroteam[m_middlecell2[q]];
					return;
				}
			}
		}
		else if(p_cell==3 || p_cell==6 || p_cell==9)
		{
			for(uint q = 0; q < 9; q++)
			{
			    if(heroteam.ContainsKey(m_followingcell2[q]) && heroteam[m_followingcell2[q]].Cur_lift > 0&& heroteam[m_followingcell2[q]] != null)
				{
					m_enemy = heroteam[m_followingcell2[q]];
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// May hold a single null if the priority rule found no one.
	/// </summary>
	void Onmonosome()
	{
		listhurt.Clear();
		listhurt.Add(m_enemy);
	}
	
	/// <summary>
	/// Adds every live hero in cells 1 to 9, then swaps m_enemy to index 0: [A, B, C] with m_enemy
	/// C becomes [C, B, A].
	/// </summary>
	void Ongroup()
	{
		listhurt.Clear();
		for(uint i =1;i<=9;i++)
		{
			if(heroteam.ContainsKey(i) && heroteam[i].Cur_lift > 0)
			{
				listhurt.Add(heroteam[i]);
			}
		}
		int _num = listhurt.Count;
		for(int i=_num-1;i>=0;i--)
		{
			if(m_enemy ==  listhurt[i])
			{
				HolyHero _heroholy = listhurt[0];
				listhurt[0] = m_enemy;
				listhurt[i] = _heroholy;
			}
		}
	}
	
	/// <summary>
	/// Draws without replacement. Random.Range with int bounds excludes the top, so the index stays
	/// in 0..i as randomh shrinks. Example: 5 live heroes and number 2 give two distinct heroes;
	/// number 9 gives all 5 shuffled.
	/// </summary>
	void OnRandom()
	{
		randomh.Clear();
		listhurt.Clear();
		for(uint i =1;i<=9;i++)
		{
			if(heroteam.ContainsKey(i) && heroteam[i].Cur_lift > 0)
			{
				randomh.Add(heroteam[i]);
			}
		}
		m_num = randomh.Count;
		int p_num = 0;
		for(int i=m_num-1;i>=0;i--)
		{
			if(p_num<number)
			{
				int _num = Random.Range(0,i + 1);
				listhurt.Add(randomh[_num]);
				p_num++;
				randomh.RemoveAt(_num);	
			}
		}
	}
	
	/// <summary>
	/// m_enemy goes first. Drawing it discards it uncounted, so the list can hold number + 1
	/// entries.
	/// </summary>
	void OnRandom2()
	{
		randomh.Clear();
		listhurt.Clear();
		for(uint i =1;i<=9;i++)
		{
			if(heroteam.ContainsKey(i) && heroteam[i].Cur_lift > 0)
			{
				randomh.Add(heroteam[i]);
			}
		}
		m_num = randomh.Count;
		int p_num = 0;
		listhurt.Add(m_enemy);
		for(int i=m_num-1;i>=0;i--)
		{
			if(p_num<number)
			{
				int _num = Random.Range(0,i + 1);
				if(m_enemy !=randomh[_num])
				{
				listhurt.Add(randomh[_num]);
				p_num++;	
				}
				randomh.RemoveAt(_num);
			}
		}
	}
	
	/// <summary>
	/// m_enemy must be non-null. Adds live heroes in its row one column each side, clamped, then
	/// the next and previous rows in its column, skipping its own row so it appears once. Target 5
	/// gives 4, 5, 6, 2, 8; target 1 gives 1, 2, 4.
	/// </summary>
	void Oncross()
	{
		listhurt.Clear();
  		for(int i=0;i<3;i++)
		{
			for(int ii=0;ii<3;ii++)
			{
				if(CellArr[i,ii]==m_enemy.m_pos_ID)
				{
					int p_i = ii-1;
					int m_i = ii+1;
					if(p_i<0)
					{
						p_i = 0;
					}
					if(m_i>2)
					{
						m_i = 2;
					}
					for(int k=p_i;k<=m_i;k++)
					{
						if(heroteam.ContainsKey(CellArr[i,k]) && heroteam[CellArr[i,k]]!=null && heroteam[CellArr[i,k]].Cur_lift>0)
						{
							listhurt.Add(heroteam[CellArr[i,k]]);
						}
					}
					p_i = i-1;
					m_i = i+1;
					if(p_i<0)
					{
						p_i = 0;
					}
					if(m_i>2)
					{
						m_i = 2;
					}
					for(int k=p_i;k<=m_i;k++)
					{
						if(heroteam.ContainsKey(CellArr[k,ii]) && heroteam[CellArr[k,ii]]!=null && heroteam[CellArr[k,ii]].Cur_lift>0 && k!= i)
						{
							listhurt.Add(heroteam[CellArr[k,ii]]);
						}
					}
					return;
				}
			}
		}
	}
	/// <summary>
	/// Whole column of the target: 5 gives 2, 5, 8.
	/// </summary>
	void Ontandem()
	{
		listhurt.Clear();
  		for(int i=0;i<3;i++)
		{
			for(int ii=0;ii<3;ii++)
			{
				if(CellArr[i,ii]==m_enemy.m_pos_ID)
				{
					for(int k=0;k<3;k++)
					{
						if(heroteam.ContainsKey(CellArr[k,ii]) && heroteam[CellArr[k,ii]]!=null && heroteam[CellArr[k,ii]].Cur_lift>0)
						{
							listhurt.Add(heroteam[CellArr[k,ii]]);
						}
					}
					return;
				}
			}
		}
	}
	/// <summary>
	/// Whole row of the target: 5 gives 4, 5, 6.
	/// </summary>
	void Oncrosswise()
	{
		listhurt.Clear();
  		for(int i=0;i<3;i++)
		{
			for(int ii=0;ii<3;ii++)
			{
				if(CellArr[i,ii]==m_enemy.m_pos_ID)
				{
					for(int k=0;k<3;k++)
					{
						if(heroteam.ContainsKey(CellArr[i,k]) && heroteam[CellArr[i,k]]!=null && heroteam[CellArr[i,k]].Cur_lift>0)
						{
							listhurt.Add(heroteam[CellArr[i,k]]);
						}
					}
					return;
				}
			}
		}
	}
	void OnDestroy()
	{
		heroteam = null;
		listhurt = null;
		_instance = null;
	}
}
