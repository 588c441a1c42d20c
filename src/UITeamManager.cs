/*
 * Drives the team screen. It tracks which team slot and hero are selected and shows that hero's
 * card, star count, name and grade. It also switches the red-dot signs on the level-up, advance,
 * awakening, equipment and formation buttons. Awake picks the first occupied slot and hooks each
 * slot widget's change event to onChange, so slot clicks, OnEnter and UpdateCurTeamDate all end in
 * the same redraw. Selection state lives in currentTeamData, currentHero and recSlot.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UITeamManager : UIBase
{
    #region property
    public UISprite sp_stypeIcon;
    public UITexture card;
    public Hero currentHero;
    public UILabel lb_name;
    public UISprite sp_advancedLv;
    public UILabel lb_fightCapability;
    public TweenScale tw_fight;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; Amina_fignt reaches the selected slot reload through
    /// it.
    /// </summary>
    public static UITeamManager instance = null;

    public List<UITeamHeroMsg> heroList = new List<UITeamHeroMsg>();
    /// <summary>
    /// Scale tween of each heroList entry, filled in Awake in the same order, so index i of both
    /// lists refers to the same slot widget.
    /// </summary>
    private List<TweenScale> heroTs = new List<TweenScale>();

    public TeamData currentTeamData;

    public UITeamFormat format;

    public UIButton bt_replace;
    public UIButton bt_lvUp;
    public GameObject go_lvUpSign;
    public UIButton bt_advanced;
    public GameObject go_advancedSign;
    public UIButton bt_awake;
    public GameObject go_awkeSign;
    public UIButton bt_format;
    public UIButton bt_rune;

    public List<GameObject> go_stars = new List<GameObject>();
    public List<GameObject> go_eqSign = new List<GameObject>();
    public GameObject go_formatSign;

    public UITeamHeroAnimation anim;

    public UIToggle tg_eq;
    /// <summary>
    /// Slot number of the last selected widget, starting at 1; onChange compares against it to
    /// decide whether the card changed and which way to animate.
    /// </summary>
    private int recSlot = 1;
    #endregion

    #region  public
    /// <summary>
    /// Shows the total fight capability, re-initialises every slot widget and recomputes all signs;
    /// it does not change the selected hero.
    /// </summary>
    public void Init()//初始化显示数据
    {
        //显示战力
        lb_fightCapability.text = UIMethod.LoadUIText(50018) + " " + UIMethod.AllFightCapability().ToString();

        foreach (UITeamHeroMsg item in heroList)//初始化队伍显示
        {
            item.Init();
        }
        UpdateJewelInlaySign();
        UpdataHeroAdvancedSign();
        UpdataHeroEqSign();
        UpdateFormatSign();
        UIEquiptment.instance.UpdateEqSlot();
    }

    private void SetIcon()//人物显示
    {
        sp_stypeIcon.spriteName = UIMethod.SetHeroStype(ConfigsData.cfg_hero[currentHero.ActorId].stype);

        // Quality maps onto 1 to 3 stars by remainder, with a remainder of 0 meaning 3: quality 4
        // gives 1 star, quality 6 gives 3.
        uint num = ConfigsData.cfg_hero[currentHero.ActorId].quality % 3;
        if (num == 0) num = 3;
        for (int i = 0; i < num; i++)
        {
            go_stars[i].gameObject.SetActive(true);
        }

        // Hides the stars above num by counting down from index 2, so go_stars needs at least
        // three entries; with num 1, indices 2 and 1 are hidden.
        for (int i = 2; i > num - 1; i--)
        {
            go_stars[i].gameObject.SetActive(false);
        }

        DownLoadManager.instance.SetHeroCard(card, currentHero.ActorId);
        card.transform.localPosition = ConfigsData.cfg_hero[currentHero.ActorId].pos;
    }

    #endregion

    #region overWrite
    private void Awake()//界面最外层
    {
        instance = this;

        // The first team slot with a non-zero HeroId becomes the initial selection and its toggle
        // is switched on; if every slot is empty, both fields stay null.
        for (int i = 0; i < UIGlobal.heroTeam.Team.Count; i++)//初始化当前英雄数据
        {
            if (UIGlobal.heroTeam.Team[i].HeroId != 0)
            {
                Debuger.Log("team" + i);
                currentTeamData = UIGlobal.heroTeam.Team[i];
                currentHero = CHeroData.heros[UIGlobal.heroTeam.Team[i].HeroId].hero;

                heroList[i].toggle.value = true;//当前英雄和队伍第一位显示优先级

                break;
            }
        }

        UIManager.instance.RegisterUI(this);

        // Each slot widget reports selection changes through onChangeEvent, and its TweenScale is
        // stored at the matching index for onChange.
        foreach (var item in heroList)
        {
            item.onChangeEvent += onChange;
            heroTs.Add(item.GetComponent<TweenScale>());
        }
    }

    protected override void Start()
    {
        base.Start();

        EventDelegate.Add(bt_lvUp.onClick, OnLvUp);
        EventDelegate.Add(bt_advanced.onClick, OnAdvanced);
        // The awake button opens the inlay screen, and its sign is driven by the jewel check in
        // UpdateJewelInlaySign.
        EventDelegate.Add(bt_awake.onClick, OnInlay);
        EventDelegate.Add(bt_replace.onClick, OnReplace);
        EventDelegate.Add(bt_rune.onClick, OnRune);
        EventDelegate.Add(bt_format.onClick, OnFormat);
    }

    private void OnLvUp()
    {
        // The level-up screen opens only while the hero's level in CHeroData is below
        // UIConstValue.MaxLv; otherwise tip 12092 is shown.
        if (CHeroData.heros[currentHero.Cid].hero.Lv < UIConstValue.MaxLv)
        {
            StartCoroutine(UIQuickEnter.EnterHeroLvUp(currentHero.Cid, 0.02f));
        }
        else
        {
            UIBoxManager.instance.CommonTips(12092);
        }
    }

    private void OnInlay()
    {
        // Inlay opens only once the player's level reaches cfg_openLv[3].lv; below that, a tip
        // states the required level.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[3].lv)
        {
            StartCoroutine(UIQuickEnter.EnterInlay(currentHero.Cid, 0.02f));
        }
        else
        {
            UIBoxManager.instance.CommonTips("觉醒功能" + ConfigsData.cfg_openLv[3].lv + "级开放");
        }
    }

    private void OnAdvanced()
    {
        StartCoroutine(UIQuickEnter.EnterHeroAdvanced(currentHero.Cid, 0.02f));
    }

    private void OnReplace()
    {
        UIReplaceHero.instance.ui_self.SetActive(true);
    }

    private void OnRune()
    {
        StartCoroutine(UIQuickEnter.EnterRune(0.02f));
    }

    private void OnFormat()
    {
        // The formatting sign flag is cleared before the formatting panel opens, and the sign is
        // recomputed afterwards.
        UIState.showFormatIntesifySign = false;
        format.OnEnter();
        UpdateFormatSign();
    }
    /// <summary>
    /// Each time the screen is shown, Init refreshes the data and onChange redraws the current
    /// selection.
    /// </summary>
    public override void OnEnter()//每次要显示这个界面
    {
        Init();
        onChange();
    }
    /// <summary>
    /// Redraws using the stored team slot and hero.
    /// </summary>
    public void onChange()
    {
        onChange(currentTeamData, currentHero);
    }
    /// <summary>
    /// Stores the new selection and refreshes the signs, then scans the slot widgets: the toggle
    /// that is both on and enabled plays its scale tween forward, and every other widget plays in
    /// reverse.
    /// </summary>
    private void onChange(TeamData _teamData, Hero _hero)//人物点击改变显示
    {
        currentHero = _hero;
        currentTeamData = _teamData;

        UpdateJewelInlaySign();
        UpdataHeroAdvancedSign();
        UpdataHeroEqSign();
        bool IsDirRight1 = false;
        bool IsDirRight = true;

        for (int i = 0; i < heroList.Count; i++)
        {
            if (heroList[i].toggle.value && heroList[i].toggle.enabled)
            {
                // A slot different from recSlot means the card changes. Moving to a higher slot
                // sets IsDirRight false, so going from slot 1 to slot 3 plays with false and going
                // from 3 back to 2 plays with true.
                if (recSlot != heroList[i].slot)
                {
                    IsDirRight1 = true;
                    if (recSlot < heroList[i].slot)
                    {
                        IsDirRight = false;
                    }
                    recSlot = heroList[i].slot;
                }
                heroTs[i].PlayForward();
            }
            else
            {
                heroTs[i].PlayReverse();
            }
        }
        // The card animation is prepared before SetIcon loads the new card and is played only
        // after the name, grade and equipment slots are updated; if the slot is unchanged, neither
        // call happens.
        if (IsDirRight1)
            anim.CreatHeroCard();
        SetIcon();
        lb_name.text = UIMethod.SetHeroNameColor(currentHero.ActorId) + ConfigsData.cfg_hero[currentHero.ActorId].name + "[-]";
        // sp_advancedLv may be unassigned, so the grade sprite is set only when it is present.
        if (sp_advancedLv)
        {
            sp_advancedLv.spriteName = UIMethod.SetHeroAdvancedLv(_hero.Quality);
        }
        UIEquiptment.instance.UpdateEqSlot();
        if (IsDirRight1)
            anim.Play(IsDirRight);
    }

    /// <summary>
    /// Turns off every slot toggle, refreshes the main screen's team sign only while the main UI is
    /// open, and re-selects the equipment tab.
    /// </summary>
    public override void OnExit()
    {
        int i = 0;
        foreach (UITeamHeroMsg item in heroList)
        {
            item.toggle.value = false;
            i++;
        }
        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
        UIMainMessage.instance.SetTeamSign();

        tg_eq.value = true;
    }

    /// <summary>
    /// Replaces currentHero with the entry in CHeroData.heros that has the same Cid, found by a
    /// linear scan; if none matches, it stays as it is.
    /// </summary>
    public void UpdateCurHero()
    {
        foreach (KeyValuePair<uint, HeroProperty> item in CHeroData.heros)
        {
            if (item.Value.hero.Cid == currentHero.Cid)
            {
                currentHero = item.Value.hero;
                break;
            }
        }
    }

    /// <summary>
    /// Reloads the selected slot from UIGlobal.heroTeam by Slot number and its hero by HeroId,
    /// re-selects that slot's toggle, redraws, and then refreshes UITeamInfo.
    /// </summary>
    public void UpdateCurTeamDate()//队伍战力刷新
    {
        foreach (var item in UIGlobal.heroTeam.Team)
        {
            if (item.Slot == currentTeamData.Slot)
            {
                currentTeamData = item;
                currentHero = CHeroData.heros[item.HeroId].hero;
                break;
            }
        }

        foreach (UITeamHeroMsg item in heroList)
        {
            if (item.slot == currentTeamData.Slot)
            {
                item.toggle.value = true;
                break;
            }
        }

        onChange();

        UITeamInfo.instance.Init();
    }

    public void UpdateTeamHeroSign()
    {
        foreach (UITeamHeroMsg item in heroList)
        {
            item.SetSign();
        }
    }

    /// <summary>
    /// The awakening sign is off while no team slot is selected.
    /// </summary>
    public void UpdateJewelInlaySign()
    {
        if (currentTeamData != null)
        {
            go_awkeSign.SetActive(UIMethod.Icon_Jewel(currentTeamData));
        }
        else
        {
            go_awkeSign.SetActive(false);
        }
    }

    public void UpdataHeroAdvancedSign() //升阶
    {
        if (currentHero != null)
        {
            go_advancedSign.SetActive(UIMethod.Icon_HeroAdvanced(currentHero));
        }
        else
        {
            go_advancedSign.SetActive(false);
        }
    }

    /// <summary>
    /// Both equipment signs always switch together. The jewel check is tried first, then the
    /// advance check, and only then are the equipped slots scanned: the first slot with a non-zero
    /// item Id that passes Icon_Eq turns both on and returns, and if none does, both go off.
    /// </summary>
    public void UpdataHeroEqSign()//装备
    {
        if (UIMethod.Icon_Jewel(currentTeamData))
        {
            go_eqSign[0].SetActive(true);
            go_eqSign[1].SetActive(true);
        }
        else if (UIMethod.Icon_HeroAdvanced(currentHero))//进阶
        {
            go_eqSign[0].SetActive(true);
            go_eqSign[1].SetActive(true);
        }
        else//有可穿戴
        {
            foreach (EqSlot item in currentTeamData.Eq)
            {
                if (item.Eq.Id != 0)
                {
                    if (UIMethod.Icon_Eq(item))
                    {
                        go_eqSign[0].SetActive(true);
                        go_eqSign[1].SetActive(true);
                        return;
                    }
                }
            }
            go_eqSign[0].SetActive(false);
            go_eqSign[1].SetActive(false);
        }

    }

    public void UpdateFormatSign()
    {
        go_formatSign.SetActive(UIMethod.Icon_formatIntesify());
    }

    public void UpdataHeroBattleSign()
    {
    }
    
    /// <summary>
    /// Counts the fight label from bf to af over 2 seconds with iTween, which calls OnUpdateTween
    /// and OnComplete on this GameObject by name, while tw_fight pulses the label; the selected
    /// slot is then reloaded.
    /// </summary>
    public void Amina_fignt(int bf,int af)
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", bf, "to", af, "time", 2f, "onupdate", "OnUpdateTween", "oncomplete", "OnComplete"));
        tw_fight.PlayForward();
        UITeamManager.instance.UpdateCurTeamDate();
    }

    /// <summary>
    /// Receives each intermediate value from the iTween call above; it is found by its name string,
    /// so renaming it breaks the callback.
    /// </summary>
    private void OnUpdateTween(int value)
    {
        lb_fightCapability.text = UIMethod.LoadUIText(50018) + " " +value.ToString();
    }
    
    /// <summary>
    /// Stops the pulse, restores the label's scale and writes the computed total, so the label ends
    /// on that value rather than on the tween's last step.
    /// </summary>
    private void OnComplete()
    {
        tw_fight.enabled = false;
        lb_fightCapability.transform.localScale = Vector3.one;
        lb_fightCapability.text = UIMethod.LoadUIText(50018) + " " + UIMethod.AllFightCapability();
    }

    private void SetNull()
    {
        sp_stypeIcon = null;
        card = null;
        currentHero = null;
        lb_name = null;
        lb_fightCapability = null;
        tw_fight = null;
        heroList = null;
        currentTeamData = null;
        format = null;
        bt_replace = null;
        bt_lvUp = null;
        go_lvUpSign = null;
        bt_advanced = null;
        go_advancedSign = null;
        bt_awake = null;
        go_awkeSign = null;
        bt_format = null;
        bt_rune = null;
        anim = null;
        heroTs = null;
        go_stars = null;
        tg_eq = null;
    }

    /// <summary>
    /// Unregisters by class name only while a UIManager still exists, then clears the static handle
    /// and all references.
    /// </summary>
    private void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }

    #endregion



}
