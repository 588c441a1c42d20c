/*
 * Runs one combatant in a turn-based battle. It builds skeletal animation clip names from the hero
 * name and reports displayed stats as the sum of base values, buff-manager values and gift values.
 * A state machine advances it through OnUpdate: OnUpdate receives a time step and uses herostate
 * to choose placement timing, knock-back, the attack sequence, the death fade or removal. An
 * attack runs in order: SetAttack, then OnplayAttack chooses targets and a destination, then
 * OnAtshorSkill moves in, plays the clip, spawns effects, returns, and OnAttackEnd hands control
 * back to HolyManager. Damage, healing, reflection and poison change Cur_lift and the attached
 * UIShowHp bar; reaching zero or less starts the death path.
 */
using System.Collections.Generic;
using SmoothMoves;
using Mes;
using UnityEngine;

/// <summary>
/// Members such as Life, Cur_lift, TeamID, m_fury, IsSkillAt, Boss and Hero_name are used here but
/// not declared in this class, so they come from HolyBase.
/// </summary>
public class HolyHero : HolyBase
{
    public List<HeroProperty> Herslist;									//定义英雄队列
    public SmoothMoves.BoneAnimation boneAnimation;						//动画
    /// <summary>
    /// Set in InitAnim from the clip count. It decides which clips may be used: five or more means
    /// a separate skill clip, seven or more adds win and run. The play methods test this against 3,
    /// 5 or 6.
    /// </summary>
    private int m_animClipCount;										//this.animation的动画个数
    /// <summary>
    /// These defaults are replaced in InitAnim by names prefixed with Hero_name.
    /// </summary>
    [HideInInspector]
    public string m_Animstand = "stand";									//默认站立动画
    [HideInInspector]
    public string m_AnimRun = "run";										//跑步动画
    [HideInInspector]
    public string m_Animattack = "attack";									//普通攻击
    [HideInInspector]
    public string m_AnimSkill = "attack1";									//技能攻击
    [HideInInspector]
    public string m_Animshouji = "shouji";									//受击
    [HideInInspector]
    public string m_Animdie = "die";										//死亡
    [HideInInspector]
    public string m_Animwin = "win";										//胜利
    [HideInInspector]
    public Transform m_pos_target;											//受击位置
    [HideInInspector]
    public Transform m_pos_center;											//身体中心
    [HideInInspector]
    public Transform m_pos_weapon;											//武器位置
    /// <summary>
    /// Recomputed as the hero position minus the weapon bone position just before effects are made,
    /// then copied into useSkill or holyatpugong. SetTeam zeroes only its z.
    /// </summary>
    public Vector3 f_pianyi;												//偏移量
    /// <summary>
    /// Used only for skill attacks in OnplayAttack. Team 1 subtracts it from the destination x and
    /// other teams add it; jn_moveposY is added for both.
    /// </summary>
    public float jn_movepos;												//攻击释放技能时位置偏移绝对值
    public float jn_moveposY;												//攻击释放技能时位置偏移Y绝对值
    /// <summary>
    /// Base maximum life. InitHero overwrites it with Life, and getMamlift adds the gift bonuses on
    /// top.
    /// </summary>
    public int Mam_lift = 100;												//最大生命
    public int Leader;														//影响全体英雄
    #region 角色属性
    public UIShowHp herosHp;												//血量对象
    private Color m_heroColor;												//英雄初始颜色值
    private float m_deadtime;												//死亡演示时间
    /// <summary>
    /// Target colour of the death fade in OnDead; the lerp starts from m_heroColor.
    /// </summary>
    private Color m_deadColor = new Color(0.5f, 0.5f, 0.5f, 0f);					//死亡颜色
    public CBuffManager c_buffmanager;
    /// <summary>
    /// Each show* field caches the last value of its matching get* property and is refreshed only
    /// when that property is read.
    /// </summary>
    public int showAttack;
    public int showPhydef;
    public int showMagdef;
    public int showCri;
    public int showCriadd;
    public int showBlo;
    public int showRat;
    public int showHit;
    public int showRes;
    public int showPen;
    public Vector3 HP_vec = Vector3.zero;                                  //血条偏移量
    public int getMamlift
    {
        get
        {
            // Each gift value is truncated to int separately before the sum. For example Mam_lift
            // 1000, life 50.7 and ALLlife 20 give 1070.
            int showlife = Mam_lift + (int)GiftMessages.life + (int)GiftMessages.ALLlife;
            return showlife;
        }
    }
    public int getAttacak
    {
        get
        {
            // Attack is the buff attack plus the base Attack plus the per-hero and team-wide gift
            // attack. For example 10 + 200 + 15 + 5 = 230.
            showAttack = c_buffmanager.attack + (int)Attack + (int)GiftMessages.attack + (int)GiftMessages.ALLattack;
            return showAttack;
        }
    }
    public int getRes
    {
        get
        {
            showRes = c_buffmanager.res + (int)Res + (int)GiftMessages.res + (int)GiftMessages.ALLres;
            return showRes;
        }
    }
    public int getPen
    {
        get
        {
            showPen = c_buffmanager.pen + (int)Pen + (int)GiftMessages.pen + (int)GiftMessages.ALLpen;
            return showPen;
        }
    }
    public int getPhydef
    {
        get
        {
            showPhydef = c_buffmanager.Getphydef + (int)Phydef + (int)GiftMessages.phydef + (int)GiftMessages.ALLphydef;
            return showPhydef;
        }
    }
    public int getMagdef
    {
        get
        {
            showMagdef = c_buffmanager.Getmagdef + (int)Magdef + (int)GiftMessages.magdef + (int)GiftMessages.ALLmagdef;
            return showMagdef;
        }
    }
    public int getCri
    {
        get
        {
            showCri = c_buffmanager.cri + (int)Cri + (int)GiftMessages.cri + (int)GiftMessages.ALLcri;
            return showCri;
        }
    }
    public int getCriadd
    {
        get
        {
            // Unlike the other stats, this one has no gift terms, and the buff percentage scales
            // the base. For example Criadd 150 with cribeifenshu 20 gives 150 × 1.2 = 180, and
            // buff criadd 10 makes 190.
            showCriadd = c_buffmanager.criadd + (int)(Criadd * (c_buffmanager.cribeifenshu * 0.01f + 1));
            return showCriadd;
        }
    }
    public int getBlo
    {
        get
        {
            showBlo = c_buffmanager.blo + (int)Blo + (int)GiftMessages.blo + (int)GiftMessages.ALLblo;
            return showBlo;
        }
    }
    public int getRat
    {
        get
        {
            showRat = c_buffmanager.rat + (int)Rat + (int)GiftMessages.rat + (int)GiftMessages.ALLrat;
            return showRat;
        }
    }
    public int getHit
    {
        get
        {
            showHit = c_buffmanager.hit + (int)Hit + (int)GiftMessages.hit + (int)GiftMessages.ALLhit;
            return showHit;
        }
    }
    public bool Is_nofury
    {
        get
        {
            // While the buff manager's Ljinnu reports GetBout as true, OnShowFury and OnAddFury
            // leave fury unchanged.
            return c_buffmanager.Ljinnu.GetBout;
        }
    }
    #endregion
    #region 站位
    public int m_pos_ID;												//角色位置ID
    public GameObject m_pos_cell;										//角色位置
    #endregion
    #region 符文
    public FuwenCell m_fuwenCell;										//角色符文
    #endregion

