using System.Linq;
using Msg;
using UnityEngine;
using Xunit;

/// <summary>
/// A test of the modes between players: the game's player (of the alliance, as the first player) and another signed-in
/// player of the tribe, eve (a bare connection, Peer).
/// </summary>
public abstract class PvpPlay : Play
{
	internal readonly Peer eve;

	protected PvpPlay(uint level) : base(level)
	{
		eve = new Peer(server, "eve", "伊芙");
	}

	public override void Dispose()
	{
		eve.Dispose();
		base.Dispose();
	}

	/// <summary>
	/// The battle of a PvP fight with eve (the game's player computing the turns) until its result screen.
	/// </summary>
	protected UIClosing Fought()
	{
		Until(() => Application.loadedLevelName == "MainGame" && HolyManager._instance != null, "the fight");
		eve.Send(MsgId.ID_PkFightStart, new byte[0]);
		Until(() => HolyManager._instance.begin, "both sides ready");
		StandIn.Run(1);
		Assert.False(HolyManager._instance.Servercline.Is_ARP_Right, "eve taken as dropped at the first check");
		Time.timeScale = 4;	// the battle's speed (HolyManager.G_time), 1 again at its end
		UIClosing closing = null;
		Until(() => (closing = HolyManager._instance.mainui.Object_Fail ? HolyManager._instance.mainui.Object_Fail.GetComponent<UIClosing>() : null) != null && closing.go_buttons.activeSelf, "the result");
		return closing;
	}
	/// <summary>
	/// A fight of the player paired with eve (slot 2 hers), the VS panel showing her name and the player's team sum, eve's
	/// side of the result told back: whether the player won.
	/// </summary>
	protected bool PairedFight(Mes.WarType war, uint type)
	{
		Assert.Equal(2u, PkFightData.Deserialize(eve.Wait(MsgId.ID_PkFightData)).Slot);
		uint silver = UIGlobal.playerdata.Silver;
		bool won = Fought().go_pass.activeSelf;
		Assert.Equal(war, UIGlobal.warType);
		CUIVSPanel vs = HolyManager._instance.mainui.UI_ObjBout.GetComponent<CUIVSPanel>();
		Assert.Equal("伊芙", vs.R_player.UItouxiangname.text);
		Assert.Equal(UIMethod.AllFightCapability().ToString(), vs.L_player.UIattack.text);
		Assert.Equal(silver + (won ? 2000u : 500), UIGlobal.playerdata.Silver);
		eve.Send(MsgId.ID_PkFightResult, PkFightResult.SerializeToBytes(new PkFightResult { Type = type, Result = won ? 2u : 1 }));
		return won;
	}
}

// The arena's live part (乱斗).
public class ArenaPvpTests : PvpPlay
{
	public ArenaPvpTests() : base(20) { }

	static void Arena()
	{
		Click("bt_arena");
		Until(() => UIArena.instance != null && UIArena.instance.arenaMsgs.Count > 0, "the arena");
	}

	/// <summary>
	/// A request of the game (the arena's data) answered: the server has done the requests sent before it.
	/// </summary>
	static void Done()
	{
		ArenaData old = UIGlobal.arenaData;
		NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_ArenaData);
		Until(() => UIGlobal.arenaData != old, "the arena's data");
	}

	// Two players signed up are paired (VSPVP, the VS panel naming them); each side's result is paid, and the arena
	// comes back with the player's fights and wins.
	[Fact]
	public void SignedUpPlayersArePairedAndTheirFightCounted()
	{
		Arena();
		Click("bt_join");
		Assert.Equal("取消参与", Text("Arena(Clone)/lb_join"));
		Done();
		eve.Send(MsgId.ID_JoinArenaPk, new byte[0]);
		bool won = PairedFight(Mes.WarType.VSPVP, 1);
		Assert.Equal(won ? 500u : 2000, PkFightResult.Deserialize(eve.Wait(MsgId.ID_PkFightResult)).Items[0].Num);
		Click("bt_goon");
		Until(() => UIArena.instance != null && UIArena.instance.lb_pvpNum.text == "1", "the arena again");
		Assert.Equal(won ? "1" : "0", Text("Arena(Clone)/lb_pvpWin"));
		Assert.Empty(StandIn.Exceptions);
	}
}

// The camp fight.
public class CampFightTests : PvpPlay
{
	public CampFightTests() : base(20) { }

	/// <summary>
	/// The names in the battlefield's list of the tribe (the left one).
	/// </summary>
	static string[] Tribe()
	{
		return UIVS.instance.grid_left.transform.Cast<Transform>().Select(t => t.GetComponent<UIVSNameMsg>().lb_name.text).ToArray();
	}

