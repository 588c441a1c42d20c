using System.Linq;
using Msg;
using UnityEngine;
using Xunit;

// J27: the camp fight between two signed-in players of opposite camps (the other one a bare connection, Peer).
public class CampFightTests : Play
{
	readonly Peer eve;

	public CampFightTests() : base(20)
	{
		eve = new Peer(server, "eve", "伊芙");
	}

	public override void Dispose()
	{
		eve.Dispose();
		base.Dispose();
	}

	/// <summary>
	/// The battle of a PvP fight (the game's player computing the turns) until its result screen, the other side started.
	/// </summary>
	internal static UIClosing Fought(Peer other)
	{
		Until(() => Application.loadedLevelName == "MainGame" && HolyManager._instance != null, "the fight");
		other.Send(MsgId.ID_PkFightStart, new byte[0]);
		Until(() => HolyManager._instance.begin, "both sides ready");
		Time.timeScale = 4;	// the battle's speed (HolyManager.G_time), 1 again at its end
		UIClosing closing = null;
		Until(() => (closing = HolyManager._instance.mainui.Object_Fail ? HolyManager._instance.mainui.Object_Fail.GetComponent<UIClosing>() : null) != null && closing.go_buttons.activeSelf, "the result");
		return closing;
	}

	// J27: the other camp's player shows in the battlefield; both signed up, they fight (VSMODE, the VS panel naming them);
	// the result's prize, the record, the camps' score, the log and the best streak show when the screen comes back.
	[Fact]
	public void OppositeCampsArePairedTheirFightRecordedAndLogged()
	{
		Click("bt_campFight");
		Until(() => Text("VS(Clone)/lb_win") == "0", "the battlefield");
		eve.Send(MsgId.ID_CampFightInfo, new byte[0]);
		Until(() => StandIn.Objects.Any(g => g.name == "name(Clone)" && g.GetComponent<UIVSNameMsg>().lb_name.text.EndsWith("伊芙")), "eve in the tribe's list");
		Click("bt_sign");
		eve.Send(MsgId.ID_JoinCampFight, new byte[0]);
		Assert.Equal(2u, PkFightData.Deserialize(eve.Wait(MsgId.ID_PkFightData)).Slot);
		uint silver = UIGlobal.playerdata.Silver;
		bool won = Fought(eve).go_pass.activeSelf;
		Assert.Equal(Mes.WarType.VSMODE, UIGlobal.warType);
		Assert.Equal("伊芙", HolyManager._instance.mainui.UI_ObjBout.GetComponent<CUIVSPanel>().R_player.UItouxiangname.text);
		Assert.Equal(silver + (won ? 2000u : 500), UIGlobal.playerdata.Silver);
		eve.Send(MsgId.ID_PkFightResult, PkFightResult.SerializeToBytes(new PkFightResult { Type = 3, Result = won ? 2u : 1 }));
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