    #region 显示部分
    public Vector3 m_EndMovePos;											//角色移动目的地
    public Vector3 m_StartPos;												//打斗开始前角色位置
    public bool Is_god;														//有无无限生命BUFF
    public bool Is_noSkill;													//有无技能禁止BUFF
    public bool Is_chaos;
    #endregion


    private void Start()
    {
    }
    /// <summary>
    /// 初始化英雄部分
    /// </summary>
    public void InitHero()
    {
        // Fury is reset and target selection goes back to 2 before the animation and sound setup.
        m_fury = 0;
        LogDebuger.instance.OnDebuger("初始化" + Life);
        m_Usbobject = 2;
        // InitAnim sets Cur_lift to 100, but Cur_lift is reassigned from getMamlift a few steps
        // later, so the hero starts at full life including gift bonuses.
        InitAnim();
        clip_shouji = Shouji_soundname;
        SoundBase.AddHero_Clip(clip_shouji);
        clip_dead = Dead_sound;
        SoundBase.AddHero_Clip(clip_dead);
        Mam_lift = (int)Life;
        Cur_lift = getMamlift;
        // The HP bar is created only on the first call; later calls reuse herosHp and only refresh
        // its values.
        if (herosHp == null)
        {
            GameObject hp;
            // A boss bar is parented to the main UI instead of the hero, so it does not move with
            // the hero; an ordinary bar is a child of the hero.
            if (Boss)
            {
                hp = Instantiate(Resources.Load("GameScene/BOSSHeroPanel")) as GameObject;
                hp.transform.parent = HolyManager._instance.mainui.transform;
                hp.transform.localScale = Vector3.one;
            }
            else
            {
                hp = Instantiate(Resources.Load("GameScene/HeroPanel")) as GameObject;
                hp.transform.parent = transform;
            }
            // HP_vec is applied as a local offset from whichever parent was chosen above.
            hp.transform.localPosition = HP_vec;
            herosHp = hp.GetComponent<UIShowHp>();
        }
        herosHp.hero = this;
        herosHp.Mam_lift = getMamlift;
        herosHp.Cur_lift = Mam_lift;
        herosHp.Onnuqi();
        herosHp.Init(Leader);
        // Gift and effect setup come last, after the bar is linked back to this hero.
        GiftMessages.InitHero(GiftID, Coef, this);
        InitEFF();
    }
    /// <summary>
    /// 初始化形象动画；
    /// </summary>
    private void InitAnim()
    {
        boneAnimation.updateColors = true;
        Cur_lift = 100;
        // Saved as the start colour of the death fade in OnDead.
        m_heroColor = boneAnimation.mMeshColor;
        m_animClipCount = boneAnimation.GetClipCount();
        // Clip names are the hero name plus a suffix. For example, a hero named "knight" gets
        // "knight_stand" and "knight_attack".
        m_Animstand = Hero_name + "_stand";
        m_AnimRun = Hero_name + "_run";
        m_Animattack = Hero_name + "_attack";
        m_AnimSkill = Hero_name + "_skill";
        m_Animshouji = Hero_name + "_shouji";
        m_Animdie = Hero_name + "_die";
        m_Animwin = Hero_name + "_win";
        // Clips that play once stop at their end, so the stand clip queued after them can take
        // over. Stand loops as the idle pose.
        boneAnimation[m_Animstand].wrapMode = WrapMode.Loop;
        boneAnimation[m_Animattack].wrapMode = WrapMode.Once;
        boneAnimation[m_Animshouji].wrapMode = WrapMode.Once;
        boneAnimation[m_Animdie].wrapMode = WrapMode.Once;
        // A rig with fewer than five clips has no separate skill clip, so m_AnimSkill is pointed
        // at the attack clip and skills play the attack animation.
        if (m_animClipCount >= 5)
        {
            boneAnimation[m_AnimSkill].wrapMode = WrapMode.Once;
        }
        else
        {
            m_AnimSkill = m_Animattack;
        }
        // Win and run are configured only when at least seven clips exist; the play methods check
        // the same threshold before using them.
        if (m_animClipCount >= 7)
        {
            boneAnimation[m_Animwin].wrapMode = WrapMode.Loop;
            boneAnimation[m_AnimRun].wrapMode = WrapMode.Loop;
        }
        // These bones are anchor points. The center bone places the skill cut-in, the target bone
        // is where melee attackers move to, and the weapon bone sets the effect offset.
        m_pos_center = boneAnimation.GetBoneTransform("pos_center");
        m_pos_target = boneAnimation.GetBoneTransform("pos_target");
        m_pos_weapon = boneAnimation.GetBoneTransform("pos_weapon");
        // Rest position of the animation object. OnRatAnim returns to it after a knock-back.
        m_StateratPos = boneAnimation.transform.localPosition;
    }
    /// <summary>
    /// 初始化技能动画，出手个数等属性
    /// </summary>
    public void InitEFF()
    {
        // The skill is set up only for a positive IDSkill. The normal attack is set up whenever
        // holyatskill exists.
        if (holyatskill != null)
        {
            if (IDSkill > 0)
            {
                holyatskill.Init(IDSkill, this);
            }
            holyatpugong.Init(ID_pugong, this);
        }
        // Effect objects are prepared for both the normal attack and the skill IDs whether or not
        // the branch above ran.
        HolyEffMessages.InitEffObject(ID_pugong, IDSkill, this);
    }
    /// <summary>
    /// 播放跑动动画
    /// </summary>
    public void OnPlayAnimRun()
    {
        LogDebuger.instance.OnDebuger("m_AnimRun==" + m_AnimRun);
        // The IsPlaying check keeps a looping clip from restarting on every call; running also
        // needs more than five clips.
        if (m_animClipCount > 5 && !boneAnimation.IsPlaying(m_AnimRun))
        {
            // AnimID codes used throughout: 1 run, 2 stand, 3 attack, 4 skill, 5 die, 6 win, 7
            // hit. OnPlayAnim maps them back to these methods.
            AnimID = 1;
            Animname = m_AnimRun;
            boneAnimation.Play(m_AnimRun);
        }
    }
    /// <summary>
    /// 播放站立动画
    /// </summary>
    public void OnPlayAnimStand()
    {
        if (m_animClipCount > 3 && !boneAnimation.IsPlaying(m_Animstand))
        {
            AnimID = 2;
            Animname = m_Animstand;
            boneAnimation.Play(m_Animstand);
        }
    }
    /// <summary>
    /// 以动画方式播放普通攻击
    /// </summary>
    public void OnPlayAnimAttack()
    {
        if (m_animClipCount > 3 && !boneAnimation.IsPlaying(m_Animattack))
        {
            AnimID = 3;
            Animname = m_Animattack;
            boneAnimation.Play(m_Animattack);
            // Stand is queued so the hero returns to idle afterwards. OnAtshorSkill treats the
            // stand clip playing as the sign that the strike clip has finished.
            boneAnimation.PlayQueued(m_Animstand);
        }
    }
    /// <summary>
    /// 以动画方式播放死亡
    /// </summary>
    void OnPlayAnimdead()
    {
        // Death bookkeeping happens only when the rig has more than three clips. Otherwise neither
        // the state nor the buffs change here.
        if (m_animClipCount > 3)
        {
            SoundBase.OnceHeroClip(clip_dead);
            AnimID = 5;
            Animname = m_Animdie;
            // FindBuffjizhu copies the Spellcaster list to the next hero and then empties it,
            // before the buff manager is cleared.
            FindBuffjizhu();
            c_buffmanager.OnCleat();
            if (m_fuwenCell != null)
            {
                m_fuwenCell.Oncleat();
                m_fuwenCell.OnCleat();
            }
            // The dead state makes OnUpdate run the OnDead fade and then removal.
            herostate = HolyHeroState.dead;
            boneAnimation.Play(m_Animdie);
        }
    }

