using UnityEngine;

/// <summary>
/// The game's clock, the guide battle's rune prompt and the switch to the loading screens.
/// </summary>
public class GameTime
{
	/// <summary>
	/// Cell (1..6) where the guide battle waits for the player's rune; 0 = not waiting.
	/// </summary>
	public static int cell_pos;

	public static float deltaTime
	{
		get { return Time.deltaTime; }
	}

	/// <summary>
	/// UIGlobal.OnLoade: the loading scene "LoadScene" (CUILoad) replaces the current scene and adds UIGlobal.LoadMap.
	/// The object holding NetworkMgr (and the session managers beside it) survives every scene change.
	/// </summary>
	public static void GetTxe()
	{
		Object.DontDestroyOnLoad(NetworkMgr.instance.gameObject);
		Application.LoadLevel("LoadScene");
	}

	/// <summary>
	/// UIGlobal.OnLoade2: the same with "LoadScene2" (CUILoad2, which first waits for the atlases).
	/// </summary>
	public static void GetTxe2()
	{
		Object.DontDestroyOnLoad(NetworkMgr.instance.gameObject);
		Application.LoadLevel("LoadScene2");
	}

	static int yindaoID;

	/// <summary>
	/// Guide step: waits for rune iD to be dragged onto the cell of that team. HolyManager2 unlocks the rune and points
	/// the guide hand at HolyManager.m_GuidCell; the cell casts GetYindao and sets cell_pos back to 0, and the battle
	/// replay goes on.
	/// </summary>
	public static void GetZhidao(int iD, int team, int cell_pos, int yindaoID)
	{
		GameTime.cell_pos = cell_pos;
		GameTime.yindaoID = yindaoID;
		WarScene scene = HolyManager._instance.warscene;
		HolyManager._instance.m_GuidCell = (team == 1 ? scene.CellLeft : scene.CellRight)[cell_pos - 1];
	}

	/// <summary>
	/// The guide step's scripted rune effect (YindaoID 1..4: HolyManager2.OnYindao01..04).
	/// </summary>
	public static FuwenSkill GetYindao()
	{
		switch (yindaoID)
		{
			case 1: return HolyManager2.OnYindao01();
			case 2: return HolyManager2.OnYindao02();
			case 3: return HolyManager2.OnYindao03();
			default: return HolyManager2.OnYindao04();
		}
	}
}
