/*
 * Drives a settings panel: email registration of the current account, password change, switching
 * to a fresh account, volume sliders and gift-code redemption. Start wires the button and slider
 * callbacks and registers AnsNetWork with NetworkMgr, so a request sent from a handler is answered
 * later in AnsNetWork. AnsNetWork reads the input fields again when a registration reply arrives,
 * so the saved account and password are whatever the fields hold at that moment. OnDestroy removes
 * the packet handler before clearing the references.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using DALDANOR.BQ;
using System.IO;
using Msg;

public class UISetting : MonoBehaviour
{

	public UIInput input_account;
	public UIInput input_password;
	public UIButton bt_register;

	public UIInput input_oldPw;
	public UIInput input_newPw;
	public UIInput input_newPwAg;
	public UIButton bt_changePw;
	public GameObject changePwOb;
	public UIInput input_phoneNum;
	public UIInput input_verificationCode;
	public UIButton bt_phoneBinding;
	public UIButton bt_send;
	public UIButton bt_changeServer;	
	public UISlider sl_music;
	public UISlider sl_sound;
	public UIButton bt_getGift;
	public UIInput input_cdKey;

	/// <summary>
	/// Email pattern used by isRightMail; it is matched from the start of the address.
	/// </summary>
	private Regex r = new Regex (@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

	/// <summary>
	/// Both sliders share OnSetSound, which tells them apart by UIProgressBar.current. Saved
	/// volumes under the Sound and Music keys default to 1 when absent.
	/// </summary>
	void Start ()
	{
		NetworkMgr.instance.AddDelegatePacketProc (new PacketProc (AnsNetWork));
		EventDelegate.Add (bt_register.onClick, OnRegister);
		EventDelegate.Add (bt_changePw.onClick, OnChangePassWord);
		EventDelegate.Add (bt_changeServer.onClick, OnChangeServer);
		EventDelegate.Add (sl_music.onChange, OnSetSound);
		EventDelegate.Add (sl_sound.onChange, OnSetSound);
		EventDelegate.Add (bt_getGift.onClick, OnGift);
		sl_sound.value = PlayerPrefs.HasKey ("Sound") ? PlayerPrefs.GetFloat ("Sound") : 1;
		sl_music.value = PlayerPrefs.HasKey ("Music") ? PlayerPrefs.GetFloat ("Music") : 1;
	}

	/// <summary>
	/// Checks run in order: email format, no comma in the password, then a length of 6 to 20
	/// characters. The first failure shows its tip and nothing is sent. Example: a 5-character
	/// password with no comma passes the comma check, then shows tip 10015.
	/// </summary>
	void OnRegister ()
	{

		if (isRightMail (input_account.value)) {
			char[] password_char = input_password.value.ToCharArray ();
			bool isLegalPassWord = true;
			foreach (char aa in password_char) {
				if (aa.ToString () == ",") {
					isLegalPassWord = false;
					Debuger.Log ("密码是否包含符号");
					break;
				}
			}
			if (isLegalPassWord == true) {
				if (input_password.value.Length >= 6 && input_password.value.Length <= 20) {
					Debuger.Log ("输入信息正确");
					NetworkMgr.m_pSend.SEND_CG_REQ_EMAIL_REGISTER (UIGlobal.AccID, input_account.value, input_password.value); 
				} else {
					UIBoxManager.instance.CommonTips(10015);
					Debuger.Log("密码位数不正确");
				}
			} else {
				UIBoxManager.instance.CommonTips(10014);
				Debuger.Log("密码不能包含有符号");
			}
		} else {
			UIBoxManager.instance.CommonTips(10013);
			Debuger.Log ("请填写正解的邮箱格式");
		}
	
	}

	bool isRightMail (string mailAddress)
	{
		
		string[] mailName = mailAddress.Split ('@');
		if (r.Match (mailAddress).Success && mailName [0].Length >=4 && mailName [0].Length <= 20) {
			return true;
		} else {
			return false;
		}

	}

	void OnChangePassWord ()
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_CHANGE_PASSWORD (input_newPw.value);
		
	}

	/// <summary>
	/// Switches to a new throwaway account named by the current time in sortable 's' form plus a
	/// random number from 1 to 999. It uses an empty password and account type 1, then logs out of
	/// the SDK and returns to login.
	/// </summary>
	void OnChangeServer ()
	{
		NetworkMgr.instance.Account = System.DateTime.Now.GetDateTimeFormats ('s') [0].ToString () + UnityEngine.Random.Range (1, 1000); 
		NetworkMgr.instance.PassWord = string.Empty; 
		NetworkMgr.instance.AccType = 1; 
		UIGlobal.test_isChangeAccount = true;
		SdkConector.NLlogout ();
		UIMethod.ResetLoing ();
		
	}

	/// <summary>
	/// Handles replies to this panel's requests; result codes not listed here show nothing.
	/// </summary>
	public void AnsNetWork (int id, Stream body)
	{
		switch ((MsgId)id) {
		case MsgId.ID_EmailRegister:
			EmailRegister email = new EmailRegister (); 
			EmailRegister.Deserialize (body, email);
			if (email.Result == 0) {
				UIBoxManager.instance.CommonTips ("注册成功"); 
				// Saved with account type 2 so the next automatic login uses these email
				// credentials.
				PlayerPrefs.SetString ("Account", input_account.value);
				PlayerPrefs.SetString ("PassWord", input_password.value);
				//保存账号类型，下次账号自动登录时 使用该账号类型登录
				PlayerPrefs.SetInt ("AccType", 2);
				NetworkMgr.instance.Account = input_account.value;
				NetworkMgr.instance.PassWord = input_password.value;
				NetworkMgr.instance.AccType = 2; 
			} else if (email.Result == 1) {
				UIBoxManager.instance.CommonTips ("系统错误"); 
			} else if (email.Result == 2) {
				UIBoxManager.instance.CommonTips ("用户已绑定其他邮箱"); 
			} else if (email.Result == 3) {
				UIBoxManager.instance.CommonTips ("邮箱已被使用"); 
			}
			break;
		case MsgId.ID_ChangePassword:
			ChangePassword changePassWord = new ChangePassword (); 
			ChangePassword.Deserialize (body, changePassWord);
			if (changePassWord.Result == 0) {
				// Stores the password returned by the server, not the text typed in the panel.
				PlayerPrefs.SetString ("PassWord", changePassWord.Pass);
			} else {
			
			}
			break;
		case MsgId.ID_PhoneBind:
			PhoneBind phone = new PhoneBind (); 
			PhoneBind.Deserialize (body, phone);
			if (phone.Result == 0) {
			
			} else {
			
			}
			
			
			break;
		}

	}

	/// <summary>
	/// The sound slider sets NGUI's sound volume; the music slider goes to LocalData's background
	/// music value.
	/// </summary>
	void OnSetSound ()
	{
		if (UIProgressBar.current == sl_sound) {
			NGUITools.soundVolume = sl_sound.value;
		}
		if (UIProgressBar.current == sl_music) {
			LocalData.instance.BG_Music = sl_music.value;
		}
	}

	void OnGift ()
	{
		Debuger.Log (input_cdKey.value);
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_GET_GIFTWORD_PRIZE (input_cdKey.value);
	}

	void SetNull ()
	{
		input_account = null;
		input_password = null;
		bt_register = null;
		
		input_oldPw = null;
		input_newPw = null;
		input_newPwAg = null;
		bt_changePw = null;
		changePwOb = null;
		input_phoneNum = null;
		input_verificationCode = null;
		bt_phoneBinding = null;
		
		bt_send = null;
		bt_changeServer = null;
		sl_music = null;
		sl_sound = null;
		input_cdKey = null;
		bt_getGift = null;
	}

	void OnDestroy ()
	{
		if (NetworkMgr.instance != null) {
			NetworkMgr.instance.DelDelegatePacketProc (new PacketProc (AnsNetWork));
		}
		SetNull ();
	}
		

}
