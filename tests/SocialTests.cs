using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Msg;
using UnityEngine;
using Xunit;

/// <summary>
/// Another player signed in to the server stand-in beside the game: a bare connection in the client's framing that
/// makes its player and then sends requests and reads what comes.
/// </summary>
sealed class Peer : IDisposable
{
	readonly TcpClient tcp;
	readonly List<KeyValuePair<MsgId, byte[]>> got = new List<KeyValuePair<MsgId, byte[]>>();
	public readonly uint Accid;

	/// <summary>
	/// Signs in (and makes a player of the name for a new account).
	/// </summary>
	public Peer(GameServer server, string account, string name, string password = "pw")
	{
		tcp = new TcpClient("127.0.0.1", server.GamePort);
		new Thread(Read) { IsBackground = true }.Start();
		Send(MsgId.ID_Login, Login.SerializeToBytes(new Login { Uid = account, Tokenkey = password }));
		Accid = Login.Deserialize(Wait(MsgId.ID_Login)).Accid;
		Send(MsgId.ID_PlayerData, PlayerData.SerializeToBytes(new PlayerData { Accid = Accid }));
		if (name != null)
		{
			Wait(MsgId.ID_CreatePlayer);
			Send(MsgId.ID_CreatePlayer, CreatePlayer.SerializeToBytes(new CreatePlayer { Accid = Accid, Name = name, Faction = 2 }));
		}
		Wait(MsgId.ID_PlayerData);
	}

	void Read()
	{
		try
		{
			Stream s = tcp.GetStream();
			byte[] head = new byte[4];
			while (Fill(s, head))
			{
				byte[] text = new byte[(head[0] << 8) | head[1]];
				Fill(s, text);
				lock (got)
					got.Add(new KeyValuePair<MsgId, byte[]>((MsgId)((head[2] << 8) | head[3]), Convert.FromBase64String(Encoding.UTF8.GetString(text))));
			}
		}
		catch (IOException) { }
		catch (ObjectDisposedException) { }
	}

	static bool Fill(Stream s, byte[] buf)
	{
		for (int n = 0, r; n < buf.Length; n += r)
			if ((r = s.Read(buf, n, buf.Length - n)) == 0)
				return false;
		return true;
	}

	public void Send(MsgId id, byte[] pb)
	{
		byte[] text = Encoding.UTF8.GetBytes(Convert.ToBase64String(pb));
		tcp.GetStream().Write(new byte[] { (byte)(text.Length >> 8), (byte)text.Length, (byte)((int)id >> 8), (byte)id }.Concat(text).ToArray());
	}

	/// <summary>
	/// The first message of an id that came (and is taken off), the game running meanwhile.
	/// </summary>
	public MemoryStream Wait(MsgId id)
	{
		byte[] pb = null;
		NetworkTests.Until(() =>
		{
			lock (got)
			{
				int i = got.FindIndex(m => m.Key == id);
				if (i >= 0)
				{
					pb = got[i].Value;
					got.RemoveAt(i);
				}
			}
			return pb != null;
		}, id.ToString());
		return new MemoryStream(pb);
	}

	public void Dispose()
	{
		tcp.Close();
	}
}

static class Shown
{
	/// <summary>
	/// The texts of the labels of a name: tips are commonTips(Clone), broadcasts BroadcastLabel(Clone).
	/// </summary>
	public static string[] Labels(string name)
	{
		return StandIn.Objects.Where(g => g.name == name).Select(g => g.GetComponent<UILabel>().text).ToArray();
	}

	public static bool Tip(string tip)
	{
		return Labels("commonTips(Clone)").Contains(tip);
	}
}

static class Relogin
{
	/// <summary>
	/// The Login scene's server list, come from the gate.
	/// </summary>
	public static void ServerList()
	{
		NetworkTests.Until(() => LoginManager.instance && LoginManager.instance.autoBase != null && LoginManager.instance.autoBase.serverList.Count == 1, "server list");
		StandIn.Frame();
	}

	/// <summary>
	/// From the Login scene, signs in again with the saved account to the main city.
	/// </summary>
	public static void ToMainCity()
	{
		ServerList();
		LoginManager.instance.autoBase.bt_selectServer.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		NetworkTests.Until(() => UIMainMessage.instance && LocalData.instance.LoadRun && UIGlobal.currentUI == UIGlobal.UI.MAIN, "main city");
	}
}

