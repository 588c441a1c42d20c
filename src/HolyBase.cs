using UnityEngine;

/// <summary>
/// A hero's battle stats and state. SetData copies them from the hero's property record; the
/// manager and the hero set the rest (team, ring place, names, skill state).
/// </summary>
public class HolyBase : MonoBehaviour
{
    /// <summary>
    /// SetData never sets current life; only Life is filled, from con.
    /// </summary>
    public int Cur_lift;                                                    //当前生命
    public int Life;                                                        //生命
    public int Endlift;                                                     //结算生命
    public int m_fury;                                                      //怒气
    public float Attack;                                                    //攻击
    public int Phydef;                                                      //物防
    public int Magdef;                                                      //法防
    public int Hit;                                                         //命中
    public int Rat;                                                         //闪避
    public int Cri;                                                         //暴击
    public float Criadd;                                                    //暴击伤害
    /// <summary>
    /// A percent, so the default 150 reads as 1.5 times; SetData leaves it unchanged.
    /// </summary>
    public int Carxishu = 150;                                              //暴击系数(百分比)
    public int Res;                                                         //抗暴
    public int Blo;                                                         //格挡
    public int Pen;                                                         //穿透
    public float BloData;                                                   //减伤
    public float bloodsucking;                                              //吸血百分比
    public int immunity;                                                    //1物理免疫 2法术免疫
    public float Lv;
    public uint Quality;                                                    //品质
    public uint Awakened;                                                   //觉醒等级
    public uint Coef;                                                       //天赋开启等级
    public int Stype;
    public int camp;
    public int sex;
    public int TeamID;                                                      //1左 2右
    public int Num_AtID;                                                    //出手环中的编号
    public uint NetID;
    public bool IsSkillAt;                                                  //本次出手是大招
    public bool Boss;
    public uint IDSkill;
    public uint ID_pugong;
    public uint GiftID;
    public string Hero_name;                                                //模型名
    public string hero_name;                                                //头像名
    public string In_name;                                                  //显示名
    public string Shouji_soundname;
    public string Dead_sound;
    public string clip_shouji;
    public string clip_dead;
    [HideInInspector]
    public CGiftMessages GiftMessages;                                      //天赋,Awake里添加

    /// <summary>
    /// con is the life. Monsters carry no Msg.Hero, so their awakening stays 0.
    /// </summary>
    public void SetData(HeroProperty hero)
    {
        // Each (int) cast copies the record value with no range check, and no stat is reset first.
        Life = (int)hero.con;
        Attack = hero.attack;
        Phydef = (int)hero.phydef;
        Magdef = (int)hero.magdef;
        Hit = (int)hero.hit;
        Rat = (int)hero.rat;
        Cri = (int)hero.cri;
        Criadd = hero.criadd;
        Res = (int)hero.res;
        Blo = (int)hero.blo;
        Pen = (int)hero.pen;
        immunity = (int)hero.immunity;
        Quality = hero.color;
        Stype = (int)hero.stype;
        camp = (int)hero.camp;
        sex = (int)hero.sex;
        IDSkill = hero.id_Skill;
        ID_pugong = hero.id_Pugong;
        GiftID = hero.GiftID;
        Shouji_soundname = hero.shouji_soundname;
        Dead_sound = hero.sound_Dead;
        // Without hero.hero, Lv, Awakened and Coef keep what they held before, so a reused
        // component carries old values over.
        if (hero.hero != null)
        {
            Lv = hero.hero.Lv;
            // Awakened and Coef both take hero.hero.Quality, so they match after this branch.
            Awakened = hero.hero.Quality;
            Coef = hero.hero.Quality;
        }
    }
}
