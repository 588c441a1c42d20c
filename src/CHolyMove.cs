/*
 * Moves a hero along a straight line to a target and back, one frame at a time; Init fixes both
 * ends and the speed, and each step method returns true once progress reaches 1.
 */
using UnityEngine;
public class CHolyMove
{
    public Vector3 m_pos_Oneself;//起始坐标
    public Vector3 m_pos_Target;//目标坐标
    public HolyHero Oneself;//移动的英雄
    public  float m_gotoTime;//已经时间
    private float m_movetimexs;
    public bool is_Thefinalblow;
    public void Init(HolyHero one,Vector3 Target)
    {
        Oneself = one;
        m_pos_Oneself = Oneself.transform.position;
        // is_Thefinalblow must be set before Init, because it decides whether the start is the
        // hero's current position or its cell's position.
        if (is_Thefinalblow)
        {
            m_pos_Oneself=Oneself.transform.position;
        }
        else
        {
            m_pos_Oneself=Oneself.m_pos_cell.transform.position;
        }
        m_pos_Target=Target;
        // A distance of 600 units gives 2, so each second adds 10/2 = 5 to progress and the move
        // ends in 0.2 s.
        m_movetimexs = Vector3.Distance(m_pos_Oneself,m_pos_Target)/300f;
        m_gotoTime = 0;
     }
    //前进
    public bool OnMovegoto(float time)
    {
        m_gotoTime += time*10f/m_movetimexs;
        Oneself.transform.position = Vector3.Lerp(m_pos_Oneself,m_pos_Target,m_gotoTime);
        if (m_gotoTime >= 1)
        {
            return true;
        }
        return false;
    }
    //back
    public bool OnMovebreak(float time)
    {
        m_gotoTime += time*10f / m_movetimexs;
        Oneself.transform.position = Vector3.Lerp(m_pos_Target, m_pos_Oneself, m_gotoTime);
        if (m_gotoTime >= 1)
        {
            return true;
        }
        return false;
    }
}