// The social and system screens of the main city, with the player of the server stand-in.
public class SocialTests : Play
{
	// The newest mail first; reading it shows its items, taking them puts them in the bag and deletes the mail,
	// and the screen goes on to the welcome mail, which reading marks as read.
	[Fact]
	public void MailIsReadItsItemsTakenAndTheMailDeleted()
	{
		uint silver = UIGlobal.playerdata.Silver;
		Click("bt_mail");
		Assert.Equal(new[] { "新手礼包", "欢迎" }, UIMail.instance.mailList.Select(m => m.email.Title));
		Click("go_mail(Clone)");
		Until(() => UIMail.instance.lb_content.text == "新手礼包，请收下。", "mail read");
		Assert.Equal(2, UIMail.instance.itemGrid.transform.childCount);
		Click("bt_getItem");
		Until(() => UIGlobal.emailData.Emails.Count == 1 && UIGlobal.emailData.Emails[0].State == 3, "items taken, next mail read");
		Assert.Equal(silver + 500, UIGlobal.playerdata.Silver);
		Assert.Equal(3u, UIGlobal.itemData.Items.Where(i => i.ItemId == 121001).Sum(i => i.Num));
		Assert.Equal("大卫，欢迎来到游戏！", UIMail.instance.lb_content.text);
		Assert.Single(UIMail.instance.mailList);
		Assert.Empty(StandIn.Exceptions);
	}

	// Chat: a world line below the world channel's level (OpenLv action 33: 2), a private line without a name (the
	// client's tip) and one to a name nobody has are refused with their tips, and nothing is said.
	[Fact]
	public void ChatRefusesLinesBelowItsLevelOrWithoutSomeoneToHearThem()
	{
		uint free = UIGlobal.playerdata.TalkNum;
		Click("UIChat/bt_enter");
		Type("UIChat/input_content", "你好");
		Click("UIChat/bt_send");
		Until(() => Shown.Tip("提示14603：世界频道2级开放"), "level tip");
		Click("UIChat/bt_private");
		Type("UIChat/input_content_private", "你好");
		Click("UIChat/bt_send");
		Until(() => Shown.Tip("提示12064"), "no name tip");
		Type("UIChat/input_name", "无名");
		Click("UIChat/bt_send");
		Until(() => Shown.Tip("提示14601：找不到玩家无名"), "no such player tip");
		Assert.Equal(free, UIGlobal.playerdata.TalkNum);
		Assert.Empty(UIChat.instance.msgGrid.GetComponentsInChildren<UIChatMsg>());
	}

	// Settings: a malformed address or a short password never leaves the client; an unknown or used gift code and a
	// taken e-mail name are refused by the stand-in.
	[Fact]
	public void SettingsRefuseBadAddressesPasswordsCodesAndTakenNames()
	{
		Type("input_account", "dave@mail");
		Type("input_password", "secret1");
		Click("bt_register");
		Until(() => Shown.Tip("提示10013"), "address tip");
		Type("input_account", "dave@mail.com");
		Type("input_password", "short");
		Click("bt_register");
		Until(() => Shown.Tip("提示10015"), "password tip");
		Type("input_cdKey", "NOSUCHCODE");
		Click("bt_getGift");
		Until(() => Shown.Tip("提示14610：礼包码NOSUCHCODE无效"), "code tip");
		Type("input_cdKey", "XINSHOU888");
		Click("bt_getGift");
		Click("bt_getGift");
		Until(() => Shown.Tip("提示14611：礼包码XINSHOU888已经领取过"), "used code tip");
		Type("input_account", "dave1@mail.com");
		Type("input_password", "secret1");
		using (Peer eve = new Peer(server, "dave1@mail.com", "伊芙"))
		{
			Click("bt_register");
			Until(() => Shown.Tip("邮箱已被使用"), "taken name tip");
		}
		Assert.Equal("dave", PlayerPrefs.GetString("Account"));
	}
}

// Players of level 2, who may speak in the world channel (OpenLv action 33), with another player signed in.
public class ChatTests : Play
{
	readonly Peer eve;

