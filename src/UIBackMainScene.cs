/*
 * Remembers which screen to return to and reopens it later. RecUI stores the target and records
 * whether the task UI is open at that moment. Back reopens the task UI first when that flag is set
 * and a target exists, then enters the recorded screen. For the city, boss and heroes-road
 * screens, it hides the main message UI when the task UI was not open. Back never clears backUI,
 * so calling it again repeats the same return.
 */
using UnityEngine;

public class UIBackMainScene : MonoBehaviour
{
	public enum BackUI
	{
		NULL,
		DUNGEON,
		ARENA,
		CITY,
		TASK,
		CHALLENGE,
		BOSS,
		HEROSROAD,
		TEAM,
		VS,
		TEAMPVP,
		WANTED,
		EQINTESIFY,
		HEROADVANCE,
		HEROLEVELUP,
		INLAY,
		EXPEDITION,
		/// <summary>
		/// NONE is an alias of NULL, so both values hit the same case.
		/// </summary>
		NONE = NULL,
	}
	
	public static BackUI backUI = BackUI.NULL;
	private static bool hasTask;
	
	public static void Back ()
	{
			if (hasTask && backUI != BackUI.NULL) 
				UIQuickEnter.EnterTask ();
	
			
			switch (backUI) {
			case BackUI.DUNGEON:
	
			// Prefers the newest section and falls back to the current one.
			if(UIGlobal.newSection!=null){
				UIQuickEnter.EnterDungeonChapterAndSection (UIGlobal.newSection);
			}
			else{
				UIQuickEnter.EnterDungeonChapterAndSection(UIGlobal.curSection);
			}
				break;
			case BackUI.ARENA:
				UIQuickEnter.EnterArena ();
				break;
			case BackUI.CITY:
				UIQuickEnter.EnterCity ();
				// A result of 1 opens the occupy view and then moves the result to 2, so a later
				// Back does not show it again.
				if (UIGlobal.attackCityResult == 1) {
					UICity.instance.cityAttack.GetComponent<UICityAttack> ().InitOccupy (UIGlobal.curCity);
					UIGlobal.attackCityResult = 2;
				}
				if (!hasTask)
					UIManager.mUIScript [UIMainMessage.instance.GetType ().Name].ui_cur.SetActive (false);
				break;
			case BackUI.TASK:
				break;
			case BackUI.CHALLENGE:
				UIQuickEnter.EnterActivityFB ();
				break;
			case BackUI.BOSS:
				UIQuickEnter.EnterBoss ();
				if (!hasTask)
					UIManager.mUIScript [UIMainMessage.instance.GetType ().Name].ui_cur.SetActive (false);
				break;
			case BackUI.HEROSROAD:
				
				UIQuickEnter.EnterHerosArms ();
				if (!hasTask)
					UIManager.mUIScript [UIMainMessage.instance.GetType ().Name].ui_cur.SetActive (false);
				break;
			case BackUI.TEAM:
				UIQuickEnter.EnterTeam ();
				break;
			case BackUI.VS:
				UIQuickEnter.EnterVS ();
				break;
			case BackUI.TEAMPVP:
				Debuger.Log ("待改");
				UIQuickEnter.EnterTeamPvp (true);
				break;
			case BackUI.WANTED:
				UIQuickEnter.EnterWanted ();
				break;
			case BackUI.EQINTESIFY:
				UIQuickEnter.EnterEqIntesify ();
				break;
			case BackUI.HEROADVANCE:
				UIQuickEnter.EnterTeam ();
				// Each hero screen opens the team first, then the target for the first hero in the
				// team, so Team must not be empty.
				UIQuickEnter.EnterHeroAdvanced (UIGlobal.heroTeam.Team [0].HeroId);
				break;
			case BackUI.HEROLEVELUP:
				UIQuickEnter.EnterTeam ();
				UIQuickEnter.EnterHeroLvUp (UIGlobal.heroTeam.Team [0].HeroId);
				break;
			case BackUI.INLAY:
				UIQuickEnter.EnterTeam ();
				UIQuickEnter.EnterHeroAwake (UIGlobal.heroTeam.Team [0].HeroId);
				break;
			case BackUI.EXPEDITION:
				UIQuickEnter.EnterExpedition ();
				break;
			case BackUI.NULL:
				break;
				
			} 
			
	}
	
	public static void RecUI (BackUI ui)
	{
		// hasTask reflects the open UIs when RecUI runs, not when Back runs.
		if (UIGlobal.openUI.Contains (UIGlobal.UI.TASK))
			hasTask = true;
		else
			hasTask = false;
			
		backUI = ui;
	}
}