	// The other camp's player shows in the battlefield; both signed up, they fight (VSMODE, the VS panel naming them);
	// the result's prize, the record, the camps' score, the log and the best streak show when the screen comes back.
	[Fact]
	public void OppositeCampsArePairedTheirFightRecordedAndLogged()
	{
		Click("bt_campFight");
		Until(() => Text("VS(Clone)/lb_win") == "0", "the battlefield");
		eve.Send(MsgId.ID_CampFightInfo, new byte[0]);
		Until(() => Tribe().SequenceEqual(new[] { "[4e9cfc]伊芙" }), "eve in the tribe's list");
		Click("bt_sign");
		eve.Send(MsgId.ID_JoinCampFight, new byte[0]);
		bool won = PairedFight(Mes.WarType.VSMODE, 3);
		Until(() => UIGlobal.campFightLogs.Count == 1, "the log");
		Click("bt_goon");
		Until(() => UIVS.instance != null && UIVS.instance.lb_win.text == (won ? "1" : "0"), "the battlefield again");
		Assert.Equal(won ? "0" : "1", Text("VS(Clone)/lb_lose"));
		Assert.Equal(won ? "1" : "0", Text("VS(Clone)/lb_lm_score"));
		Assert.Equal("文本54002" + (won ? "[FFFF00]大卫[-][4e9cfc]伊芙[-]" : "[4e9cfc]伊芙[-][FFFF00]大卫[-]"), Text("grid_report/report(Clone)"));
		Assert.Equal(won ? "大卫" : "伊芙", Text("wins/win1/lb_name"));
		Assert.Empty(StandIn.Exceptions);
	}
}


// The team PvP hall and rooms.
public class TeamPvpTests : PvpPlay
{
	public TeamPvpTests() : base(18) { }

	// A room made with a password cannot start with one team empty; the other player enters it (on the other team),
	// speaks in it and gets ready, and the owner starts the team fight (VS_TeamPVPSeq) and comes back to the room after it.
	[Fact]
	public void RoomIsMadeEnteredReadiedAndItsTeamsFight()
	{
		Click("bt_teamPvp");
		Click("bt_creatRoom");
		Type("ui_createRoom/input_passWord", "123");
		Click("ui_createRoom/bt_create");
		Assert.Equal("文本54015大卫", Text("ui_inRoom/lb_roomName"));
		Click("ui_inRoom/bt_ready");
		Assert.True(Shown.Tip("提示14625：双方都要有玩家才能开始"));
		eve.Send(MsgId.ID_EnterHall, new byte[0]);
		HallRoom room = RoomsData.Deserialize(eve.Wait(MsgId.ID_RoomsData)).Rooms.Single();
		Assert.Equal("123", room.Password);
		eve.Send(MsgId.ID_EnterRoom, EnterRoom.SerializeToBytes(new EnterRoom { Id = room.Id }));
		Until(() => Text("ui_inRoom/p4/lb_name") == "伊芙", "eve in the room");
		eve.Send(MsgId.ID_Chat, Chat.SerializeToBytes(new Chat { Type = 5, Content = "准备好了" }));
		eve.Send(MsgId.ID_RoomReady, RoomReady.SerializeToBytes(new RoomReady()));
		Until(() => UIGlobal.roomData.Any(c => c.Content == "准备好了") && Find("ui_inRoom/p4/go_ready").activeSelf, "eve's line, eve ready");
		uint silver = UIGlobal.playerdata.Silver;
		Click("ui_inRoom/bt_ready");
		TeamPkData fight = TeamPkData.Deserialize(eve.Wait(MsgId.ID_TeamPkData));
		Assert.Equal("大卫 伊芙", fight.Lplayers.Single().Info.Name + " " + fight.Rplayers.Single().Info.Name);
		bool won = Fought().go_pass.activeSelf;
		Assert.Equal(Mes.WarType.VS_TeamPVPSeq, UIGlobal.warType);
		Assert.Equal("伊芙", HolyManager._instance.mainui.UI_ObjBout.GetComponent<CUIVSPanel>().PlayersTeamR.player[0].heroname.text);
		Assert.Equal(silver + (won ? 1500u : 500), UIGlobal.playerdata.Silver);
		Click("bt_goon");
		Until(() => UITeamPVP.instance != null && UITeamPVP.instance.ui_inRoom.gameObject.activeSelf, "the room again");
		Assert.Equal("伊芙", Text("ui_inRoom/p4/lb_name"));
		Assert.Empty(StandIn.Exceptions);
	}
	// Password, quick game, places and kick: a locked room is no quick game and wants its password; a player takes an
	// empty place of its side and a post; kicked, its room closes.
	[Fact]
	public void LockedRoomWantsItsPasswordPlacesChangeAndTheKickedLeave()
	{
		eve.Send(MsgId.ID_CreateRoom, CreateRoom.SerializeToBytes(new CreateRoom { Name = "伊芙的房间", Password = "123", Type = 2, Ftype = 1 }));
		eve.Wait(MsgId.ID_Room);
		Click("bt_teamPvp");
		Assert.True(Find("room(Clone)/go_password").activeSelf);
		Click("bt_quickJoin");
		Assert.True(Shown.Tip("提示14623：没有可以加入的房间"));
		Click("room(Clone)");
		Type("ui_password/password", "000");
		Click("ui_password/bt_enter");
		Assert.True(Shown.Tip("提示12125"));
		Type("ui_password/password", "123");
		Click("ui_password/bt_enter");
		Assert.Equal("大卫", Text("ui_inRoom/p4/lb_name"));
		Click("ui_inRoom/p5");
		Click("ui_inRoom/bt_02");
		Assert.Equal("大卫 2", Text("ui_inRoom/p5/lb_name") + " " + UITeamPVP.instance.selfPlayer.Post);
		eve.Send(MsgId.ID_KickPlayer, KickPlayer.SerializeToBytes(new KickPlayer { Id = UIGlobal.AccID }));
		Until(() => !UITeamPVP.instance.ui_inRoom.gameObject.activeSelf && UITeamPVP.instance.roomsData.Rooms.Single().CurNum == 1, "back in the hall");
	}
}