	public ChatTests() : base(2)
	{
		eve = new Peer(server, "eve", "伊芙");
	}

	public override void Dispose()
	{
		eve.Dispose();
		base.Dispose();
	}

	// A world line of the other player comes in filtered (NoShowString), the player's own line reaches the other
	// player and takes one of the free lines.
	[Fact]
	public void WorldLinesGoBothWaysFiltered()
	{
		uint free = UIGlobal.playerdata.TalkNum;
		Click("UIChat/bt_enter");
		Assert.Equal(UIGlobal.UI.CHAT, UIGlobal.currentUI);
		eve.Send(MsgId.ID_Chat, Chat.SerializeToBytes(new Chat { Type = 1, Content = "你好，坏话" }));
		eve.Wait(MsgId.ID_Chat);
		Until(() => UIChat.instance.msgGrid.GetComponentsInChildren<UIChatMsg>().Any(), "eve's line");
		UIChatMsg line = UIChat.instance.msgGrid.GetComponentsInChildren<UIChatMsg>().Single();
		Assert.Equal(("伊芙", "你好，**"), (line.lb_name.text, line.lb_content.text));
		Type("UIChat/input_content", "大家好");
		Click("UIChat/bt_send");
		Chat heard = Chat.Deserialize(eve.Wait(MsgId.ID_Chat));
		Assert.Equal(("大卫", "大家好", 1u), (heard.Name, heard.Content, heard.Type));
		Until(() => UIChat.instance.msgGrid.GetComponentsInChildren<UIChatMsg>().Length == 2, "the player's line");
		Assert.Equal(free - 1, UIGlobal.playerdata.TalkNum);
		string longLine = string.Concat(Enumerable.Repeat("大家好", 300));	// more than a 1024-byte packet
		Type("UIChat/input_content", longLine);
		Click("UIChat/bt_send");
		Assert.Equal(longLine, Chat.Deserialize(eve.Wait(MsgId.ID_Chat)).Content);
		Assert.Empty(StandIn.Exceptions);
	}

	// A private line from the friend screen (UIChat.EnterPrivateChat) reaches that friend; past the free lines a world
	// line needs a small horn.
	[Fact]
	public void PrivateLineFromTheFriendScreenAndNoWorldLinePastTheFreeOnes()
	{
		eve.Send(MsgId.ID_ReqFriend, ReqFriend.SerializeToBytes(new ReqFriend { Fid = UIGlobal.AccID }));
		Until(() => UIGlobal.freinds.Reqfriends.Count == 1, "eve's request");
		Click("bt_friend");
		Click("bt_reqList");
		Click("go_friendMsg(Clone)");
		Click("bt_agree");
		Click("bt_friendList");
		Click("go_friendMsg(Clone)");
		Click("Friend(Clone)/bt_chat");
		Assert.Equal((UIChat.ChayType.PRIVATE, "伊芙"), (UIChat.instance.curType, UIChat.instance.input_name.value));
		Type("UIChat/input_content_private", "悄悄话");
		Click("UIChat/bt_send");
		Chat heard = Chat.Deserialize(eve.Wait(MsgId.ID_Chat));
		Assert.Equal((3u, "悄悄话", eve.Accid), (heard.Type, heard.Content, heard.Tid));
		Click("UIChat/bt_world");
		for (uint n = UIGlobal.playerdata.TalkNum; n > 0; n--)
		{
			Type("UIChat/input_content", "第" + n + "句");
			Click("UIChat/bt_send");
			Until(() => UIGlobal.playerdata.TalkNum == n - 1, "a free line");
		}
		Type("UIChat/input_content", "还有一句");
		Click("UIChat/bt_send");
		Until(() => Shown.Tip("提示14604：免费发言次数已用完，需要小喇叭"), "horn tip");
		Assert.DoesNotContain(UIGlobal.worldData, c => c.Content == "还有一句");
	}
}

// Two players of level 1 (the other one a bare connection) and the friend screen.
public class FriendTests : Play
{
	readonly Peer eve;

	public FriendTests()
	{
		eve = new Peer(server, "eve", "伊芙");
	}

