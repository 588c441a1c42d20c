/*
 * Opens each screen of the interface through static entry methods that share one pattern. First,
 * an optional level gate compares the player's level with an entry in ConfigsData.cfg_openLv; if
 * the player is below it, a tip is shown and the method stops. Next, the screen's prefab is loaded
 * from Resources and added under the cached UIRoot, but only when that screen's static instance is
 * null. Per-screen fields are then set on the instance, and UIManager.mUIScript, keyed by the
 * script type's short name, is told to EnterCurUI. Most screens come in pairs: an IEnumerator form
 * that waits one frame after creating the prefab, and a plain form that uses the instance at once.
 */
using UnityEngine;
using System.Collections;
using Msg;
using System.Collections.Generic;

/// <summary>
/// 快捷进入界面管理
/// </summary>
public class UIQuickEnter : MonoBehaviour
{
    /// <summary>
    /// One-shot switch read by EnterDungeonChapterAndSection. A caller that sets it to false before
    /// that call skips the chapter click. The method sets it back to true at its end, so the choice
    /// lasts for exactly one call.
    /// </summary>
    public static bool enterSction = true;  //进入章节后是否弹出对应关卡
    /// <summary>
    /// Parent for every prefab the entry methods instantiate. It stays null until an instance of
    /// this component has run Awake, so the entry methods depend on that having happened first.
    /// </summary>
    public static GameObject UIRoot;

    void Awake()
    {
        // GameObject.Find only returns an active object whose name is exactly "UI Root", and gives
        // null when there is none. Every loader below would then get a null parent. If more than
        // one object carries this component, the last one to wake sets the value.
        UIRoot = GameObject.Find("UI Root");
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 入口方法：分组-章节-关卡===================================================//

    /// <summary>
    ///进入副本界面根据分组
    /// </summary>
    /// <param name="isNormal">是否普通副本</param>
    /// <param name="group">分组</param>
    public static void EnterDungeonGroup(bool isNormal, int group)
    {
        // Synchronous path: the prefab is added and UIDungeonManager.instance is used a few lines
        // later in the same call. The instance therefore has to be assigned while the prefab is
        // being instantiated, or the Group assignment below throws.
        if (UIDungeonManager.instance == null) 
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Dungeon");
            NGUITools.AddChild(UIRoot, obj);
        }
        // The normal/hard flag is written globally before EnterCurUI, so it is already current
        // when the dungeon screen enters.
        UIGlobal.isNormalChapter = isNormal;
        // Group is also set before EnterCurUI. Reusing an existing dungeon screen simply
        // overwrites the group it had last time.
        UIDungeonManager.instance.Group = group;
        UIManager.mUIScript[typeof(UIDungeonManager).Name].EnterCurUI();
        // The tab toggle is set only after EnterCurUI has run. isNormal true turns tg_normal on,
        // false turns tg_hard on, and neither toggle is switched off here.
        if (isNormal)
            UIDungeonManager.instance.tg_normal.value = true;
        else
            UIDungeonManager.instance.tg_hard.value =true;
    }

    /// <summary>
    /// 进入战斗准备界面根据关卡ID
    /// </summary>
    /// <param name="se">Section结构</param>
    /// <returns></returns>
    public static IEnumerator EnterDungeonReady(Section se, float time = 0f)
    {
        // None of this body runs until the returned iterator is driven, for example by
        // StartCoroutine. Calling the method on its own only creates the enumerator, and that
        // holds for every IEnumerator entry in this class.
        if (UIFightReady.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/FightReady");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            // Waits one frame after adding the prefab so the new objects have had their Start
            // before InitDungeonValue touches the instance. When the screen already exists, no
            // frame is skipped and the rest runs immediately.
            yield return null;
        }
        // The section is pushed into the screen before EnterCurUI, so the ready screen already
        // holds this section's data when it is entered.
        UIFightReady.instance.InitDungeonValue(se);
        UIManager.mUIScript[typeof(UIFightReady).Name].EnterCurUI();
    }

