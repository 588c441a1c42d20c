using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the screens. A screen registers with UIManager by its class name; EnterCurUI puts it on top of the open
/// screens and ExitCurUI takes it off. UIGlobal.openUI is the stack of open screens (MAIN at the bottom, put there by
/// UIMainMessage), currentUI its top (its music plays), and curDepth the panel depth of the top screen, 10 higher per
/// open screen.
/// </summary>
public class UIBase : MonoBehaviour
{
	public GameObject ui_cur;	// the screen's window
	public UIButton bt_enter;
	public UIButton bt_exit;
	[HideInInspector]
	public UIGlobal.UI recUI;	// the screen that was current when this one was opened

	static Dictionary<string, UIGlobal.UI> uis = new Dictionary<string, UIGlobal.UI>
	{
		{ "UIMainMessage", UIGlobal.UI.MAIN }, { "UIHeroBag", UIGlobal.UI.HERO }, { "UIJewelInlay", UIGlobal.UI.JEWEL },
		{ "UIHeroLvUp", UIGlobal.UI.HEROLVUP }, { "UIHeroAdvanced", UIGlobal.UI.HEROADVANCE }, { "UITeamManager", UIGlobal.UI.TEAM },
		{ "UIBackSackManager", UIGlobal.UI.BACKPACK }, { "UITask", UIGlobal.UI.TASK }, { "UIAchievement", UIGlobal.UI.ACHIEVEMENT },
		{ "UIShop", UIGlobal.UI.SHOP }, { "UIDungeonManager", UIGlobal.UI.DUNGEON }, { "UIAltar", UIGlobal.UI.ALTAR },
		{ "UIMail", UIGlobal.UI.EMAIL }, { "UIArena", UIGlobal.UI.ARENA }, { "UIPVP", UIGlobal.UI.ARENA },
		{ "UIIntesify", UIGlobal.UI.EQINTENSIFY }, { "UIEqRefine", UIGlobal.UI.EQREFINE }, { "UIEqEvolution", UIGlobal.UI.EQEVOLUTION },
		{ "UICity", UIGlobal.UI.CITY }, { "UIChat", UIGlobal.UI.CHAT }, { "UIFriend", UIGlobal.UI.FRIEND },
		{ "UIHallofFame", UIGlobal.UI.HOF }, { "UIActivityFB", UIGlobal.UI.ACIVITYFB }, { "UIVipShop", UIGlobal.UI.VIP },
		{ "UIHerosArms", UIGlobal.UI.HEROARMS }, { "UIBoss", UIGlobal.UI.BOSS }, { "UIFightReady", UIGlobal.UI.FIGHTREADY },
		{ "UINewRune", UIGlobal.UI.RUNE }, { "UIRune", UIGlobal.UI.RUNE }, { "UIDungeonSection", UIGlobal.UI.DUNGEONSECTION },
		{ "UICompound", UIGlobal.UI.ITEMCOMPOUND }, { "UIVS", UIGlobal.UI.VS }, { "UITeamPVP", UIGlobal.UI.TEAMPVP },
		{ "UILevelUpRewards", UIGlobal.UI.LEVELUPREWARDS }, { "UILuckyRoller", UIGlobal.UI.LUCKYROOLER }, { "UIWanted", UIGlobal.UI.WANTED },
		{ "UIDailyQuiz", UIGlobal.UI.DAILYQUIZ }, { "UILiveness", UIGlobal.UI.LIVENESS }, { "UIOnlineRewards", UIGlobal.UI.ONLINEREWARDS },
		{ "UIMonCheckIn", UIGlobal.UI.MONCHECKIN }, { "UICheckerboard", UIGlobal.UI.CHECKERBOARD },
		{ "UIOpenServiceActivity", UIGlobal.UI.OPENSERVICEACTIVITY }, { "UIGrowUp", UIGlobal.UI.GROWUP },
		{ "UIHeroGrowUp", UIGlobal.UI.HEROGROWUP }, { "UIExpedition", UIGlobal.UI.EXPEDITION }, { "UISilverTree", UIGlobal.UI.SILVERTREE },
		{ "UIGentryActivity", UIGlobal.UI.GENTRYACTIVITY },
	};

	protected virtual void Start()
	{
		if (bt_enter)
			EventDelegate.Add(bt_enter.onClick, EnterCurUI);
		if (bt_exit)
			EventDelegate.Add(bt_exit.onClick, Exit);
	}

	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}

	/// <summary>
	/// Shows the screen on top. A screen that is already open only moves to the top, keeping its recUI and depth step.
	/// </summary>
	public void EnterCurUI()
	{
		UIGlobal.UI ui = uis[GetType().Name];
		if (UIManager.openUIScript.Remove(this))
		{
			UIGlobal.openUI.Remove(ui);
		}
		else
		{
			recUI = UIGlobal.currentUI;
			UIGlobal.curDepth += 10;
		}
		UIManager.openUIScript.Add(this);
		UIGlobal.openUI.Add(ui);
		UIGlobal.currentUI = ui;
		UIBgAudio.instance.PlayAudion();
		if (UIManager.curScript != this)
		{
			UIManager.recScript = UIManager.curScript;
			UIManager.curScript = this;
		}
		ui_cur.GetComponent<UIPanel>().depth = UIGlobal.curDepth;
		ui_cur.SetActive(true);
		OnEnter();
	}

	/// <summary>
	/// Takes the screen off the open ones; the screen below becomes current. The window is left to the caller
	/// (its close animation or SetActive). A screen that is not open is left alone, so a second call does nothing.
	/// </summary>
	public void ExitCurUI()
	{
		if (!UIManager.openUIScript.Remove(this))
		{
			return;
		}
		UIGlobal.openUI.Remove(uis[GetType().Name]);
		UIGlobal.curDepth -= 10;
		UIGlobal.currentUI = UIGlobal.openUI.Count > 0 ? UIGlobal.openUI[UIGlobal.openUI.Count - 1] : recUI;
		UIBgAudio.instance.PlayAudion();
		UIManager.curScript = UIManager.openUIScript.Count > 0 ? UIManager.openUIScript[UIManager.openUIScript.Count - 1] : null;
		OnExit();
	}

	/// <summary>
	/// Leaves the screen and hides its window (bt_exit).
	/// </summary>
	public void Exit()
	{
		ExitCurUI();
		ui_cur.SetActive(false);
	}
}
