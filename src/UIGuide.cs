/*
 * Runs the step-by-step tutorial overlay. OnGuide picks one pending guide id from
 * UIGlobal.UIGuideId, using a fixed priority and the Check methods' level, config and inventory
 * tests, and starts the matching guide. Each guide method is a state machine on the shared step
 * field: one call does the current step's work and sets step to the next value. The next call
 * comes from the dialogue exit button, the bt_go button, or a one-shot click callback that
 * SetButtonPanel attaches to the highlighted control. To highlight a control, the code reparents
 * it under go_group, remembers the old parent in oldparent, oldparent2 or oldParent3, and moves
 * the finger marker over it; SetButtonBack and explicit restore steps put it back, while Update
 * performs deferred lifts and drives the typewriter text.
 */
using Msg;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGuide : MonoBehaviour
{
    /// <summary>
    /// Returns the finger marker and rebuilds it from the clone made in Awake when go_finger is
    /// null or its object has been destroyed; Unity's overloaded bool test catches both cases. The
    /// rebuilt copy is placed at (4000, 4000), the same position HideFinger assigns, and tw_pos is
    /// refreshed from the new object. SetMove, HideFinger and ID3017 reach the finger through this
    /// getter rather than through the field.
    /// </summary>
    private GameObject GetFinger
    {
        get
        {
            if (!go_finger)
            {
                // clone sits under go_group, so the rebuilt finger is added to the same overlay
                // container as the original.
                go_finger = NGUITools.AddChild(go_group, clone);
                tw_pos = go_finger.GetComponent<TweenPosition>();
                go_finger.transform.localPosition = new Vector3(4000f, 4000f, 0f);
            }
            return go_finger;
        }
        set
        {
            go_finger = value;
        }
    }

    /// <summary>
    /// Publishes this component as the static instance and caches the menu button holder and the
    /// main menu scroll panel by hierarchy path. GameObject.Find returns null when a path is
    /// missing, so the GetComponent calls here need that hierarchy to exist when Awake runs.
    /// </summary>
    private void Awake()
    {
        instance = this;
        buttons = GameObject.Find("UI Root").GetComponent<UIEnterButton>();
        mainPanel = GameObject.Find("UI Root/Main/Main/menu").GetComponent<UIPanel>();
        // tw_pos is first taken from the inspector-assigned finger; GetFinger refreshes it
        // whenever a copy replaces that finger.
        tw_pos = go_finger.GetComponent<TweenPosition>();

        // Makes a spare copy of the inspector-assigned finger, parked at (4000, 4000), for
        // GetFinger to duplicate if go_finger is later destroyed. It has to be made here, while
        // go_finger still refers to the original object.
        clone = NGUITools.AddChild(go_group, go_finger);
        clone.transform.localPosition = new Vector3(4000f, 4000f, 0f);
    }

    /// <summary>
    /// Advances the typewriter first on every frame. Then, once start is set and
    /// UIGlobal.isPlayAnimation is false, it carries out the lifts that SetButtonPanel (state0) and
    /// SetGameOjectPanel (state1) recorded while waitting was armed. A control flagged by
    /// WaittingAnimation is therefore lifted only after the running animation reports it has
    /// finished.
    /// </summary>
    private void Update()
    {
        TypewriterEffect();
        if (!start || UIGlobal.isPlayAnimation)
        {
            return;
        }

        // Deferred half of SetButtonPanel. The old parent is captured only here, so oldparent
        // keeps its previous value until this block runs; any SetButtonBack for the previous
        // button must therefore happen before this frame.
        if (state0)
        {
            oldparent = bt0.transform.parent;
            bt0.transform.parent = go_group.transform;
            NGUITools.MarkParentAsChanged(bt0.gameObject);
            UIDragScrollView component = bt0.GetComponent<UIDragScrollView>();
            if (component)
            {
                component.enabled = false;
            }

            // Places the finger over the button now that it sits under go_group, using the offset
            // and extra size stored when the lift was requested.
            SetMove(bt0.gameObject, offset0, scal0);
            state0 = false;
        }

        if (state1)
        {
            // Deferred half of SetGameOjectPanel. The caller's old-parent variable was already
            // filled through its ref argument, so only the reparent, the unit scale and the drag
            // disable remain.
            go1.transform.parent = go_group.transform;
            go1.transform.localScale = new Vector3(1f, 1f, 1f);
            UIDragScrollView component2 = go1.GetComponent<UIDragScrollView>();
            if (component2)
            {
                component2.enabled = false;
            }
            NGUITools.MarkParentAsChanged(go1);
            state1 = false;
        }
        // Once start is set, this clears any waitting request that no lift consumed as soon as the
        // animation flag is down, so the request cannot defer a later, unrelated lift. Before the
        // first deferred lift, start is false and this line is not reached.
        waitting = false;
    }

    /// <summary>
    /// Wires the two overlay buttons once: the dialogue exit button advances whichever guide is
    /// current, and bt_go restarts the current guide after closing open UI.
    /// </summary>
    private void Start()
    {
        EventDelegate.Add(bt_dialogueExit.onClick, OnDialogueExit);
        EventDelegate.Add(bt_go.onClick, OnGo);
    }

    /// <summary>
    /// Calls UIMethod.CloseAllUI and re-enters the current guide without touching step, so the
    /// guide continues from the step it was at. Example: OnGuide starts 3024 away from the dungeon
    /// screens with step 0; the guide shows its dialogue and sets step 1. Pressing bt_go then runs
    /// step 1 from the main screen, which points at the dungeon button. Ids not listed here, such
    /// as 3001 to 3009, get only the UI close.
    /// </summary>
    private void OnGo()
    {
        UIMethod.CloseAllUI();
        switch (UIGlobal.curGuideId)
        {
            case 3012u:
                StartCoroutine(ID3012());
                break;
            case 3010u:
                StartCoroutine(ID3010());
                break;
            case 3017u:
                StartCoroutine(ID3017());
                break;
            case 3018u:
                StartCoroutine(ID3018());
                break;
            case 3019u:
                StartCoroutine(ID3019());
                break;
            case 3020u:
                StartCoroutine(ID3020());
                break;
            case 3024u:
                StartCoroutine(ID3024());
                break;
            case 3029u:
                StartCoroutine(ID3029());
                break;
            case 3030u:
                StartCoroutine(ID3030());
                break;
            case 3032u:
                StartCoroutine(ID3032());
                break;
            case 3034u:
                StartCoroutine(ID3034());
                break;
            case 3035u:
                StartCoroutine(ID3035());
                break;
            case 3036u:
                StartCoroutine(ID3036());
                break;
        }
    }

    /// <summary>
    /// Starts at most one guide per call. The list is sorted, but the choice comes from the branch
    /// order below. 3001, 3002, 3003, 3008 and 3009 win whenever present. After them the Check
    /// methods run in the order 3032, 3036, 3020, 3029, 3030, 3024, 3035, 3034, 3019, 3018, 3012,
    /// 3010, 3017, and the first to return true wins. For most checked guides, bt_go is hidden on
    /// the main screen or on the screen the guide starts from, and shown otherwise.
    /// </summary>
    public void OnGuide()
    {
        // With no pending ids, no guide starts and curGuideId keeps its current value.
        if (UIGlobal.UIGuideId.Count == 0)
        {
            return;
        }
        UIGlobal.UIGuideId.Sort();
        // The first five guides are entered without resetting step or setting curGuideId here;
        // their methods set curGuideId themselves and chain on: 3001 into 3002, 3002 into 3003,
        // and 3003 into 3008.
        if (UIGlobal.UIGuideId.Contains(3001u))
        {
            ID3001();
        }
        else if (UIGlobal.UIGuideId.Contains(3002u))
        {
            StartCoroutine(ID3002());
        }
        else if (UIGlobal.UIGuideId.Contains(3003u))
        {
            StartCoroutine(ID3003());
        }
        else if (UIGlobal.UIGuideId.Contains(3008u))
        {
            StartCoroutine(ID3008());
        }
        else if (UIGlobal.UIGuideId.Contains(3009u))
        {
            StartCoroutine(ID3009());
        }
        else if (CheckID3032())
        {
            // Setting curGuideId makes CheckID3032 return false on later OnGuide calls, so a
            // running guide is not started again from step 0.
            UIGlobal.curGuideId = 3032u;
            // Scrolls the main menu panel. Moving position and clipOffset by opposite amounts
            // shifts the content by -350 on x while the clipped window stays in place.
            mainPanel.transform.localPosition = new Vector3(-350f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(350f, 0f);
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            // step is shared by every guide, so each checked branch resets it before starting the
            // guide. The guide's first step runs immediately, up to its first yield, and shows the
            // opening dialogue.
            step = 0;
            StartCoroutine(ID3032());
            Debuger.Log("英雄之路");
        }
        else if (CheckID3036())
        {
            UIGlobal.curGuideId = 3036u;
            step = 0;
            mainPanel.transform.localPosition = new Vector3(-350f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(350f, 0f);
            StartCoroutine(ID3036());
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            Debuger.Log("远征");
        }
        else if (CheckID3020())
        {
            UIGlobal.curGuideId = 3020u;
            // 3020 scrolls the other way: position +400 and clipOffset -400. ID3020 sets the same
            // values again at its step -1, after the opening dialogue.
            mainPanel.transform.localPosition = new Vector3(400f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(-400f, 0f);
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                step = 0;
                StartCoroutine(ID3020());
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                step = 0;
                StartCoroutine(ID3020());
                bt_go.gameObject.SetActive(true);
            }
            Debuger.Log("组队pvp引导");
        }
        else if (CheckID3029())
        {
            UIGlobal.curGuideId = 3029u;
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            step = 0;
            StartCoroutine(ID3029());
            Debuger.Log("夺城");
        }
        else if (CheckID3030())
        {
            UIGlobal.curGuideId = 3030u;
            mainPanel.transform.localPosition = new Vector3(-176f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(176f, 0f);
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            step = 0;
            StartCoroutine(ID3030());
            Debuger.Log("通缉令");
        }
        else if (CheckID3024())
        {
            UIGlobal.curGuideId = 3024u;
            // The entry step depends on the current screen. From the dungeon screen, -5 shows the
            // opening dialogue and jumps to step 3, skipping the main-menu steps. From a section
            // screen with the dungeon screen still open, -3 runs through -2 and -1 (pointing at
            // the section's exit) and then reaches 3. Elsewhere it starts at 0 from the main menu.
            if (UIGlobal.currentUI == UIGlobal.UI.DUNGEON)
            {
                step = -5;
                StartCoroutine(ID3024());
                bt_go.gameObject.SetActive(false);
            }
            else if (UIGlobal.currentUI == UIGlobal.UI.DUNGEONSECTION && UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEON))
            {
                step = -3;
                StartCoroutine(ID3024());
                bt_go.gameObject.SetActive(false);
            }
            else if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                step = 0;
                StartCoroutine(ID3024());
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                step = 0;
                StartCoroutine(ID3024());
                bt_go.gameObject.SetActive(true);
            }
        }
        else if (CheckID3035())
        {
            UIGlobal.curGuideId = 3035u;
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            step = 0;
            StartCoroutine(ID3035());
        }
        else if (CheckID3034())
        {
            UIGlobal.curGuideId = 3034u;
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            step = 0;
            StartCoroutine(ID3034());
        }
        else if (CheckID3019())
        {
            UIGlobal.curGuideId = 3019u;
            mainPanel.transform.localPosition = new Vector3(472.42f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(-472.42f, 0f);
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                bt_go.gameObject.SetActive(true);
            }
            step = 0;
            StartCoroutine(ID3019());
        }
        else if (CheckID3018())
        {
            UIGlobal.curGuideId = 3018u;
            // From the dungeon screen, -5 and then -4 point at the dungeon manager's exit and
            // record enterState 1. From a section screen, -2 and then -1 point at the section's
            // team button and record enterState 2. Elsewhere, 0 shows the dialogue and step 1
            // points at the main menu's team entry. enterState later tells steps 1 and 2 which
            // button to put back.
            if (UIGlobal.currentUI == UIGlobal.UI.DUNGEON)
            {
                step = -5;
                StartCoroutine(ID3018());
                bt_go.gameObject.SetActive(false);
            }
            else if (UIGlobal.currentUI == UIGlobal.UI.DUNGEONSECTION)
            {
                step = -2;
                StartCoroutine(ID3018());
                bt_go.gameObject.SetActive(false);
            }
            else if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                step = 0;
                StartCoroutine(ID3018());
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                step = 0;
                StartCoroutine(ID3018());
                bt_go.gameObject.SetActive(true);
            }
        }
        else if (CheckID3012())
        {
            UIGlobal.curGuideId = 3012u;
            mainPanel.transform.localPosition = new Vector3(400f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(-400f, 0f);
            if (UIGlobal.currentUI == UIGlobal.UI.MAIN)
            {
                step = 0;
                StartCoroutine(ID3012());
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                step = 0;
                StartCoroutine(ID3012());
                bt_go.gameObject.SetActive(true);
            }
            Debuger.Log("竞技场引导");
        }
        else if (CheckID3010())
        {
            UIGlobal.curGuideId = 3010u;
            // From a section screen, -2, -1 and -3 show two dialogues and point at the section's
            // team button (enterState 1). Elsewhere, 0, 1 and 2 show the same dialogues, close
            // open UI and point at the main menu's team entry (enterState 2). In that case bt_go
            // is shown off the main screen and left unchanged on it.
            if (UIGlobal.currentUI == UIGlobal.UI.DUNGEONSECTION)
            {
                step = -2;
                StartCoroutine(ID3010());
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                step = 0;
                StartCoroutine(ID3010());
                if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
                {
                    bt_go.gameObject.SetActive(true);
                }
            }
            Debuger.Log("强化引导");
        }
        else if (CheckID3017())
        {
            UIGlobal.curGuideId = 3017u;
            // On the hero screen the guide starts at 0 and does not lift the main-menu hero
            // button. Elsewhere, -2 leads through -1 and -3; step -3 scrolls the menu and lifts
            // bt_hero with isGoOn set, so step 2 knows to put it back.
            if (UIGlobal.currentUI == UIGlobal.UI.HERO)
            {
                step = 0;
                StartCoroutine(ID3017());
                bt_go.gameObject.SetActive(false);
            }
            else
            {
                step = -2;
                StartCoroutine(ID3017());
                if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
                {
                    bt_go.gameObject.SetActive(true);
                }
            }
            Debuger.Log("英雄之魂合成引导");
        }
        else
        {
            // Reached when ids are pending but none of the checks passes, for example when the
            // player's level is still below every configured guide level.
            Debuger.Log("NoGuide");
        }
    }

    /// <summary>
    /// Hooked to the end of the hero card's TweenScale in the altar guides. Clearing the flag lets
    /// Update perform the lift that WaittingAnimation deferred.
    /// </summary>
    private void OnFinished()
    {
        UIGlobal.isPlayAnimation = false;
    }

    /// <summary>
    /// A click while the text is still typing only reveals the full text; the next click advances
    /// the current guide one step. HideFinger runs before each advance except for 3001. 3016 does
    /// nothing here. 30082 routes to ID3008_Back, which sets that id itself.
    /// </summary>
    private void OnDialogueExit()
    {
        if (!showAll)
        {
            ShowAllText();
            return;
        }
        switch (UIGlobal.curGuideId)
        {
            case 3001:
                ID3001();
                break;
            case 3002:
                HideFinger();
                StartCoroutine(ID3002());
                break;
            case 3003:
                HideFinger();
                StartCoroutine(ID3003());
                break;
            case 3008:
                HideFinger();
                StartCoroutine(ID3008());
                break;
            case 30082:
                HideFinger();
                ID3008_Back();
                break;
            case 3009:
                HideFinger();
                StartCoroutine(ID3009());
                break;
            case 3010:
                HideFinger();
                StartCoroutine(ID3010());
                break;
            case 3012:
                HideFinger();
                StartCoroutine(ID3012());
                break;
            case 3016:
                break;
            case 3017:
                HideFinger();
                StartCoroutine(ID3017());
                break;
            case 3018:
                HideFinger();
                StartCoroutine(ID3018());
                break;
            case 3019:
                HideFinger();
                StartCoroutine(ID3019());
                break;
            case 3020:
                HideFinger();
                StartCoroutine(ID3020());
                break;
            case 3024:
                HideFinger();
                StartCoroutine(ID3024());
                break;
            case 3029:
                HideFinger();
                StartCoroutine(ID3029());
                break;
            case 3030:
                HideFinger();
                StartCoroutine(ID3030());
                break;
            case 3032:
                HideFinger();
                StartCoroutine(ID3032());
                break;
            case 3034:
                HideFinger();
                StartCoroutine(ID3034());
                break;
            case 3035:
                HideFinger();
                StartCoroutine(ID3035());
                break;
            case 3036:
                HideFinger();
                StartCoroutine(ID3036());
                break;
        }
    }

    // 自动上阵
    private void ID3001()
    {
        // Step sequence is 0, 2, 3, 4. Step 0 shows the first dialogue. Step 2 hides it, waits for
        // the hero button, and reports guide 3001 finished to the server. No branch matches at
        // step 3, so a call then only reactivates go_group. ShowHero moves step to 4, and the next
        // call hides the card and starts ID3002 from step 0.
        go_group.SetActive(true);
        UIGlobal.curGuideId = 3001u;
        if (step == 0)
        {
            step = 2;
            SetDialogue(3001001u);
        }
        else if (step == 2)
        {
            step = 3;
            HideDialouge();
            // OnHero removes itself after its first call, so this subscription serves a single
            // click.
            EventDelegate.Add(bt_heroButton.onClick, OnHero);
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3001u);
        }
        else if (step == 4)
        {
            heroCard.gameObject.SetActive(false);
            HideDialouge();
            step = 0;
            StartCoroutine(ID3002());
        }
    }
    /// <summary>
    /// Public entry for showing a granted hero. It sets step 4 so the next ID3001 call hides this
    /// card and moves on to ID3002, and it moves the finger away with HideFinger.
    /// </summary>
    public void ShowHero(uint heroId)
    {
        step = 4;
        HideDialouge();
        heroCard.gameObject.SetActive(true);
        heroCard.Init(heroId);
        UIEffManager.instance.SetGet();
        HideFinger();
        NGUITools.PlaySound(UISoundEffectManager.S_getHero);
    }
    private void OnHero()
    {
        ID3001();
        EventDelegate.Remove(bt_heroButton.onClick, OnHero);
    }

    // 教官召唤
    private IEnumerator ID3002()
    {
        // Steps run 0 to 5, one per call. Step 3 lifts the common-recruit button and the hero
        // card, and hooks OnFinished to the card's scale tween. Step 4 calls WaittingAnimation, so
        // Update lifts the confirm button only after that tween ends. Step 5 restores the card and
        // hands over to ID3003 at step 2 with isGoOn set.
        go_group.SetActive(true);
        UIGlobal.curGuideId = 3002u;
        if (step == 0)
        {
            step = 1;
            SetDialogue(3002001u);
            if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
            {
                UIMethod.CloseAllUI();
            }
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(buttons.bt_altar, OnAltar, new Vector3(-7f, 191f, 0f), new Vector3(-164f, -106f, 0f));
        }
        else if (step == 2)
        {
            step = 3;
            SetButtonBack(buttons.bt_altar, OnAltar);
            StartCoroutine(SetDialogue(3002002u, 0.3f));
        }
        else if (step == 3)
        {
            step = 4;
            HideDialouge();
            // A zero-second wait still suspends the coroutine, so the altar's buttons are read on
            // a later frame than the one in which the altar button was clicked.
            yield return new WaitForSeconds(0f);
            SetButtonPanel(UIAltar.instance.bt_commonRecruit, OnSilverBox);
            SetGameOjectPanel(UIAltar.instance.heroCard.gameObject, ref oldparent2);
            EventDelegate.Add(UIAltar.instance.heroCard.GetComponent<TweenScale>().onFinished, OnFinished);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIAltar.instance.bt_commonRecruit, OnSilverBox);
            WaittingAnimation();
            SetButtonPanel(UIAltar.instance.bt_confirm, OnAltarConfirm);
        }
        else if (step == 5)
        {
            // ID3003 then starts at its step 2. The altar button was already put back in step 2
            // here, and isGoOn tells ID3003 to skip its own SetButtonBack.
            isGoOn = true;
            step = 2;
            SetButtonBack(UIAltar.instance.bt_confirm, OnAltarConfirm);
            UIAltar.instance.heroCard.transform.parent = oldparent2;
            NGUITools.MarkParentAsChanged(UIAltar.instance.heroCard.gameObject);
            UIAltar.instance.heroCard.gameObject.SetActive(false);
            StartCoroutine(ID3003());
        }
    }

    /// <summary>
    /// Shared by ID3002 and ID3003; curGuideId decides which of the two advances.
    /// </summary>
    private void OnAltar()
    {
        HideFinger();
        if (UIGlobal.curGuideId == 3002u)
        {
            StartCoroutine(ID3002());
        }
        else
        {
            StartCoroutine(ID3003());
        }
    }

    /// <summary>
    /// Puts the button back before advancing. ID3002 step 4 calls SetButtonBack again; that second
    /// call turns the particles off and then stops at the parent check.
    /// </summary>
    private void OnSilverBox()
    {
        HideFinger();
        SetButtonBack(UIAltar.instance.bt_commonRecruit, OnSilverBox);
        StartCoroutine(ID3002());
    }

    private void OnAltarConfirm()
    {
        HideFinger();
        if (UIGlobal.curGuideId == 3002u)
        {
            StartCoroutine(ID3002());
        }
        else
        {
            StartCoroutine(ID3003());
        }
    }

    /// <summary>
    /// Follows the pattern of ID3002 for the advanced-recruit button, with an extra step 6 that
    /// points at the altar exit. The last step resets step to 0 and starts ID3008.
    /// </summary>
    private IEnumerator ID3003()
    {
        go_group.SetActive(true);
        UIGlobal.curGuideId = 3003u;
        if (step == 0)
        {
            step = 1;
            if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
            {
                UIMethod.CloseAllUI();
            }
            SetDialogue(3003001u);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(buttons.bt_altar, OnAltar, new Vector3(-7f, 191f, 0f), new Vector3(-164f, -106f, 0f));
        }
        else if (step == 2)
        {
            step = 3;
            SetDialogue(3003002u);
            // isGoOn is true when ID3002 chained here; in that case this guide never lifted the
            // altar button. On a direct start, step 1 lifted it and this line puts it back.
            if (!isGoOn)
            {
                SetButtonBack(buttons.bt_altar, OnAltar);
            }
        }
        else if (step == 3)
        {
            step = 4;
            HideDialouge();
            yield return new WaitForSeconds(0f);
            SetButtonPanel(UIAltar.instance.bt_advancedRecruit, OnGoldBox);
            SetGameOjectPanel(UIAltar.instance.heroCard.gameObject, ref oldparent2);
            EventDelegate.Add(UIAltar.instance.heroCard.GetComponent<TweenScale>().onFinished, OnFinished);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIAltar.instance.bt_advancedRecruit, OnGoldBox);
            WaittingAnimation();
            SetButtonPanel(UIAltar.instance.bt_confirm, OnAltarConfirm);
        }
        else if (step == 5)
        {
            step = 6;
            SetButtonBack(UIAltar.instance.bt_confirm, OnAltarConfirm);
            UIAltar.instance.heroCard.transform.parent = oldparent2;
            NGUITools.MarkParentAsChanged(UIAltar.instance.heroCard.gameObject);
            SetButtonPanel(UIAltar.instance.bt_exit, OnAltarExit);
        }
        else if (step == 6)
        {
            step = 0;
            SetButtonBack(UIAltar.instance.bt_exit, OnAltarExit);
            StartCoroutine(ID3008());
        }
    }

    /// <summary>
    /// Same pattern as OnSilverBox: the button is put back first, and the repeated SetButtonBack in
    /// step 4 returns at the parent check.
    /// </summary>
    private void OnGoldBox()
    {
        recTime = Time.realtimeSinceStartup;
        HideFinger();
        SetButtonBack(UIAltar.instance.bt_advancedRecruit, OnGoldBox);
        StartCoroutine(ID3003());
    }

    private void OnAltarExit()
    {
        HideFinger();
        StartCoroutine(ID3003());
    }

    // 挑战引导
    private IEnumerator ID3008()
    {
        // Walks from the main-menu dungeon button through the first chapter and first section to
        // the fight-ready challenge button, with fixed waits before the next screen's buttons are
        // read. It ends at step 0 without clearing curGuideId or hiding go_group; ID3008_Back
        // continues from that step 0.
        UIGlobal.curGuideId = 3008u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 2;
            if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
            {
                UIMethod.CloseAllUI();
            }
            SetDialogue(3008001u);
        }
        else if (step == 2)
        {
            step = 3;
            HideDialouge();
            yield return new WaitForSeconds(0.9f);
            rq = GameObject.Find("UI Root/Main/Main/menu/Group/bt/Bt-dungeon/ZCxuanwo/ZCxuanwo").GetComponent<UISetEffQueue>();
            rq.SetReset();
            SetButtonPanel(buttons.bt_dungeon, OnDungeon, new Vector3(-20f, 170f, 0f), new Vector3(-112f, -94f, 0f));
        }
        else if (step == 3)
        {
            step = 4;
            SetButtonBack(buttons.bt_dungeon, OnDungeon);
            rq.SetReset();
            yield return new WaitForSeconds(1f);
            SetButtonPanel(UIDungeonManager.instance.chapterList[0].button, OnDungeon);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIDungeonManager.instance.chapterList[0].button, OnDungeon);
            yield return new WaitForSeconds(0.9f);
            SetButtonPanel(UIDungeonSection.instance.sectionMsgList[0].button, OnDungeon);
        }
        else if (step == 5)
        {
            step = 6;
            SetButtonBack(UIDungeonSection.instance.sectionMsgList[0].button, OnDungeon);
            // The 0.15 s wait happens once, and only if UIFightReady has no instance yet. The
            // challenge button's lift is then deferred by WaittingAnimation until the animation
            // flag clears.
            if (!UIFightReady.instance)
            {
                yield return new WaitForSeconds(0.15f);
            }
            WaittingAnimation();
            SetButtonPanel(UIFightReady.instance.bt_challenge, OnDungeon);
        }
        else if (step == 6)
        {
            step = 0;
            SetButtonBack(UIFightReady.instance.bt_challenge, OnDungeon);
        }
        yield return null;
    }

    /// <summary>
    /// Continues after ID3008 under the separate id 30082, so OnDialogueExit and OnDungeon route
    /// here; it expects step 0 on entry, as ID3008 leaves it. Step 2 keeps step at 2, sets isGoOn
    /// and starts ID3009. ID3009's step 2 then shows its second dialogue and skips putting back a
    /// team entry button it never lifted.
    /// </summary>
    public void ID3008_Back()
    {
        UIGlobal.curGuideId = 30082u;
        UIGlobal.backGuide = false;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3008003u);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(UIDungeonSection.instance.bt_team, OnDungeon);
        }
        else if (step == 2)
        {
            step = 2;
            SetButtonBack(UIDungeonSection.instance.bt_team, OnDungeon);
            isGoOn = true;
            StartCoroutine(ID3009());
        }
    }
    /// <summary>
    /// Used by both ID3008 and ID3008_Back; calls made under any other current id do nothing here.
    /// </summary>
    private void OnDungeon()
    {
        HideFinger();
        if (UIGlobal.curGuideId == 3008u)
        {
            StartCoroutine(ID3008());
        }
        else if (UIGlobal.curGuideId == 30082u)
        {
            ID3008_Back();
        }
    }

    // 进化引导
    private IEnumerator ID3009()
    {
        // Evolution walkthrough: team entry, equipment slot 0, the evolve button, the result popup
        // with its close button, then both exit buttons. Lifts and restores take turns using
        // oldparent, so each restore must run before the next lift overwrites it. In step 5,
        // bt_evolve goes back before the popup is lifted.
        UIGlobal.curGuideId = 3009u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3009001u);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(UITeamManager.instance.bt_enter, OnEvolution);
        }
        else if (step == 2)
        {
            step = 3;
            StartCoroutine(SetDialogue(3009002u, 0.5f));
            if (!isGoOn)
            {
                SetButtonBack(UITeamManager.instance.bt_enter, OnEvolution);
            }
        }
        else if (step == 3)
        {
            step = 4;
            HideDialouge();
            // Slot 0 is advanced through its clickEven event rather than an onClick list. Step 4
            // removes this subscription before moving on.
            SetGameOjectPanel(UIEquiptment.instance.slotList[0].gameObject, ref oldparent);
            UIEquiptment.instance.slotList[0].clickEven += EventEvolution;
            SetMove(UIEquiptment.instance.slotList[0].gameObject);
        }
        else if (step == 4)
        {
            step = 5;
            UIEquiptment.instance.slotList[0].transform.parent = oldparent;
            NGUITools.MarkParentAsChanged(UIEquiptment.instance.slotList[0].gameObject);
            UIEquiptment.instance.slotList[0].clickEven -= EventEvolution;
            WaittingAnimation();
            SetButtonPanel(UIEqEvolution.instance.bt_evolve, OnEvolution);
        }
        else if (step == 5)
        {
            step = 6;
            SetButtonBack(UIEqEvolution.instance.bt_evolve, OnEvolution);
            // Lifts the parent of the popup item rather than the item itself, and waits for the
            // close button of the evolution result to advance.
            SetGameOjectPanel(UIEqEvolution.instance.go_popupItem.transform.parent.gameObject, ref oldparent);
            EventDelegate.Add(UIEqEvolution.instance.anima.bt_close.onClick, OnEvolution);
        }
        else if (step == 6)
        {
            step = 7;
            EventDelegate.Remove(UIEqEvolution.instance.anima.bt_close.onClick, OnEvolution);
            UIEqEvolution.instance.go_popupItem.transform.parent.parent = oldparent;
            NGUITools.MarkParentAsChanged(UIEqEvolution.instance.go_popupItem.transform.parent.gameObject);
            SetDialogue(3009003u);
        }
        else if (step == 7)
        {
            step = 8;
            HideDialouge();
            SetButtonPanel(UIEquiptment.instance.bt_exit, OnEvolution);
        }
        else if (step == 8)
        {
            step = 9;
            SetButtonBack(UIEquiptment.instance.bt_exit, OnEvolution);
            SetButtonPanel(UITeamManager.instance.bt_exit, OnEvolution);
        }
        else if (step == 9)
        {
            step = 10;
            SetButtonBack(UITeamManager.instance.bt_exit, OnEvolution);
            UIGlobal.curGuideId = 0u;
            // When the section screen is still open, a copy of the uimove marker is added under
            // the first section entry, sized 245 by 57 with both extra parts and particles on.
            // Being parented there rather than under go_group, it remains after the overlay is
            // deactivated.
            if (UIGlobal.openUI.Contains(UIGlobal.UI.DUNGEONSECTION))
            {
                GameObject clone = NGUITools.AddChild(UIDungeonSection.instance.sectionMsgList[0].gameObject, uimove.gameObject);
                UIMove mv = clone.GetComponent<UIMove>();
                mv.obj2.SetActive(true);
                mv.obj4.SetActive(true);
                mv.SetXandY(245f, 57f);
                mv.SetparticleSystem(true);
                UISetEffQueue sff = clone.AddComponent<UISetEffQueue>();
                sff.SetReset(1);
            }
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnEvolution()
    {
        HideFinger();
        StartCoroutine(ID3009());
    }

    /// <summary>
    /// Handler for slot 0's clickEven event; it advances ID3009 the same way OnEvolution does.
    /// </summary>
    private void EventEvolution(EqSlot eqSt, uint stype)
    {
        HideFinger();
        StartCoroutine(ID3009());
    }

    // 强化引导
    public static bool CheckID3010()
    {
        // Level-gated check shared in form by most guides. It returns false when the id is not
        // pending or is already current, when the config row's guideLv is 0, or when the player's
        // level is below guideLv. Only on success does it set UIGlobal.isChechGuide. Example:
        // guideLv 15 with player level 14 fails; level 15 passes.
        if (!UIGlobal.UIGuideId.Contains(3010u) || UIGlobal.curGuideId == 3010u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[2u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[2u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3010()
    {
        // Two entry paths share the later steps: -2, -1, -3 from a section screen, and 0, 1, 2
        // from elsewhere. Both reach step 3 with enterState saying which button was lifted. Step 3
        // jumps to 20 and step 20 goes to 4, so the inline dialogue sits between the entry button
        // and the first equipment slot.
        UIGlobal.curGuideId = 3010u;
        go_group.SetActive(true);
        if (step == -2)
        {
            Debuger.Log(step);
            enterState = 1;
            step = -1;
            SetDialogue(3010001u);
        }
        else if (step == -1)
        {
            Debuger.Log(step);
            step = -3;
            SetDialogue(3010002u);
        }
        else if (step == -3)
        {
            Debuger.Log(step);
            step = 3;
            HideDialouge();
            SetButtonPanel(UIDungeonSection.instance.bt_team, OnIntensify);
        }
        else if (step == 0)
        {
            Debuger.Log(step);
            enterState = 2;
            step = 1;
            SetDialogue(3010001u);
        }
        else if (step == 1)
        {
            Debuger.Log(step);
            step = 2;
            SetDialogue(3010002u);
        }
        else if (step == 2)
        {
            Debuger.Log(step);
            step = 3;
            HideDialouge();
            if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
            {
                UIMethod.CloseAllUI();
            }
            SetButtonPanel(UITeamManager.instance.bt_enter, OnIntensify);
        }
        else if (step == 3)
        {
            Debuger.Log(step);
            step = 20;
            if (enterState == 1)
            {
                SetButtonBack(UIDungeonSection.instance.bt_team, OnIntensify);
            }
            else if (enterState == 2)
            {
                SetButtonBack(UITeamManager.instance.bt_enter, OnIntensify);
            }
            // enterState is cleared once the right button is back, so a later run of ID3010 or
            // ID3018, which share the field, starts without a leftover path.
            enterState = 0;
            Debuger.Log("自加");
            // Uses the string overload, so this text does not come from cfg_guideDialouge.
            StartCoroutine(SetDialogue("我们来试下强化武器先", 1f));
        }
        else if (step == 20)
        {
            Debuger.Log(step);
            step = 4;
            HideDialouge();
            SetGameOjectPanel(UIEquiptment.instance.slotList[0].gameObject, ref oldparent);
            UIEquiptment.instance.slotList[0].clickEven += EventIntensify;
            SetMove(UIEquiptment.instance.slotList[0].gameObject);
        }
        else if (step == 4)
        {
            Debuger.Log(step);
            step = 5;
            UIEquiptment.instance.slotList[0].transform.parent = oldparent;
            NGUITools.MarkParentAsChanged(UIEquiptment.instance.slotList[0].gameObject);
            UIEquiptment.instance.slotList[0].clickEven -= EventIntensify;
            WaittingAnimation();
            // Zero offset, but 40 and 20 are added to the button's half width and height before
            // they reach uimove.SetXandY.
            SetButtonPanel(UIEquiptment.instance.bt_intesify, OnIntensify, Vector3.zero, new Vector3(40f, 20f, 0f));
        }
        else if (step == 5)
        {
            Debuger.Log(step);
            step = 6;
            SetButtonBack(UIEquiptment.instance.bt_intesify, OnIntensify);
            SetDialogue(3010003u);
        }
        else if (step == 6)
        {
            Debuger.Log(step);
            step = 7;
            HideDialouge();
            SetButtonPanel(UIIntesify.instance.bt_intesify, OnIntensify);
        }
        else if (step == 7)
        {
            Debuger.Log(step);
            step = 8;
            SetButtonBack(UIIntesify.instance.bt_intesify, OnIntensify);
            SetDialogue(3010004u);
        }
        else if (step == 8)
        {
            Debuger.Log(step);
            step = 9;
            HideDialouge();
            SetButtonPanel(UIEquiptment.instance.bt_exit, OnIntensify);
        }
        else if (step == 9)
        {
            Debuger.Log(step);
            step = 10;
            SetButtonBack(UIEquiptment.instance.bt_exit, OnIntensify);
            SetButtonPanel(UITeamManager.instance.bt_exit, OnIntensify);
        }
        else if (step == 10)
        {
            // No finish request is sent in this guide. Clearing curGuideId lets CheckID3010 pass
            // again while 3010 remains in UIGuideId.
            step = 0;
            SetButtonBack(UITeamManager.instance.bt_exit, OnIntensify);
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnIntensify()
    {
        HideFinger();
        StartCoroutine(ID3010());
    }

    private void EventIntensify(EqSlot eqSt, uint stype)
    {
        HideFinger();
        StartCoroutine(ID3010());
    }

    // 竞技场引导
    public static bool CheckID3012()
    {
        if (!UIGlobal.UIGuideId.Contains(3012u) || UIGlobal.curGuideId == 3012u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[4u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[4u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    /// <summary>
    /// Order matters at step 1: the main panel is scrolled first, and the 0.9 s wait comes before
    /// SetButtonPanel reads the arena entry's position for the finger. Step -1 sits between steps 1
    /// and 2. Step 3 reports the guide finished to the server before clearing curGuideId.
    /// </summary>
    private IEnumerator ID3012()
    {
        UIGlobal.curGuideId = 3012u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3012001u);
        }
        else if (step == 1)
        {
            step = -1;
            HideDialouge();
            mainPanel.transform.localPosition = new Vector3(400f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(-400f, 0f);
            yield return new WaitForSeconds(0.9f);
            SetButtonPanel(UIArenaInterface.instance.bt_enter, OnArena, new Vector3(-34f, 57.6f, 0f), new Vector3(-170f, -73f, 0f));
        }
        else if (step == -1)
        {
            step = 2;
            SetButtonBack(UIArenaInterface.instance.bt_enter, OnArena);
            WaittingAnimation();
            SetButtonPanel(buttons.bt_arena, OnArena);
        }
        else if (step == 2)
        {
            step = 3;
            SetButtonBack(buttons.bt_arena, OnArena);
            StartCoroutine(SetDialogue(3012002u, 1f));
        }
        else if (step == 3)
        {
            step = 0;
            HideDialouge();
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3012u);
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnArena()
    {
        HideFinger();
        StartCoroutine(ID3012());
    }

    // 英雄之魂合成引导
    public static bool CheckID3017()
    {
        // Not level-gated. It passes when 3017 is pending, is not current, and
        // UIMethod.HasAdamWarCompound returns true.
        if (!UIGlobal.UIGuideId.Contains(3017u) || UIGlobal.curGuideId == 3017u)
        {
            return false;
        }
        if (!UIMethod.HasAdamWarCompound())
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    /// <summary>
    /// isGoOn records whether this run lifted bt_hero. Step -3 sets it after lifting, step 1 clears
    /// it on the hero-screen path, and step 2 puts the button back only when it is set.
    /// </summary>
    private IEnumerator ID3017()
    {
        UIGlobal.curGuideId = 3017u;
        go_group.SetActive(true);
        if (step == -2)
        {
            Debuger.Log(step);
            step = -1;
            SetDialogue(3017001u);
        }
        else if (step == -1)
        {
            step = -3;
            SetDialogue(3017002u);
        }
        else if (step == -3)
        {
            Debuger.Log(step);
            step = 2;
            HideDialouge();
            isGoOn = true;
            mainPanel.transform.localPosition = new Vector3(-375f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(375f, 0f);
            yield return new WaitForSeconds(0.9f);
            SetButtonPanel(buttons.bt_hero, OnBag, new Vector3(0f, 61.3f, 0f), new Vector3(-37f, -95.5f));
        }
        else if (step == 0)
        {
            Debuger.Log(step);
            step = 1;
            StartCoroutine(SetDialogue(3017001u, 0.5f));
        }
        else if (step == 1)
        {
            Debuger.Log(step);
            step = 2;
            isGoOn = false;
            SetDialogue(3017002u);
        }
        else if (step == 2)
        {
            Debuger.Log(step);
            step = 20;
            HideDialouge();
            if (isGoOn)
            {
                SetButtonBack(buttons.bt_hero, OnBag);
            }
            Debuger.Log("自加!");
            StartCoroutine(SetDialogue("看见没，就是她！", 1f));

            yield return new WaitForSeconds(0.9f);
            // If gridNoHero sits below -300, the bag is scrolled up by num = y + 141. For example,
            // y = -400 gives -259, which raises the panel by 259 and lowers clipOffset by 259, so
            // the grid ends at -141 relative to the panel's parent.
            if (UIHeroBag.instance.gridNoHero.transform.localPosition.y < -300f)
            {
                float num = UIHeroBag.instance.gridNoHero.transform.localPosition.y + 141f;
                UIHeroBag.instance.heroPanel.transform.localPosition -= new Vector3(0f, num, 0f);
                UIHeroBag.instance.heroPanel.clipOffset += new Vector2(0f, num);
            }
        }
        else if (step == 20)
        {
            step = 3;
            HideDialouge();
            SetGameOjectPanel(UIHeroBag.instance.noHeroMsg[0].gameObject, ref oldparent);
            UIHeroBag.instance.noHeroMsg[0].GetComponent<UIDragScrollView>().enabled = false;
            UIHeroBag.instance.noHeroMsg[0].onClickEvent += EventBag;
            SetMove(UIHeroBag.instance.noHeroMsg[0].gameObject);
        }
        else if (step == 3)
        {
            Debuger.Log(step);
            step = 4;
            UIHeroBag.instance.noHeroMsg[0].transform.parent = oldparent;
            NGUITools.MarkParentAsChanged(UIHeroBag.instance.noHeroMsg[0].gameObject);
            UIHeroBag.instance.noHeroMsg[0].onClickEvent -= EventBag;
            StartCoroutine(SetDialogue(3017003u, 1f));
        }
        else if (step == 4)
        {
            Debuger.Log(step);
            step = 0;
            // Puts the finger, rebuilt by GetFinger if needed, back under go_group before the
            // group is deactivated.
            GetFinger.transform.parent = go_group.transform;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnBag()
    {
        HideFinger();
        StartCoroutine(ID3017());
    }

    private void EventBag(Hero he)
    {
        HideFinger();
        StartCoroutine(ID3017());
    }

    // 符文引导
    public static bool CheckID3018()
    {
        // Needs at least four opened runes whose cfg_runeSkill target is 1, and a section with id
        // 10007 in the dungeon data. Three such runes fail before the sections are scanned. No
        // player level is checked.
        if (!UIGlobal.UIGuideId.Contains(3018u) || UIGlobal.curGuideId == 3018u)
        {
            return false;
        }
        int num = 0;
        foreach (uint current in UIGlobal.runesData.Openrune)
        {
            if (ConfigsData.cfg_runeSkill[current].target == 1u)
            {
                num++;
            }
        }
        if (num < 4)
        {
            return false;
        }
        using (IEnumerator<Section> enumerator = UIGlobal.dungeronData.Sections.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.SectionId == 10007u)
                {
                    UIGlobal.isChechGuide = true;
                    return true;
                }
            }
        }
        return false;
    }

    private IEnumerator ID3018()
    {
        UIGlobal.curGuideId = 3018u;
        go_group.SetActive(true);
        if (step == -5)
        {
            Debuger.Log(step);
            step = -4;
            StartCoroutine(SetDialogue(3018001u, 1f));
        }
        else if (step == -4)
        {
            Debuger.Log(step);
            step = 1;
            HideDialouge();
            SetButtonPanel(UIDungeonManager.instance.bt_exit, OnRune);
            enterState = 1;
        }
        else if (step == -2)
        {
            Debuger.Log(step);
            step = -1;
            SetDialogue(3018001u);
        }
        else if (step == -1)
        {
            Debuger.Log(step);
            step = 2;
            HideDialouge();
            SetButtonPanel(UIDungeonSection.instance.bt_team, OnRune);
            enterState = 2;
        }
        else if (step == 0)
        {
            Debuger.Log(step);
            step = 1;
            SetDialogue(3018001u);
        }
        else if (step == 1)
        {
            Debuger.Log(step);
            step = 2;
            if (enterState == 1)
            {
                SetButtonBack(UIDungeonManager.instance.bt_exit, OnRune);
            }
            HideDialouge();
            // Step 1 is where the dungeon-screen path and the main path join. The dungeon exit
            // goes back first when enterState is 1, then open UI is closed and the team entry is
            // lifted.
            if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
            {
                UIMethod.CloseAllUI();
            }
            SetButtonPanel(UITeamManager.instance.bt_enter, OnRune);
        }
        else if (step == 2)
        {
            Debuger.Log(step);
            step = 3;
            if (enterState == 2)
            {
                SetButtonBack(UIDungeonSection.instance.bt_team, OnRune);
            }
            else
            {
                SetButtonBack(UITeamManager.instance.bt_enter, OnRune);
            }
            // The step that joins both entry paths has put the right button back, so enterState is
            // cleared for the next guide that uses it.
            enterState = 0;
            WaittingAnimation();
            SetButtonPanel(UITeamManager.instance.bt_rune, OnRune);
        }
        else if (step == 3)
        {
            Debuger.Log(step);
            step = 4;
            SetButtonBack(UITeamManager.instance.bt_rune, OnRune);
            StartCoroutine(SetDialogue(3018002u, 0.5f));
        }
        else if (step == 4)
        {
            Debuger.Log(step);
            step = 5;
            HideDialouge();
            SetGameOjectPanel(UINewRune.instance.battleMsgs[1].gameObject, ref oldparent);
            UINewRune.instance.battleMsgs[1].eventClick += OnEventRune;
            SetMove(UINewRune.instance.battleMsgs[1].transform.gameObject);
        }
        else if (step == 5)
        {
            Debuger.Log(step);
            step = 6;
            UINewRune.instance.battleMsgs[1].transform.parent = oldparent;
            NGUITools.MarkParentAsChanged(UINewRune.instance.battleMsgs[1].gameObject);
            UINewRune.instance.battleMsgs[1].eventClick -= OnEventRune;
            SetDialogue(3018003u);
            // Yielding 0 suspends the coroutine for one frame after the dialogue is shown; nothing
            // else runs in this step.
            yield return 0;
        }
        else if (step == 6)
        {
            Debuger.Log(step);
            step = 7;
            HideDialouge();

            
            // 使用 IEnumerator 迭代器
            IEnumerator<UINewRuneMsg> enumerator = UINewRune.instance.runeMsgs.GetEnumerator();
            // 使用 while 循环遍历枚举器
            while (enumerator.MoveNext())
            {
                UINewRuneMsg current = enumerator.Current; // 当前元素
                // The loop has no break, so if several rune entries have id 10060, the last one
                // found becomes newRune.
                if (current.mRune.Id == 10060u)
                {
                    newRune = current;
                }
            }

            // newRune is lifted through oldparent and restored from it in step 7. battleMsgs[1]
            // was restored in step 5, so the two lifts never overlap.
            SetGameOjectPanel(newRune.gameObject, ref oldparent);
            newRune.eventClick += OnEventRune;
            SetMove(newRune.gameObject);
        }
        else if (step == 7)
        {
            Debuger.Log(step);
            step = 8;
            newRune.transform.parent = oldparent;
            NGUITools.MarkParentAsChanged(newRune.gameObject);
            newRune.eventClick -= OnEventRune;
            SetDialogue(3018004u);
        }
        else if (step == 8)
        {
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnRune()
    {
        HideFinger();
        StartCoroutine(ID3018());
    }

    private void OnEventRune(UINewRuneMsg msg)
    {
        HideFinger();
        StartCoroutine(ID3018());
    }

    // 活动副本
    public static bool CheckID3019()
    {
        // Level gate from cfg_openLv row 9, plus a section with id 10021 present; the section scan
        // returns on the first match.
        if (!UIGlobal.UIGuideId.Contains(3019u) || UIGlobal.curGuideId == 3019u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[9u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[9u].guideLv)
        {
            return false;
        }
        using (IEnumerator<Section> enumerator = UIGlobal.dungeronData.Sections.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.SectionId == 10021u)
                {
                    UIGlobal.isChechGuide = true;
                    return true;
                }
            }
        }
        return false;
    }

    private IEnumerator ID3019()
    {
        UIGlobal.curGuideId = 3019u;
        go_group.SetActive(true);
        if (step == 0)
        {
            Debuger.Log(step);
            step = 1;
            SetDialogue(3019001u);
        }
        else if (step == 1)
        {
            Debuger.Log(step);
            step = 2;
            HideDialouge();
            SetButtonPanel(buttons.bt_activityFB, OnActivityFb, new Vector3(0f, 200.8f, 0f), new Vector3(-54f, -102f, 0f));
        }
        else if (step == 2)
        {
            Debuger.Log(step);
            step = 3;
            SetButtonBack(buttons.bt_activityFB, OnActivityFb);
            WaittingAnimation();
            SetButtonPanel(UIActivityFB.instance.bt_exp, OnActivityFb);
        }
        else if (step == 3)
        {
            step = 4;
            SetButtonBack(UIActivityFB.instance.bt_exp, OnActivityFb);
            WaittingAnimation();
            SetButtonPanel(UIActivityFB.instance.bt_Lv1, OnActivityFb);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIActivityFB.instance.bt_Lv1, OnActivityFb);
                       
            // Same one-time wait as in ID3008, here 0.2 s, taken only when UIFightReady has no
            // instance yet.
            if (!UIFightReady.instance)
            {
                yield return new WaitForSeconds(0.2f);
            }

            WaittingAnimation();
            SetButtonPanel(UIFightReady.instance.bt_challenge, OnActivityFb);
        }
        else if (step == 5)
        {
            step = 0;
            SetButtonBack(UIFightReady.instance.bt_challenge, OnActivityFb);
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnActivityFb()
    {
        HideFinger();
        StartCoroutine(ID3019());
    }

    // 组队pvp引导
    public static bool CheckID3020()
    {
        // Level gate only, from cfg_openLv row 24.
        if (!UIGlobal.UIGuideId.Contains(3020u) || UIGlobal.curGuideId == 3020u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[24u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[24u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3020()
    {
        UIGlobal.curGuideId = 3020u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = -1;
            SetDialogue(3020001u);
        }
        else if (step == -1)
        {
            step = 1;
            HideDialouge();
            mainPanel.transform.localPosition = new Vector3(400f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(-400f, 0f);
            SetButtonPanel(UIArenaInterface.instance.bt_enter, OnTeamPvp, new Vector3(-34f, 57.6f, 0f), new Vector3(-170f, -73f, 0f));
        }
        else if (step == 1)
        {
            step = 2;
            SetButtonBack(UIArenaInterface.instance.bt_enter, OnTeamPvp);
            WaittingAnimation();
            SetButtonPanel(buttons.bt_teamPvp, OnTeamPvp);
        }
        else if (step == 2)
        {
            step = 3;
            SetButtonBack(buttons.bt_teamPvp, OnTeamPvp);
            WaittingAnimation();
            SetButtonPanel(UITeamPVP.instance.bt_creatRoom, OnTeamPvp);
        }
        else if (step == 3)
        {
            step = 4;
            SetButtonBack(UITeamPVP.instance.bt_creatRoom, OnTeamPvp);
            WaittingAnimation();
            SetButtonPanel(UITeamPVP.instance.ui_createRoom.bt_create, OnTeamPvp);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UITeamPVP.instance.ui_createRoom.bt_create, OnTeamPvp);
            StartCoroutine(SetDialogue(3020002u, 0.2f));
        }
        else if (step == 5)
        {
            step = 6;
            HideDialouge();
            // go_panel and go_collider are switched on just before the ready button is lifted.
            go_panel.SetActive(true);
            go_collider.SetActive(true);
            SetButtonPanel(UITeamPVP.instance.ui_inRoom.bt_ready, OnTeamPvp);
        }
        else if (step == 6)
        {
            step = 0;
            SetButtonBack(UITeamPVP.instance.ui_inRoom.bt_ready, OnTeamPvp);
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnTeamPvp()
    {
        HideFinger();
        StartCoroutine(ID3020());
    }

    // 扫荡引导
    public static bool CheckID3024()
    {
        // Level gate only, from cfg_openLv row 25.
        if (!UIGlobal.UIGuideId.Contains(3024u) || UIGlobal.curGuideId == 3024u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[25u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[25u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3024()
    {
        UIGlobal.curGuideId = 3024u;
        go_group.SetActive(true);
        // -5 jumps straight to step 3, so the dungeon-screen entry shows the opening dialogue and
        // then points at UIDungeonManager's first button. -1 also lands on 3, after putting the
        // section exit back and showing the second dialogue.
        if (step == -5)
        {
            Debuger.Log(step);
            step = 3;
            SetDialogue(3024001u);
        }
        else if (step == -3)
        {
            step = -2;
            SetDialogue(3024001u);
        }
        else if (step == -2)
        {
            step = -1;
            HideDialouge();
            SetButtonPanel(UIDungeonSection.instance.bt_exit, OnMopUp);
        }
        else if (step == -1)
        {
            step = 3;
            SetButtonBack(UIDungeonSection.instance.bt_exit, OnMopUp);
            SetDialogue(3024002u);
        }
        else if (step == 0)
        {
            Debuger.Log(step);
            step = 1;
            SetDialogue(3024001u);
        }
        else if (step == 1)
        {
            Debuger.Log(step);
            step = 2;
            HideDialouge();
            // The menu scroll is reset to zero before SetButtonPanel reads the dungeon button's
            // position.
            mainPanel.clipOffset = Vector2.zero;
            mainPanel.transform.localPosition = Vector3.zero;
            rq = GameObject.Find("UI Root/Main/Main/menu/Group/bt/Bt-dungeon/ZCxuanwo/ZCxuanwo").GetComponent<UISetEffQueue>();
            rq.SetReset();
            SetButtonPanel(buttons.bt_dungeon, OnMopUp, new Vector3(-20f, 170f, 0f), new Vector3(-112f, -94f, 0f));
        }
        else if (step == 2)
        {
            Debuger.Log(step);
            step = 3;
            SetButtonBack(buttons.bt_dungeon, OnMopUp);
            rq.SetReset();
            StartCoroutine(SetDialogue(3024002u, 0.5f));
        }
        else if (step == 3)
        {
            step = 4;
            HideDialouge();
            SetButtonPanel(UIDungeonManager.instance.buttons[0], OnMopUp);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIDungeonManager.instance.buttons[0], OnMopUp);
            SetButtonPanel(UIDungeonManager.instance.chapterList[0].button, OnMopUp);
        }
        else if (step == 5)
        {
            step = 6;
            SetButtonBack(UIDungeonManager.instance.chapterList[0].button, OnMopUp);
            StartCoroutine(SetDialogue(3024004u, 0.5f));
        }
        else if (step == 6)
        {
            step = 7;
            // Scrolls the section list toward its last entry. When that entry's y is -375 or
            // lower, the panel moves to -375 - y and clipOffset to y + 375. For example, y = -500
            // gives position 125 and clipOffset -125.
            if (UIDungeonSection.instance.sectionMsgList[UIDungeonSection.instance.sectionMsgList.Count - 1].transform.localPosition.y <= -375f)
            {
                UIDungeonSection.instance.sectionPanel.transform.localPosition = new Vector3(0f, -375f - UIDungeonSection.instance.sectionMsgList[UIDungeonSection.instance.sectionMsgList.Count - 1].transform.localPosition.y, 0f);
                UIDungeonSection.instance.sectionPanel.clipOffset = new Vector2(0f, UIDungeonSection.instance.sectionMsgList[UIDungeonSection.instance.sectionMsgList.Count - 1].transform.localPosition.y + 375f);
            }
            HideDialouge();
            SetButtonPanel(UIDungeonSection.instance.sectionMsgList[UIDungeonSection.instance.sectionMsgList.Count - 1].button, OnMopUp);
        }
        else if (step == 7)
        {
            step = 8;
            SetButtonBack(UIDungeonSection.instance.sectionMsgList[UIDungeonSection.instance.sectionMsgList.Count - 1].button, OnMopUp);

            // Unlike ID3008 and ID3019, this wait is unconditional and comes before
            // UIFightReady.instance is read.
            yield return new WaitForSeconds(0.15f);

            WaittingAnimation();
            SetButtonPanel(UIFightReady.instance.bt_mop_up, OnMopUp);
        }
        else if (step == 8)
        {
            Debuger.Log(step);
            step = 9;
            SetButtonBack(UIFightReady.instance.bt_mop_up, OnMopUp);
            WaittingAnimation();
            // The sweep dialog's own button is found through a component lookup on ui_mop_up;
            // WaittingAnimation defers its lift the same way as the previous one.
            SetButtonPanel(UIFightReady.instance.ui_mop_up.GetComponent<UIDungeonMop_Up>().bt_mop_up, OnMopUp);
        }
        else if (step == 9)
        {
            Debuger.Log(step);
            step = 0;
            SetButtonBack(UIFightReady.instance.ui_mop_up.GetComponent<UIDungeonMop_Up>().bt_mop_up, OnMopUp);
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnMopUp()
    {
        HideFinger();
        StartCoroutine(ID3024());
    }

    //  夺城引导
    public static bool CheckID3029()
    {
        // Level gate only, from cfg_openLv row 8.
        if (!UIGlobal.UIGuideId.Contains(3029u) || UIGlobal.curGuideId == 3029u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[8u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[8u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3029()
    {
        UIGlobal.curGuideId = 3029u;
        go_group.SetActive(true);
        if (step == 0)
        {
            Debuger.Log(step);
            step = 1;
            // Dialogue ids are keys of cfg_guideDialouge and need not share the guide id's prefix;
            // this guide reads 3028001 to 3028003.
            SetDialogue(3028001u);
        }
        else if (step == 1)
        {
            Debuger.Log(step);
            step = 2;
            HideDialouge();
            SetButtonPanel(buttons.bt_city, OnCity, Vector3.zero, new Vector3(40f, 40f, 0f));
        }
        else if (step == 2)
        {
            Debuger.Log(step);
            step = 3;
            SetButtonBack(buttons.bt_city, OnCity);
            StartCoroutine(SetDialogue(3028002u, 1f));
        }
        else if (step == 3)
        {
            Debuger.Log(step);
            step = 4;
            // Hiding and then showing the next dialogue at once restarts the typewriter with new
            // text, so two dialogues are clicked through in a row.
            HideDialouge();
            SetDialogue(3028003u);
        }
        else if (step == 4)
        {
            // At the last step the finish request is sent before the overlay is hidden.
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3029u);
            Debuger.Log(step);
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnCity()
    {
        HideFinger();
        StartCoroutine(ID3029());
    }

    // 通缉令引导
    public static bool CheckID3030()
    {
        // Level gate only, from cfg_openLv row 12.
        if (!UIGlobal.UIGuideId.Contains(3030u) || UIGlobal.curGuideId == 3030u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[12u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[12u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3030()
    {
        UIGlobal.curGuideId = 3030u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3027001u);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(buttons.bt_wanted, OnWanted, new Vector3(0f, 145f, 0f), new Vector3(14f, -46f, 0f));
        }
        else if (step == 2)
        {
            step = 3;
            SetButtonBack(buttons.bt_wanted, OnWanted);
            StartCoroutine(SetDialogue(3027002u, 1f));
        }
        else if (step == 3)
        {
            step = 4;
            HideDialouge();
            SetButtonPanel(UIWanted.instance.bt_wanteds[0], OnWanted);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIWanted.instance.bt_wanteds[0], OnWanted);
            StartCoroutine(SetDialogue(3027003u, 1f));
        }
        else if (step == 5)
        {
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3030u);
        }
        yield return null;
    }

    private void OnWanted()
    {
        HideFinger();
        StartCoroutine(ID3030());
    }

    // 英雄之路引导
    public static bool CheckID3032()
    {
        // Level gate only, from cfg_openLv row 7.
        if (!UIGlobal.UIGuideId.Contains(3032u) || UIGlobal.curGuideId == 3032u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[7u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[7u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3032()
    {
        UIGlobal.curGuideId = 3032u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3030001u);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(UIHeroChallenge.instance.bt_enter, OnHerosRoad, new Vector3(-10f, 177f, 0f), new Vector3(-90f, -80f, 0f));
        }
        else if (step == 2)
        {
            step = 3;
            WaittingAnimation();
            SetButtonBack(UIHeroChallenge.instance.bt_enter, OnHerosRoad);
            SetButtonPanel(buttons.bt_herosArms, OnHerosRoad);
        }
        else if (step == 3)
        {
            step = 4;
            SetButtonBack(buttons.bt_herosArms, OnHerosRoad);
            StartCoroutine(SetDialogue(3030002u, 1f));
        }
        else if (step == 4)
        {
            step = 5;
            HideDialouge();
            // The finish request is sent only while 3032 is still listed in UIGuideId.
            if (UIGlobal.UIGuideId.Contains(3032u))
            {
                NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3032u);
            }
            StartCoroutine(SetDialogue(3030003u, 1f));
        }
        else if (step == 5)
        {
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnHerosRoad()
    {
        HideFinger();
        StartCoroutine(ID3032());
    }

    // 武器进阶
    public static bool CheckID3034()
    {
        // Beyond the row 5 level gate, the player must own the hero with ActorId 203602, and its
        // level must reach the configured advanced_Lv. Silver must cover advanced_money, and every
        // advanced item with a nonzero id must be in UIBackSack.items with at least itemNum.
        // Example: an item needing 5 with 4 in the backpack fails, and an item id of 0 is skipped.
        if (!UIGlobal.UIGuideId.Contains(3034u) || UIGlobal.curGuideId == 3034u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[5u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[5u].guideLv)
        {
            return false;
        }
        bool flag = false;
        Hero hero = new Hero();
        using (IEnumerator<Hero> enumerator = UIGlobal.heroData.Hero.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Hero current = enumerator.Current;
                if (current.ActorId == 203602u)
                {
                    flag = true;
                    hero = current;
                    break;
                }
            }
        }
        if (!flag)
        {
            return false;
        }
        ConfigsData.Hero hero2 = ConfigsData.cfg_hero[203602u];
        if (hero.Lv < hero2.advanced_Lv)
        {
            return false;
        }
        if (UIGlobal.playerdata.Silver < hero2.advanced_money)
        {
            return false;
        }
        foreach (ConfigsData.TxtAdvanced_item current2 in hero2.advanced_items)
        {
            if (current2.itemId != 0u)
            {
                if (!UIBackSack.items.ContainsKey(current2.itemId))
                {
                    return false;
                }
                if (UIBackSack.items[current2.itemId].Num < current2.itemNum)
                {
                    return false;
                }
            }
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3034()
    {
        UIGlobal.curGuideId = 3034u;
        go_group.SetActive(true);
        // Guides the hero with ActorId 203602 from the main-menu hero button through its bag
        // entry, the more-info advance button and UIHeroAdvanced's advance button. OnAdvanced and
        // EventAdvanced serve this guide and ID3035, chosen by curGuideId.
        if (step == 0)
        {
            step = 1;
            SetDialogue(3031001u);
            mainPanel.transform.localPosition = new Vector3(-375f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(375f, 0f);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(buttons.bt_hero, OnAdvanced, new Vector3(0f, 61.3f, 0f), new Vector3(-37f, -95.5f));
        }
        else if (step == 2)
        {
            step = 3;
            SetButtonBack(buttons.bt_hero, OnAdvanced);
            // Waits 1 s for the hero bag before searching hero_msg_list; the first entry with the
            // hero's ActorId is used.
            yield return new WaitForSeconds(1f);

            // 使用 IEnumerator 迭代器
            IEnumerator<UIHeroMsg> enumerator = UIHeroBag.instance.hero_msg_list.GetEnumerator();
            // 使用 while 循环遍历枚举器
            while (enumerator.MoveNext())
            {
                UIHeroMsg current = enumerator.Current; // 当前元素
                if (current.hero.ActorId == 203602u)
                {
                    heroMsg = current;
                    break;
                }
            }
            // Scrolls the bag when the entry sits below -200: clipOffset y becomes the entry's y
            // and the panel's y becomes its negative. For example, y = -350 gives clipOffset (0,
            // -350) and position (0, 350).
            if (heroMsg.transform.localPosition.y < -200f)
            {
                UIHeroBag.instance.heroPanel.clipOffset = new Vector2(0f, heroMsg.transform.localPosition.y);
                UIHeroBag.instance.heroPanel.transform.localPosition = new Vector3(0f, -heroMsg.transform.localPosition.y, 0f);
            }
            SetGameOjectPanel(heroMsg.gameObject, ref oldparent);
            heroMsg.GetComponent<UIDragScrollView>().enabled = false;
            heroMsg.onClickEvent += EventAdvanced;
            SetMove(heroMsg.gameObject);
        }
        else if (step == 3)
        {
            step = 4;
            // The entry is restored and its handler dropped before the next lift, because Update
            // writes oldparent when it performs the deferred lift of the advance button.
            heroMsg.transform.parent = oldparent;
            heroMsg.onClickEvent -= EventAdvanced;
            NGUITools.MarkParentAsChanged(heroMsg.gameObject);
            WaittingAnimation();
            SetButtonPanel(UIHeroBag.instance.moreInfo.bt_advanced, OnAdvanced);
        }
        else if (step == 4)
        {
            step = 5;
            SetButtonBack(UIHeroBag.instance.moreInfo.bt_advanced, OnAdvanced);
            StartCoroutine(SetDialogue(3031002u, 1f));
        }
        else if (step == 5)
        {
            step = 6;
            SetDialogue(3031003u);
        }
        else if (step == 6)
        {
            step = 7;
            HideDialouge();
            SetButtonPanel(UIHeroAdvanced.instance.bt_advaced, OnAdvanced);
        }
        else if (step == 7)
        {
            step = 8;
            SetButtonBack(UIHeroAdvanced.instance.bt_advaced, OnAdvanced);
            SetDialogue(3031004u);
        }
        else if (step == 8)
        {
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnAdvanced()
    {
        HideFinger();
        if (UIGlobal.curGuideId == 3034u)
        {
            StartCoroutine(ID3034());
        }
        else
        {
            StartCoroutine(ID3035());
        }
    }

    private void EventAdvanced(Hero he)
    {
        HideFinger();
        if (UIGlobal.curGuideId == 3034u)
        {
            StartCoroutine(ID3034());
        }
        else
        {
            StartCoroutine(ID3035());
        }
    }

    // 英雄进阶
    public static bool CheckID3035()
    {
        // Same tests as CheckID3034, applied to the hero with ActorId 203603.
        if (!UIGlobal.UIGuideId.Contains(3035u) || UIGlobal.curGuideId == 3035u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[5u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[5u].guideLv)
        {
            return false;
        }
        bool flag = false;
        Hero hero = new Hero();
        using (IEnumerator<Hero> enumerator = UIGlobal.heroData.Hero.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Hero current = enumerator.Current;
                if (current.ActorId == 203603u)
                {
                    flag = true;
                    hero = current;
                    break;
                }
            }
        }
        if (!flag)
        {
            return false;
        }
        ConfigsData.Hero hero2 = ConfigsData.cfg_hero[203603u];
        if (hero.Lv < hero2.advanced_Lv)
        {
            return false;
        }
        if (UIGlobal.playerdata.Silver < hero2.advanced_money)
        {
            return false;
        }
        foreach (ConfigsData.TxtAdvanced_item current2 in hero2.advanced_items)
        {
            if (current2.itemId != 0u)
            {
                if (!UIBackSack.items.ContainsKey(current2.itemId))
                {
                    return false;
                }
                if (UIBackSack.items[current2.itemId].Num < current2.itemNum)
                {
                    return false;
                }
            }
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    /// <summary>
    /// Follows ID3034 for hero 203603, with two opening dialogues and an extra pair of steps, 6 and
    /// 7. Those steps lift and flash the third gift label and its background before the advance
    /// button is lifted.
    /// </summary>
    private IEnumerator ID3035()
    {
        UIGlobal.curGuideId = 3035u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3032001u);
            mainPanel.transform.localPosition = new Vector3(-375f, 0f, 0f);
            mainPanel.clipOffset = new Vector2(375f, 0f);
        }
        else if (step == 1)
        {
            step = 2;
            SetDialogue(3032002u);
        }
        else if (step == 2)
        {
            step = 3;
            HideDialouge();

            // Open UI is closed here, after both dialogues and right before the main-menu hero
            // button is lifted.
            if (UIGlobal.currentUI != UIGlobal.UI.MAIN)
            {
                UIMethod.CloseAllUI();
            }

            SetButtonPanel(buttons.bt_hero, OnAdvanced, new Vector3(0f, 61.3f, 0f), new Vector3(-37f, -95.5f));
        }
        else if (step == 3)
        {
            step = 4;
            SetButtonBack(buttons.bt_hero, OnAdvanced);
            yield return new WaitForSeconds(1f);

            // 使用 IEnumerator 迭代器
            IEnumerator<UIHeroMsg> enumerator = UIHeroBag.instance.hero_msg_list.GetEnumerator();
            // 使用 while 循环遍历枚举器
            while (enumerator.MoveNext())
            {
                UIHeroMsg current = enumerator.Current; // 当前元素
                if (current.hero.ActorId == 203603u)
                {
                    heroMsg = current;
                    break;
                }
            }

            if (heroMsg.transform.localPosition.y < -200f)
            {
                UIHeroBag.instance.heroPanel.clipOffset = new Vector2(0f, heroMsg.transform.localPosition.y);
                UIHeroBag.instance.heroPanel.transform.localPosition = new Vector3(0f, -heroMsg.transform.localPosition.y, 0f);
            }

            SetGameOjectPanel(heroMsg.gameObject, ref oldparent);
            heroMsg.GetComponent<UIDragScrollView>().enabled = false;
            heroMsg.onClickEvent += EventAdvanced;
            SetMove(heroMsg.gameObject);
        }
        else if (step == 4)
        {
            step = 5;
            heroMsg.transform.parent = oldparent;
            heroMsg.onClickEvent -= EventAdvanced;
            NGUITools.MarkParentAsChanged(heroMsg.gameObject);

            WaittingAnimation();
            SetButtonPanel(UIHeroBag.instance.moreInfo.bt_advanced, OnAdvanced);
        }
        else if (step == 5)
        {
            step = 6;
            SetButtonBack(UIHeroBag.instance.moreInfo.bt_advanced, OnAdvanced);
            StartCoroutine(SetDialogue(3032003u, 1f));
        }
        else if (step == 6)
        {
            step = 7;
            SetDialogue(3032004u);
            // Both objects are up at the same time, so they use oldparent2 and oldParent3, leaving
            // oldparent for the advance-button lift in step 7.
            SetGameOjectPanel(UIHeroAdvanced.instance.lb_gift[2].gameObject, ref oldparent2);
            SetGameOjectPanel(UIHeroAdvanced.instance.go_guide_giftBg, ref oldParent3);
            // Removes every occurrence of UIConstValue.Gray from the label text before the color
            // tween is added.
            UIHeroAdvanced.instance.lb_gift[2].text = UIHeroAdvanced.instance.lb_gift[2].text.Replace(UIConstValue.Gray, string.Empty);

            // A new TweenColor is added each time this step runs. It ping-pongs between white and
            // the given color with a 0.5 s duration until step 7 disables it and sets the label
            // back to white.
            tc = UIHeroAdvanced.instance.lb_gift[2].gameObject.AddComponent<TweenColor>();
            tc.from = Color.white;
            tc.to = new Color(0.094f, 0.475f, 1f);
            tc.style = UITweener.Style.PingPong;
            tc.duration = 0.5f;
        }
        else if (step == 7)
        {
            step = 8;
            tc.enabled = false;
            UIHeroAdvanced.instance.lb_gift[2].transform.parent = oldparent2;
            NGUITools.MarkParentAsChanged(UIHeroAdvanced.instance.lb_gift[2].gameObject);
            UIHeroAdvanced.instance.go_guide_giftBg.transform.parent = oldParent3;
            NGUITools.MarkParentAsChanged(UIHeroAdvanced.instance.go_guide_giftBg);
            UIHeroAdvanced.instance.lb_gift[2].color = Color.white;
            HideDialouge();
            SetButtonPanel(UIHeroAdvanced.instance.bt_advaced, OnAdvanced);
        }
        else if (step == 8)
        {
            step = 9;
            SetButtonBack(UIHeroAdvanced.instance.bt_advaced, OnAdvanced);
            SetDialogue(3032005u);
        }
        else if (step == 9)
        {
            step = 10;
            SetDialogue(3032006u);
        }
        else if (step == 10)
        {
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            go_group.SetActive(false);
        }
        yield return null;
    }

    // 远征引导
    public static bool CheckID3036()
    {
        // Level gate only, from cfg_openLv row 27.
        if (!UIGlobal.UIGuideId.Contains(3036u) || UIGlobal.curGuideId == 3036u)
        {
            return false;
        }
        if (ConfigsData.cfg_openLv[27u].guideLv == 0u)
        {
            return false;
        }
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[27u].guideLv)
        {
            return false;
        }
        UIGlobal.isChechGuide = true;
        return true;
    }

    private IEnumerator ID3036()
    {
        UIGlobal.curGuideId = 3036u;
        go_group.SetActive(true);
        if (step == 0)
        {
            step = 1;
            SetDialogue(3036001u);
        }
        else if (step == 1)
        {
            step = 2;
            HideDialouge();
            SetButtonPanel(UIHeroChallenge.instance.bt_enter, OnExpedition, new Vector3(-10f, 177f, 0f), new Vector3(-90f, -80f, 0f));
        }
        else if (step == 2)
        {
            step = 3;
            WaittingAnimation();
            SetButtonBack(UIHeroChallenge.instance.bt_enter, OnExpedition);
            SetButtonPanel(buttons.bt_expedition, OnExpedition);
        }
        else if (step == 3)
        {
            step = 4;
            SetButtonBack(buttons.bt_expedition, OnExpedition);
            StartCoroutine(SetDialogue(3036002u, 1f));
        }
        else if (step == 4)
        {
            step = 0;
            HideDialouge();
            UIGlobal.curGuideId = 0u;
            NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(3036u);
            go_group.SetActive(false);
        }
        yield return null;
    }

    private void OnExpedition()
    {
        HideFinger();
        StartCoroutine(ID3036());
    }

    /// <summary>
    /// The delayed variants clear the label immediately, wait the given seconds, and then do what
    /// the immediate overloads do. The caller has already advanced step before the wait begins.
    /// </summary>
    private IEnumerator SetDialogue(string desc, float time)
    {
        lb_desc.text = string.Empty;
        yield return new WaitForSeconds(time);
        UIGlobal.isGuideDialouge = true;
        RestText("       " + UIConstValue.Black + desc);
        go_dialogue.SetActive(true);
        HideFinger();
        // Parks the finger at (4000, 4000) with a 5 by 5 size. SetMove turns the particles back on
        // after HideFinger turned them off, and with X and Y of 5, the product 25 is below 10000,
        // so obj2 and obj4 end up off.
        SetMove(new Vector3(4000f, 4000f, 0f), new Vector3(5f, 5f, 5f));
    }

    private IEnumerator SetDialogue(uint id, float time)
    {
        lb_desc.text = string.Empty;
        yield return new WaitForSeconds(time);
        UIGlobal.isGuideDialouge = true;
        // Text comes from cfg_guideDialouge by id and is prefixed with seven spaces and
        // UIConstValue.Black before the typewriter reveals it.
        RestText("       " + UIConstValue.Black + ConfigsData.cfg_guideDialouge[id].desc);
        go_dialogue.SetActive(true);
        HideFinger();
        SetMove(new Vector3(4000f, 4000f, 0f), new Vector3(5f, 5f, 5f));
    }

    private void SetDialogue(string str)
    {
        lb_desc.text = string.Empty;
        UIGlobal.isGuideDialouge = true;
        RestText("       " + UIConstValue.Black + str);
        go_dialogue.SetActive(true);
        HideFinger();
        SetMove(new Vector3(4000f, 4000f, 0f), new Vector3(5f, 5f, 5f));
    }

    private void SetDialogue(uint id)
    {
        lb_desc.text = string.Empty;
        UIGlobal.isGuideDialouge = true;
        RestText("       " + UIConstValue.Black + ConfigsData.cfg_guideDialouge[id].desc);
        go_dialogue.SetActive(true);
        HideFinger();
        SetMove(new Vector3(4000f, 4000f, 0f), new Vector3(5f, 5f, 5f));
    }

    /// <summary>
    /// Besides hiding the dialogue, this hides bt_go, so the go button offered by OnGuide
    /// disappears once the guide moves past its opening dialogue. It also clears
    /// UIGlobal.isGuideDialouge and moves the finger away.
    /// </summary>
    private void HideDialouge()
    {
        go_dialogue.SetActive(false);

        if (bt_go.gameObject.activeSelf)
        {
            bt_go.gameObject.SetActive(false);
        }
        UIGlobal.isGuideDialouge = false;
        HideFinger();
    }

    private void SetButtonPanel(UIButton bt, EventDelegate.Callback CB)
    {
        SetButtonPanel(bt, CB, Vector3.zero, Vector3.zero);
    }

    /// <summary>
    /// Lifts a button above the overlay and points the finger at it; null buttons and buttons
    /// already under go_group are ignored. The callback is added to onClick as one-shot, so NGUI
    /// drops it after the first click. If WaittingAnimation ran earlier, everything except the
    /// callback is deferred to Update. Otherwise the finger size comes from half the widget: a 125
    /// by 60 widget gives 62 and 30 by integer division, plus scal.
    /// </summary>
    private void SetButtonPanel(UIButton bt, EventDelegate.Callback CB, Vector3 offset, Vector3 scal)
    {
        if (!bt || bt.transform.parent == go_group.transform)
        {
            return;
        }
        // The callback is added before the waitting check, so in the deferred case it is already
        // live while the button still sits under its original parent.
        EventDelegate.Add(bt.onClick, CB, true);
        if (waitting)
        {
            bt0 = bt;
            offset0 = offset;
            scal0 = scal;
            state0 = true;
            start = true;
            waitting = false;
            return;
        }
        // Captured before reparenting; SetButtonBack later restores the button to this value.
        oldparent = bt.transform.parent;
        bt.transform.parent = go_group.transform;
        NGUITools.MarkParentAsChanged(bt.gameObject);
        UIWidget component = bt.GetComponent<UIWidget>();
        int num = 0;
        int num2 = 0;
        if (component)
        {
            num = component.width / 2;
            num2 = component.height / 2;
        }
        UIDragScrollView component2 = bt.GetComponent<UIDragScrollView>();
        if (component2)
        {
            Debuger.Log("hasDragscrollview");
            component2.enabled = false;
        }
        SetMove(bt.transform.localPosition + offset, new Vector3(num, num2, 0f) + scal);
    }

    /// <summary>
    /// Lifts any object through the caller's old-parent variable. That variable is written before
    /// the waitting check because Update's deferred branch does not record a parent. localScale is
    /// forced to 1 after reparenting, and null objects or objects already under go_group are
    /// skipped.
    /// </summary>
    private void SetGameOjectPanel(GameObject go, ref Transform parent)
    {
        if (!go || go.transform.parent == go_group.transform)
        {
            return;
        }
        parent = go.transform.parent;
        if (waitting)
        {
            go1 = go;
            state1 = true;
            start = true;
            waitting = false;
            return;
        }
        go.transform.parent = go_group.transform;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        NGUITools.MarkParentAsChanged(go);
        UIDragScrollView component = go.GetComponent<UIDragScrollView>();
        if (component)
        {
            component.enabled = false;
        }
    }

    /// <summary>
    /// Turns the particles off even when it returns early. It restores the button to oldparent, so
    /// it must run before any later lift overwrites that field. A null button, or a button already
    /// under oldparent, is left alone; otherwise the click callback is removed and drag scrolling
    /// is re-enabled.
    /// </summary>
    private void SetButtonBack(UIButton bt, EventDelegate.Callback CB)
    {
        uimove.SetparticleSystem(false);
        if (!bt || bt.transform.parent == oldparent)
        {
            return;
        }
        bt.transform.parent = oldparent;
        NGUITools.MarkParentAsChanged(bt.gameObject);
        EventDelegate.Remove(bt.onClick, CB);
        UIDragScrollView component = bt.GetComponent<UIDragScrollView>();
        if (component)
        {
            component.enabled = true;
        }
    }

    private void SetMove(GameObject to)
    {
        SetMove(to, Vector3.zero, Vector3.zero);
    }

    /// <summary>
    /// Sizes the finger from half the widget's width and height, computed by integer division
    /// before conversion to float: width 125 gives 62, not 62.5. Objects without a UIWidget get
    /// zero half-size, so only scal sizes them.
    /// </summary>
    private void SetMove(GameObject to, Vector3 offset, Vector3 scal)
    {
        UIWidget component = to.GetComponent<UIWidget>();
        float num = 0f;
        float num2 = 0f;
        if (component)
        {
            num = component.width / 2;
            num2 = component.height / 2;
        }
        SetMove(to.transform.localPosition + offset, new Vector3(num, num2, 0f) + scal);
    }

    /// <summary>
    /// Turns the particles on, moves the finger through GetFinger, then passes the size to uimove.
    /// obj2 and obj4 are shown when the absolute product of uimove.X and uimove.Y, read back
    /// afterward, is at least 10000. For example, X 150 and Y 100 give 15000 and show them; X 120
    /// and Y 60 give 7200 and hide them.
    /// </summary>
    private void SetMove(Vector3 to, Vector3 scale)
    {
        uimove.SetparticleSystem(true);
        GetFinger.transform.localPosition = to;
        uimove.SetXandY(scale.x, scale.y);

        bool b = Mathf.Abs(uimove.X * uimove.Y) >= 10000 ? true : false;
        uimove.obj2.SetActive(b);
        uimove.obj4.SetActive(b);
    }

    /// <summary>
    /// Particles off and the finger moved to (4000, 4000), the same position SetDialogue and
    /// GetFinger use; the finger object itself stays active.
    /// </summary>
    private void HideFinger()
    {
        uimove.SetparticleSystem(false);
        GetFinger.transform.localPosition = new Vector3(4000f, 4000f, 0f);
    }

    /// <summary>
    /// Marks an animation as playing and arms the deferral: the next SetButtonPanel or
    /// SetGameOjectPanel call only records its target, and Update lifts it once
    /// UIGlobal.isPlayAnimation is false again. The flag has to be cleared elsewhere, for example
    /// by OnFinished in the altar guides.
    /// </summary>
    private void WaittingAnimation()
    {
        uimove.SetparticleSystem(false);
        UIGlobal.isPlayAnimation = true;
        waitting = true;
    }

    /// <summary>
    /// Queues new text for TypewriterEffect, which restarts from offset 0 on its next frame.
    /// Setting showAll to false makes the next dialogue exit click reveal the text instead of
    /// advancing.
    /// </summary>
    private void RestText(string desc)
    {
        lb_desc.text = string.Empty;
        mText = desc;
        mReset = true;
        showAll = false;
        go_finishDialogue.SetActive(false);
    }

    /// <summary>
    /// Reveals mText one visible character per interval of 1 / charsPerSecond seconds, four times
    /// longer after '.', '\n', '!' or '?'. With the default 40, a letter takes 0.025 s and a full
    /// stop 0.1 s. NGUIText.ParseSymbol skips markup at the current offset, so tags appear whole.
    /// Once the offset reaches the end, each frame sets showAll and shows go_finishDialogue; an
    /// empty mText reaches that branch at once.
    /// </summary>
    private void TypewriterEffect()
    {
        if (mReset)
        {
            mOffset = 0;
            mReset = false;
            lb_desc.text = mText.Substring(0, 0);
        }
        if (mOffset < mText.Length && mNextChar <= RealTime.time)
        {
            // Clamped to at least 1, so the interval is never computed from a zero or negative
            // rate.
            charsPerSecond = Mathf.Max(1, charsPerSecond);
            float num = 1f / charsPerSecond;
            char c = mText[mOffset];
            if (c == '.' || c == '\n' || c == '!' || c == '?')
            {
                num *= 4f;
            }
            NGUIText.ParseSymbol(mText, ref mOffset);
            // Keeps skipping while the skipped text started with '[' and another symbol follows,
            // so consecutive tags are consumed in one tick; a failed parse ends the loop.
            while (c == '[')
            {
                if (!NGUIText.ParseSymbol(mText, ref mOffset)) break;
                c = mText[mOffset];
            }
            // RealTime.time is NGUI's real-time clock, so the reveal pace does not follow
            // Time.timeScale.
            mNextChar = RealTime.time + num;
            lb_desc.text = mText.Substring(0, ++mOffset);
        }
        else if (mOffset >= mText.Length)
        {
            // This branch runs on every frame after the reveal completes, not just once.
            go_finishDialogue.SetActive(true);
            showAll = true;
        }
    }

    /// <summary>
    /// Moves mOffset to the end, so the next TypewriterEffect frame takes its finished branch and
    /// shows go_finishDialogue.
    /// </summary>
    private void ShowAllText()
    {
        showAll = true;
        mOffset = mText.Length;
        lb_desc.text = mText;
    }

    /// <summary>
    /// Drops references to scene objects and cached components; OnDestroy calls it after clearing
    /// the static instance.
    /// </summary>
    private void SetNull()
    {
        go_dialogue = null;
        lb_desc = null;
        bt_dialogueExit = null;
        heroCard = null;
        go_group = null;
        go_finger = null;
        go_collider = null;
        go_panel = null;
        buttons = null;
        oldparent = null;
        oldparent2 = null;
        oldParent3 = null;
        tw_pos = null;
        bt_go = null;
        mainPanel = null;
        rq = null;
        bt0 = null;
        go1 = null;
        newRune = null;
        go_finishDialogue = null;
        heroMsg = null;
        tc = null;
    }

    private void OnDestroy()
    {
        instance = null;
        SetNull();
    }

    /// <summary>
    /// Static handle set in Awake and cleared in OnDestroy.
    /// </summary>
    public static UIGuide instance;

    public GameObject go_dialogue;

    public UILabel lb_desc;

    public UIButton bt_dialogueExit;

    /// <summary>
    /// Shared by every guide: the value a guide finds decides which branch runs. Starting a guide
    /// therefore needs the right entry value, 0 or one of the negative values used for the
    /// alternate entries.
    /// </summary>
    private int step;

    public UIHeroCardBase heroCard;

    public UIButton bt_heroButton;

    /// <summary>
    /// Overlay container. Lifted controls and the finger are reparented under it, and
    /// SetButtonPanel and SetGameOjectPanel compare against it to detect an object that is already
    /// lifted.
    /// </summary>
    public GameObject go_group;

    /// <summary>
    /// Assigned in the inspector; read directly only in Awake and in GetFinger, which rebuilds it
    /// from clone.
    /// </summary>
    public GameObject go_finger;

    /// <summary>
    /// Finger visuals: SetMove, HideFinger, SetButtonBack and WaittingAnimation switch its
    /// particles, and SetMove passes it the size.
    /// </summary>
    public UIMove uimove;

    public GameObject go_collider;

    public GameObject go_panel;

    private UIEnterButton buttons;

    /// <summary>
    /// Parent to restore for the current lift. It is written by SetButtonPanel (in Update when
    /// deferred) and by SetGameOjectPanel when passed by ref, and read by SetButtonBack and by the
    /// guides' explicit restores.
    /// </summary>
    private Transform oldparent;

    /// <summary>
    /// Second restore slot, used for the altar hero card and the third gift label, so those lifts
    /// can overlap a button lift.
    /// </summary>
    private Transform oldparent2;

    /// <summary>
    /// Third restore slot, for the gift background in ID3035.
    /// </summary>
    private Transform oldParent3;

    private TweenPosition tw_pos;

    /// <summary>
    /// Shown by OnGuide when the player is away from the guide's starting screen; OnGo runs the
    /// current guide after closing open UI, and HideDialouge hides the button.
    /// </summary>
    public UIButton bt_go;

    /// <summary>
    /// Which entry path ID3010 or ID3018 took, so the step that joins both paths puts back the
    /// right button; that step resets it to 0.
    /// </summary>
    private int enterState;

    /// <summary>
    /// Main menu scroll panel; guides set its position and clipOffset to opposite values to scroll
    /// it.
    /// </summary>
    private UIPanel mainPanel;

    /// <summary>
    /// Spare copy of the finger made in Awake; GetFinger copies it when go_finger is gone.
    /// </summary>
    private GameObject clone;

    /// <summary>
    /// Armed by WaittingAnimation and consumed by the next lift request; Update clears it once
    /// start is set.
    /// </summary>
    private bool waitting;

    private float recTime;

    private UIButton bt_team_HeroButton;

    /// <summary>
    /// Read at step 2 of ID3003 and ID3009, which put a button back when it is false, and of
    /// ID3017, which puts one back when it is true. It is set by ID3002 step 5, ID3008_Back step 2
    /// and ID3017 step -3, and cleared by ID3017 step 1.
    /// </summary>
    private bool isGoOn;

    private UISetEffQueue rq;

    private int arenaMsgsIdex;

    private UINewRuneMsg newRune;

    private UIHeroMsg heroMsg;

    private TweenColor tc;

    /// <summary>
    /// Set by the first deferred lift; until then Update returns right after the typewriter.
    /// </summary>
    private bool start;

    /// <summary>
    /// A deferred button lift is pending; bt0, offset0 and scal0 hold its arguments.
    /// </summary>
    private bool state0;

    private UIButton bt0;

    private Vector3 offset0;

    private Vector3 scal0;

    private GameObject go1;

    /// <summary>
    /// A deferred object lift is pending for go1.
    /// </summary>
    private bool state1;

    /// <summary>
    /// Index into mText of the text shown so far.
    /// </summary>
    private int mOffset;

    /// <summary>
    /// RealTime.time at which the next character may appear.
    /// </summary>
    private float mNextChar;

    /// <summary>
    /// Reveal speed, set in the inspector; values below 1 are treated as 1.
    /// </summary>
    public int charsPerSecond = 40;

    /// <summary>
    /// Full text being revealed, including the leading spaces and the UIConstValue.Black prefix
    /// from SetDialogue.
    /// </summary>
    private string mText = string.Empty;

    /// <summary>
    /// True at startup and after RestText; TypewriterEffect restarts when it sees it.
    /// </summary>
    private bool mReset = true;

    /// <summary>
    /// False while text is still being revealed; while it is false, OnDialogueExit reveals the text
    /// instead of advancing.
    /// </summary>
    private bool showAll;
    /// <summary>
    /// Indicator shown once the text is fully revealed and hidden again by RestText.
    /// </summary>
    public GameObject go_finishDialogue;
}