	public override void Dispose()
	{
		eve.Dispose();
		base.Dispose();
	}

	// The other player's request is accepted in the request tab, the new friend looked up, and the duel asked from
	// its info accepted by the other player starts a friend duel battle whose turns reach the other player; the
	// winner's result is broadcast.
	[Fact]
	public void AcceptedFriendIsLookedUpAndDuelled()
	{
		Click("bt_friend");
		eve.Send(MsgId.ID_ReqFriend, ReqFriend.SerializeToBytes(new ReqFriend { Fid = UIGlobal.AccID }));
		Until(() => UIGlobal.freinds.Reqfriends.Count == 1, "eve's request");
		Click("bt_reqList");
		Click("go_friendMsg(Clone)");
		Click("bt_agree");
		Until(() => UIGlobal.freinds.Myfriends.Count == 1, "friends");
		Assert.Equal("大卫", AddFriend.Deserialize(eve.Wait(MsgId.ID_AddFriend)).Rfriend.Fname);
		Click("bt_friendList");
		Click("go_friendMsg(Clone)");
		Click("Friend(Clone)/bt_check");
		Until(() => UIPopupManager.instance.msg_playerInfo.lb_name.text == "伊芙", "eve's info");
		StandIn.Run(20);	// a duel may be asked 20 s after the last one (or the start)
		Click("msg_playerInfo/bt_pk");
		Assert.Equal("大卫", FriendPk.Deserialize(eve.Wait(MsgId.ID_FriendPk)).Name);
		eve.Send(MsgId.ID_AnsFriendPk, AnsFriendPk.SerializeToBytes(new AnsFriendPk { Res = 1, Id = UIGlobal.AccID }));
		Assert.Equal(2u, PkFightData.Deserialize(eve.Wait(MsgId.ID_PkFightData)).Slot);
		Until(() => Application.loadedLevelName == "MainGame", "the duel");
		Assert.Equal(Mes.WarType.VS_FriendPk, UIGlobal.warType);
		Assert.Equal("伊芙", UIGlobal.VSHero.Playername);
		eve.Send(MsgId.ID_PkFightStart, new byte[0]);
		if (PkFightStart.Deserialize(eve.Wait(MsgId.ID_PkFightStart)).Type == 0)
			Assert.Equal(1u, PkFightStart.Deserialize(eve.Wait(MsgId.ID_PkFightStart)).Type);
		Until(() => HolyManager._instance.begin, "both sides ready");
		eve.Wait(MsgId.ID_SyncPkFight);
		eve.Send(MsgId.ID_PkFightResult, PkFightResult.SerializeToBytes(new PkFightResult { Result = 1, Type = 2 }));
		Assert.Equal(1u, PkFightResult.Deserialize(eve.Wait(MsgId.ID_PkFightResult)).Result);
		Until(() => Shown.Labels("BroadcastLabel(Clone)").Contains("伊芙 在切磋中战胜了 大卫"), "the winner's broadcast");
	}

	// Friends: an unknown name is not found; a request goes once; a friend deleted is gone on both sides; a player who
	// asks is blocked, and the block lifted.
	[Fact]
	public void SearchAskDeleteAndBlock()
	{
		Click("bt_friend");
		Click("Friend(Clone)/bt_add");
		Type("Friend(Clone)/input_name", "无名");
		Click("bt_search");
		Until(() => Shown.Tip("提示14601：找不到玩家无名"), "no such player");
		Type("Friend(Clone)/input_name", "伊芙");
		Click("bt_search");
		Click("go_friendMsg(Clone)/bt_add");
		Click("go_friendMsg(Clone)/bt_add");
		Until(() => Shown.Tip("已经申请"), "asked once");
		Assert.Equal("大卫", ReqFriend.Deserialize(eve.Wait(MsgId.ID_ReqFriend)).Rfriend.Fname);
		eve.Send(MsgId.ID_AddFriend, AddFriend.SerializeToBytes(new AddFriend { Fid = UIGlobal.AccID, Flag = 1 }));
		Until(() => UIGlobal.freinds.Myfriends.Count == 1, "friends");
		Click("bt_friendList");
		Click("go_friendMsg(Clone)");
		Click("bt_delete");
		Until(() => UIGlobal.freinds.Myfriends.Count == 0, "deleted");
		Assert.Equal(UIGlobal.AccID, DelFriend.Deserialize(eve.Wait(MsgId.ID_DelFriend)).Id);
		eve.Send(MsgId.ID_ReqFriend, ReqFriend.SerializeToBytes(new ReqFriend { Fid = UIGlobal.AccID }));
		Until(() => UIGlobal.freinds.Reqfriends.Count == 1, "asked again");
		Click("bt_reqList");
		Click("go_friendMsg(Clone)");
		Click("Friend(Clone)/bt_ban");
		Until(() => UIGlobal.freinds.Banfriends.Count == 1 && UIGlobal.freinds.Reqfriends.Count == 0, "blocked");
		Click("bt_banList");
		Click("go_friendMsg(Clone)");
		Click("bt_deleBan");
		Until(() => UIGlobal.freinds.Banfriends.Count == 0, "block lifted");
	}
}