    /// <summary>
    /// 以动画方式播放技能
    /// </summary>
    public void OnPlayAnimSkill()
    {
        // There is no clip-count check here. On a small rig m_AnimSkill already names the attack
        // clip.
        if (!boneAnimation.IsPlaying(m_AnimSkill))
        {
            AnimID = 4;
            Animname = m_AnimSkill;
            boneAnimation.Play(m_AnimSkill);
            boneAnimation.PlayQueued(m_Animstand);
        }
    }
    private void OnGongjidongzuo()
    {
        if (IsSkillAt)
        {
            OnPlayAnimSkill();
        }
        else
        {
            OnPlayAnimAttack();
        }
    }
    /// <summary>
    /// Returns the 0-to-1 progress of the current strike clip (0.5 is halfway), starting the clip
    /// first if it is not playing. OnAtshorSkill compares this with the skill's open time.
    /// </summary>
    public float OnSkillTimeAime()
    {
        if (IsSkillAt)
        {
            if (!boneAnimation.IsPlaying(m_AnimSkill))
            {
                OnPlayAnimSkill();
            }
            return boneAnimation[m_AnimSkill].normalizedTime;
        }
        else
        {
            if (!boneAnimation.IsPlaying(m_Animattack))
            {
                OnPlayAnimAttack();
            }
            return boneAnimation[m_Animattack].normalizedTime;
        }
    }
    /// <summary>
    /// 播放受击动画
    /// </summary>
    public void OnPlayAnimShouji()
    {
        // The hit sound plays even when the hit animation is skipped.
        SoundBase.OnceHeroClip(clip_shouji);
        if (m_animClipCount > 3 && Cur_lift > 0)
        {
            // A hit reaction never interrupts an attack or skill clip.
            if (!boneAnimation.IsPlaying(m_Animshouji) && !boneAnimation.IsPlaying(m_AnimSkill) && !boneAnimation.IsPlaying(m_Animattack))
            {
                AnimID = 7;
                Animname = m_Animshouji;
                boneAnimation.Play(m_Animshouji);
                boneAnimation.PlayQueued(m_Animstand);
            }
            else if (boneAnimation.IsPlaying(m_Animshouji))
            {
                // A hit during a hit reaction restarts that clip from its halfway point instead of
                // from the start.
                boneAnimation[m_Animshouji].normalizedTime = 0.5f;
                boneAnimation.Play(m_Animshouji);
                boneAnimation.PlayQueued(m_Animstand);
            }
        }
    }
    /// <summary>
    /// 播放胜利
    /// </summary>
    void OnPlayAnimWin()
    {
        // More than six clips is the same seven-clip threshold InitAnim uses to configure win.
        if (m_animClipCount > 6 && !boneAnimation.IsPlaying(m_Animwin))
        {
            AnimID = 6;
            Animname = m_Animwin;
            boneAnimation.Play(m_Animwin);
        }
    }
    /// <summary>
    /// Unknown IDs do nothing. Case 5 runs the whole death routine, not only the clip.
    /// </summary>
    void OnPlayAnim(int animID)
    {
        switch (animID)
        {
            case 1:
                OnPlayAnimRun();
                break;
            case 2:
                OnPlayAnimStand();
                break;
            case 3:
                OnPlayAnimAttack();
                break;
            case 4:
                OnPlayAnimSkill();
                break;
            case 5:
                OnPlayAnimdead();
                break;
            case 6:
                OnPlayAnimWin();
                break;
            case 7:
                OnPlayAnimShouji();
                break;
        }
    }
    #region 暂停
    float animtime;
    public int AnimID;
    /// <summary>
    /// Saves the clip and its progress so OnPlayAnimRuning can resume. Animname is checked first,
    /// then stand, hit, die and win in that order. Run, attack and skill are saved only through
    /// Animname. Every clip is stopped at the end.
    /// </summary>
    public void OnPlayAnimStop()
    {
        if (boneAnimation.IsPlaying(Animname))
        {
            animtime = boneAnimation[Animname].normalizedTime;
        }
        else if (boneAnimation.IsPlaying(m_Animstand))
        {
            AnimID = 2;
            Animname = m_Animstand;
            animtime = boneAnimation[m_Animstand].normalizedTime;
        }
        else if (boneAnimation.IsPlaying(m_Animshouji))
        {
            AnimID = 7;
            Animname = m_Animshouji;
            animtime = boneAnimation[m_Animshouji].normalizedTime;
        }
        else if (boneAnimation.IsPlaying(m_Animdie))
        {
            AnimID = 5;
            Animname = m_Animdie;
            animtime = boneAnimation[m_Animdie].normalizedTime;
        }
        else if (boneAnimation.IsPlaying(m_Animwin))
        {
            AnimID = 6;
            Animname = m_Animwin;
            animtime = boneAnimation[m_Animwin].normalizedTime;
        }
        boneAnimation.Stop();
    }
    /// <summary>
    /// Replays the saved clip by AnimID, then jumps to the saved progress. For example, animtime
    /// 0.4 resumes at 40 percent. The play method still applies its own clip-count and
    /// already-playing checks.
    /// </summary>
    public void OnPlayAnimRuning()
    {
        OnPlayAnim(AnimID);
        boneAnimation[Animname].normalizedTime = animtime;
    }
    public float GetPlayAnim(string car)
    {
        return boneAnimation[car].normalizedTime;
    }
    #endregion
    void Update()
    {
    }