    /// <summary>
    /// 进入战斗准备界面根据城池
    /// </summary>
    /// <param name="city">城池</param>
    /// <returns></returns>
    public static IEnumerator EnterCityReady(City city, float time)
    {
        // Same flow as EnterDungeonReady on the same FightReady screen; only the Init call
        // differs. One FightReady instance serves dungeon, city, challenge, arena, hero-road and
        // expedition battles, and the Init call made last decides what it shows.
        if (UIFightReady.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/FightReady");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        // City data goes in through InitCityValue before the screen is entered, replacing whatever
        // an earlier Init call left there.
        UIFightReady.instance.InitCityValue(city);
        UIManager.mUIScript[typeof(UIFightReady).Name].EnterCurUI();
    }

    /// <summary>
    /// 进入战斗准备界面挑战岛屿
    /// </summary>
    /// <param name="fbId">挑战ID</param>
    /// <returns></returns>
    public static IEnumerator EnterChallengeReady(uint fbId, float time)
    {
        if (UIFightReady.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/FightReady");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        // The challenge id is handed to the shared FightReady screen before EnterCurUI, so the
        // enter step sees this challenge rather than a previous battle.
        UIFightReady.instance.InitChallengeValue(fbId);
        UIManager.mUIScript[typeof(UIFightReady).Name].EnterCurUI();
    }

    /// <summary>
    /// 进入战斗准备界面根据竞技场排名
    /// </summary>
    /// <param name="arena"></param>
    /// <returns></returns>
    public static IEnumerator EnterArenaReady(Arena arena, float time)
    {
        if (UIFightReady.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/FightReady");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        // The arena opponent is set on the shared ready screen before EnterCurUI, in the same
        // order as the other ready entries.
        UIFightReady.instance.InitArenaValue(arena);
        UIManager.mUIScript[typeof(UIFightReady).Name].EnterCurUI();
    }

    /// <summary>
    /// 进入 英雄之路 准备界面
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public static IEnumerator EnterHerosArmsReady(int group, float time)
    {
        if (UIFightReady.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/FightReady");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        // The hero-road group number goes to InitHeroArmsValue before entering; the group is
        // passed unchanged as an int.
        UIFightReady.instance.InitHeroArmsValue(group);
        UIManager.mUIScript[typeof(UIFightReady).Name].EnterCurUI();
    }

    /// <summary>
    /// 进入英雄远征准备界面
    /// </summary>
    /// <param name="pointId"></param>
    /// <returns></returns>
    public static IEnumerator EnterExpeditionReady(uint pointId)
    {

        if (UIFightReady.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/FightReady");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        // The expedition point id is set through InitExpedition before EnterCurUI. Unlike the
        // other ready entries, this one takes no time argument.
        UIFightReady.instance.InitExpedition(pointId);
        UIManager.mUIScript[typeof(UIFightReady).Name].EnterCurUI();
    }

    /// <summary>
    /// 通过单个关卡id进入副本
    /// </summary>
    /// <param name="se"></param>
    public static void EnterDungeonSection(Section se)
    {
        // chapter stays null unless the player's chapter list holds the chapter that the config
        // assigns to this section. Beyond that, it only serves as a presence check below.
        Chapter chapter = null;
        foreach (var item in UIGlobal.dungeronData.Chapters)
        {
            // The section's config row is looked up again on every pass of the loop. A SectionId
            // missing from cfg_FB_Section fails here, before any UI is created.
            if (ConfigsData.cfg_FB_Section[se.SectionId].id_Chapter == item.ChapterId)
            {
                chapter = item;
                break;
            }
        }
        // Example: a section whose config gives id_Chapter 3 opens the Section screen only if a
        // Chapter with ChapterId 3 is in dungeronData.Chapters. Otherwise only a log line is
        // written and the UI does not change.
        if (chapter != null)
        {
            // Only reached for unlocked chapters, so the Section prefab is never created for a
            // section whose chapter the player does not have.
            if (UIDungeonSection.instance == null)
            {
                GameObject obj = (GameObject)Resources.Load("UIPrefabs/Section");
                GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            }
            // curSection is assigned before EnterCurUI so the screen opens on this exact section.
            UIDungeonSection.instance.curSection = se;
            UIManager.mUIScript[typeof(UIDungeonSection).Name].EnterCurUI();
        }
        else
            Debuger.Log("未开启关卡");
    }

    /// <summary>
    /// 根据关卡id进入章节和关卡
    /// </summary>
    public static void EnterDungeonChapterAndSection(Section se)
    {
        // The Dungeon prefab is created first so UIDungeonManager.instance exists both for
        // EnterDungeonGroup and for the EventClick call further down.
        if (UIDungeonManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Dungeon");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        // Two config lookups lead from the section to its chapter row: the section's id_Chapter
        // selects an FB_Chapter. That row's type, group and id_max_cat decide everything that
        // follows.
        ConfigsData.FB_Section curFbSec = ConfigsData.cfg_FB_Section[se.SectionId];
        ConfigsData.FB_Chapter curFbChp = ConfigsData.cfg_FB_Chapter[curFbSec.id_Chapter];
        Chapter chapter = null;
        foreach (var item in UIGlobal.dungeronData.Chapters)
        {
            // The player's chapter is matched on the config chapter's id_max_cat, not on
            // id_Chapter as EnterDungeonSection does. When those two ids differ, the chapter
            // clicked is not the section's own chapter.
            if (item.ChapterId == curFbChp.id_max_cat)
            {
                chapter = item;
                break;
            }
        }
        // type 1 selects the normal set and any other value selects hard. For example, a chapter
        // row with type 2 and group 4 opens the hard tab showing group 4.
        bool b = (curFbChp.type == 1);
        // The group screen is entered before any chapter click, so EventClick acts on a screen
        // already switched to the right set and group.
        EnterDungeonGroup(b, (int)curFbChp.group);
        // The click happens only while enterSction is still true and a matching chapter was found.
        // A missing chapter leaves the group screen open with nothing selected.
        if (enterSction == true)
        {
            if (chapter!=null)
            UIDungeonManager.instance.EventClick(chapter);
        }
        // Reset on every path through the method, including when chapter was null, so a false left
        // by a caller never affects the next call.
        enterSction = true;
    }

    public static void LoadMainGame()
    {
        // The interface bookkeeping is reset before OnLoade starts the MainGame load. The current
        // screen becomes FIGHTING, the openUI list is emptied and curDepth goes back to 10. Any
        // screens recorded as open are forgotten at this point.
        UIGlobal.currentUI = UIGlobal.UI.FIGHTING;
        UIGlobal.openUI.Clear();
        UIGlobal.curDepth = 10;
        UIGlobal.OnLoade("MainGame");
    }
    #endregion

    #region 入口方法：主界面======================================================//

    public static IEnumerator EnterCity(float time)
    {
        // The level at cfg_openLv[8] is both the threshold and the number quoted in the tip. With
        // a configured 20, a level-19 player sees that tip and the coroutine ends at yield break
        // before any prefab loads. The comparison is strict, so level 20 passes.
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[8].lv)
        {
            UIBoxManager.instance.CommonTips("夺城功能" + ConfigsData.cfg_openLv[8].lv + "级开放");
            yield break;
        }
        if (UICity.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/City");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UICity).Name].EnterCurUI();
    }

    /// <summary>
    /// Same gate and prefab as the coroutine form, but it returns immediately on failure and reads
    /// UICity.instance without waiting a frame.
    /// </summary>
    public static void EnterCity()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[8].lv)
        {
            UIBoxManager.instance.CommonTips("夺城功能" + ConfigsData.cfg_openLv[8].lv + "级开放");
            return;
        }
        if (UICity.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/City");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UICity).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：副本===============================================================//


    /// <summary>
    /// Unlike EnterDungeonGroup, this does not set Group, so the dungeon manager keeps whichever
    /// group it had last.
    /// </summary>
    public static IEnumerator EnterDungeon(float time, bool isNormal)
    {
        if (UIDungeonManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Dungeon");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIGlobal.isNormalChapter = isNormal;
        UIManager.mUIScript[typeof(UIDungeonManager).Name].EnterCurUI();
        // As in EnterDungeonGroup, the tab toggle is switched on only after the screen has been
        // entered.
        if (isNormal) 
            UIDungeonManager.instance.tg_normal.value = true;
        else 
            UIDungeonManager.instance.tg_hard.value = true;
    }

    /// <summary>
    /// This plain form only writes isNormalChapter and switches no tab toggle, so the visible tab
    /// stays as it was, unlike the coroutine form above.
    /// </summary>
    public static void EnterDungeon(bool isNormal)
    {
        if (UIDungeonManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Dungeon");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIGlobal.isNormalChapter = isNormal;
        UIManager.mUIScript[typeof(UIDungeonManager).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：英雄背包==============================================//
    /// <summary>
    /// No level gate: the hero bag opens for every player. The wait-one-frame and plain variants
    /// differ only in that wait.
    /// </summary>
    public static IEnumerator EnterHero(float time)
    {
        if (UIHeroBag.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Hero");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIHeroBag).Name].EnterCurUI();
    }
    public static void EnterHero()
    {
        if (UIHeroBag.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Hero");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIHeroBag).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：祭坛==================================================//

    /// <summary>
    /// Same load-then-enter pattern for the altar screen, with no level gate.
    /// </summary>
    public static IEnumerator EnterAltar(float time)
    {
        if (UIAltar.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Altar");
            // Logs the loaded asset's name. If nothing exists at this Resources path, obj is null
            // and this line throws before AddChild is reached.
            Debuger.Log(obj.name);
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIAltar).Name].EnterCurUI();
    }
    public static void EnterAltar()
    {
        if (UIAltar.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Altar");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIAltar).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：竞技场==================================================//
    /// <summary>
    /// The arena uses index 4 of cfg_openLv. The tip text is built by joining the feature label,
    /// the configured level and the suffix.
    /// </summary>
    public static IEnumerator EnterArena(float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[4].lv)
        {
            UIBoxManager.instance.CommonTips("竞技场功能" + ConfigsData.cfg_openLv[4].lv + "级开放");
            yield break;
        }
        if (UIArena.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Arena");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIArena).Name].EnterCurUI();
    }
    public static void EnterArena()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[4].lv)
        {
            UIBoxManager.instance.CommonTips("竞技场功能" + ConfigsData.cfg_openLv[4].lv + "级开放");
            return;
        }
        if (UIArena.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Arena");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIArena).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：世界BOSS==================================================//
    /// <summary>
    /// The world boss uses index 6. A player below that level gets only the tip, and the Boss
    /// prefab is not loaded.
    /// </summary>
    public static IEnumerator EnterBoss(float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[6].lv)
        {
            UIBoxManager.instance.CommonTips("世界Boss挑战功能" + ConfigsData.cfg_openLv[6].lv + "级开放");
            yield break;
        }
        if (UIBoss.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Boss");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIBoss).Name].EnterCurUI();
    }
    public static void EnterBoss()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[6].lv)
        {
            UIBoxManager.instance.CommonTips("世界Boss挑战功能" + ConfigsData.cfg_openLv[6].lv + "级开放");
            return;
        }
        if (UIBoss.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Boss");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIBoss).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：背包==================================================//

    /// <summary>
    /// No level gate. The Bag prefab drives the UIBackSackManager script, so the null check and the
    /// mUIScript key use that script's name, not the prefab's.
    /// </summary>
    public static IEnumerator EnterBag(float time)
    {
        if (UIBackSackManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Bag");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIBackSackManager).Name].EnterCurUI();
    }

    public static void EnterBag()
    {
        if (UIBackSackManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Bag");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIBackSackManager).Name].EnterCurUI();
    }
    #endregion
    #region 入口方法：英雄升级==================================================//
    /// <summary>
    /// The hero id is passed in by the caller. It is typed uint and stored as curHeroCid.
    /// </summary>
    public static IEnumerator EnterHeroLvUp(uint heroCid, float time)
    {
        if (UIHeroLvUp.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HeroLvUp");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }

        // ui_cur is activated and curHeroCid set before EnterCurUI, so the hero id is in place
        // when the screen enters. Reopening an existing screen overwrites the previous hero id.
        UIHeroLvUp.instance.ui_cur.SetActive(true);
        UIHeroLvUp.instance.curHeroCid = heroCid;
        UIManager.mUIScript[typeof(UIHeroLvUp).Name].EnterCurUI();
    }

    public static void EnterHeroLvUp(uint heroCid)
    {
        if (UIHeroLvUp.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HeroLvUp");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }


        UIHeroLvUp.instance.ui_cur.SetActive(true);
        UIHeroLvUp.instance.curHeroCid = heroCid;
        UIManager.mUIScript[typeof(UIHeroLvUp).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：宝石镶嵌==================================================//

    /// <summary>
    /// This coroutine and EnterHeroAwake share the JewelInlay prefab and the cfg_openLv[3] gate.
    /// Both activate ui_cur and set curHeroCid before entering.
    /// </summary>
    public static IEnumerator EnterInlay(uint heroCid, float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[3].lv)
        {
            UIBoxManager.instance.CommonTips("英雄觉醒功能" + ConfigsData.cfg_openLv[3].lv + "级开放");
            yield break;
        }
        if (UIJewelInlay.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/JewelInlay");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }

        // The same order as the hero level-up entry: activate ui_cur, set the hero, then enter.
        UIJewelInlay.instance.ui_cur.SetActive(true);
        UIJewelInlay.instance.curHeroCid = heroCid;
        UIManager.mUIScript[typeof(UIJewelInlay).Name].EnterCurUI();
    }

    /// <summary>
    /// Plain counterpart of EnterInlay under a different name. It opens the same UIJewelInlay
    /// screen without waiting a frame.
    /// </summary>
    public static void EnterHeroAwake(uint heroCid)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[3].lv)
        {
            UIBoxManager.instance.CommonTips("英雄觉醒功能" + ConfigsData.cfg_openLv[3].lv + "级开放");
            return;
        }
        if (UIJewelInlay.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/JewelInlay");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }

        UIJewelInlay.instance.ui_cur.SetActive(true);
        UIJewelInlay.instance.curHeroCid = heroCid;
        UIManager.mUIScript[typeof(UIJewelInlay).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：英雄进阶==================================================//
    /// <summary>
    /// Hero advancement is gated at cfg_openLv[5]. It sets the same two fields, ui_cur and
    /// curHeroCid, as the level-up and inlay entries.
    /// </summary>
    public static IEnumerator EnterHeroAdvanced(uint heroCid, float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[5].lv)
        {
            UIBoxManager.instance.CommonTips("英雄进阶功能" + ConfigsData.cfg_openLv[5].lv + "级开放");
            yield break;
        }
        if (UIHeroAdvanced.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HeroAdvanced");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIHeroAdvanced.instance.ui_cur.SetActive(true);
        UIHeroAdvanced.instance.curHeroCid = heroCid;
        UIManager.mUIScript[typeof(UIHeroAdvanced).Name].EnterCurUI();

    }
    public static void EnterHeroAdvanced(uint heroCid)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[5].lv)
        {
            UIBoxManager.instance.CommonTips("英雄进阶功能" + ConfigsData.cfg_openLv[5].lv + "级开放");
            return;
        }
        if (UIHeroAdvanced.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HeroAdvanced");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIHeroAdvanced.instance.ui_cur.SetActive(true);
        UIHeroAdvanced.instance.curHeroCid = heroCid;
        UIManager.mUIScript[typeof(UIHeroAdvanced).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：装备进化==================================================//
    /// <summary>
    /// 装备进化
    /// </summary>
    /// <param name="teamSlot"></param>
    /// <param name="eqSlot"></param>
    public static void EnterEqEvolution(uint teamSlot, EqSlot eqSlot)
    {
        // Of the three equipment entries, only evolution has a level gate, cfg_openLv[1].
        // Intensify and refine open without one.
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[1].lv)
        {
            UIBoxManager.instance.CommonTips("装备进化功能" + ConfigsData.cfg_openLv[1].lv + "级开放");
            return;
        }
        if (UIEqEvolution.instance == null)
        {
            // Evolution, intensify and refine all load the same Equipment prefab. Each one checks
            // only its own script's instance before loading it.
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Equipment");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        // Both slot values are stored on the screen before EnterCurUI, so evolution opens on the
        // chosen team slot and equipment slot.
        UIEqEvolution.instance.tSlot = teamSlot;
        UIEqEvolution.instance.eqSlot = eqSlot;
        UIManager.mUIScript[typeof(UIEqEvolution).Name].EnterCurUI();
    }

    /// <summary>
    /// 装备强化
    /// </summary>
    /// <param name="eqSlot"></param>
    public static void EnterEqIntesify(EqSlot eqSlot)
    {
        if (UIIntesify.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Equipment");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        // The slot is handed over through SetStartValue instead of a field, then the screen is
        // entered.
        UIIntesify.instance.SetStartValue(eqSlot);
        UIManager.mUIScript[typeof(UIIntesify).Name].EnterCurUI();
    }

    /// <summary>
    /// 装备精炼
    /// </summary>
    /// <param name="teamSlot"></param>
    /// <param name="eqSlot"></param>
    public static void EnterEqRefine(uint teamSlot, uint eqSlot, uint eqId, uint eqLv, List<List<Refine>> refines)
    {
        if (UIEqRefine.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Equipment");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        // All five arguments go to SetStartValue as given. refines is passed as the same list
        // reference, so later changes the caller makes to it are visible to the screen.
        UIEqRefine.instance.SetStartValue(teamSlot, eqSlot, eqId, eqLv, refines);
        UIManager.mUIScript[typeof(UIEqRefine).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：副本试炼==================================================//
    /// <summary>
    /// The trial dungeons are gated at cfg_openLv[9], with the same tip-then-stop behaviour as the
    /// other gated entries.
    /// </summary>
    public static IEnumerator EnterActivityFB(float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[9].lv)
        {
            UIBoxManager.instance.CommonTips("副本试炼" + ConfigsData.cfg_openLv[9].lv + "级开放");
            yield break;
        }
        if (UIActivityFB.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/ActivityFB");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }

        UIManager.mUIScript[typeof(UIActivityFB).Name].EnterCurUI();
    }
    public static void EnterActivityFB()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[9].lv)
        {
            UIBoxManager.instance.CommonTips("副本试炼" + ConfigsData.cfg_openLv[9].lv + "级开放");
            return;
        }
        if (UIActivityFB.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/ActivityFB");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIActivityFB).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：排行榜==================================================//
    /// <summary>
    /// The ranking screen has no gate. The prefab is named HallOfFame while the script is
    /// UIHallofFame, and the mUIScript key comes from the script type.
    /// </summary>
    public static IEnumerator EnterHallOfFame(float time)
    {
        if (UIHallofFame.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HallOfFame");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }

        UIManager.mUIScript[typeof(UIHallofFame).Name].EnterCurUI();
    }

    public static void EnterHallOfFame()
    {
        if (UIHallofFame.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HallOfFame");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIHallofFame).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：任务==================================================//

    /// <summary>
    /// Tasks open without a level gate, using only the shared load-if-missing and enter steps.
    /// </summary>
    public static IEnumerator EnterTask(float time)
    {
        if (UITask.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Task");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }

        UIManager.mUIScript[typeof(UITask).Name].EnterCurUI();
    }
    public static void EnterTask()
    {
        if (UITask.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Task");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }

        UIManager.mUIScript[typeof(UITask).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：邮件==================================================//

    /// <summary>
    /// Mail follows the same plain pattern. Each variant loads the Mail prefab only when
    /// UIMail.instance is null.
    /// </summary>
    public static IEnumerator EnterMail(float time)
    {
        if (UIMail.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Mail");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }

        UIManager.mUIScript[typeof(UIMail).Name].EnterCurUI();
    }


    public static void EnterMail()
    {
        if (UIMail.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Mail");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }

        UIManager.mUIScript[typeof(UIMail).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：英雄之路==================================================//
    /// <summary>
    /// The hero road is gated at cfg_openLv[7]. The prefab path contains an apostrophe and must
    /// match the asset's name under Resources exactly.
    /// </summary>
    public static IEnumerator EnterHerosArms(float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[7].lv)
        {
            UIBoxManager.instance.CommonTips("英雄之路功能" + ConfigsData.cfg_openLv[7].lv + "级开放");
            yield break;
        }
        if (UIHerosArms.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Hero'sArms");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIHerosArms).Name].EnterCurUI();
    }
    public static void EnterHerosArms()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[7].lv)
        {
            UIBoxManager.instance.CommonTips("英雄之路功能" + ConfigsData.cfg_openLv[7].lv + "级开放");
            return;
        }
        if (UIHerosArms.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Hero'sArms");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIHerosArms).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：商店==================================================//

    /// <summary>
    /// shopType is set on the shop instance before entering, so one loaded Shop screen serves every
    /// ShopType. The cfg_openLv[10] gate applies whatever type is asked for.
    /// </summary>
    public static IEnumerator EnterShop(UIShop.ShopType type, float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[10].lv)
        {
            UIBoxManager.instance.CommonTips("黑市商店" + ConfigsData.cfg_openLv[10].lv + "级开放");
            yield break;
        }
        if (UIShop.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Shop");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIShop.instance.shopType = type;
        UIManager.mUIScript[typeof(UIShop).Name].EnterCurUI();
    }
    public static void EnterShop(UIShop.ShopType type)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[10].lv)
        {
            UIBoxManager.instance.CommonTips("黑市商店" + ConfigsData.cfg_openLv[10].lv + "级开放");
            return;
        }
        if (UIShop.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Shop");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIShop.instance.shopType = type;
        UIManager.mUIScript[typeof(UIShop).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：VIP商店==================================================//
    /// <summary>
    /// The coroutine form sets uiType. The plain EnterVipShop below does not, so that path leaves
    /// the screen on whatever type it already held.
    /// </summary>
    public static IEnumerator EnterVipShop(UIVipShop.Type type, float time = 0f)
    {
        if (UIVipShop.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Vip");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIVipShop.instance.uiType = type;
        UIManager.mUIScript[typeof(UIVipShop).Name].EnterCurUI();
    }
    public static void EnterVipShop()
    {
        if (UIVipShop.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Vip");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIVipShop).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：队伍==================================================//

    /// <summary>
    /// The plain team entry creates UITeamManager synchronously; EnterEqIntesify further down calls
    /// it and uses the manager right away.
    /// </summary>
    public static void EnterTeam()
    {
        if (UITeamManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Team");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UITeamManager).Name].EnterCurUI();
    }

    public static IEnumerator EnterTeam(float time)
    {
        if (UITeamManager.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Team");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UITeamManager).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：成就==================================================//

    /// <summary>
    /// Achievements open without a gate, with the usual wait-one-frame and plain variants.
    /// </summary>
    public static IEnumerator EnterAchievement(float time)
    {
        if (UIAchievement.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Achievement");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIAchievement).Name].EnterCurUI();
    }
    public static void EnterAchievement()
    {
        if (UIAchievement.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Achievement");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIAchievement).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：友人榜==================================================//
    /// <summary>
    /// Only a coroutine form exists for the friend list. Its time argument defaults to 0, so
    /// callers may leave it out.
    /// </summary>
    public static IEnumerator EnterFriend(float time = 0f)
    {
        if (UIFriend.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Friend");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIFriend).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：符文==================================================//
    /// <summary>
    /// The Rune prefab drives UINewRune, and both the null check and the mUIScript key use that
    /// script type.
    /// </summary>
    public static IEnumerator EnterRune(float time = 0f)
    {
        if (UINewRune.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Rune");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UINewRune).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：章节==================================================//


    /// <summary>
    /// The chapter is set on the Section screen before EnterCurUI, so the screen opens on this
    /// chapter.
    /// </summary>
    public static IEnumerator EnterSection(Chapter ch, float time)
    {
        if (UIDungeonSection.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Section");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIDungeonSection.instance.curChapter = ch;
        UIManager.mUIScript[typeof(UIDungeonSection).Name].EnterCurUI();
    }

    /// <summary>
    /// Synchronous counterpart: the same curChapter assignment, made without a frame wait after a
    /// fresh load.
    /// </summary>
    public static void EnterSection(Chapter ch)
    {
        if (UIDungeonSection.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Section");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIDungeonSection.instance.curChapter = ch;
        UIManager.mUIScript[typeof(UIDungeonSection).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：合成==================================================//
    /// <summary>
    /// curType chooses the compound screen's mode and is written before the screen enters.
    /// </summary>
    public static IEnumerator EnterCompound(float time, UICompound.UIType type)
    {
        if (UICompound.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Compound");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UICompound.instance.curType = type;
        UIManager.mUIScript[typeof(UICompound).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：阵营对战==================================================//

    #region 新版势力对战

    /// <summary>
    /// Faction battle is gated at cfg_openLv[22]. The plain and coroutine forms differ only in the
    /// one-frame wait after loading.
    /// </summary>
    public static void EnterVS()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[22].lv)
        {
            UIBoxManager.instance.CommonTips("阵营对战" + ConfigsData.cfg_openLv[22].lv + "级开放");
            return;
        }
        if (UIVS.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/VS");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIVS).Name].EnterCurUI();
    }

    public static IEnumerator EnterVS(float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[22].lv)
        {
            UIBoxManager.instance.CommonTips("阵营对战" + ConfigsData.cfg_openLv[22].lv + "级开放");
            yield break;
        }
        if (UIVS.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/VS");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIVS).Name].EnterCurUI();
    }
    #endregion


    #endregion

    #region 入口方法：多人PVP==================================================//

    /// <summary>
    /// Multiplayer PVP is gated at cfg_openLv[24]. isBack is stored on the screen before it enters.
    /// </summary>
    public static void EnterTeamPvp(bool isBack)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[24].lv)
        {
            UIBoxManager.instance.CommonTips("多人PVP" + ConfigsData.cfg_openLv[24].lv + "级开放");
            return;
        }
        if (UITeamPVP.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/TeamPVP");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UITeamPVP.instance.isBack = isBack;
        UIManager.mUIScript[typeof(UITeamPVP).Name].EnterCurUI();
    }

    public static IEnumerator EnterTeamPvp(float time, bool isBack)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[24].lv)
        {
            UIBoxManager.instance.CommonTips("多人PVP" + ConfigsData.cfg_openLv[24].lv + "级开放");
            yield break;
        }
        if (UITeamPVP.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/TeamPVP");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UITeamPVP.instance.isBack = isBack;
        UIManager.mUIScript[typeof(UITeamPVP).Name].EnterCurUI();
    }

    /// <summary>
    /// This variant forces both isBack and sendMsg to false before entering. The other two PVP
    /// entries never touch sendMsg, so a false written here stays on the instance for later
    /// entries.
    /// </summary>
    public static void EnterTeamPvpNoSend()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[24].lv)
        {
            UIBoxManager.instance.CommonTips("多人PVP" + ConfigsData.cfg_openLv[24].lv + "级开放");
            return;
        }
        if (UITeamPVP.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/TeamPVP");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UITeamPVP.instance.isBack = false;
        UITeamPVP.instance.sendMsg = false;
        UIManager.mUIScript[typeof(UITeamPVP).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：升级奖励==================================================//
    /// <summary>
    /// Level-up rewards open without a gate. The time argument defaults to 0.
    /// </summary>
    public static IEnumerator EnterLevelUpRewards(float time = 0f)
    {
        if (UILevelUpRewards.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/LevelUpRewards");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UILevelUpRewards).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：转盘抽奖==================================================//
    /// <summary>
    /// The lucky wheel uses the same load-if-missing, then enter sequence.
    /// </summary>
    public static IEnumerator EnterLuckyRoller(float time = 0f)
    {
        if (UILuckyRoller.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/LuckyRoller");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UILuckyRoller).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：通缉令==================================================//

    /// <summary>
    /// Wanted entries share the cfg_openLv[12] gate across all three variants.
    /// </summary>
    public static IEnumerator EnterWanted(float time)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[12].lv)
        {
            UIBoxManager.instance.CommonTips("通缉令" + ConfigsData.cfg_openLv[12].lv + "级开放");
            yield break;
        }
        if (UIWanted.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Wanted");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIWanted).Name].EnterCurUI();
    }

    public static IEnumerator EnterWantedMain(uint type)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[12].lv)
        {
            UIBoxManager.instance.CommonTips("通缉令" + ConfigsData.cfg_openLv[12].lv + "级开放");
            yield break;
        }
        if (UIWanted.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Wanted");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIWanted).Name].EnterCurUI();
        // wantedType is written only after EnterCurUI returns, so anything read during that call
        // still sees the earlier value.
        UIGlobal.wantedType = type;
    }

    public static void EnterWanted()
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[12].lv)
        {
            UIBoxManager.instance.CommonTips("通缉令" + ConfigsData.cfg_openLv[12].lv + "级开放");
            return;
        }
        if (UIWanted.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Wanted");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        UIManager.mUIScript[typeof(UIWanted).Name].EnterCurUI();
        // OnEnterType runs after the screen has been entered, in the same frame, whether or not
        // the prefab was just created.
        UIWanted.instance.OnEnterType();
    }
    #endregion

    #region 入口方法: 每日答题

    /// <summary>
    /// Daily quiz has two gates in a fixed order: the cfg_openLv[13] level first, then the player's
    /// Answer flag.
    /// </summary>
    public static IEnumerator EnterDailyQuiz(float time = 0f)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[13].lv)
        {
            UIBoxManager.instance.CommonTips("每日答题" + ConfigsData.cfg_openLv[13].lv + "级开放");
            yield break;
        }
        // Answer equal to 1 stops entry with a second tip. Any other value lets the quiz screen
        // load.
        if (UIGlobal.playerdata.Answer == 1)
        {
            UIBoxManager.instance.CommonTips("当天答题活动已完成，请明天再来！");
            yield break;
        }

        if (UIDailyQuiz.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/DailyQuiz");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIDailyQuiz).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：在线奖励==================================================//
    /// <summary>
    /// Online rewards open with no gate and the usual one-frame wait on first load.
    /// </summary>
    public static IEnumerator EnterOnlineRewards(float time = 0f)
    {
        if (UIOnlineRewards.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/OnlineRewards");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIOnlineRewards).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：活跃度==================================================//
    /// <summary>
    /// The liveness screen follows the same pattern, with time defaulting to 0.
    /// </summary>
    public static IEnumerator EnterLiveness(float time = 0f)
    {
        if (UILiveness.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Liveness");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UILiveness).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：月签==================================================//
    /// <summary>
    /// Monthly check-in is gated at cfg_openLv[26]. Below that level only the tip is shown.
    /// </summary>
    public static IEnumerator EnterMonCheckIn(float time = 0f)
    {
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[26].lv)
        {
            UIBoxManager.instance.CommonTips("月签功能" + ConfigsData.cfg_openLv[26].lv + "级开放");
            yield break;
        }
        if (UIMonCheckIn.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/MonCheckIn");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIMonCheckIn).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：成长基金==================================================//

    /// <summary>
    /// The growth fund opens without a gate.
    /// </summary>
    public static IEnumerator EnterGrowUp(float time = 0f)
    {
        if (UIGrowUp.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/GrowUp");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIGrowUp).Name].EnterCurUI();
    }
    #endregion
    #region 入口方法：开服活动==================================================//

    /// <summary>
    /// The prefab path OpenServiceActivities differs from the script name UIOpenServiceActivity.
    /// The null check and the mUIScript key both use the script.
    /// </summary>
    public static IEnumerator EnterOpenSerActivity(float time = 0f)
    {
        if (UIOpenServiceActivity.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/OpenServiceActivities");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIOpenServiceActivity).Name].EnterCurUI();
    }
    #endregion
    #region 入口方法：大富翁==================================================//

    /// <summary>
    /// The board screen uses the same load-then-enter steps as the others.
    /// </summary>
    public static IEnumerator EnterCheckerboard(float time = 0f)
    {
        if (UICheckerboard.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Checkerboard");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UICheckerboard).Name].EnterCurUI();
    }
    #endregion
    #region 入口方法：开服活动引导==================================================//
    /// <summary>
    ////开服活动-"进入强化装备界面"
    /// </summary>
    public static void EnterEqIntesify()
    {
        // The synchronous EnterTeam is used, so UITeamManager.instance and UIEquiptment.instance
        // have to exist as soon as it returns for the following lines to work.
        EnterTeam();
        // The current team's Eq list is preferred. When it is null, the first team in heroTeam is
        // used instead. Either list needs at least one entry, because slot [0] is read with the
        // argument 1.
        if (UITeamManager.instance.currentTeamData.Eq != null)
            UIEquiptment.instance.OnSlotClick(UITeamManager.instance.currentTeamData.Eq[0], 1);
        else
            UIEquiptment.instance.OnSlotClick(UIGlobal.heroTeam.Team[0].Eq[0], 1);
        // The slot is selected first and only then is intensify opened and its toggle set, so the
        // intensify view starts on that slot.
        UIEquiptment.instance.OnIntesify();
        UIEquiptment.instance.tg_intesify.value = true;
    }
    #endregion
    #region 入口方法：英雄成长==================================================//

    /// <summary>
    /// Hero growth opens without a gate. This coroutine takes no time argument.
    /// </summary>
    public static IEnumerator EnterHeroGrowUp()
    {
        if (UIHeroGrowUp.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/HeroGrowUp");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIHeroGrowUp).Name].EnterCurUI();
    }
    #endregion

    #region 入口方法：英雄远征
    public static IEnumerator EnterExpedition(float time)
    {
        // A configured level of 0 is handled first, because the level check below could never
        // block it: no player level is below 0. A 0 therefore means the feature is closed to
        // everyone and shows its own tip.
        if (ConfigsData.cfg_openLv[27].lv == 0)
        {
            UIBoxManager.instance.CommonTips("英雄远征暂未开放");
            yield break;
        }
        // Only when the configured level is non-zero does the usual strict comparison apply, with
        // the level quoted in the tip.
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[27].lv)
        {
            UIBoxManager.instance.CommonTips("英雄远征" + ConfigsData.cfg_openLv[27].lv + "级开放");
            yield break;
        }
        if (UIExpedition.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Expedition");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UIExpedition).Name].EnterCurUI();
    }

    /// <summary>
    /// No level gate here. It reads UIGlobal.curSection and UIState.expeditionWin, so both must
    /// already describe the expedition battle being returned from.
    /// </summary>
    public static void EnterExpedition()
    {
        if (UIExpedition.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/Expedition");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
        }
        // Both branches set the section group, enter the screen and initialise ui_begin with the
        // same groupId from cfg_expeditionPosData. Only the win branch calls SetGoOrBack with the
        // section id.
        if (UIState.expeditionWin)
        {
            UIExpedition.instance.SetSectionId(ConfigsData.cfg_expeditionPosData[UIGlobal.curSection.SectionId].groupId);
            UIManager.mUIScript[typeof(UIExpedition).Name].EnterCurUI();
            UIExpedition.instance.ui_begin.Init(ConfigsData.cfg_expeditionPosData[UIGlobal.curSection.SectionId].groupId);
            UIExpedition.instance.ui_begin.SetGoOrBack(UIGlobal.curSection.SectionId);
            // The dialogue is started on a win only when the position's points list is empty;
            // otherwise no dialogue is started here.
            if (ConfigsData.cfg_expeditionPosData[UIGlobal.curSection.SectionId].points.Count == 0)
            {
                // The integer Random.Range excludes its upper bound, so ran is 13501, 13502 or
                // 13503.
                int ran = UnityEngine.Random.Range(13501, 13504);
                UIExpedition.instance.ui_begin.ui_dialogue.Init(0, (uint)ran);
            }
        }
        else
        {
            UIExpedition.instance.SetSectionId(ConfigsData.cfg_expeditionPosData[UIGlobal.curSection.SectionId].groupId);
            UIManager.mUIScript[typeof(UIExpedition).Name].EnterCurUI();
            UIExpedition.instance.ui_begin.Init(ConfigsData.cfg_expeditionPosData[UIGlobal.curSection.SectionId].groupId);
            // The same exclusive upper bound applies here, so ran is 13401, 13402 or 13403. On
            // this branch a dialogue is always started.
            int ran = UnityEngine.Random.Range(13401, 13404);
            UIExpedition.instance.ui_begin.ui_dialogue.Init(0, (uint)ran);

        }
    }

    #endregion
    #region 入口方法:银树
    /// <summary>
    /// The silver tree opens without a gate, with time defaulting to 0.
    /// </summary>
    public static IEnumerator EnterSilverTree(float time = 0f)
    {
        if (UISilverTree.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/SilverTree");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        UIManager.mUIScript[typeof(UISilverTree).Name].EnterCurUI();
    }
    #endregion
    #region 入口方法：贵族礼包==================================================//

    public static IEnumerator EnterGentryActivity(uint type)
    {
        if (UIGentryActivity.instance == null)
        {
            GameObject obj = (GameObject)Resources.Load("UIPrefabs/GentryActivity");
            GameObject obj_clone = NGUITools.AddChild(UIRoot, obj);
            yield return null;
        }
        // The type passes through SetType before EnterCurUI, so the gift screen enters already set
        // to the requested type.
        UIGentryActivity.instance.SetType(type);
        UIManager.mUIScript[typeof(UIGentryActivity).Name].EnterCurUI();
    }

    #endregion
}
