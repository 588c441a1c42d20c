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

	public Peer(GameServer server, string account, string name)
	{
		tcp = new TcpClient("127.0.0.1", server.GamePort);
		new Thread(Read) { IsBackground = true }.Start();
		Send(MsgId.ID_Login, Login.SerializeToBytes(new Login { Uid = account, Tokenkey = "pw" }));
		Accid = Login.Deserialize(Wait(MsgId.ID_Login)).Accid;
		Send(MsgId.ID_PlayerData, PlayerData.SerializeToBytes(new PlayerData { Accid = Accid }));
		Wait(MsgId.ID_CreatePlayer);
		Send(MsgId.ID_CreatePlayer, CreatePlayer.SerializeToBytes(new CreatePlayer { Accid = Accid, Name = name, Faction = 2 }));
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

// J44–J47, J49–J54: the social and system screens of the main city, with the player of the server stand-in.
public class SocialTests : Play
{
	// J44: the newest mail first; reading it shows its items, taking them puts them in the bag and deletes the mail,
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

	// J45: a world line of the other player comes in filtered (NoShowString), the player's own line reaches the other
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
		Until(() => UIGlobal.playerdata.TalkNum == free - 1, "a free line taken");
		Assert.Equal(2, UIChat.instance.msgGrid.GetComponentsInChildren<UIChatMsg>().Length);
		Assert.Empty(StandIn.Exceptions);
	}
}