    public void Awake()
    {
        // If no animation is assigned, the first BoneAnimation found in children is used.
        if (boneAnimation == null)
        {
            boneAnimation = gameObject.GetComponentInChildren<SmoothMoves.BoneAnimation>();
        }
        // Sets render queue 3000 on every shared material. Because the materials are shared, this
        // affects every renderer that uses them.
        if (boneAnimation.renderer.sharedMaterial.renderQueue != 3000)
        {
            for (int i = 0; i < boneAnimation.renderer.sharedMaterials.Length; i++)
            {
                boneAnimation.renderer.sharedMaterials[i].renderQueue = 3000;
            }
        }

        // Each helper component is added only when none is assigned, and InitHero and the combat
        // code use all three.
        if (HolyEffMessages == null) HolyEffMessages = gameObject.AddComponent<EffMessages>();
        if (c_buffmanager == null) c_buffmanager = gameObject.AddComponent<CBuffManager>();
        herostate = HolyHeroState.takesplace;
        if (GiftMessages == null) GiftMessages = gameObject.AddComponent<CGiftMessages>();
        // The state ends at NULL, so OnUpdate does nothing until Herofix or another caller sets a
        // state.
        herostate = HolyHeroState.NULL;
    }
    #region update
    public HolyHeroState herostate;
    float m_timeUpdate;
    /// <summary>
    /// The time step is stored for the movement, attack and death-fade code. attack_reserve, NULL
    /// and any other state do nothing here.
    /// </summary>
    public void OnUpdate(float U_time)
    {
        m_timeUpdate = U_time;
        switch (herostate)
        {
            case HolyHeroState.takesplace:
                OnMovePos(m_timeUpdate);
                break;
            case HolyHeroState.stand:
                OnRatAnim();
                break;
            case HolyHeroState.attack_reserve:
                break;
            case HolyHeroState.attack_runing:
                OnAttackRuning();
                break;
            case HolyHeroState.attack_end:
                OnAttackEnd();
                break;
            case HolyHeroState.dead:
                OnDead();
                break;
            case HolyHeroState.cleat:
                OnCleat();
                break;
        }
    }

    float m_time = 0;
    [HideInInspector]
    public Vector3 Posstart;
    /// <summary>
    /// Records the start position, resets the timer and enters takesplace, so OnUpdate runs
    /// OnMovePos.
    /// </summary>
    public void Herofix()
    {
        Posstart = gameObject.transform.position;
        m_time = 0;
        herostate = HolyHeroState.takesplace;

    }
    /// <summary>
    /// 移动到位置
    /// </summary>
    /// <param name="tim">时间参数</param>
    public bool OnMovePos(float tim)
    {
        // Only counts time; no position changes here. With a step of 0.3 the timer goes 0.3, 0.6,
        // 0.9, 1.2, and the next call, now past 1, switches to stand and returns false. Earlier
        // calls return true.
        if (m_time <= 1)
        {
            m_time += tim;
        }
        else
        {
            herostate = HolyHeroState.stand;
            OnPlayAnimStand();
            return false;
        }
        return true;
    }
    public HolyHeroState Onfinish()
    {
        return herostate;
    }
    #endregion


    #region 攻击 
    /// <summary>
    /// Filled by EffAttack23 with the heroes that take buff damage.
    /// </summary>
    public List<HolyHero> effat = new List<HolyHero>();
    #region 一些数据
    public HolyHero m_target;
    public List<HolyHero> m_targetlist = new List<HolyHero>();
    /// <summary>
    /// holyatskill is the skill and holyatpugong the normal attack. useSkill is the one the current
    /// attack uses, and the attack code reads its targets, timing and effects.
    /// </summary>
    public HolyAtSkill holyatskill = new HolyAtSkill();
    public HolyAtSkill holyatpugong = new HolyAtSkill();
    public HolyAtSkill useSkill = new HolyAtSkill();
    public bool m_jingshen = false;
    public bool m_IsAttack = false;
    private bool m_hasJinengeff = false;
    public EffMessages HolyEffMessages;
    public CHolyMove C_holymove = new CHolyMove();
    /// <summary>
    /// Name of the last clip started through the play methods; OnPlayAnimStop tries this one first.
    /// </summary>
    public string Animname = string.Empty;
    /// <summary>
    /// While false, OnAttackRuning waits in Onm_rungat for the skill cut-in; while true, it drives
    /// OnAtshorSkill.
    /// </summary>
    public bool m_rungat = true;
    /// <summary>
    /// Index of the next target for effect events in UserTrigger; it wraps by the target count.
    /// </summary>
    private int H_num;
    /// <summary>
    /// Resets per-attack flags and parks the hero in attack_reserve, where OnUpdate waits until
    /// OnplayAttack moves it on.
    /// </summary>
    public void SetAttack()
    {
        m_IsAttack = false;
        m_jingshen = false;
        m_Usbobject = 2;
        H_num = 0;
        HolyEffMessages.Isfanhua = false;
        herostate = HolyHeroState.attack_reserve;

    }
    #endregion

