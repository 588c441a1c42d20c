using UnityEngine;

/// <summary>
/// Battle-scene state of HolyManager: the scene parts, the war state and mode, the attack ring,
/// the waits between rounds and the dialogue flags.
/// </summary>
public class L_HolyManagerbase : MonoBehaviour
{
    public WarMainUI mainui;
    public WarScene warscene;
    public GameObject GameCamera;
    public Mes.WarState warstate;
    public Mes.WarType wartype;
    public uint Chapter_num;                                                //关卡(章节)编号
    public int ID_war;                                                      //当前出手编号
    public uint Score;                                                      //关卡得分
    public uint lianmengVSbuluo;                                            //创建角色选的阵营
    public bool begin;                                                      //双方就绪
    public bool has_Dialogue;
    public bool IS_TestOneDialogue;
    public bool IS_loadOk;
    public float G_time = 1;                                                //战斗速度
    public float G_WaitTime;                                                //本回合出手前等待
    /// <summary>
    /// G_WaitTime starts at 0; the defaults give a wait of 1 before the first round and 0.5 before
    /// each later turn.
    /// </summary>
    public float G_WaitTimeOne = 1;                                         //第一回合前等待
    public float G_WaitTimeluenhui = 0.5f;                                  //之后每次出手前等待
    public int m_mofazhi;                                                   //符文可用的魔法值
    /// <summary>
    /// Keys (0,0), (0.5,1), (1,0): the dodge step back peaks at t = 0.5 and ends where it began.
    /// </summary>
    public AnimationCurve curveRat = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));  //闪避后退
    /// <summary>
    /// Created with the component, so the ring exists before anything fills it.
    /// </summary>
    public Cringnode Heroring = new Cringnode();                            //出手顺序环
}
