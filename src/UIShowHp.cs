using UnityEngine;

/// <summary>
/// A hero's HP panel: life and fury bars, leader mark and the skill-name banner. Each status text
/// is a floating text (CGameShowdata, prefab GameScene/Showdata) told by message what to show.
/// </summary>
public class UIShowHp : MonoBehaviour
{
    [HideInInspector]
    public HolyHero hero;
    public int Mam_lift;
    public int Cur_lift;
    public GameObject ui;                                                   //血条部分
    public UISlider lift;                                                   //血条
    public UISlider nuqi;                                                   //怒气条
    public GameObject leader;                                               //队长标志
    public UILabel lb_name;                                                 //技能名
    public float nametime = 1;                                              //技能名显示时间
    private float m_nametime;

    void Update()
    {
        // The label is cleared once, on the frame the timer first reaches zero, and IShasname
        // reads this same timer.
        if (m_nametime > 0)
        {
            m_nametime -= GameTime.deltaTime;
            if (m_nametime <= 0)
            {
                lb_name.text = string.Empty;
            }
        }
    }
    public void Init(int p_leader)
    {
        leader.SetActive(p_leader == 1);
        // The float cast keeps the ratio from dropping to integer division: 30 of 120 HP gives
        // 0.25, not 0.
        lift.value = (float)Cur_lift / Mam_lift;
    }
    public void Onnuqi()
    {
        // Fury 50 gives 0.5, so the bar is full at 100.
        nuqi.value = hero.m_fury * 0.01f;
    }
    /// <summary>
    /// The skill spends all fury.
    /// </summary>
    public void Setnuqibaozha()
    {
        nuqi.value = 0;
    }
    public void OnLiftadjust(int hp, int n_cuthurts)
    {
        // The panel refreshes its HP from the hero, so the hp argument only feeds the floating
        // text.
        Cur_lift = hero.Cur_lift;
        Mam_lift = hero.getMamlift;
        lift.value = (float)Cur_lift / Mam_lift;
        Onnuqi();
        // Setmove reaches the text after the Onlift message, because Showtext sends its message
        // first.
        Showtext("Onlift", hp).SendMessage("Setmove");
    }
    public void OnPoisonlift(int hp)
    {
        Showtext("OnPoisonlift", hp);
    }
    public void Onmianyi(int n)
    {
        Showtext("Onmianyi", n);
    }
    public void OnAddnuqu()
    {
        Onnuqi();
        Showtext("OnAddnuqu", null);
    }
    public void Onjiannuqi()
    {
        Onnuqi();
        Showtext("Onjiannuqi", null);
    }
    public void OnShowblo()
    {
        Showtext("OnShowblo", null);
    }
    public void OnShowrat()
    {
        Showtext("OnShowrat", null);
    }
    public void OnshowRat()
    {
        Showtext("OnshowRat", null);
    }
    public void OnOnfanshang()
    {
        Showtext("OnOnfanshang", null);
    }
    public void OnShowxisheng()
    {
        Showtext("OnShowxisheng", null);
    }
    public void OnShowxishoushanghai()
    {
        Showtext("OnShowxishoushanghai", null);
    }
    /// <summary>
    /// The hero's attack waits while the banner shows (IShasname).
    /// </summary>
    public void OnShowname(string name)
    {
        lb_name.text = name;
        // A second name restarts the full display time.
        m_nametime = nametime;
    }
    public bool IShasname()
    {
        return m_nametime > 0;
    }
    public void OnshowUI(bool show)
    {
        ui.SetActive(show);
    }
    /// <summary>
    /// The hero has left the field.
    /// </summary>
    public void OnShowFain()
    {
        ui.SetActive(false);
    }
    GameObject Showtext(string msg, object value)
    {
        CGameShowdata text = Instantiate(Resources.Load("GameScene/Showdata", typeof(CGameShowdata)), transform.position, Quaternion.identity) as CGameShowdata;
        // With no receiver for msg, Unity logs an error, since SendMessage requires one by
        // default.
        text.gameObject.SendMessage(msg, value);
        return text.gameObject;
    }
}
