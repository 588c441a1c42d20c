using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class UIFrameworkTests
{
	// Opens the mail screen as the main screen's button does (UIQuickEnter.EnterMail: prefab under "UI Root",
	// RegisterUI in Awake, EnterCurUI) and leaves it by its exit button (UIBase.Start wires it to Exit: ExitCurUI, window hidden).
	[Fact]
	public void EnterMail_ScreenGoesOnTopOfMain_ExitButtonBacksOut()
	{
		StandIn.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "UIFrameworkTests");
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "Manifest.txt"), "scene MainUI | UI Root: UIManager, UIQuickEnter, UIBgAudio\nprefab UIPrefabs/Mail | UIMail\n");
		StandIn.ResourcesPath = dir;
		Application.LoadLevel("MainUI");
		// as UIMainMessage.Start and the server's EmailData leave them
		UIGlobal.openUI.Clear();
		UIGlobal.openUI.Add(UIGlobal.UI.MAIN);
		UIGlobal.currentUI = UIGlobal.UI.MAIN;
		UIGlobal.curDepth = 10;
		UIGlobal.emailData = new Msg.EmailData { Emails = new List<Msg.Email>() };

		UIQuickEnter.EnterMail();
		UIMail mail = UIMail.instance;
		Assert.Equal(new[] { UIGlobal.UI.MAIN, UIGlobal.UI.EMAIL }, UIGlobal.openUI);
		Assert.Equal(UIGlobal.UI.EMAIL, UIGlobal.currentUI);
		Assert.Same(mail, UIManager.curScript);
		Assert.True(mail.ui_cur.activeSelf);
		Assert.Equal(20, mail.ui_cur.GetComponent<UIPanel>().depth);

		StandIn.Frame();
		mail.bt_exit.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(new[] { UIGlobal.UI.MAIN }, UIGlobal.openUI);
		Assert.Equal(UIGlobal.UI.MAIN, UIGlobal.currentUI);
		Assert.Equal(10, UIGlobal.curDepth);
		Assert.False(mail.ui_cur.activeSelf);
		Assert.Empty(StandIn.Exceptions);
	}
}