    #region 目标选择
    public int m_Usbobject = 2;
    /// <summary>
    /// A skill whose target is 1 gives m_Usbobject 1 and anything else gives 2; chaos swaps the two
    /// results.
    /// </summary>
    public virtual void GetUsbDri()
    {
        if (useSkill.target == 1)
        {
            if (Is_chaos)
            {
                m_Usbobject = 2;
            }
            else
            {
                m_Usbobject = 1;
            }
        }
        else
        {
            if (Is_chaos)
            {
                m_Usbobject = 1;
            }
            else
            {
                m_Usbobject = 2;
            }
        }
    }
    public virtual void SetAddAttack()
    { }
    #endregion
    #region 攻击进行
    /// <summary>
    /// 攻击进行状态
    /// </summary>
    void OnAttackRuning()
    {
        // A hero whose life drops to zero during its own attack skips straight to attack_end.
        if (Cur_lift > 0)
        {
            // Nothing advances while herosHp.IShasname() returns true.
            if (!herosHp.IShasname())
            {
                if (m_rungat)
                {
                    OnAtshorSkill();
                }
                else
                {
                    Onm_rungat();
                }
            }
        }
        else
        {
            herostate = HolyHeroState.attack_end;
        }
    }
    void Onm_rungat()
    {
        // Only team 1 skill attacks show the cut-in. The first call starts it 20 units lower on z
        // than the body centre. Later calls poll GetPlayOK and release the attack when it reports
        // done. Other attacks are released at once.
        if (!m_rungat)
        {
            if (IsSkillAt)
            {
                if (TeamID == 1)
                {
                    if (!m_hasJinengeff)
                    {
                        Vector3 CameraPos = m_pos_center.position;
                        CameraPos.z = CameraPos.z - 20;
                        CUIJinengeff._inc.Seidata(this, CameraPos);
                        m_hasJinengeff = true;
                    }
                    else
                    {
                        if (CUIJinengeff._inc.GetPlayOK())
                        {
                            m_hasJinengeff = false;
                            m_rungat = true;
                        }
                    }
                }
                else
                {
                    m_rungat = true;
                }
            }
            else
            {
                m_rungat = true;
            }
        }
    }
    /// <summary>
    /// 近程攻击过程
    /// </summary>
    void OnAtshorSkill()
    {
        // m_jingshen splits the attack into two phases: false while moving in, true while striking
        // and returning.
        if (!m_jingshen)
        {
            OnGongjidongzuo();
            // OnMovegoto returns true on arrival. The clip is then played again, fury is spent for
            // skills, and the goto timer resets for the return trip.
            if (C_holymove.OnMovegoto(m_timeUpdate))//----面前动作结束
            {
                OnGongjidongzuo();
                if (IsSkillAt)
                {
                    // A skill empties fury and triggers the fury burst on the HP bar.
                    m_fury = 0;
                    herosHp.Setnuqibaozha();
                }
                m_jingshen = true;
                useSkill.OnPlaySkillSound();
                C_holymove.m_gotoTime = 0;
            }
        }
        else//---------攻击动画播放
        {
            if (useSkill.GetBool())//--------攻击判断
            {
                // A creation time above 1 is lowered to 0.98, keeping it within the 0-to-1 range
                // of clip progress.
                if (useSkill.Creat_Efftime > 1)
                {
                    useSkill.Creat_Efftime = 0.98f;
                }
                // Effects are timed here only for IS_useID 0 and only if no animation event has
                // already set m_IsAttack. IDs 1 and 2 spawn from UserTrigger instead.
                if (OnSkillTimeAime() >= useSkill.GetOpentime() && !m_IsAttack)
                {
                    f_pianyi = transform.position - m_pos_weapon.position;
                    if (useSkill.skill.IS_useID == 0)
                    {
                        useSkill.f_pianyi = f_pianyi;
                        useSkill.GetEFF();//创建特效
                        HolyEffMessages.OnInitSkilleff(useSkill);
                        useSkill.N_Cur++;//-----------至此,单体攻击点个数增加
                    }
                }
            }
            else
            {
                // After the strike clip hands over to the queued stand, the hero moves back. Once
                // it is home and OnIshasEff reports true, fury is added without the 0-to-100 clamp
                // and the state moves to attack_end.
                if (boneAnimation.IsPlaying(m_Animstand))
                {
                    if (C_holymove.OnMovebreak(m_timeUpdate))//--返回结束
                    {
                        bool isref = HolyEffMessages.OnIshasEff();
                        if (isref)
                        {
                            AddFury(useSkill.Fury);
                            herostate = HolyHeroState.attack_end;
                            C_holymove.m_gotoTime = 0;
                            m_jingshen = false;
                        }
                    }
                }
                else
                {
                    // While the strike clip still plays, the effects are polled but the result is
                    // ignored.
                    HolyEffMessages.OnIshasEff();
                }
            }
        }
    }
    /// <summary>
    /// 计算出手偏移量
    /// </summary>
    public void OnAtacckepianyi()
    {
        f_pianyi = transform.position - m_pos_weapon.position;
        holyatpugong.f_pianyi = f_pianyi;
    }
    /// <summary>
    /// 播放单次特效
    /// </summary>
    /// <param name="n">第几位目标</param>
    public void OnEffAttack(int n)
    {
        // An index past the end of the target list is ignored. For example, n = 3 with three
        // targets does nothing.
        int pag = m_targetlist.Count;
        if (n <= pag - 1)
        {
            useSkill.OnAttack(n);
        }
    }
    /// <summary>
    /// Runs OnAttack for every target index in one call.
    /// </summary>
    public void OnEffAttack()//保险措施针对woniu副本一次性同时播放
    {
        for (int po = 0; po < m_targetlist.Count; po++)
        {
            useSkill.OnAttack(po);
        }
    }
    void OnAttackEnd()
    {
        // Buff hooks and countdown run first, then the skill's buffs are freed and the manager
        // restores the other heroes. Only then does the hero go back to stand before the manager's
        // OnSetm_luenhuishu call.
        c_buffmanager.OnSeWeiAttack();
        c_buffmanager.Onsubtract();
        useSkill.OnFreeBuff();
        HolyManager._instance.Therelapse();
        herostate = HolyHeroState.stand;
        HolyManager._instance.OnSetm_luenhuishu();
    }
    /// <summary>
    /// 攻击过程中
    /// </summary>
    public bool IsOnAttack()
    {
        // True during any of the three attack states.
        if (herostate == HolyHeroState.attack_reserve || herostate == HolyHeroState.attack_runing || herostate == HolyHeroState.attack_end)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 反击
    public void OnshowRat()
    {
        herosHp.OnshowRat();
    }
    #endregion
    #endregion
    #region 技能
    public void OnShowrat()
    {
        herosHp.OnShowrat();
    }
    public void OnShowblo()
    {
        herosHp.OnShowblo();
    }
    public void OnShowmianyi()
    {
    }
    public void OnShowxisheng()
    {   
        herosHp.OnShowxisheng();
    }
    /// <summary>
    /// hp is signed: negative is damage and positive is healing. Is_god blocks only damage. Any hp
    /// of zero or less plays the hit reaction, and life at or below zero runs the death path. For
    /// example, Cur_lift 50 and hp -80 leave -30 and the hero dies.
    /// </summary>
    public void OnHurtHp(int hp, HolyHero hero = null,int N_cuthurts = 1)//----------减血,被攻击时受影响
    {
        if (Is_god && hp < 0)
        {
            return;
        }
        Cur_lift += hp;
        if (hp <= 0)
        {
            c_buffmanager.OnSeTakeALast();
            OnPlayAnimShouji();
        }
        if (Cur_lift <= 0)
        {
            // The attacker is passed to the gift death handler; it is null when no attacker is
            // given.
            GiftMessages.OnDeadGift(hero);
            c_buffmanager.OnDeatEnd();
            OnPlayAnimdead();
        }
        // Life is capped at the maximum before the bar shows the change.
        OnHpData();
        herosHp.OnLiftadjust(hp, N_cuthurts);

    }
    /// <summary>
    /// 持续伤害导致扣血
    /// </summary>
    /// <param name="hp"></param>
    public void OnBuffHP(int hp,int N_cuthurts = 1)
    {
        // Here hp is positive for damage, the opposite sign to OnHurtHp, so the bar gets -hp.
        // Is_god is not checked, and there is no cap or hit reaction.
        Cur_lift -= hp;
        herosHp.OnLiftadjust(-hp, N_cuthurts);
        if (Cur_lift <= 0)
        {
            c_buffmanager.OnDeatEnd();
            OnPlayAnimdead();
        }
    }
    /// <summary>
    /// 反弹造成的伤害
    /// </summary>
    /// <param name="hp"></param>
    public void Onfangtan(int hp)
    {
        // Reflected damage is ignored once the hero is dead. On death, the die clip is queued
        // after the current clip rather than cutting it off, and no death sound plays.
        if (Cur_lift <= 0) return;
        Cur_lift += hp;
        if (Cur_lift <= 0)
        {
            GiftMessages.OnDeadGift(null);
            c_buffmanager.OnDeatEnd();
            if (m_animClipCount > 3)
            {
                AnimID = 5;
                Animname = m_Animdie;
                FindBuffjizhu();
                c_buffmanager.OnCleat();
                if (m_fuwenCell != null)
                {
                    m_fuwenCell.Oncleat();
                    m_fuwenCell.OnCleat();
                }
                herostate = HolyHeroState.dead;
                boneAnimation.PlayQueued(m_Animdie);
            }
        }
        herosHp.OnLiftadjust(hp, 1);
    }
    void OnHpData()
    {
        // Caps life at getMamlift; there is no lower bound.
        if (Cur_lift > getMamlift)
        {
            Cur_lift = getMamlift;
        }
    }
    public float getBloxs=0.2f;
    /// <summary>
    /// Lifesteal heals through OnHurtHp with a positive amount, so no hit reaction plays; zero or
    /// negative amounts do nothing.
    /// </summary>
    public void Onxixue(int hp,int xi = 0)
    {
        if (hp > 0)
            OnHurtHp(hp);
    }
    /// <summary>
    /// 吸血
    /// </summary>
    /// <param name="hurt"></param>
    /// <returns></returns>
    public int OnDrains(int hurt)
    {
        int xuexi = 0;

        if (hurt > 0)
        {
            // The buff and gift lifesteal values are percentages of the damage, and a flat gift
            // amount is added after. For example, 10 + 5 + 0 = 15 percent of 200 damage gives 30,
            // plus the flat amount.
            xuexi = (int)((c_buffmanager.Lxixue.Getdata() + GiftMessages.bloodsucking + GiftMessages.ALLbloodsucking) * hurt*0.01f);
            xuexi += (int)GiftMessages.Onxixue();
        }
        return xuexi;
    } 
    /// <summary>
    /// 荆棘 
    /// </summary>
    /// <param name="hp"></param>
    /// <returns></returns>
    public int OnKP_UPARROW(int hp)
    {
        // Percentage of the given amount, truncated. For example, 20 percent of 150 gives 30.
        int Thorns = (int)(c_buffmanager.LThorns.Getdata() * hp * 0.01f);
        return Thorns;
    }
    /// <summary>
    /// 自然绿地吸收伤害
    /// </summary>
    /// <param name="hurt"></param>
    /// <returns></returns>
    public int OnALGDrainhurt(int hurt)
    {
        // Absorbs damage from a shield. A shield of 50 against 80 damage is cleared and 30 is
        // returned. A shield of 100 against 80 drops to 20 and 1 is returned. Equal values take
        // the second branch and leave the shield at 0.
        if (c_buffmanager.Lxishoush.Getdata() < hurt)
        {
            hurt -= c_buffmanager.Lxishoush.Getdata();
            c_buffmanager.Lxishoush.OnCleat();
        }
        else
        {
            c_buffmanager.Lxishoush.N_Data = c_buffmanager.Lxishoush.N_Data - hurt;
            hurt = 1;
        }
        return hurt;
    }
    /// <summary>
    /// 免疫
    /// </summary>
    /// <param name="n"></param>
    public void Onmianyi(int n)
    {
        herosHp.Onmianyi(n);
    }
    public void OnHurtPoision(int hp)
    {
        // Nothing happens once the hero is dead. Unlike OnHurtHp, there is no Is_god check and no
        // hit reaction.
        if (Cur_lift <= 0)
        {
            return;
        }
        // Here hp is signed, and a negative value is damage. After the cap, the bar shows the
        // same amount.
        Cur_lift += hp;
        OnHpData();
        herosHp.OnLiftadjust(hp, 1);
        // The amount is also shown as a poison notice on the bar.
        herosHp.OnPoisonlift(hp);
        if (Cur_lift <= 0)
        {
            c_buffmanager.OnDeatEnd();
            OnPlayAnimdead();
        }
    }
    /// <summary>
    /// 眩晕文字
    /// </summary>
    void OnShouWenzi()
    { }
    /// <summary>
    /// BUFF恢复生命
    /// </summary>
    /// <param name="hp"></param>
    public void Onreplyhp(int hp)
    {
        // Healing is ignored for a dead hero and capped at maximum life.
        if (Cur_lift <= 0)
        {
            return;
        }
        Cur_lift += hp;
        OnHpData();
        herosHp.OnLiftadjust(hp, 1);
    }
    /// <summary>
    /// 怒气加载
    /// </summary>
    /// <param name="param">正值为加</param>
    public void OnShowFury(int param)
    {
        // Zero counts as a decrease and shows the fury-drop notice.
        if (!Is_nofury)
        {
            OnAddFury(param);
            if (param > 0)
            {
                herosHp.OnAddnuqu();
            }
            else
            {
                herosHp.Onjiannuqi();
            }
        }
    }
    /// <summary>
    /// 角色死亡
    /// </summary>
    void OnDead()
    {
        // The fade advances a quarter of the step per tick, so it takes four time units. With a
        // step of 0.02 that is 200 ticks. Bosses keep their colour but still move on to cleat.
        m_deadtime += m_timeUpdate * 0.25f;
        if (!Boss)
        {
            boneAnimation.mMeshColor = Color.Lerp(m_heroColor, m_deadColor, m_deadtime);
        }
        if (m_deadtime >= 1)
        {
            herostate = HolyHeroState.cleat;
        }

    }
    /// <summary>
    /// 查找动画死亡时间的下一个位置续接BUFF
    /// </summary>
    void Findhoers()
    {
        // Looks for the first living teammate from this hero's position up to 9, then wraps from 0
        // back to this position. That teammate gets the Spellcaster list, which is then emptied
        // here.
        Dictionary<uint, HolyHero> m_holyherosD = new Dictionary<uint, HolyHero>();
        if (TeamID == 1)
        {
            m_holyherosD = HolyManager._instance.HolyTeamLeft.heroteam;
        }
        else
        {
            m_holyherosD = HolyManager._instance.HolyTeamRight.heroteam;
        }
        for (uint posID = (uint)m_pos_ID; posID <= (uint)9; posID++)
        {
            if (m_holyherosD.ContainsKey(posID) && m_holyherosD[posID] != null && m_holyherosD[posID].Cur_lift > 0)
            {
                m_holyherosD[posID].c_buffmanager.Spellcaster.AddRange(c_buffmanager.Spellcaster);
                c_buffmanager.Spellcaster.Clear();
                return; }
        }
        for (uint posID = 0; posID <= (uint)m_pos_ID; posID++)
        {
            if (m_holyherosD.ContainsKey(posID) && m_holyherosD[posID] != null && m_holyherosD[posID].Cur_lift > 0)
            {
                m_holyherosD[posID].c_buffmanager.Spellcaster.AddRange(c_buffmanager.Spellcaster);
                c_buffmanager.Spellcaster.Clear();
                return;
            }
        }
    }
    void FindBuffjizhu()
    {
        // The manager's ring supplies the next hero. If it returns null, the Spellcaster list
        // stays with this hero.
        HolyHero shouci = HolyManager._instance.Heroring.FindNext(this);
        if (shouci != null)
        {
            shouci.c_buffmanager.Spellcaster.AddRange(c_buffmanager.Spellcaster);
            c_buffmanager.Spellcaster.Clear();
        }
    }
    /// <summary>
    /// 逃跑失败时显示状态并脱离战场
    /// </summary>
    public void OnFainfail()
    {
        // Unless the hero has already been removed, it shows the notice and goes through the death
        // fade and removal.
        if (herostate!=HolyHeroState.cleat)
        {
            herosHp.OnShowFain();
            herostate = HolyHeroState.dead;
        }
    }
    /// <summary>
    /// 角色死亡等消除
    /// </summary>
    void OnCleat()
    {
        // Non-boss heroes are deactivated. A boss stays visible, and the state stays cleat, so
        // this runs every tick.
        if (!Boss)
        {
            gameObject.SetActive(false);
        } 
    }
    /// <summary>
    /// 设置队伍以及基本位置偏移
    /// </summary>
    /// <param name="n">队伍ID</param>
    public void SetTeam(int n)
    {
        // Only z of the offset is reset; x and y keep their values.
        TeamID = n;
        f_pianyi.z = 0;
    }
    /// <summary>
    /// 胜利时播放
    /// </summary>
    public void Onwin()
    {
        // Only a hero idling in stand plays the win clip.
        if (herostate == HolyHeroState.stand)
        {
            OnPlayAnimWin();
        }
    }
    /// <summary>
    /// Snaps back to its grid cell and goes idle.
    /// </summary>
    public void OnRect()
    {
        gameObject.transform.position = m_pos_cell.transform.position;
        herostate = HolyHeroState.stand;
    }
    /// <summary>
    /// Fury is clamped to 0 through 100. For example, 90 plus 30 gives 100, and 10 minus 20 gives
    /// 0.
    /// </summary>
    public void OnAddFury(int param)
    {
        if (!Is_nofury)
        {
            m_fury += param;
            if (m_fury > 100)
            {
                m_fury = 100;
            }
            else if (m_fury < 0)
            { m_fury = 0; }
        }
    }
    /// <summary>
    /// Adds fury with no clamp and no Is_nofury check.
    /// </summary>
    void AddFury(int param)
    {
        m_fury += param;
    }
    #region 被怪攻击
    /// <summary>
    /// 怪物攻击触发BUFF
    /// </summary>
    /// <param name="buff">BUFF</param>
    public void EffAttack23(CBuffBase buff)
    {
        // The search arguments are passed as they stand. Each hero found takes buffdata as damage.
        effat = WarFindTarget.instance.Init(this, 2, 0, 6);//寻找目标！！！
        int effcount = effat.Count;
        for (int i = effcount - 1; i >= 0; i--)
        {
            effat[i].OnHurtHp(-buff.buffdata);
        }
    }
    #endregion

    #region 接受技能

    /// <summary>
    /// Applies one hurt record from an attacker. Types 1 to 3 only show an immunity notice. Type 4
    /// starts the knock-back. Types 5, 6, 8 and 9 deal damage, with 9 always using one cut. Type 7
    /// heals. Lifesteal, chain, reflection, fury, buffs and boss score are then applied in order.
    /// </summary>
    public void OnShow(HolyAtSkill.HurtHero he,HolyHero Myhero,int N_cuthurts =1)
    {
        int showt = he.hurttype;
        int showhurt = he.hurt;
        switch (showt)
        {
            case 1:
                herosHp.Onmianyi(1);
                break;
            case 2:
                herosHp.Onmianyi(2);
                break;
            case 3:
                herosHp.Onmianyi(3);
                break;
            case 4:
                // IsRat makes OnRatAnim play the knock-back once the hero is in stand.
                IsRat = true;
                herosHp.OnshowRat();
                break;
            case 5:
                herosHp.OnShowblo();
                OnHurtHp(-showhurt,Myhero, N_cuthurts);
                break;
            case 6:
                herosHp.OnShowrat();
                OnHurtHp(-showhurt,Myhero, N_cuthurts);
                break;
            case 7:
                Onreplyhp(showhurt);
                break;
            case 8:
                OnHurtHp(-showhurt,Myhero, N_cuthurts);
                break;
            case 9:
                herosHp.OnShowxishoushanghai();
                OnHurtHp(-showhurt, Myhero);
                break;
        }
        if (showhurt > 0)
            {
                // The attacker gains its lifesteal whenever the recorded amount is positive,
                // healing records included.
                Myhero.Onxixue(he.Drains);
            }
        if (c_buffmanager.Lchain.GetBout)
        {
            c_buffmanager.Lchain.Gethrat(showhurt, N_cuthurts);
        }
        if (he.hurtrebound > 0)
        {
            Myhero.herosHp.OnOnfanshang();
            // Reflection is passed as a negative amount so that Onfangtan reduces the attacker's
            // life.
            Myhero.Onfangtan(-he.hurtrebound);
        }
        AddFury(he.Fury);
        for (int i = 0; i < he.buffData.Count; i++)
        {
            ConfigsData.HeroBuff holyherobuff = ConfigsData.Getcfg_herobuff(he.buffData[i].ID);
            HolyBuff holybuff = new HolyBuff(holyherobuff);
            holybuff.buffdata = he.buffData[i].buffdata;
            // Buff_num packs two numbers. For example, 305 gives bout 3 and i_chufacishu 5.
            holybuff.bout = he.buffData[i].Buff_num / 100;
            holybuff.i_chufacishu = (int)(he.buffData[i].Buff_num % 100);
            // Each buff is cloned, bound to this hero's buff manager, and also registered with the
            // current attacker's manager.
            CBuffBase buff = holybuff.ShenClone();
            buff.cbuffmanager = c_buffmanager;

            c_buffmanager.AddBuff(buff);
            HolyManager._instance.m_at_Holy.c_buffmanager.AddOneSelfBuff(buff);
        }
        if (Boss && showhurt>0 && HolyManager._instance.wartype == WarType.BossMode)
        {
            // In boss mode, positive damage to a boss adds to the boss score.
            HolyManager._instance.BossHolyHero.bossdamage += (uint)showhurt;//Boss积分
        }
    }
    #endregion
    //收取最后一击
    public void Thefinalblow(bool hasLeader)
    {
        // The current attacker is shown at full colour with its bar visible. Every other hero is
        // dimmed to 0.4 grey with its bar hidden.
        Color colortheone = new Color(0.4f, 0.4f, 0.4f, 1f);
        HolyHero m_atholy = HolyManager._instance.m_at_Holy;
        if (m_atholy == this)
        {
            colortheone = new Color(1f, 1f, 1f, 1f);
            boneAnimation.mMeshColor = colortheone;
            herosHp.OnshowUI(true);
            C_holymove.is_Thefinalblow = true;
        }
        else
        {
            boneAnimation.mMeshColor = colortheone;
            herosHp.OnshowUI(false);
        }
    }
    /// <summary>
    /// 撤回再次攻击
    /// </summary>
    public void Therelapse()
    {
        // Only living heroes are restored: full colour, bar shown, flag off and position snapped
        // back to their cell.
        if (Cur_lift > 0)
        {
            Color colortheone = new Color(1f, 1f, 1f, 1f);
            boneAnimation.mMeshColor = colortheone;
            herosHp.OnshowUI(true);
            C_holymove.is_Thefinalblow = false;
            transform.position = m_pos_cell.transform.position;
        }
    }
    bool IsRat;
    float Rattime;
    Vector3 ratPos = Vector3.zero;
    Vector3 m_StateratPos = Vector3.zero;
    private void OnRatAnim()
    {
        if (IsRat)
        {
            // Time runs at twice the frame rate, so the knock-back lasts half a time unit. The
            // curve value is scaled by 50 away from the attacker: negative x for team 1, positive
            // otherwise.
            Rattime += GameTime.deltaTime * 2;
            if (TeamID == 1)
            {
                ratPos.x = HolyManager._instance.curveRat.Evaluate(Rattime) * -50;
            }
            else
            {
                ratPos.x = HolyManager._instance.curveRat.Evaluate(Rattime) * 50;
            }
            if (Rattime > 1)
            {
                IsRat = false;
                Rattime = 0;
                // Past 1, the offset returns to the rest position saved in InitAnim.
                ratPos = m_StateratPos;
            }
            boneAnimation.transform.localPosition = ratPos;
        }
    }
    #region 动画事件
    /// <summary>
    /// Working values for the effect path built in UserTrigger.
    /// </summary>
    Transform EffBonePos;
    Vector3 oneself;//自己坐标
    Vector3 targetcenter;//目标的中心点
    Vector3 targetpianyi;//最低落点
    Vector3 m_pian;//目标像中心点矢量；
    ConfigsData.TxtEff p_teff;//特效ID
    /// <summary>
    /// 开始攻击播放
    /// </summary>
    public void OnplayAttack()
    {
        m_IsAttack = false;
        m_jingshen = false;
        m_Usbobject = 2;
        HolyManager._instance.m_at_Holy = this;
        // Only non-team-1 skills show the skill name on the bar; team 1 skills use the cut-in
        // instead.
        if (IsSkillAt && TeamID != 1)
        {
            herosHp.OnShowname(useSkill.name);
        }
        // The list is shared by reference with useSkill.listhurt, not copied.
        m_targetlist = useSkill.listhurt;
        if (IsSkillAt)
        {
            // The manager dims everyone first, then the targets are restored, leaving the attacker
            // and its targets lit.
            HolyManager._instance.Thefinalblow();
            for (int i = 0; i < m_targetlist.Count; i++)
            {
                m_targetlist[i].Therelapse();
            }
        }
        // With no targets the attack ends at once, without moving.
        if (m_targetlist.Count > 0)
        {
            useSkill.Setfenliu();//------设置伤害分流
            useSkill.N_Cur = 0; //---------清理次数
            m_target = m_targetlist[0];
        }
        else
        {
            herostate = HolyHeroState.attack_end;
            return;
        }
        herostate = HolyHeroState.attack_runing;
        // Destination by attack type. Short range goes to the target bone and remote stays put.
        // disseat uses the target's height at x = 0. remotetodisseat acts like disseat when the
        // height gap is over 5 (y 2 against 10 gives 8) and otherwise stays. Other types use left
        // cell 1 at x = 0.
        switch (useSkill.HolyAttack)
        {
            case Mes.HolyAttackType.shortrange:
                m_EndMovePos = m_target.m_pos_target.position;
                break;
            case Mes.HolyAttackType.remote:
                m_EndMovePos = transform.position;
                break;
            case Mes.HolyAttackType.disseat:
                m_EndMovePos = m_target.m_pos_target.position;
                m_EndMovePos.x = 0;
                break;
            case Mes.HolyAttackType.remotetodisseat:
                float pos_y = transform.position.y;
                float pos_targety = m_target.m_pos_target.position.y;
                float pos_yuzhi = Mathf.Abs(pos_targety - pos_y);
                if (pos_yuzhi > 5)
                {
                    m_EndMovePos = m_target.m_pos_target.position;
                    m_EndMovePos.x = 0;
                }
                else
                {
                    m_EndMovePos = transform.position;
                }
                break;
            case Mes.HolyAttackType.middle:
                m_EndMovePos = HolyManager._instance.warscene.CellLeft[1].transform.position;
                m_EndMovePos.x = 0;
                break;
            default:
                m_EndMovePos = HolyManager._instance.warscene.CellLeft[1].transform.position;
                m_EndMovePos.x = 0;
                break;
        }
        if (IsSkillAt)
        {
            if (TeamID == 1)
            {
                m_EndMovePos.x = m_EndMovePos.x - jn_movepos;
                m_EndMovePos.y = m_EndMovePos.y + jn_moveposY;
            }
            else
            {
                m_EndMovePos.x = m_EndMovePos.x + jn_movepos;
                m_EndMovePos.y = m_EndMovePos.y + jn_moveposY;
            }
        }
        // Moving 10 units lower on z keeps the attacker in front of other sprites along that axis.
        m_EndMovePos.z = m_EndMovePos.z - 10;
        // C_holymove takes the destination here; OnAtshorSkill then drives the move through
        // OnMovegoto and OnMovebreak.
        C_holymove.Init(this, m_EndMovePos);
    }
    /// <summary>
    /// 接受特效即刻
    /// </summary>
    /// <param name="utEvent">SmoothMoves.UserTriggerEvent</param>
    public void UserTrigger(SmoothMoves.UserTriggerEvent utEvent)
    {
        // Animation events tagged "skill" spawn effects only for IS_useID 1 or 2. ID 2 also sets
        // Isfanhua, which SetAttack clears.
        if (utEvent.tag == "skill")
        {
            if (useSkill.skill.IS_useID == 1 || useSkill.skill.IS_useID == 2)
            {
                if (useSkill.skill.IS_useID == 2)
                {
                    HolyEffMessages.Isfanhua = true;
                }
                EffBonePos = boneAnimation.GetBoneTransform(utEvent.boneName);
                p_teff = ConfigsData.Getcfg_TxtEff(useSkill.eff_id);
                // If the event names a bone that is not found, no effect is spawned.
                if (EffBonePos)
                {
                    HolyEffMessages.OnNewSkill(useSkill);
                    // Targets are cycled. With three targets, successive events use 0, 1, 2, 0.
                    H_num = H_num % useSkill.listhurt.Count;
                    oneself = EffBonePos.position;
                    targetcenter = useSkill.listhurt[H_num].m_pos_center.position;
                    m_pian = transform.position - EffBonePos.position;//以身体中心点为准
                    targetpianyi = useSkill.listhurt[H_num].transform.position;
                    // The landing point sits as high above the target's root as the effect bone is
                    // above the attacker's root. With the attacker root at y 0 and the bone at 3,
                    // a target at y 0 gives 3.
                    targetpianyi.y = targetpianyi.y - m_pian.y;
                    HolyEffMessages.Init3VN(oneself, targetcenter, targetpianyi, H_num, p_teff);
                    H_num++;
                    // Setting this stops the timed spawn in OnAtshorSkill from firing for the same
                    // attack.
                    m_IsAttack = true;
                }
            }
        }
    }
    /// <summary>
    /// Plays the hit reaction only for a living hero.
    /// </summary>
    public void Playanmshouji()
    {
        if (Cur_lift > 0)
        {
            OnPlayAnimShouji();
        }
    }
    #endregion

    #region 用不着了
    /// <summary>
    /// Swaps the shader on every shared material, which affects all renderers that use these
    /// materials; ReplyShaders swaps them back.
    /// </summary>
    private void SetShaders()
    {
        for (int i = 0; i < boneAnimation.renderer.sharedMaterials.Length; i++)
        {
            boneAnimation.renderer.sharedMaterials[i].shader = Shader.Find("Particles/AlphaCanying");
        }
    }
    private void ReplyShaders()
    {
        for (int i = 0; i < boneAnimation.renderer.sharedMaterials.Length; i++)
        {
            boneAnimation.renderer.sharedMaterials[i].shader = Shader.Find("Particles/Alpha Blended");
        }
    }
    #endregion
    #endregion
}
