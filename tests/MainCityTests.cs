using UnityEngine;
using Xunit;

// The main city after login (the manifest's MainUI scene and UIPrefabs), with the player of the server stand-in.
public class MainCityTests : Play
{
	[Fact]
	public void ShowsThePlayersDataAndItsNewMail()
	{
		UIMainMessage main = UIMainMessage.instance;
		Assert.Equal("大卫", main.lb_name.text);
		Assert.Equal("1", main.lb_lv.text);
		Assert.Equal(UIGlobal.playerdata.Gold.ToString(), main.lb_gold.text);
		Assert.Equal(UIGlobal.playerdata.Silver.ToString(), main.lb_silver.text);
		Assert.Equal("2", main.lb_newMail.text);
	}

	[Fact]
	public void TheMailButtonOpensTheMailScreenWithTheWelcomeMail()
	{
		Click("bt_mail");
		Assert.Equal(UIGlobal.UI.EMAIL, UIGlobal.currentUI);
		Assert.True(UIMail.instance.ui_cur.activeSelf);
		Assert.Equal("欢迎", UIMail.instance.mailList[1].email.Title);
		Assert.Empty(StandIn.Exceptions);
	}

	// Its signs read the player's open-service prize lists, which only an ActivityInfo with entries fills.
	[Fact]
	public void TheOpenServiceButtonOpensItsScreen()
	{
		Click("bt_openSerActivity");
		Assert.Equal(UIGlobal.UI.OPENSERVICEACTIVITY, UIGlobal.currentUI);
		Assert.Empty(StandIn.Exceptions);
	}
}
