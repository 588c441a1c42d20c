/*
 * Runs the in-battle HUD. It wires the play, exit and continue buttons, fills the wave and round
 * labels, and sets up panels for each war type when Init is called. Network packets reach
 * AnsNetWork and are passed to HolyManager, which uses its online or offline receive method
 * depending on Servercline.GetInternet(). Outgoing battle data is copied from Mes types into Msg
 * types and sent through SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT, where the argument slot that is filled
 * decides the payload. Entries queued by Getupdataui are animated in Update: the panel opens,
 * entries spawn one at a time, the panel closes, all timed by the shared luantime counter. Results
 * are stored and then sent by Update's two-second poll during Win or Fail, and start/end messages
 * are resent on timers until a limit brings up the UI_diaoxiang panel or a server request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Msg;
using DALDANOR.BQ;
using System.IO;
using Mes;

public class WarMainUI : MonoBehaviour {
	public GameObject MainUI;
	public UIButton m_button_Play;
	public UIPanel m_uizanting;
	public UIButton m_button_esc;
	public UIButton m_button_continue;
	public UIWidget m_UIPazanting;
	
	public UIWidget m_UI_fuwen;//符文的容器
	public UILabel ge_boshu;//第一波的波数
	public UILabel zon_boshu;//总波数
	
	public UILabel UI_huihe;
	public UILabel UI_zhonhuihe;
	
	public GameObject UI_ObjBout;//回合
	public bool m_MoveFuwen = false;
	public int m_Nfuwen = 7;//最大符文数
	/// <summary>
	/// Left row slot j sits at x = m_initPos_fuwen + m_initjiange*j, and the right row mirrors it
	/// at -m_initPos_fuwen - m_initjiange*j. With the defaults, slot 2 is at -650 on the left and
	/// 650 on the right.
	/// </summary>
	public int m_initPos_fuwen = -850;//符文初始位置
	public int m_initjiange = 100;//符文间隔
	public GameObject m_Fuwen;//符文对象
	public GameObject m_Fuwenparent;//符文父对象
	/// <summary>
	/// Holds the one object that is growing from the parent origin toward fuwenpos. While it is
	/// non-null, Update spawns nothing else, and when its lerp ends it is moved into the left or
	/// right list.
	/// </summary>
	public WarFuwenBase m_ObjectFuwenMove;//移动的物体
	public List<WarFuwenBase> m_ObjectFuwen = new List<WarFuwenBase>();//符文对象列表物体
	public List<WarFuwenBase> m_ObjectFuwenLeft = new List<WarFuwenBase>();//符文对象列表物体
	public List<WarFuwenBase> m_ObjectFuwenRight = new List<WarFuwenBase>();//符文对象列表物体
	
	public GameObject fightting;//斗争的图标
	public CUIFuwenkuang cuiFuwenkuang;
	public CUIboshu uiboshu;
	/// <summary>
	/// Used twice. It is the spawn gap measured on luantime, which grows at three times
	/// GameTime.deltaTime, so 0.2 there is about 0.067 of deltaTime time. It is also the delay
	/// OnShowfuwen waits before reactivating the container.
	/// </summary>
	private float Fufenwaittime = 0.2f;//符文发射的时间间隔
	public float speed = 10.0f;//符文移动速度
	/// <summary>
	/// First-in first-out queue filled by Getupdataui and consumed from index 0 by Update, one
	/// entry per spawn.
	/// </summary>
	List<S_fuwen> listnewfuwen = new List<S_fuwen>();//刷新符文
	public struct S_fuwen
	{
		public uint id;//符文
		public uint fanxing;//符文的添加方向
	}
	public Vector3 fuwenpos = new Vector3(0, -15, 0);//所有符文的pos
	//切换符文的时候
	public Mes.CFuwenliangsou c_fuwenliansuoL = new Mes.CFuwenliangsou();
	public Mes.CFuwenliangsou c_fuwenliansuoR = new Mes.CFuwenliangsou();
	private GameObject JumpOver;
	public GameObject Object_Win_T;
	public GameObject Object_Win;//胜利的图片
	
	public GameObject Object_Fail_T;
	public GameObject Object_Fail;//失败的图片
	/// <summary>
	/// Accumulates time only while the war state is Win or Fail. It is reset after each two-second
	/// call to OnSendSeverData.
	/// </summary>
	private float S_run;//符文发送数据到服务器
	/// <summary>
	/// Shared 0..1 progress value for the open, spawn-gap, grow and close phases of Update. Each
	/// phase resets it to 0 when it completes, so phases never overlap.
	/// </summary>
	private float luantime;
	public bool Is_showFuwen;//判断是否显示符文
	private float Fufenwaittime1 = 0;//显示符文的时间比较
	
	private uint S_section;//当前是第几关
	private uint S_result;//结果
	private uint S_xingshu;//结果
	/// <summary>
	/// Set by the result-storing methods and cleared by OnSendSeverData when its war type has a
	/// case. This makes each stored result go out once per setting.
	/// </summary>
	public bool S_SendData;//游戏结束给服务器发送数据
	private int Senddata;
	public bool rendend = false;//显示参战UI
	
	/// <summary>
	/// True from the end of the panel-open phase until the close phase finishes. Update uses it to
	/// pick between spawning and opening.
	/// </summary>
	private bool IsOpenluen;//是否打开轮回
	
	public CUIDialogue Dialogue;
	
	private string Heroname;
	
	/// <summary>
	/// IS_retry, retry_time and lianchi pace SendInternebeginnew: one start request per three
	/// seconds, with lianchi counting the resends.
	/// </summary>
	private bool IS_retry = false;//重推
	private float retry_time = 0;
	private int lianchi = 0;
	/// <summary>
	/// Becomes true when the server answers the start request or the first sync arrives. After
	/// that, SendInternebeginnew sends nothing.
	/// </summary>
	public bool Is_revaBegin = false;
	/// <summary>
	/// End_ID, End_time and Enddiaoxian are shared by SendEndWar, SendInternet and Sendoutsider.
	/// End_ID starts at -1, so the first war id seen by SendEndWar or SendInternet sends at once,
	/// while Sendoutsider only records it.
	/// </summary>
	private float End_time = 0;
	private int End_ID = -1;
	/// <summary>
	/// Counts end-of-war resends. It is reset to 0 whenever a WarALG sync arrives in AnsNetWork or
	/// Sendoutsider sees a new war id.
	/// </summary>
	private int Enddiaoxian = 0;

	/// <summary>
	/// The waiting overlay created by OnWaitPlay(false) and destroyed by OnWaitPlay(true) or
	/// Creatdiaoxiang.
	/// </summary>
	private GameObject waitplay;

	private float Ko_time = 0;

	void Awake()
	{
	}
	void Start () {
		// Registration failure is caught and only logged, so the HUD still works without a network
		// manager. OnDestroy removes the same delegate.
		try {
			NetworkMgr.instance.AddDelegatePacketProc (AnsNetWork);
		} catch { 
			Debuger.Log ("NO Sever Open");
		}
		
		EventDelegate.Add(m_button_Play.onClick, OnIsplay);
		EventDelegate.Add(m_button_esc.onClick, OnUIEseGame);
		EventDelegate.Add(m_button_continue.onClick, OnUIplayGame);
		// Links a dialogue set in the inspector back to this HUD; otherwise InitDialogue creates
		// and links one on first use.
		if (Dialogue != null) {
			Dialogue.OnSetWarUI (this);
		}
	}
	
	/// <summary>
	/// Called from Init. Every war type except Arena shows the wave panel through uiboshu. Arena
	/// hides it, zeroes the pause widget and builds a VSPanel, and the online check at the end
	/// repeats the Arena steps for any type.
	/// </summary>
	private void InitUI()
	{
		m_uizanting.alpha = 1;
		m_UIPazanting.alpha = 0;
		if (HolyManager._instance.wartype == WarType.Chapter) {
			if( uiboshu)
			{
				uiboshu.HitShowPanel(true);
			}
			// The skip panel is added only once for a Chapter with Score of 3 or more. It shares
			// the JumpOver field with the panel from Creatdiaoxiang, so either can replace the
			// other.
			if( HolyManager._instance.Score>=3&&JumpOver==null)
			{
				GameObject gao = Instantiate(Resources.Load("GameScene/UI/UI_tiaoguo")as GameObject)as GameObject;
				gao.transform.parent = MainUI.transform;
				gao.transform.localPosition = new Vector3(0,-70, 0);
				gao.transform.localScale = Vector3.one;
				JumpOver = gao;
			}
		}
		if (HolyManager._instance.wartype == WarType.Contend) {
			if( uiboshu)
			{
				uiboshu.HitShowPanel(true);
			}
		}
		if (HolyManager._instance.wartype == WarType.Arena) {
			if( uiboshu)
			{
				uiboshu.HitShowPanel(false);
				m_uizanting.alpha = 0;
			}
			UI_ObjBout = CreatOBj(UI_ObjBout);
		}
		if (HolyManager._instance.wartype == WarType.ChapterMode) {
			if( uiboshu)
			{
				uiboshu.HitShowPanel(true);
			}
		}
		if (HolyManager._instance.wartype == WarType.HeroWar) {
			if( uiboshu)
			{
				uiboshu.HitShowPanel(true);
			}
		}
		if (HolyManager._instance.wartype == WarType.Wilderness) {
			
			if( uiboshu)
			{
				uiboshu.HitShowPanel(true);
			}
		}
		if (HolyManager._instance.wartype == WarType.Wanted) {
			
			if( uiboshu)
			{
				uiboshu.HitShowPanel(true);
			}
		}
		if (HolyManager._instance.Servercline.GetInternet()) {
			
			if (uiboshu) {
				uiboshu.HitShowPanel (false);
				m_uizanting.alpha = 0;
			}
			
			// When Arena is also online, CreatOBj runs twice. The second call deactivates the
			// first VSPanel, and only the last one stays in UI_ObjBout.
			UI_ObjBout = CreatOBj (UI_ObjBout);
		}
	}
	/// <summary>
	/// Deactivates the panel passed in, instantiates a new VSPanel under this transform and sends
	/// it Initplayers. The caller must store the return value, because later SendMessage calls go
	/// through UI_ObjBout.
	/// </summary>
	public GameObject CreatOBj(GameObject ObjBout)
	{
		if (ObjBout != null) {
			ObjBout.SetActive(false);
		}
		GameObject gao = Instantiate(Resources.Load("GameScene/UI/VSPanel")as GameObject)as GameObject;
		gao.SetActive(true);
		gao.transform.parent = this.transform;
		gao.transform.localPosition = new Vector3(0, 0, 0);
		gao.transform.localScale = Vector3.one;
		gao.SendMessage("Initplayers",SendMessageOptions.DontRequireReceiver);
		return gao;
	}
	public void SetFighting()
	{
		// Reuses the icon after the first call, so repeated start packets never stack copies.
		if (fightting != null) {
			fightting.SetActive (true);
			return;
		}
		GameObject gao = Instantiate(Resources.Load("GameScene/UI/fightingicon")as GameObject)as GameObject;
		fightting = gao;
		gao.transform.parent = this.gameObject.transform;
		gao.transform.localPosition = new Vector3(0, 0, 0);
		gao.transform.localScale = Vector3.one;
		gao.SetActive(true);
	}
	#region button
	void OnIsplay()
	{
		// In a Guide war the play button ends the guide. Otherwise, during War it toggles
		// HolyManager's IsPlay and swaps the two pause widgets plus Is_showFuwen to match.
		if (HolyManager._instance.wartype != WarType.Guide) {
			if (HolyManager._instance.warstate == WarState.War) 
			{
				
				HolyManager._instance.IsPlay = !HolyManager._instance.IsPlay;
				if(HolyManager._instance.IsPlay)
				{
					HolyManager._instance.PlayAniming();
					Is_showFuwen = true;
					m_uizanting.alpha = 1;
					m_UIPazanting.alpha = 0;
				}
				else
				{
					Is_showFuwen = false;
					m_uizanting.alpha = 0;
					m_UIPazanting.alpha = 1;
					HolyManager._instance.PlayAnimStop();
				}
				//********暂停，开始战斗！暂停战斗！
			}
			else if(HolyManager._instance.warstate == WarState.Win || HolyManager._instance.warstate == WarState.Fail)
			{
				m_uizanting.alpha = 0;
				m_UIPazanting.alpha = 1;
			}
		} else {
			HolyManager._instance.EndGameGuide();
		}
	}
	void OnUIEseGame()
	{
		UIGlobal.OnLoade("MainUI");
	}
	void OnUIplayGame()
	{

		// IsPlay is set just before it is tested, so during War the resume branch always runs. In
		// any other state only the widgets are reset.
		if (HolyManager._instance.warstate == WarState.War) {
			HolyManager._instance.IsPlay = true;
			if (HolyManager._instance.IsPlay) {
				HolyManager._instance.PlayAniming ();
				Is_showFuwen = true;
				m_uizanting.alpha = 1;
				m_UIPazanting.alpha = 0;
			}
		} else {
			m_uizanting.alpha = 1;
			m_UIPazanting.alpha = 0;
		}
	}
	#endregion
	/// <summary>
	/// PkFightStart answers the start request. SyncPkFight carries any mix of bout, WarALG, end,
	/// rune and frune data, and each present field goes to HolyManager's online or offline handler.
	/// </summary>
	public void AnsNetWork (int id, Stream body) {
		switch ((MsgId)id) {
		case MsgId.ID_PkFightStart:
		{
			PkFightStart start = new PkFightStart ();
			PkFightStart.Deserialize(body, start);
			// Type 1 removes the waiting overlay and starts the fight. Any other type only sets
			// Is_revaBegin, which is enough to stop the start-request resends.
			if( start.Type==1)
			{
				OnWaitPlay(true);
				HolyManager._instance.begin = true;
				HolyManager._instance.Servercline.SetBegin(true);
				SetFighting();
			}
			else
			{
				Is_revaBegin = true;
			}
			break;
		}
		case MsgId.ID_SyncPkFight:
		{
			// Syncs that arrive before HolyManager finishes initialising are dropped entirely.
			if( !HolyManager._instance.is_GameInit)
				return;
			// The first accepted sync acts as the start signal when no Type 1 start packet came
			// first.
			if( Is_revaBegin==false)
			{
				Is_revaBegin = true;
				OnWaitPlay(true);
				HolyManager._instance.begin = true;
				HolyManager._instance.Servercline.SetBegin(true);
				SetFighting();
			}
			SyncPkFight sync = new SyncPkFight();
			SyncPkFight.Deserialize(body, sync);
			
			if( sync.hasBoutdata&&HolyManager._instance.Servercline.GetInternet())
			{
				HolyManager._instance.Servercline.ReceiveServerInternetBout(sync.Boutdata);
			}
			// End data goes with WarALG when both are present. It is handled on its own only when
			// no WarALG arrived, and any WarALG resets the end-resend counter.
			if( sync.hasWaralg)
			{
				if( HolyManager._instance.Servercline.GetInternet())
				{
					HolyManager._instance.ReceiveServerInternetWaralg(sync.Waralg,sync.Enddata);
					Enddiaoxian = 0;
				}
				else
				{
					HolyManager._instance.ReceiveServerWaralg(sync.Waralg,sync.Enddata);
					Enddiaoxian = 0;
				}
			}
			else if( sync.hasEnddata)
			{
				if( HolyManager._instance.Servercline.GetInternet())
				{
					HolyManager._instance.Servercline.ReceiveServerEndEnddata(sync.Enddata);
				}
				else
				{
					HolyManager._instance.ReceiveServerEndEnddata(sync.Enddata);
				}
				
			}
			
			if( sync.hasRune)
			{
				if( HolyManager._instance.Servercline.GetInternet())
				{
					HolyManager._instance.ReceiveServerInternetRune(sync.Rune);
				}
				else
				{
					HolyManager._instance.ReceiveServerRune(sync.Rune);
				}
			}
			if( sync.hasFrunedata)
			{
				if( HolyManager._instance.Servercline.GetInternet())
				{
					HolyManager._instance.Servercline.ReceiveServerInternetFrune(sync.Frunedata);
				}
				else
				{
					HolyManager._instance.ReceiveServerFrune(sync.Frunedata,2);
				}
			}
			break;
		}
			
			
		}
	}
	// Update is called once per frame
	void Update () {
		// Grow phase: runs while entries are queued or an object is still growing.
		if( listnewfuwen.Count>0||m_ObjectFuwenMove!=null)
		{
			luantime = luantime + GameTime.deltaTime*3;
			if( IsOpenluen==false)
			{
				// During opening the panel is driven by luantime and its counter shows 0. At
				// luantime 1 the next frame starts the spawn branch.
				cuiFuwenkuang.OnOpenluen(luantime);
				Setupdataui(0);
				if( luantime >= 1 )//打开界面符文轮回
				{
					IsOpenluen = true;
					luantime = 0;
				}
			}
			else{
				if( m_ObjectFuwenMove == null)
				{
					// Spawns only when no object is growing and the gap has passed. The front
					// entry is removed even if CreatFuwen makes nothing because that side already
					// holds m_Nfuwen objects.
					if( luantime > Fufenwaittime )//符文发射间隔时间
					{
						CreatFuwen(listnewfuwen[0].id,listnewfuwen[0].fanxing);
						listnewfuwen.Remove(listnewfuwen[0]);
						luantime = 0;
					}
				}
				else{
					// Scale and position go together from zero to full size at fuwenpos. Lerp
					// clamps, so luantime above 1 cannot overshoot.
					m_ObjectFuwenMove.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, luantime);
					m_ObjectFuwenMove.transform.localPosition = Vector3.Lerp(Vector3.zero, fuwenpos, luantime);
					if( luantime > 1 )
					{
						// The finished object goes to the left list when its own target is 1,
						// otherwise to the right list. The row movers then slide it into its slot.
						if( m_ObjectFuwenMove.target == 1)
						{
							m_ObjectFuwenLeft.Add(m_ObjectFuwenMove);
						}
						else{
							m_ObjectFuwenRight.Add(m_ObjectFuwenMove);
						}
						m_ObjectFuwenMove = null;
						luantime = 0;
					}
				}
			}
		}
		else{//如果没有需要添加的符文  以及轮回界面打开了的时候
			// Close phase: runs only after the queue and the moving slot are both empty. It
			// restores the counter to HolyManager's m_luenhuishu when luantime passes 1.
			if( IsOpenluen)
			{
				luantime = luantime + GameTime.deltaTime*3;
				cuiFuwenkuang.OnCloceluen(luantime);
				if( luantime > 1 )//关闭界面符文轮回
				{
					IsOpenluen = false;
					luantime = 0;
					Setupdataui(HolyManager._instance.mfuwen.m_luenhuishu);
				}
			}
		}
		OnMoveFuwen ();
		OnMoveFuwenLeft ();
		OnMoveFuwenRight ();
		// Is_showFuwen is forced false outside War. During War while playing, it is true only with
		// no UIShowFuwen, no active dialogue and begin set. While paused it keeps the value
		// OnIsplay gave it.
		if( HolyManager._instance.warstate!=WarState.War)
		{
			Is_showFuwen = false;//不在战斗中的时候不允许符文发射
		}else if( HolyManager._instance.IsPlay)
		{
			if( HolyManager._instance.UIShowFuwen) 
			{//显示伤敌等UI的时候不允许发射符文
				Is_showFuwen = false;
			}
			else if( Dialogue!=null&& Dialogue.GethasDialogue())//说话的时候
			{
				Is_showFuwen = false;
			}
			else if( HolyManager._instance.begin==false)//还没开始之前
			{
				Is_showFuwen = false;
			}
			else
			{
				Is_showFuwen = true;
			}
		}
		// In Win or Fail, Object_Fail is created once from Object_Fail_T. Every two seconds after
		// that, stored results are pushed out.
		if( HolyManager._instance.warstate == WarState.Win ||HolyManager._instance.warstate == WarState.Fail)
		{
			if( Object_Fail == null)
			{
				Object_Fail = Instantiate(Object_Fail_T,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				Object_Fail.transform.parent = this.transform;
				Object_Fail.transform.localScale = new Vector3(1, 1, 1);
				Object_Fail.transform.localPosition = Vector3.zero;
			}
			S_run += GameTime.deltaTime;
			if( S_run > 2)
			{
				
				OnSendSeverData();
				S_run = 0;
			}
		}
		OnShowfuwen();
	}
	
	/// <summary>
	/// Showing waits Fufenwaittime of accumulated time before reactivating the container. Hiding
	/// happens in the same frame and resets the timer, so a brief hide restarts the wait.
	/// </summary>
	private void OnShowfuwen()
	{
		if(Is_showFuwen)
		{
			Fufenwaittime1+= GameTime.deltaTime;
			if( Fufenwaittime1 > Fufenwaittime)
			{
				Fufenwaittime1 = 0;
				if(m_UI_fuwen.gameObject.activeSelf==false)
				{
					m_UI_fuwen.gameObject.SetActive(true);
					m_UI_fuwen.alpha = 1;
				}
			}
		}
		else
		{
			if(m_UI_fuwen.gameObject.activeSelf)
			{
				// Gives WarFuwenMove a chance to cancel its current display before the container
				// is hidden.
				if( WarFuwenMove._inst!=null)
				{
					WarFuwenMove._inst.OnNOShowfuwen();
				}
				m_UI_fuwen.alpha = 0;
				m_UI_fuwen.gameObject.SetActive(false);
			}
			Fufenwaittime1 = 0;
		}
	}
	//------------------符文移动发射------------------------
	public void Init()
	{
		// Init fills the wave and total-round labels and then lays out the panels. Call it after
		// HolyManager's GameData is ready.
		ge_boshu.text = HolyManager._instance.GameData.Cur_War_R.ToString();
		zon_boshu.text = HolyManager._instance.GameData.All_War_R.ToString ();
			UI_zhonhuihe.text = HolyManager._instance.m_Zhonbout.ToString();
			InitUI ();
	}
	public void InitArena()//竞技场初始波数啊
	{
	}
	public void OnButtonJiXv()
	{
		// The labels are re-read after HolyManager.OnButtonJixv so they show its updated wave
		// numbers.
		HolyManager._instance.OnButtonJixv();
		ge_boshu.text = HolyManager._instance.GameData.Cur_War_R.ToString();
		zon_boshu.text = HolyManager._instance.GameData.All_War_R.ToString ();
	}
	public void OnShowHuihe( )
	{
		int uihuihesu = HolyManager._instance.Bout;
		      UI_huihe.text = uihuihesu.ToString();
		if( UI_ObjBout != null)
		{
			// SendMessage with DontRequireReceiver quietly skips a VSPanel that has no sendBout
			// handler.
			UI_ObjBout.SendMessage("sendBout",uihuihesu,SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Forwards one side's name, portrait id, attack and player id to the VSPanel. Nothing happens
	/// if no VSPanel exists yet.
	/// </summary>
	public void OnshowLPlayersdata(uint txname,string playname,int at,int playID)
	{
		if (UI_ObjBout != null) {
			UI_ObjBout.SendMessage ("SetLplayname", playname, SendMessageOptions.DontRequireReceiver);
			UI_ObjBout.SendMessage ("SetLplaytouxiang", txname, SendMessageOptions.DontRequireReceiver);
			UI_ObjBout.SendMessage ("SetLplayUIattack", at, SendMessageOptions.DontRequireReceiver);
			UI_ObjBout.SendMessage ("SetPlayestestL", playID, SendMessageOptions.DontRequireReceiver);
			
		}
	}
	public void OnshowRPlayersdata(uint txname,string playname,int at,int playID)
	{
		if (UI_ObjBout != null) {
			UI_ObjBout.SendMessage ("SetRplayname", playname, SendMessageOptions.DontRequireReceiver);
			UI_ObjBout.SendMessage ("SetRplaytouxiang", txname, SendMessageOptions.DontRequireReceiver);
			UI_ObjBout.SendMessage ("SetRplayUIattack", at, SendMessageOptions.DontRequireReceiver);
			UI_ObjBout.SendMessage ("SetPlayestestR", playID, SendMessageOptions.DontRequireReceiver);
		}
	}
	//***********第一个自己游戏的结果
	///0敌方胜利啊1我方胜利啊2还没结果
	public void OnShowGameOver(bool n)
	{
		// Result is 1 only when the war state is Win and 2 otherwise. Nothing is stored unless
		// HolyManager.Onlong is set.
		uint result = 2;
		if(HolyManager._instance.Onlong )
		{
			uint section = HolyManager._instance.Chapter_num;//门
			result = 2;
			if( HolyManager._instance.warstate == WarState.Win)
			{
				result = 1;
			}
			LogDebuger.instance.OnDebuger("发送游戏结束消失"+result);
			SEND_CG_REQ_FINISH_DUNGEON(section,result);
		}
	}
	/// <summary>
	/// Stores only the result. S_section and S_xingshu keep whatever an earlier call left there.
	/// </summary>
	private void SEND_CG_REQ_CHALLENGE_RESULT(uint result)
	{
		S_result = result;
		S_SendData = true;
	}
	/// <summary>
	/// Stars are 3 minus the dead heroes, with a minimum of 1, and are given only for result 1.
	/// For example, 5 heroes with 1 dead give 2 stars, and 5 heroes with 4 dead clamp to 1 star.
	/// </summary>
	private void SEND_CG_REQ_FINISH_DUNGEON(uint section,uint result)
	{
		uint xingshu = 0;
		int Nnumbre = 0;
		if( result == 1)
		{//有几个胜利几星
			Nnumbre = HolyManager._instance.N_Heros - HolyManager._instance.OnLiveHero();
			Nnumbre = 3 - Nnumbre;
			if( Nnumbre < 1)
			{
				xingshu = 1;
			}else
			{
				xingshu = (uint)Nnumbre;
			}
		}
		// Nothing is sent here. Update's two-second poll picks these fields up through
		// OnSendSeverData during Win or Fail.
		S_section = section;
		S_result = result;
		S_xingshu = xingshu;
		S_SendData = true;
	}
	private void OnSendSeverData()
	{
		if( S_SendData)
		{//接着战斗的情况应该是
			// The war type picks the request, and each case clears S_SendData. A type with no case
			// leaves the flag set and sends nothing.
			switch(HolyManager._instance.wartype)
			{
			case WarType.Arena:
//**********发送战斗结果
				NetworkMgr.m_pSend.SEND_CG_REQ_CHALLENGE_RESULT(S_result);
				S_SendData = false;
				break;
			case WarType.Chapter:
				NetworkMgr.m_pSend.SEND_CG_REQ_FINISH_DUNGEON (S_section, S_result, S_xingshu);
				S_SendData = false;
				break;
			case WarType.Contend:
				NetworkMgr.m_pSend.SEND_CG_REQ_AttackCityResult(S_result);
				S_SendData = false;
				break;
			case WarType.ChapterMode:
				NetworkMgr.m_pSend.SEND_CG_REQ_ACTION_FB_RESULT(S_result,S_xingshu);
				S_SendData = false;
				break;
			case WarType.BossMode:
				SEND_CG_REQ_REQ_BOSS_FIGHT_RESULT(S_result,HolyManager._instance.BossHolyHero.bossdamage);
				S_SendData = false;
				break;
			case WarType.HeroWar:
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_HEROLOAD_RESULT(S_result);
				S_SendData = false;
				break;
			case WarType.VSMODE:
				Debuger.Log("发送实时战斗结果==="+S_result);
				// The three camp-fight types and team PvP share one request and differ only in the
				// second argument.
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_CAMP_FIGHT_RESULT(S_result,3);
				S_SendData = false;
				break;
			case WarType.VSPVP:
				Debuger.Log("发送实时战斗结果==="+S_result);
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_CAMP_FIGHT_RESULT(S_result,1);
				S_SendData = false;
    				break;
			case WarType.VS_FriendPk:
				Debuger.Log("发送实时战斗结果==="+S_result);
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_CAMP_FIGHT_RESULT(S_result,2);
				S_SendData = false;
				break;
			case WarType.VS_TeamPVPSeq:
				Debuger.Log("发送实时战斗结果==="+S_result);
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_CAMP_FIGHT_RESULT(S_result,4);
				S_SendData = false;
				break;
			case WarType.Wanted:
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_FINISH_ACTIVITY_MON(S_result);
				S_SendData = false;
				break;
			case WarType.Wilderness:
				List<HeroBlood> list1 = new List<HeroBlood>();
				// Builds one HeroBlood per left-team hero. Living heroes report current over max
				// health capped at 1, and dead heroes report 0. For example, 750 of 1000 gives
				// 0.75, and 1200 of 1000 is capped to 1.
				foreach( HolyHero hero in HolyManager._instance.HolyTeamLeft.heroteam.Values)
				{
					if( hero.Cur_lift > 0)
					{
						float cur =(float) hero.Cur_lift/hero.Mam_lift;
						if(cur >1)
						{
							cur = 1;
						}
						HeroBlood bld = new HeroBlood();
						bld.Cur = cur;
						bld.Id = hero.NetID;
						list1.Add(bld);
					}
					else
					{
						HeroBlood bld = new HeroBlood();
						bld.Cur = 0;
						bld.Id = hero.NetID;
						list1.Add(bld);
					}
				}
				NetworkMgr.m_pSend.SEND_CG_REQ_ATTACK_POINT_RESULT(S_section,S_section,S_result,list1);
				S_SendData = false;
				break;
			}
		}
	}
	private void GetbackUISecen()//返回该页面switchPanel
	{
		UIGlobal.OnLoade("MainUI");
	}
	void OnDestroy()
	{
		if( NetworkMgr.instance!=null)
			NetworkMgr.instance.DelDelegatePacketProc (AnsNetWork);
	}
	/// <summary>
	/// The cap is checked against the list named by fanxiang. The object starts at zero scale at
	/// the parent origin so Update's lerp can grow it, and it goes into neither list until that
	/// lerp ends.
	/// </summary>
	private void CreatFuwen(uint id,uint fanxiang)//创建
	{
		int zongN = 0;
		if(  fanxiang == 1)
		{
			zongN = m_ObjectFuwenLeft.Count;
		}
		else
		{
			zongN = m_ObjectFuwenRight.Count;
		}
		if( zongN < m_Nfuwen)
		{
			GameObject gao = Instantiate(m_Fuwen,new Vector3(-1000,-1000,-1000),Quaternion.identity)as  GameObject;
			if( gao!=null&&m_Fuwenparent!=null)
			{
				Transform trans = gao.transform;
				trans.parent = m_Fuwenparent.transform;
				trans.localScale = Vector3.zero;
				trans.localPosition = Vector3.zero;
				trans.localRotation = Quaternion.identity;
				gao.layer = m_Fuwenparent.layer;
				WarFuwenBase Wfb = gao.GetComponent<WarFuwenBase>();
				Wfb.setData(id);
                // In a Guide war the new object is marked unusable.
                if (HolyManager._instance.wartype == WarType.Guide)
                {
                    Wfb.SetCanUse(false);
                }

				m_ObjectFuwenMove = Wfb;
			}
		}
	}
	/// <summary>
	/// Places an object at once at full scale on fuwenpos and adds it to the left list for fanxiang
	/// 1, otherwise the right. The cap is checked against m_ObjectFuwen's count, and id 0 is
	/// ignored.
	/// </summary>
	public void InitCreatFuwen(uint id,uint fanxiang)//创建初始符文
	{
		if( id == 0)
			return;
		int zongN = m_ObjectFuwen.Count;
		if( zongN < m_Nfuwen)
		{
			GameObject gao = Instantiate(m_Fuwen,new Vector3(-1000,-1000,-1000),Quaternion.identity)as  GameObject;
			if( gao!=null&&m_Fuwenparent!=null)
			{
				Transform trans = gao.transform;
				trans.parent = m_Fuwenparent.transform;
				trans.localScale = Vector3.one;
				trans.localPosition = fuwenpos;
				trans.localRotation = Quaternion.identity;
				gao.layer = m_Fuwenparent.layer;
				WarFuwenBase Wfb = gao.GetComponent<WarFuwenBase>();
				Wfb.setData(id);
				if( fanxiang == 1)
				{
					m_ObjectFuwenLeft.Add(Wfb);
				}
				else
				{
					m_ObjectFuwenRight.Add(Wfb);
				}
			}
		}
	}
	/// <summary>
	/// Same slot logic as OnMoveFuwenLeft, except that snapping writes (slot, 0, 0) and so also
	/// resets y and z.
	/// </summary>
	private void OnMoveFuwen()//移动左右两侧
	{
		int i = m_ObjectFuwen.Count;
		float x;
		bool istrue = false;
		bool is_has = false;
		Vector3 jia = new Vector3(-2, 0, 0);
		for (int j = i -1; j>= 0; j--) {
			int n = m_initPos_fuwen + m_initjiange*j;
			if( m_ObjectFuwen[j]!=null)
			{
				x = m_ObjectFuwen[j].transform.localPosition.x - n;
				if( x > 0)
				{
					jia.x = speed * GameTime.deltaTime*10;
					m_ObjectFuwen[j].transform.localPosition -= jia;
					istrue = true;
				}
				else if( x<-1)
				{
					is_has = true;
					jia.x =n;
					m_ObjectFuwen[j].transform.localPosition =jia;
				}
			}
			else{
				m_ObjectFuwen.Remove(m_ObjectFuwen[j]);
			}
		}
		if( istrue == false&& is_has == true)
		{
			HolyManager._instance.UPdataFuwen = true;
		}
	}
	/// <summary>
	/// Each object slides left at speed*deltaTime*10 per frame while it is right of its slot, and
	/// snaps to the slot when it is more than 1 unit left of it. Destroyed entries are dropped, so
	/// the entries after them move to lower slots and slide left on later frames.
	/// </summary>
	private void OnMoveFuwenLeft()//移动左右两侧
	{
		int i = m_ObjectFuwenLeft.Count;
		float x;
		bool istrue = false;
		bool is_has = false;
		Vector3 jia = new Vector3(-2, 0, 0);
		for (int j = i -1; j>= 0; j--) {
			int n = m_initPos_fuwen + m_initjiange*j;
			if( m_ObjectFuwenLeft[j]!=null)
			{
				x = m_ObjectFuwenLeft[j].transform.localPosition.x - n;
				if( x > 0)
				{
					jia.x = speed * GameTime.deltaTime*10;
					m_ObjectFuwenLeft[j].transform.localPosition -= jia;
					istrue = true;
				}
				else if( x<-1)
				{
					is_has = true;
					Vector3 vec = m_ObjectFuwenLeft[j].transform.localPosition;
					vec.x =n;
					m_ObjectFuwenLeft[j].transform.localPosition =vec;
				}
			}
			else{
				m_ObjectFuwenLeft.Remove(m_ObjectFuwenLeft[j]);
			}
		}
		// UPdataFuwen is raised only on a frame where nothing slid and at least one object was
		// snapped.
		if( istrue == false&& is_has == true)
		{
			HolyManager._instance.UPdataFuwen = true;
			//判断所有的符文是否已经移动到了目的地
		}
	}
	/// <summary>
	/// Mirror of the left row. The slot for j is 850 - 100*j with the defaults, and objects slide
	/// right while they are left of it.
	/// </summary>
	private void OnMoveFuwenRight()//移动左右两侧
	{
		int i = m_ObjectFuwenRight.Count;
		float x;
		bool istrue = false;
		bool is_has = false;
		Vector3 jia = new Vector3(-2, 0, 0);
		for (int j = i -1; j>= 0; j--) {
			int n = -m_initPos_fuwen - m_initjiange*j;
			if( m_ObjectFuwenRight[j]!=null)
			{
				x = n - m_ObjectFuwenRight[j].transform.localPosition.x;
				if( x > 0)
				{
					jia.x = speed * GameTime.deltaTime*10;
					m_ObjectFuwenRight[j].transform.localPosition += jia;
					istrue = true;
				}
				else if( x<-1)
				{
					is_has = true;
					Vector3 vec = m_ObjectFuwenRight[j].transform.localPosition;
					vec.x =n;
					m_ObjectFuwenRight[j].transform.localPosition =vec;
				}
			}
			else{
				m_ObjectFuwenRight.Remove(m_ObjectFuwenRight[j]);
			}
		}
		if( istrue == false&& is_has == true)
		{
			HolyManager._instance.UPdataFuwen = true;
			//判断所有的符文是否已经移动到了目的地
		}
	}
//符文轮回UI
	public void Setupdataui(int n)
	{
		if( cuiFuwenkuang != null)
		{
			if( HolyManager._instance.mfuwen.N_luenghuigeshu == n)
			{
				n = 0;
			}
			cuiFuwenkuang.SetBoutN(n);
		}
	}
	/// <summary>
	/// Queues an entry for Update's spawn animation. Id 0 is ignored.
	/// </summary>
	public void Getupdataui(uint id,uint fanxiang)
	{
		if( id > 0)
		{
			S_fuwen sfuwen = new S_fuwen();
			sfuwen.id = id;
			sfuwen.fanxing = fanxiang;
			listnewfuwen.Add(sfuwen);
		}
	}
	#region 对话
	/// <summary>
	/// Lazily creates the dialogue UI. In a Guide war the line is shown after PlayTime through a
	/// coroutine; in other wars it is shown at once. With no next line, or no dialogue UI,
	/// HolyManager resumes the war through InWarruning.
	/// </summary>
	public void OnDialogue()
	{
		ConfigsData.TxtDialogue dial = HolyManager._instance.GetDialogue();
		if( Dialogue == null)
		{
			InitDialogue();
		}
		if( Dialogue!=null)
		{
			
			if(dial!=null)
			{
				FindInname(dial);
				Dialogue.IS_Nonext = false;
				if( HolyManager._instance.wartype == WarType.Guide)
				{
					StartCoroutine(ReadDialogue(dial,dial.PlayTime));
				}else{

					Dialogue.OnReadDialogue(dial.Car_name,Heroname, dial.Aspect, dial.Dialoguebase);
				}
			}
			else{
				HolyManager._instance.InWarruning();
				Dialogue.OnNoShowDialogue();
			}
		}
		else{
			HolyManager._instance.InWarruning();
		}
	}
	IEnumerator ReadDialogue(ConfigsData.TxtDialogue dia,float time)
	{
		// A delay of one or more hides the current line while waiting. Shorter delays leave it
		// visible until it is replaced.
		if( time >= 1)
		{
			Dialogue.OnNoShowDialogue ();
		}
		yield return new WaitForSeconds(time);
		Dialogue.OnReadDialogue(dia.Car_name,Heroname, dia.Aspect, dia.Dialoguebase);
	}
	/// <summary>
	/// Shows a single line with IS_Nonext set and hides the display for now. Update recomputes
	/// Is_showFuwen every frame while the war is playing.
	/// </summary>
	public void OnSetDialogueOne(ConfigsData.TxtDialogue dia)
	{
		if( Dialogue == null)
		{
			InitDialogue();
		}
		if( Dialogue!=null)
		{
			if( dia!=null )
			{
				FindInname(dia);
				Dialogue.IS_Nonext = true;
				Dialogue.OnReadDialogue(dia.Car_name,Heroname, dia.Aspect, dia.Dialoguebase);
				Is_showFuwen = false;
			}
		}
	}
	/// <summary>
	/// Aspect 1 takes the left team and anything else the right. Car_ID 1 uses that team's leader;
	/// other ids look up a hero config, falling back to a monster config. dia.Hero_name overrides
	/// the looked-up display name, and dia.Car_name is written into the passed object.
	/// </summary>
	private void FindInname(ConfigsData.TxtDialogue dia)
	{
		if(dia.Aspect == 1)
		{
			if(dia.Car_ID == 1)
			{
				// With no leader, neither name is set, so Heroname keeps the previous line's
				// value.
				if(HolyManager._instance.HolyTeamLeft.Leader )
				{
					dia.Car_name = HolyManager._instance.HolyTeamLeft.Leader.Hero_name;
					Heroname = HolyManager._instance.HolyTeamLeft.Leader.In_name;
				}
				
			}
			else{
				ConfigsData.Hero hero = ConfigsData.Getcfg_heros2(dia.Car_ID);
				if( hero == null)
				{
					ConfigsData.Monster moster = ConfigsData.Getcfg_moster(dia.Car_ID);
					dia.Car_name = moster.card;
					if( dia.Hero_name!=null)
					{
						Heroname = dia.Hero_name;
					}
					else{
						Heroname = moster.name;
					}
				}
				else{
					dia.Car_name = hero.card;
					if( dia.Hero_name!=null)
					{
						Heroname = dia.Hero_name;
					}
					else{
						Heroname = hero.name;
					}
				}
				
			}
		}else{
			if(dia.Car_ID == 1)
			{
				if(HolyManager._instance.HolyTeamRight.Leader )
				{
					dia.Car_name =  HolyManager._instance.HolyTeamRight.Leader.Hero_name;
					Heroname = HolyManager._instance.HolyTeamRight.Leader.In_name;
				}
				
			}
			else{
				ConfigsData.Hero hero = ConfigsData.Getcfg_heros2(dia.Car_ID);
				if( hero == null)
				{
					ConfigsData.Monster moster = ConfigsData.Getcfg_moster(dia.Car_ID);
					dia.Car_name = moster.card;
					if( dia.Hero_name!=null)
					{
						Heroname = dia.Hero_name;
					}
					else{
						Heroname = moster.name;
					}
				}
				else{
					dia.Car_name = hero.card;
					if( dia.Hero_name!=null)
					{
						Heroname = dia.Hero_name;
					}
					else{
						Heroname = hero.name;
					}
				}
			}
			
		}
	}
	/// <summary>
	/// Creates the dialogue UI on first query so the returned call has a target.
	/// </summary>
	public bool GethasDialogue()
	{
		if(Dialogue == null)
		{
			InitDialogue();
		}
		return Dialogue.GethasDialogue();
	}
	public void GetHitDialogue()
	{
		if( Dialogue!=null)
		{
			Dialogue.hitDialogue();
		}
	}
	/// <summary>
	/// Instantiates the dialogue prefab under this HUD, takes its CUIDialogue component and links
	/// it back so it can call into this class.
	/// </summary>
	private void InitDialogue()
	{
		GameObject gao = Instantiate(Resources.Load("GameScene/GameUIDialogue")as GameObject)as GameObject;
		gao.transform.parent = this.transform;
		gao.transform.localPosition = Vector3.zero;
		gao.transform.localScale = Vector3.one;
		Dialogue = gao.GetComponent<CUIDialogue>();
		Dialogue.OnSetWarUI(this);
	}
#endregion
	public void SEND_CG_REQ_REQ_BOSS_FIGHT_RESULT(uint result,uint damage)
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_BOSS_FIGHT_RESULT(result,damage);
	}
	public void SEND_CG_REQ_REQ_ATTACK_BOSS(uint damage)
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_ATTACK_BOSS(damage);
	}
	//自主战斗发送游戏开始标识
	public void SendInternebeginnew()//发送游戏开始标识
	{
		// The first call shows the waiting overlay and sends a start request. Later calls resend
		// only when three seconds have passed since the last send. After lianchi passes 8, such a
		// call returns without sending and only clears IS_retry.
		if( Is_revaBegin == false)
		{
			if( IS_retry && Time.realtimeSinceStartup - retry_time >3)
			{
				retry_time = Time.realtimeSinceStartup;
				IS_retry = false;
				lianchi ++;
				if( lianchi > 8)
				{
					return;
				}
			}
			if( IS_retry == false)
			{
				OnWaitPlay(false);
				retry_time =Time.realtimeSinceStartup;
				NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_PkFightStart);
				IS_retry = true;
			}
		}
	}
	//如果初始不成功就重新发送  只有成功才行啊  
	public void SendInternetWardata(Mes.WarALG data,Msg.WarEndData warEndData)
	{
		// Copies the Mes WarALG and its per-target entries into the Msg form field by field.
		// G_time is truncated to int.
		Msg.WarALG warALG = new Msg.WarALG ();
		warALG.IdWar = data.ID_war;
		warALG.FlowId = data.IDflow;
		warALG.Rounds = data.Rounds;
		warALG.WarMod = data.War_mode;
		warALG.WarType = data.War_type;
		warALG.Team = data.Team;
		warALG.PosCell = data.Pos_cell;
		warALG.GTime = (int)data.G_time;
		warALG.Fury = data.Fury;
		warALG.Wardata = new List<Msg.WarData>();
		for (int i = 0; i < data.warData.Count; i++) {
			Msg.WarData warData = new Msg.WarData();
			warData.Team = data.warData[i].Team;
			warData.PosCell = data.warData[i].Pos_cell;
			warData.Hurttype = data.warData[i].hurttype;
			warData.Hurt = data.warData[i].hurt;
			warData.Drains = data.warData[i].Drains;
			warData.Hurtrebound =data.warData[i].hurtrebound;
			warData.Fury = data.warData[i].Fury;
			warALG.Wardata.Add(warData);
		}
		//发送战斗数据
		if( HolyManager._instance.Servercline.GetInternet())
		{
			// Online with GetINTARP, the data is handed straight to HolyManager's online receiver
			// instead of being sent; otherwise it is sent as the WarALG slot of the sync request.
			if( HolyManager._instance.Servercline.GetINTARP())
			{
				HolyManager._instance.ReceiveServerInternetWaralg(warALG,warEndData);
			}
			else{
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(warALG,null,warEndData,null,null);
				
			}
		}
		else
		{
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(warALG,null,warEndData,null,null);
		}
	}
	public void SendRuneID(FRuneData frunedata)
	{
		
		// Fills only the fourth slot of the sync request, so the message carries just the frune
		// data.
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,null,frunedata,null);
		
	}
	public void SendRune(Mes.ClreRune data)//发送符文字段
	{
		// Copies the rune, its skill cells and its buffs into Msg types and adds this player's
		// PlayerLR before sending them in the second slot.
		Msg.ClreRune clreRune = new Msg.ClreRune ();
		clreRune.Id = data.ID;
		clreRune.Account = data.account;
		clreRune.Team = data.Team;
		clreRune.PosCell = data.pos_cell;
		clreRune.IdWar = data.ID_war;
		clreRune.Skill = new List<Msg.RuneCell> ();
		for (int i = 0; i < data.skill.Count; i++) {
			Msg.RuneCell rume = new Msg.RuneCell();
			rume.PosCell = data.skill[i].pos_cell;
			rume.Hurt =data.skill[i].hurt;
			rume.Team = data.skill[i].Team;
			clreRune.Skill.Add(rume);
		}
		clreRune.Buffdata = new List<Msg.BuffData> ();
		for (int i = 0; i < data.buffData.Count; i++) {
			Msg.BuffData buff = new Msg.BuffData();
			buff.PosCell = data.buffData[i].pos_cell;
			buff.Team = data.buffData[i].Team;
			buff.BuffNum = data.buffData[i].Buff_num;
			buff.Id = data.buffData[i].ID;
			buff.Buffdata = data.buffData[i].buffdata;
			buff.StruData = data.buffData[i].stru_data;
			clreRune.Buffdata.Add(buff);
		}
		clreRune.Serverlr = HolyManager._instance.GameData.PlayerLR;
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, clreRune,null,null,null);
	}
	public void SendEndWar(int id_war)//发送战场结束给对面,如果是好友PK以及VSMODE需要传胜负
	{
		// A new war id sends an end notice at once. The same id resends at most every two seconds;
		// once more than ten resends have gone out without a WarALG sync resetting the counter,
		// each later attempt shows the UI_diaoxiang panel instead.
		if( End_ID != id_war)
		{
			Msg.WarEndData warEndData = new Msg.WarEndData();
			warEndData.Team = 2;//声明自己已经结束就行了
			warEndData.Finish = 0;
			warEndData.IdWar = id_war;
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
			End_ID = id_war;
			End_time = Time.realtimeSinceStartup;
		}
		else{
			if( Time.realtimeSinceStartup - End_time > 2)
			{
				End_time = Time.realtimeSinceStartup;
				Msg.WarEndData warEndData = new Msg.WarEndData();
				warEndData.Team = 2;//声明自己已经结束就行了
				warEndData.Finish = 0;
				warEndData.IdWar = id_war;
				End_ID = id_war;
				//*******发送协议
				if( Enddiaoxian > 10)
				{
					Creatdiaoxiang();
				}
				else{
					NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
					Enddiaoxian ++;
				}
			}
		}
	}
	public void SendInternet( int LR,int id_war)//自主战斗战斗结束的时候还是可以的啊
	{
		// Same pattern as SendEndWar, with Team set to LR, a 1.2-second gap and a limit of two
		// resends. After that, GetINTARP decides between showing the UI_diaoxiang panel and asking
		// Servercline to re-request the server.
		if( End_ID != id_war)
		{
			Msg.WarEndData warEndData = new Msg.WarEndData();
			warEndData.Team = LR;
			warEndData.Finish = 0;
			warEndData.IdWar = id_war;
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
			End_ID = id_war;
			End_time = Time.realtimeSinceStartup;
		}
		else
		{
			if( Time.realtimeSinceStartup - End_time > 1.2f)
			{
				End_time = Time.realtimeSinceStartup;
				Msg.WarEndData warEndData = new Msg.WarEndData();
				warEndData.Team = LR;
				warEndData.Finish = 0;
				warEndData.IdWar = id_war;
				End_ID = id_war;
				if( Enddiaoxian >= 2)
				{
					if( HolyManager._instance.Servercline.GetINTARP())
					{
						Creatdiaoxiang();
					}
					else{
						HolyManager._instance.Servercline.RequestServer();
					}
				}
				else{
					NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
					Enddiaoxian ++;
				}
			}
		}
	}
	public void Sendoutsider(int LR,int id_war)//自主战斗后去世的时候啊
	{
		// A new id only records End_ID and clears the counter; it sends nothing and leaves
		// End_time alone. Later calls with the same id use SendWaiLongtime for the first two
		// retries, then the panel or the server request.
		if( End_ID == id_war)
		{
			if( Time.realtimeSinceStartup - End_time > 1.2f)
			{
				End_time = Time.realtimeSinceStartup;
				if( Enddiaoxian >= 2)
				{
					if( HolyManager._instance.Servercline.GetINTARP())
					{
						Creatdiaoxiang();
					}
					else{
						HolyManager._instance.Servercline.RequestServer();
					}
				}
				else{
					HolyManager._instance.Servercline.SendWaiLongtime();//在发送
					Enddiaoxian ++;
				}
			}
		}
		else{
			End_ID = id_war;
			Enddiaoxian = 0;
		}
	}
	public void SendWinFail(bool WoF)//战斗放弃存储游戏胜利失败
	{
		// Sends Team 1 with Finish 1 for true and 2 for false. IdWar is fixed at 0.
		if( WoF)
		{
			Msg.WarEndData warEndData = new Msg.WarEndData();
			warEndData.Team = 1;//声明胜负
			warEndData.Finish = 1;
			warEndData.IdWar = 0;
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
		}
		else{
			Msg.WarEndData warEndData = new Msg.WarEndData();
			warEndData.Team = 1;//声明失败
			warEndData.Finish = 2;
			warEndData.IdWar = 0;
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
		}
	}
	public void OnSetPlaytoOne(int id)//设置玩家模式
	{
		// Sends the given id as Finish with Team 1 and IdWar 0, in the same end-data slot the end
		// notices use.
		Msg.WarEndData warEndData = new Msg.WarEndData();
		warEndData.Team = 1;//声明失败
		warEndData.Finish = id;
		warEndData.IdWar = 0;
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
	}
//***************************替代符文的时候
	public void OnSendReplaceTeam(int f,int t)
	{
		// Reuses the end-data slot and passes f and t straight into Finish and Team.
		Msg.WarEndData warEndData = new Msg.WarEndData();
		warEndData.Team = t;
		warEndData.Finish = f;
		warEndData.IdWar = 0;
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null, null,warEndData,null,null);
	}
	public void Creatdiaoxiang()
	{
		// Removes the waiting overlay and whatever JumpOver holds, then stores the new
		// UI_diaoxiang panel in JumpOver so hasInter(true) can remove it.
		if( waitplay!=null)
		{
			Destroy(waitplay);
		}
		if( JumpOver!=null)
		{
			Destroy(JumpOver);
		}
		GameObject gao = Instantiate(Resources.Load("GameScene/UI/UI_diaoxiang")as GameObject)as GameObject;
		gao.transform.parent = this.gameObject.transform;
		gao.transform.localPosition = new Vector3(0, 0, 0);
		gao.transform.localScale = Vector3.one;
		JumpOver = gao;
	}
	public void hasInter(bool has)
	{
		// Removes whichever panel JumpOver holds, which can be the chapter skip panel.
		if( has && JumpOver!=null)
		{
			Destroy(JumpOver);
		}
	}
	private void OnWaitPlay(bool begin)
	{
		// False creates the waiting overlay once; true destroys it. Unity's null check on a
		// destroyed object lets a later false create a fresh overlay.
		if (!begin && waitplay == null) {
			GameObject gao = Instantiate(Resources.Load("GameScene/UI/UI_OnWait") as GameObject) as GameObject;
			gao.transform.parent = this.gameObject.transform;
			gao.transform.localPosition = new Vector3 (0, 0, 0);
			gao.transform.localScale = Vector3.one;
			waitplay = gao;
		} else if(begin && waitplay){
			Destroy(waitplay);
		}
	}
	public void SetOKAnim()
	{
		Ko_time = 0;
	}
	public void SetVSDialogueData(VSData data)
	{
		// Forwards the VS dialogue data to the VSPanel when one exists.
		if( UI_ObjBout != null)
		{
			UI_ObjBout.SendMessage("DialogueData",data,SendMessageOptions.DontRequireReceiver);
		}
	}
}