// Players of level 10 (the glory of the first to reach it), with another player.
public class HallOfFameTests : Play
{
	public HallOfFameTests() : base(10)
	{
	}

	// The glory list names the first player of level 10; the level rank and the hero-count rank list both
	// players, the one with more heroes first.
	[Fact]
	public void GloryAndRanksComeFromThePlayersKept()
	{
		using (Peer eve = new Peer(server, "eve", "伊芙"))
		{
			eve.Send(MsgId.ID_GetGiftWord, GetGiftWord.SerializeToBytes(new GetGiftWord { Word = "YINGXIONG666" }));
			eve.Wait(MsgId.ID_Hero);
			Click("bt_hallOfFame");
			Until(() => Text("glory2/lb_name") == "大卫", "glory");
			Click("bt_heroNum");
			Until(() => UIHallofFame.instance.curRankDatas.Count == 2, "hero-count rank");
			UIRankMsgBase[] rows = UIHallofFame.instance.grid.GetComponentsInChildren<UIRankMsgBase>();
			Assert.Equal(new[] { ("1", "伊芙", "4"), ("2", "大卫", "3") }, rows.Select(r => (r.lb_no.text, r.lb_name.text, r.lb_other.text)));
			Assert.Contains("我的排名 2", UIHallofFame.instance.lb_myRank.text);
			Assert.Empty(StandIn.Exceptions);
		}
	}
}

