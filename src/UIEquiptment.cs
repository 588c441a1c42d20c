/*
 * Runs an equipment screen for the current team slot. A slot click stores the chosen EqSlot in
 * curEqSlot, turns on the matching equipment-type toggle and refreshes three red-dot icons. The
 * change, refine and intensify buttons then switch among the evolution, refine and intensify
 * panels: each closes the panel named by UIGlobal.currentUI and enters the next one through
 * UIQuickEnter. curEqSlot is the shared state that these panel switches and icon refreshes read,
 * so a slot should be picked before the panel buttons are used. Separately, the Compare coroutine
 * totals the stats of two equipment messages and pops one floating tip for each stat that changed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Msg;

/// <summary>
/// Equipment screen for the current team slot; it tracks the selected equipment slot and switches
/// between the evolution, refine and intensify panels.
/// </summary>
public class UIEquiptment : MonoBehaviour
{
    /// <summary>
    /// Cleared again in OnDestroy, so other scripts reading it see null before this object's first
    /// frame and after it is destroyed; if two of these objects exist, the one whose Start runs
    /// last wins.
    /// </summary>
    public static UIEquiptment instance;

    /// <summary>
    /// Detail area that UpEq and OnSlotClick activate on the first selection; HideUI_TakeOff closes
    /// it through its window animation instead of SetActive.
    /// </summary>
    public GameObject ui_moreInfo;
    /// <summary>
    /// Each entry's clickEven is hooked to OnSlotClick in Start, so an entry added after Start gets
    /// no handler; UpdateEqSlot pairs it by index with slotChangeList.
    /// </summary>
    public List<UIHeroSlot> slotList = new List<UIHeroSlot>();
    /// <summary>
    /// Entries here are hooked to OnSlotChangeClick, which reloads the open panel instead of
    /// entering evolution.
    /// </summary>
    public List<UIHeroSlot> slotChangeList = new List<UIHeroSlot>();

    public UIButton bt_change;
    /// <summary>
    /// Red-dot objects for the three panels; each one is switched by its own Update…Icon method
    /// from curEqSlot.
    /// </summary>
    public GameObject go_evolution_Icon;
    public GameObject go_refine_Icon;
    public GameObject go_intesify_Icon;
    public UIButton bt_intesify;
    public UIButton bt_refine;

    /// <summary>
    /// The selected slot, null until a slot click or UpEq; the panel buttons and the three icon
    /// updates all read it.
    /// </summary>
    public EqSlot curEqSlot;

    public UIButton bt_enter;
    public UIButton bt_exit;

    public UIToggle tg_change;
    public UIToggle tg_intesify;
    public UIToggle tg_refine;

    /// <summary>
    /// Equipment-type toggles; UpEq and OnSlotClick set only the one matching stype to true, and
    /// OnEixt sets all four to false.
    /// </summary>
    public UIToggle tg_weapon;
    public UIToggle tg_armour;
    public UIToggle tg_necklace;
    public UIToggle tg_boot;

    /// <summary>
    /// The static instance is set in Start, not Awake, so it is null until this object's first
    /// frame.
    /// </summary>
    void Start()
    {
        // The static is assigned before any click handler is attached, so it already points here
        // when the first click arrives.
        instance = this;

        EventDelegate.Add(bt_change.onClick, OnChange);
        EventDelegate.Add(bt_refine.onClick, OnRefine);
        EventDelegate.Add(bt_intesify.onClick, OnIntesify);
        EventDelegate.Add(bt_enter.onClick, OnEnter);
        EventDelegate.Add(bt_exit.onClick, OnEixt);

        foreach (UIHeroSlot uh in slotList)
        {
            // slotList clicks open the detail view; slotChangeList clicks reload whichever panel
            // is already open.
            uh.clickEven += OnSlotClick;
        }

        foreach (UIHeroSlot uh in slotChangeList)
        {
            // Both lists send the clicked slot and its type as (EqSlot, uint), the same signature
            // as UpEq.
            uh.clickEven += OnSlotChangeClick;
        }
    }

    /// <summary>
    /// Re-initialises every slot widget each time the screen is entered; it does not change
    /// curEqSlot or the toggles.
    /// </summary>
    void OnEnter()
    {
        UpdateEqSlot();
    }

    /// <summary>
    /// Resets the tabs to "change" with no equipment type selected, then closes every sub panel
    /// still open.
    /// </summary>
    void OnEixt()
    {
        // curEqSlot is not cleared here, so the previously selected slot is still stored when the
        // screen is entered again.
        tg_change.value = true;
        tg_armour.value = false;
        tg_boot.value = false;
        tg_necklace.value = false;
        tg_weapon.value = false;

        // This checks openUI, the set of all open panels, so panels stacked under the current one
        // also get closed.
        if (UIGlobal.openUI.Contains(UIGlobal.UI.EQINTENSIFY))
        {
            // ExitCurUI runs before the panel root is deactivated; the three checks are
            // independent, so any mix of open panels is closed.
            UIManager.mUIScript[typeof(UIIntesify).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIIntesify).Name].ui_cur.SetActive(false);
        }

        if (UIGlobal.openUI.Contains(UIGlobal.UI.EQEVOLUTION))
        {
            UIManager.mUIScript[typeof(UIEqEvolution).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIEqEvolution).Name].ui_cur.SetActive(false);
        }

        if (UIGlobal.openUI.Contains(UIGlobal.UI.EQREFINE))
        {
            UIManager.mUIScript[typeof(UIEqRefine).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIEqRefine).Name].ui_cur.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the dot when UIMethod.Icon_EqEvolution returns true for the selected slot; with no
    /// slot it returns without touching the icon, so the dot keeps its earlier state.
    /// </summary>
    public void UpdateEvolutionIcon()
    {
        if (curEqSlot != null)
        {
            go_evolution_Icon.SetActive(UIMethod.Icon_EqEvolution(curEqSlot));
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 更新精炼红点
    /// </summary>
    public void UpdateRefineIcon()
    {
        // Same pattern as UpdateEvolutionIcon, with the result of UIMethod.HasRefineOpen deciding
        // the refine dot.
        if (curEqSlot != null)
        {
            go_refine_Icon.SetActive(UIMethod.HasRefineOpen(curEqSlot));
        }
        else
        {
            return;
        }
    }


    /// <summary>
    /// 更新强化红点
    /// </summary>
    public void UpdateIntesifyIcon()
    {
        // Same pattern again, with UIMethod.Icon_EqIntesify deciding the intensify dot.
        if (curEqSlot != null)
        {
            go_intesify_Icon.SetActive(UIMethod.Icon_EqIntesify(curEqSlot));
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Selects an equipment slot and refreshes its red dots without opening any panel.
    /// </summary>
    public void UpEq(EqSlot eq, uint stype)
    {
        // Because the selection is stored first, the three icon updates at the end read the new
        // slot.
        curEqSlot = eq;
        // The detail area is only ever shown here, never hidden, so later selections leave it
        // open.
        if (!ui_moreInfo.activeSelf)
        {
            ui_moreInfo.SetActive(true);
        }

        // stype is compared with the EquiptmentType values; a value that matches none of the four
        // changes no toggle but still selects eq and refreshes the dots.
        if (stype == (uint)EquiptmentType.ARMOUR)
        {
            tg_armour.value = true;
        }
        else if (stype == (uint)EquiptmentType.BOOT)
        {
            tg_boot.value = true;
        }
        else if (stype == (uint)EquiptmentType.NECKLACE)
        {
            tg_necklace.value = true;
        }
        else if (stype == (uint)EquiptmentType.WEAPON)
        {
            tg_weapon.value = true;
        }

        UpdateEvolutionIcon();
        UpdateRefineIcon();
        UpdateIntesifyIcon();
    }

    /// <summary>
    /// Same as UpEq, but it also opens the evolution panel for the clicked slot.
    /// </summary>
    public void OnSlotClick(EqSlot eq, uint stype)
    {
        curEqSlot = eq;
        if (!ui_moreInfo.activeSelf)
        {
            ui_moreInfo.SetActive(true);
        }
        // This toggle selection is the same as in UpEq.
        if (stype == (uint)EquiptmentType.ARMOUR)
        {
            tg_armour.value = true;
        }
        else if (stype == (uint)EquiptmentType.BOOT)
        {
            tg_boot.value = true;
        }
        else if (stype == (uint)EquiptmentType.NECKLACE)
        {
            tg_necklace.value = true;
        }
        else if (stype == (uint)EquiptmentType.WEAPON)
        {
            tg_weapon.value = true;
        }
        UpdateEvolutionIcon();
        UpdateRefineIcon();
        UpdateIntesifyIcon();

        // Evolution is entered with the current team's slot and the chosen slot whatever panel was
        // open; unlike OnChange, this method does not close the refine or intensify panel first.
        UIQuickEnter.EnterEqEvolution(UITeamManager.instance.currentTeamData.Slot, curEqSlot);
    }



    /// <summary>
    /// Reloads only the panel that is showing for the new slot. The red dots are refreshed
    /// whichever panel is open.
    /// </summary>
    void OnSlotChangeClick(EqSlot eq, uint stype)
    {
        // The selection is stored before the branch, so the reloaded panel and the dot refresh at
        // the end both use the new slot. When no equipment panel is current, only the selection
        // and the dots change.
        curEqSlot = eq;
        if (UIGlobal.currentUI == UIGlobal.UI.EQREFINE)
        {
            // The refine panel takes the three refine lists in order Refine1, Refine2, Refine3.
            List<List<Refine>> refineList = new List<List<Refine>>();
            refineList.Add(curEqSlot.Eq.Refine1);
            refineList.Add(curEqSlot.Eq.Refine2);
            refineList.Add(curEqSlot.Eq.Refine3);
            // The refine panel gets the team slot, equipment slot, item Id, level and the lists,
            // is re-entered, and has its root forced active.
            UIEqRefine.instance.SetStartValue(UITeamManager.instance.currentTeamData.Slot, curEqSlot.Slot, curEqSlot.Eq.Id,
                                              curEqSlot.Eq.Lv, refineList);
            UIEqRefine.instance.OnEnter();
            UIManager.mUIScript[typeof(UIEqRefine).Name].ui_cur.SetActive(true);
        }
        else if (UIGlobal.currentUI == UIGlobal.UI.EQEVOLUTION)
        {
            // Evolution takes its inputs through public fields, so they must be set before OnEnter
            // reads them.
            UIEqEvolution.instance.tSlot = UITeamManager.instance.currentTeamData.Slot;
            UIEqEvolution.instance.eqSlot = curEqSlot;
            UIEqEvolution.instance.OnEnter();
        }
        else if (UIGlobal.currentUI == UIGlobal.UI.EQINTENSIFY)
        {
            // SetStartValue comes before Init so the intensify panel initialises with the new
            // slot.
            UIIntesify.instance.SetStartValue(curEqSlot);
            UIIntesify.instance.Init();
        }


        // These run in every case, including when no equipment panel is open.
        UpdateEvolutionIcon();
        UpdateRefineIcon();
        UpdateIntesifyIcon();
    }

    /// <summary>
    /// Assumes slotChangeList has at least as many entries as slotList, because both are indexed by
    /// i.
    /// </summary>
    public void UpdateEqSlot()
    {
        // Both widgets at the same index are initialised in one pass; entries in slotChangeList
        // beyond slotList.Count are never initialised here.
        for (int i = 0; i < slotList.Count; i++)
        {
            slotList[i].Init();
            slotChangeList[i].Init();
        }

    }

    /// <summary>
    /// Closes the intensify or refine panel first, so evolution does not stack on top of it. If
    /// evolution is already current, nothing reopens.
    /// </summary>
    void OnChange()
    {
        // Only the panel named by currentUI is closed, unlike OnEixt, which checks every open
        // panel.
        if (UIGlobal.currentUI == UIGlobal.UI.EQINTENSIFY)
        {
            UIManager.mUIScript[typeof(UIIntesify).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIIntesify).Name].ui_cur.SetActive(false);

        }
        else if (UIGlobal.currentUI == UIGlobal.UI.EQREFINE)
        {
            UIManager.mUIScript[typeof(UIEqRefine).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIEqRefine).Name].ui_cur.SetActive(false);
        }
        if (UIGlobal.currentUI != UIGlobal.UI.EQEVOLUTION)
        {
            UIQuickEnter.EnterEqEvolution(UITeamManager.instance.currentTeamData.Slot, curEqSlot);
        }
    }

    void OnTakeOn()
    {
    }

    /// <summary>
    /// If no slot has been picked, curEqSlot is null and the refine path dereferences it.
    /// </summary>
    public void OnRefine()
    {
        // Mirrors OnChange with refine as the target: intensify or evolution is closed, then
        // refine is entered unless it is already current.
        if (UIGlobal.currentUI == UIGlobal.UI.EQINTENSIFY)
        {
            UIManager.mUIScript[typeof(UIIntesify).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIIntesify).Name].ui_cur.SetActive(false);
        }
        else if (UIGlobal.currentUI == UIGlobal.UI.EQEVOLUTION)
        {
            UIManager.mUIScript[typeof(UIEqEvolution).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIEqEvolution).Name].ui_cur.SetActive(false);
        }
        if (UIGlobal.currentUI != UIGlobal.UI.EQREFINE)
        {
            // Same list order as in OnSlotChangeClick, but the values go through
            // UIQuickEnter.EnterEqRefine instead of calling the refine panel directly.
            List<List<Refine>> refineList = new List<List<Refine>>();
            refineList.Add(curEqSlot.Eq.Refine1);
            refineList.Add(curEqSlot.Eq.Refine2);
            refineList.Add(curEqSlot.Eq.Refine3);
            UIQuickEnter.EnterEqRefine(UITeamManager.instance.currentTeamData.Slot, curEqSlot.Slot, curEqSlot.Eq.Id,
                                              curEqSlot.Eq.Lv, refineList);
        }
    }

    /// <summary>
    /// Same close-then-enter order as OnChange and OnRefine; the intensify panel needs only
    /// curEqSlot.
    /// </summary>
    public void OnIntesify()
    {
        if (UIGlobal.currentUI == UIGlobal.UI.EQREFINE)
        {
            UIManager.mUIScript[typeof(UIEqRefine).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIEqRefine).Name].ui_cur.SetActive(false);
        }
        else if (UIGlobal.currentUI == UIGlobal.UI.EQEVOLUTION)
        {
            UIManager.mUIScript[typeof(UIEqEvolution).Name].ExitCurUI();
            UIManager.mUIScript[typeof(UIEqEvolution).Name].ui_cur.SetActive(false);
        }
        if (UIGlobal.currentUI != UIGlobal.UI.EQINTENSIFY)
        {
            UIQuickEnter.EnterEqIntesify(curEqSlot);
        }

    }

    /// <summary>
    /// ui_moreInfo must carry a UIWindowAnimation component, because its OnClose is called without
    /// a check.
    /// </summary>
    public void HideUI_TakeOff()
    {
        ui_moreInfo.GetComponent<UIWindowAnimation>().OnClose();
    }

    public void UpdateCurEqSlot()
    {
    }

    /// <summary>
    /// Coroutine that shows one rising tip per stat whose total changed between old and now, 0.5s
    /// apart, in a fixed stat order.
    /// </summary>
    public IEnumerator Compare(Msg.Equiptment old, Msg.Equiptment now)
    {
        // Both totals start from newly built ItemDateTxt objects, and only the eleven stat fields
        // below are written into them.
        ConfigsData.ItemDateTxt _old = new ConfigsData.ItemDateTxt();
        ConfigsData.ItemDateTxt _now = new ConfigsData.ItemDateTxt();

        // An Id of 0 means an empty slot; its base and level stats are skipped.
        if (old.Id != 0)
        {
            ConfigsData.ItemDateTxt _equipment = ConfigsData.GetItemData(old.Id);
            // A base stat counts only if its config value is nonzero, and adds Strent times level
            // plus that value. For example, Strent 5, level 10 and Attack 30 give 5*10+30 = 80.
            if (_equipment.Con != 0)
            {
                _old.Con = (uint)(_equipment.Strent * old.Lv + _equipment.Con);
            }
            if (_equipment.Attack != 0)
            {
                _old.Attack = (uint)(_equipment.Strent * old.Lv + _equipment.Attack);
            }
            if (_equipment.Phydef != 0)
            {
                _old.Phydef = (uint)(_equipment.Strent * old.Lv + _equipment.Phydef);
            }
            if (_equipment.Magdef != 0)
            {
                // Magdef is kept as a float, so it is not cast to uint like the other stats.
                _old.Magdef = _equipment.Strent * (float)old.Lv + _equipment.Magdef;
            }
            if (_equipment.Blo != 0)
            {
                _old.Blo = (uint)(_equipment.Strent * old.Lv + _equipment.Blo);
            }
            if (_equipment.Cri != 0)
            {
                _old.Cri = (uint)(_equipment.Strent * old.Lv + _equipment.Cri);
            }
            if (_equipment.Criadd != 0)
            {
                _old.Criadd = (uint)(_equipment.Strent * old.Lv + _equipment.Criadd);
            }
            if (_equipment.Hit != 0)
            {
                _old.Hit = (uint)(_equipment.Strent * old.Lv + _equipment.Hit);
            }
            if (_equipment.Pen != 0)
            {
                _old.Pen = (uint)(_equipment.Strent * old.Lv + _equipment.Pen);
            }
            if (_equipment.Rat != 0)
            {
                _old.Rat = (uint)(_equipment.Strent * old.Lv + _equipment.Rat);
            }
            if (_equipment.Res != 0)
            {
                _old.Res = (uint)(_equipment.Strent * old.Lv + _equipment.Res);
            }
        }

        if (now.Id != 0)
        {
            // Config data for the new item is looked up the same way as for the old one.
            ConfigsData.ItemDateTxt _equipment = ConfigsData.GetItemData(now.Id);
            if (_equipment.Con != 0)
            {
                // The new side uses += where the old side assigns; both start from fresh objects,
                // so the same input gives the same total either way.
                _now.Con += (uint)(_equipment.Strent * now.Lv + _equipment.Con);
            }
            if (_equipment.Attack != 0)
            {
                _now.Attack += (uint)(_equipment.Strent * now.Lv + _equipment.Attack);
            }
            if (_equipment.Phydef != 0)
            {
                _now.Phydef += (uint)(_equipment.Strent * now.Lv + _equipment.Phydef);
            }
            if (_equipment.Magdef != 0)
            {
                _now.Magdef += _equipment.Strent * (float)now.Lv + _equipment.Magdef;
            }
            if (_equipment.Blo != 0)
            {
                _now.Blo += (uint)(_equipment.Strent * now.Lv + _equipment.Blo);
            }
            if (_equipment.Cri != 0)
            {
                _now.Cri += (uint)(_equipment.Strent * now.Lv + _equipment.Cri);
            }
            if (_equipment.Criadd != 0)
            {
                _now.Criadd += (uint)(_equipment.Strent * now.Lv + _equipment.Criadd);
            }
            if (_equipment.Hit != 0)
            {
                _now.Hit += (uint)(_equipment.Strent * now.Lv + _equipment.Hit);
            }
            if (_equipment.Pen != 0)
            {
                _now.Pen += (uint)(_equipment.Strent * now.Lv + _equipment.Pen);
            }
            if (_equipment.Rat != 0)
            {
                _now.Rat += (uint)(_equipment.Strent * now.Lv + _equipment.Rat);
            }
            if (_equipment.Res != 0)
            {
                _now.Res += (uint)(_equipment.Strent * now.Lv + _equipment.Res);
            }
        }

        // Refine types 1 to 11 map to stats in the same order as the tips below. Other types are
        // ignored. Only Refine1 is counted.
        foreach (Msg.Refine rf in old.Refine1)
        {
            // Each refine entry adds its Value unchanged to one stat total, with no level scaling.
            switch (rf.Type)
            {
                case 1:
                    _old.Con += rf.Value;
                    break;
                case 2:
                    _old.Attack += rf.Value;
                    break;
                case 3:
                    _old.Phydef += rf.Value;
                    break;
                case 4:
                    _old.Magdef += rf.Value;
                    break;
                case 5:
                    _old.Blo += rf.Value;
                    break;
                case 6:
                    _old.Cri += rf.Value;
                    break;
                case 7:
                    _old.Criadd += rf.Value;
                    break;
                case 8:
                    _old.Hit += rf.Value;
                    break;
                case 9:
                    _old.Pen += rf.Value;
                    break;
                case 10:
                    _old.Rat += rf.Value;
                    break;
                case 11:
                    _old.Res += rf.Value;
                    break;
                default:
                    break;
            }
        }

        // The new item's Refine1 list is folded in the same way, so the two totals are built
        // alike.
        foreach (Msg.Refine rf in now.Refine1)
        {
            switch (rf.Type)
            {
                case 1:
                    _now.Con += rf.Value;
                    break;
                case 2:
                    _now.Attack += rf.Value;
                    break;
                case 3:
                    _now.Phydef += rf.Value;
                    break;
                case 4:
                    _now.Magdef += rf.Value;
                    break;
                case 5:
                    _now.Blo += rf.Value;
                    break;
                case 6:
                    _now.Cri += rf.Value;
                    break;
                case 7:
                    _now.Criadd += rf.Value;
                    break;
                case 8:
                    _now.Hit += rf.Value;
                    break;
                case 9:
                    _now.Pen += rf.Value;
                    break;
                case 10:
                    _now.Rat += rf.Value;
                    break;
                case 11:
                    _now.Res += rf.Value;
                    break;
                default:
                    break;
            }
        }

        // Each delta is the new total minus the old one. For example, an attack of 120 against 100
        // gives +20, and 90 against 100 gives -10.
        float _con = (float)_now.Con - (float)_old.Con;
        // Each stat is converted to float before subtracting, so a fall gives a negative number
        // instead of wrapping around as a uint.
        float _attack = (float)_now.Attack - (float)_old.Attack;
        float _phydef = (float)_now.Phydef - (float)_old.Phydef;
        float _magdef = _now.Magdef - _old.Magdef;
        float _blo = (float)_now.Blo - (float)_old.Blo;
        float _cri = (float)_now.Cri - (float)_old.Cri;
        float _criAdd = (float)_now.Criadd - (float)_old.Criadd;
        float _hit = (float)_now.Hit - (float)_old.Hit;
        float _pen = (float)_now.Pen - (float)_old.Pen;
        float _rat = (float)_now.Rat - (float)_old.Rat;
        float _res = (float)_now.Res - (float)_old.Res;
        // Every tip starts at (-90, 0) and moves toward its target point.
        Vector3 _from = new Vector3(-90, 0);
        Vector3 _toUp = new Vector3(-90, 200);
        // The rise and fall tips share the same end point, so both float up 200 units from the
        // start point.
        Vector3 _toDown = new Vector3(-90, 200);
        // A stat with no change shows no tip and adds no wait.
        if (_con != 0)
        {
            // The wait comes before each tip, so the first tip shows 0.5s after the start. For
            // example, if only attack and hit changed, their tips show at 0.5s and 1.0s.
            yield return new WaitForSeconds(0.5f);
            if (_con > 0)
            {
                // Positive values get an explicit "+"; negative values already carry their minus
                // sign when the string is built.
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50041) + "+" + _con, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50041) + _con, _from, _toDown);
            }
        }
        if (_attack != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_attack > 0)
            {
                // Each stat uses its own UI text id in the same order as the refine types, from
                // 50041 for type 1 to 50051 for type 11.
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50042) + "+" + _attack, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50042) + _attack, _from, _toDown);
            }
        }
        if (_phydef != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_phydef > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50043) + "+" + _phydef, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50043) + _phydef, _from, _toDown);
            }
        }
        if (_magdef != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_magdef > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50044) + "+" + _magdef, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50044) + _magdef, _from, _toDown);
            }
        }
        if (_blo != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_blo > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50045) + "+" + _blo, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50045) + _blo, _from, _toDown);
            }
        }
        if (_cri != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_cri > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50046) + "+" + _cri, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50046) + _cri, _from, _toDown);
            }
        }
        if (_criAdd != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_criAdd > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50047) + "+" + _criAdd, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50047) + _criAdd, _from, _toDown);
            }
        }
        if (_hit != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_hit > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50048) + "+" + _hit, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50048) + _hit, _from, _toDown);
            }
        }
        if (_pen != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_pen > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50049) + "+" + _pen, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50049) + _pen, _from, _toDown);
            }
        }
        if (_rat != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_rat > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50050) + "+" + _rat, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50050) + _rat, _from, _toDown);
            }
        }
        if (_res != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (_res > 0)
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Greed + UIMethod.LoadUIText(50051) + "+" + _res, _from, _toUp);
            }
            else
            {
                UIPopupManager.instance.BubblingTips(UIConstValue.Red + UIMethod.LoadUIText(50051) + _res, _from, _toDown);
            }
        }
        // This last yield ends the coroutine one frame after the final tip; the method must be run
        // with StartCoroutine for any of the waits to happen.
        yield return null;
    }

    /// <summary>
    /// Releases the inspector references on destroy so they are not held through the static
    /// instance.
    /// </summary>
    void SetNull()
    {
        // Called only from OnDestroy, after the static instance has been cleared.
        ui_moreInfo = null;
        bt_change = null;
        go_evolution_Icon = null;
        bt_intesify = null;
        bt_refine = null;
        curEqSlot = null;
        slotList = null;
        slotChangeList = null;
        bt_enter = null;
        bt_exit = null;
        tg_change = null;
        tg_intesify = null;
        tg_refine = null;
        tg_armour = null;
        tg_boot = null;
        tg_necklace = null;
        tg_weapon = null;

        go_intesify_Icon = null;
    }

    void OnDestroy()
    {
        // Clearing the static here matches its assignment in Start, so other scripts see null once
        // this screen is destroyed.
        instance = null;
        SetNull();
    }
}
