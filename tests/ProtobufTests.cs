/*
 * Checks the generated Msg protobuf classes: an Email list round-trips nested, repeated and string
 * fields, and the encoded bytes of AddHero and Login match fixed values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Msg;
using Xunit;

public class ProtobufTests
{
	[Fact]
	public void MailListRoundTripsWithNestedRepeatedAndStringFields()
	{
		var mail = new Email { Name = "系统", Title = "奖励", Createtime = 1500000000, Value = new List<string> { "a", "" },
			Items = new List<ItemList> { new ItemList { Id = 1006, Num = 300 }, new ItemList { Id = 1001, Num = 5 } } };
		// The second Email is left empty, to check that it reads back with an empty Items list.
		var data = EmailData.Deserialize(EmailData.SerializeToBytes(new EmailData { Emails = new List<Email> { mail, new Email() } }));

		Assert.Equal(2, data.Emails.Count);
		Email back = data.Emails[0];
		Assert.Equal("系统", back.Name);
		Assert.Equal("奖励", back.Title);
		Assert.Equal(1500000000u, back.Createtime);
		// The empty string in Value must survive the round trip as an element of its own.
		Assert.Equal(new[] { "a", "" }, back.Value);
		Assert.Equal(new uint[] { 1006, 1001 }, back.Items.Select(i => i.Id));
		Assert.Equal(new uint[] { 300, 5 }, back.Items.Select(i => i.Num));
		Assert.Empty(data.Emails[1].Items);
	}

	[Fact]
	public void WireBytesMatchTheVectors()
	{
		// 0x08 is the tag of field 1 as a varint ((1 << 3) | 0), followed by the value 5.
		Assert.Equal(new byte[] { 0x08, 0x05 }, AddHero.SerializeToBytes(new AddHero { Id = 5 }));

		var ms = new MemoryStream();
		Login.Serialize(ms, new Login { Pf = 7, Uid = "uid", Tokenkey = "k", Result = -1, Rlogin = true, Verson = "1.0", Luid = "" });
		byte[] login = ms.ToArray();
		// After Pf's tag and value 7 comes 0x12, a length-delimited field 2 ((2 << 3) | 2).
		Assert.Equal(new byte[] { 0x08, 0x07, 0x12 }, login.Take(3));
		Login back = Login.Deserialize(new MemoryStream(login));
		// The negative Result must read back as -1.
		Assert.Equal(-1, back.Result);
		Assert.True(back.Rlogin);
		Assert.Equal("uid", back.Uid);
	}
}