// The settings panel of the main city.
public class SettingTests : Play
{
	// An e-mail account registered and a new password typed in are saved and sign in to
	// the same player, which sends this game back to the Login scene; a gift code's silver and items come in once;
	// the sliders keep the volumes.
	[Fact]
	public void AccountPasswordGiftCodeAndVolumesAreKept()
	{
		uint silver = UIGlobal.playerdata.Silver;
		Type("input_account", "dave@mail.com");
		Type("input_password", "secret1");
		Click("bt_register");
		Until(() => PlayerPrefs.GetString("Account") == "dave@mail.com", "e-mail account");
		Type("input_newPw", "secret2");
		Click("bt_changePw");
		Until(() => PlayerPrefs.GetString("PassWord") == "secret2", "new password");
		Type("input_cdKey", "XINSHOU888");
		Click("bt_getGift");
		Until(() => UIGlobal.playerdata.Silver == silver + 1000, "gift silver");
		Find("sl_music").GetComponent<UISlider>().value = 0.25f;
		Find("sl_sound").GetComponent<UISlider>().value = 0.5f;
		Assert.Equal((0.25f, 0.5f), (PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Sound")));
		using (Peer again = new Peer(server, "dave@mail.com", null, "secret2"))
		{
			Assert.Equal(UIGlobal.AccID, again.Accid);
			Until(() => Application.loadedLevelName == "Login", "signed in elsewhere: back to login (ChangeServer)");
		}
		Assert.Single(StandIn.Objects, g => g.name == "UIMessageBox");
		Assert.Empty(StandIn.Exceptions);
	}
}

// The connection to the stand-in, stopped and started again.
public class ReconnectTests : Play
{
	// A request shows the mask until its answer; with the stand-in stopped the mask stays and its box offers
	// reconnect, which signs in again (Rlogin) once the stand-in is back and resends the request, whose answer hides it.
	[Fact]
	public void ReconnectSignsInAgainAndResendsTheLastRequest()
	{
		GameObject mask = UIBoxManager.instance.reconnectGo;
		Click("bt_hallOfFame");
		Until(() => !mask.activeSelf, "glory answered");
		int gate = server.GatePort, game = server.GamePort;
		server.Stop();
		Until(() => !NetworkMgr._online, "offline");
		Click("bt_allFight", 8);
		Assert.True(mask.activeSelf);
		Find("bt_reconnect");
		server.Start(gate, game);
		Click("bt_reconnect");
		Until(() => !mask.activeSelf && UIHallofFame.instance.curRankDatas.Count == 1, "signed in again, rank resent");
		Assert.True(NetworkMgr._online);
		Assert.Empty(StandIn.Exceptions);
	}

	// "Back to login" of the reconnect box and "change server" of the settings go back to the Login scene with its one
	// session object: the first signs in again to the same player, the second as the new account that the settings
	// make up, which starts with the tutorial.
	[Fact]
	public void BackToLoginAndChangeServer()
	{
		int gate = server.GatePort, game = server.GamePort;
		server.Stop();
		Until(() => !NetworkMgr._online, "offline");
		Click("bt_hallOfFame", 8);
		server.Start(gate, game);
		Click("bt_backLogin");
		Assert.Equal("Login", Application.loadedLevelName);
		Assert.Single(StandIn.Objects, g => g.name == "UIMessageBox");
		Relogin.ToMainCity();
		Assert.Equal("大卫", UIMainMessage.instance.lb_name.text);
		Click("bt_changeServer");
		Assert.Single(StandIn.Objects, g => g.name == "UIMessageBox");
		Relogin.ServerList();
		Click("bt_selectServer");
		Until(() => UIGlobal.LoadMap == "GuideGame", "the new account's tutorial");
		Assert.NotEqual("dave", PlayerPrefs.GetString("Account"));
	}
}

// A new player with the guides to do.
public class GuideTests : Play
{
	public GuideTests() : base(1, 0, true)
	{
	}

	// The given guides finished, then signed in again as at a new start of the game, until the next guide's dialogue shows.
	static void ResumeAfter(string dialogue, params uint[] done)
	{
		foreach (uint id in done)
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(id);
		Until(() => !UIGlobal.UIGuideId.Contains(done[done.Length - 1]), "the guides done");
		UIMethod.ResetLoing();
		UIGlobal.isChechGuide = true;	// as at a new start of the game
		Relogin.ToMainCity();
		Until(() => Text("UIGuide/lb_desc").Contains(dialogue), "the guide " + dialogue);
		StandIn.Run(3);
	}

	// The first guide's step finished (ID_FinishGuide) brings its hero on the guide's card, then the next guide;
	// after signing in again, the stand-in's ID_Guide resumes at that next guide.
	[Fact]
	public void FinishedStepsAreKeptAndTheNextLoginResumes()
	{
		Until(() => Text("UIGuide/lb_desc").Contains("引导对话3001001"), "the first guide");
		int heroes = UIGlobal.heroData.Hero.Count;
		StandIn.Run(3);
		Click("bt_dialogueExit");
		Until(() => !UIGlobal.UIGuideId.Contains(3001), "guide 3001 finished");
		Assert.True(UIGuide.instance.heroCard.gameObject.activeSelf);
		Assert.Equal(heroes + 1, UIGlobal.heroData.Hero.Count);
		Click("bt_heroButton");
		Until(() => Text("UIGuide/lb_desc").Contains("引导对话3002001"), "the next guide");
		UIMethod.ResetLoing();
		UIGlobal.isChechGuide = true;	// as at a new start of the game
		Relogin.ToMainCity();
		Until(() => Text("UIGuide/lb_desc").Contains("引导对话3002001"), "the guide resumed");
		Assert.Equal(3002u, UIGlobal.UIGuideId.First());
		Assert.Empty(StandIn.Exceptions);
	}

	// The altar's guide (3002): it lifts the common recruit, waits for the hero card's reveal, then lifts the confirm
	// button that hands over to the advanced recruit's guide (3003). The summon's guide (3017) is done too: its check on the
	// recruit's item change (火枪手's stones held) would bring the altar's guide back at a stale step, as the README says.
	[Fact]
	public void TheAltarGuideWaitsForTheRecruitsHeroCard()
	{
		ResumeAfter("引导对话3002001", 3017, 3001);
		Click("bt_dialogueExit", 2);
		Click("UIGuide/go_group/bt_altar", 3);
		Click("bt_dialogueExit", 2);
		Click("UIGuide/go_group/bt_commonRecruit", 2);
		Assert.True(UIAltar.instance.heroCard.gameObject.activeSelf);
		Click("UIGuide/go_group/bt_confirm", 3);
		Assert.Contains("引导对话3003002", Text("UIGuide/lb_desc"));
		Assert.Empty(StandIn.Exceptions);
	}

	// The dungeon's guide (3008), resumed at a login: it lifts the dungeon button, the first chapter, the first section
	// and, once the fight-ready window's opening has played (UIWindowAnimation2), its challenge button.
	[Fact]
	public void TheDungeonGuideLeadsToTheFirstFight()
	{
		ResumeAfter("引导对话3008001", 3001, 3002, 3003);
		Click("bt_dialogueExit", 2);
		foreach (string button in new[] { "bt_dungeon", "go_chapter(Clone)", "go_section(Clone)" })
			Click("UIGuide/go_group/" + button, 2);
		Assert.NotNull(Find("UIGuide/go_group/bt_challenge"));
		Assert.Empty(StandIn.Exceptions);
	}

	// UIGuide.CheckIDxxxx on a level-up: with the first guides done, the level of the enhancing guide (OpenLv action 2,
	// its guide level 3) starts it once the level-up box is closed.
	[Fact]
	public void ALevelUpStartsTheGuideOfThatLevel()
	{
		foreach (uint id in new uint[] { 3001, 3002, 3003, 3008, 3009 })
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_GUIDE(id);
		Until(() => !UIGlobal.UIGuideId.Contains(3009), "the first guides done");
		Type("input_cdKey", "YINGXIONG666");
		Click("bt_getGift");
		Until(() => UIGlobal.playerdata.Lv == 3, "level 3");
		StandIn.Run(0.5f);
		Assert.Equal("lv3", Text("PlayerLvUp(Clone)/lb_lv_af"));
		Click("PlayerLvUp(Clone)/bt_exit");
		Until(() => Text("UIGuide/lb_desc").Contains("引导对话3010001"), "the enhancing guide");
	}
}

// The player info panel of the main city, and its heads: one per hero type the player has (HeadIcon; the third of a
// VIP level the player lacks).
public class PlayerInfoTests : Play
{
	// The player's name, VIP and exp; a head of its heroes becomes the avatar, on the panel and the main city.
	[Fact]
	public void InfoShowsThePlayerAndAHeadOfItsHeroesBecomesTheAvatar()
	{
		Click("UIPlayerInfoMessage/bt_enter");
		UIPlayerInfoMessage info = UIPlayerInfoMessage.instance;
		Assert.Equal(("大卫", "Vip 0"), (info.lb_name.text, info.lb_vip.text));
		Assert.Equal((float)UIGlobal.playerdata.Exp / ConfigsData.cfg_Exp[UIGlobal.playerdata.Lv].playerExp, info.sl_exp.value);
		UIHeadMsg[] heads = info.grid.GetComponentsInChildren<UIHeadMsg>();
		Assert.Equal(3, heads.Length);
		heads[1].SendMessage("OnClick");
		Until(() => UIGlobal.playerdata.HeadIcon == 2030, "new head");
		Assert.Equal("hero_icon_2030", info.sp_curHead.spriteName);
		Assert.Equal("hero_icon_2030", UIMainMessage.instance.sp_head.spriteName);
		heads[2].SendMessage("OnClick");
		Until(() => Shown.Tip("提示14609：该头像需要VIP1"), "the VIP tip");
		Assert.Equal(2030u, UIGlobal.playerdata.HeadIcon);
		Assert.Empty(StandIn.Exceptions);
	}
}

// What the stand-in announces to every player signed in, its tips, and the notices of the Login scene.
public class NoticeTests : Play
{
	// Two players' gift heroes are broadcast one at a time, 10 s each; a refused duel comes back as the stand-in's
	// tip; at the next start of the game the notices are listed once the config has loaded.
	[Fact]
	public void BroadcastsShowOneAtATimeThenTipsAndNotices()
	{
		using (Peer eve = new Peer(server, "eve", "伊芙"))
		using (Peer fay = new Peer(server, "fay", "菲菲"))
		{
			eve.Send(MsgId.ID_GetGiftWord, GetGiftWord.SerializeToBytes(new GetGiftWord { Word = "YINGXIONG666" }));
			Until(() => Shown.Labels("BroadcastLabel(Clone)").Length == 1, "the first broadcast");
			fay.Send(MsgId.ID_GetGiftWord, GetGiftWord.SerializeToBytes(new GetGiftWord { Word = "YINGXIONG666" }));
			Until(() => UIGlobal.broadcastList.Count == 1, "the second broadcast waiting");
			Assert.Equal(new[] { "伊芙 领取礼包获得了英雄 石甲卫" }, Shown.Labels("BroadcastLabel(Clone)"));
			StandIn.Run(10);
			Assert.Equal(new[] { "菲菲 领取礼包获得了英雄 石甲卫" }, Shown.Labels("BroadcastLabel(Clone)"));
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FRIEND_PK(eve.Accid);
			eve.Send(MsgId.ID_AnsFriendPk, AnsFriendPk.SerializeToBytes(new AnsFriendPk { Res = 2, Id = FriendPk.Deserialize(eve.Wait(MsgId.ID_FriendPk)).Id }));
			Until(() => Shown.Tip("提示14608：伊芙拒绝了切磋"), "the tip");
		}
		ConfigsData.init_ok = false;	// as at a new start of the game
		UIMethod.ResetLoing();
		Until(() => UINotice.instance && UINotice.instance.grid.GetComponentsInChildren<UINoticeMsg>().Length == 2, "notices");
		Assert.Equal("[000000]开服公告", UINotice.instance.lb_title.text);
		Assert.Empty(StandIn.Exceptions);
	}
}

// The shared popups, with another player signed in.
public class PopupTests : Play
{
	// The items of a mail come in the items-received popup; a hero that comes while the hero screen is open shows
	// on the new-hero card; a duel invitation's confirm box is refused once (cancel), then accepted.
	[Fact]
	public void ItemsPopupHeroCardAndConfirmBox()
	{
		using (Peer eve = new Peer(server, "eve", "伊芙"))
		{
			Click("bt_mail");
			Click("go_mail(Clone)");
			Click("bt_getItem");
			Until(() => UIPopupManager.instance.ui_showGetItems.grid.GetComponentsInChildren<UIItemBase>().Any(i => i.itemId == 121001), "items popup");
			Click("bt_hero");
			Type("input_cdKey", "YINGXIONG666");
			Click("bt_getGift");
			Until(() => UIPopupManager.instance.heroCard.lb_name.text.Contains("石甲卫"), "the new hero's card");
			UIConfirmTips confirm = UIPopupManager.instance.confirmTips;
			eve.Send(MsgId.ID_FriendPk, FriendPk.SerializeToBytes(new FriendPk { Id = UIGlobal.AccID }));
			Until(() => confirm.lb_content.text == "伊芙申请和你切磋，是否同意？", "the invitation");
			Click("confirmTips/bt_exit");
			Assert.Equal(new[] { 14607u, 14608u }, new[] { eve.Wait(MsgId.ID_MsgTip), eve.Wait(MsgId.ID_MsgTip) }.Select(m => MsgTip.Deserialize(m).Tip));
			confirm.lb_content.text = "";
			eve.Send(MsgId.ID_FriendPk, FriendPk.SerializeToBytes(new FriendPk { Id = UIGlobal.AccID }));
			Until(() => confirm.lb_content.text == "伊芙申请和你切磋，是否同意？", "the invitation again");
			Click("confirmTips/bt_confirm");
			Assert.Equal(1u, PkFightData.Deserialize(eve.Wait(MsgId.ID_PkFightData)).Slot);
			Until(() => UIGlobal.warType == Mes.WarType.VS_FriendPk, "the duel");
		}
	}
}
