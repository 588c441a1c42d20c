/*
 * Keeps one client's state for a networked two-team battle in which one peer is elected server: it
 * runs bouts through MainWarManager while the others copy the bout data it broadcasts. In
 * CBoutData, Serverlr values 100, 101, 102, 401 and 501 mean request, claim, test reply, rejection
 * and long wait. Other positive values carry bout data from the peer with that id, and the lower
 * id wins. OnBout and GetWar start a bout only when both teams report ready, with timeouts that
 * mark a silent side as disconnected.
 */
using UnityEngine;
using System.Collections.Generic;
using DALDANOR.BQ;
[System.Serializable]
public class ServerClinet{
	public int players_ID;//客户端ID
	public int Bout;//回合数
	public int ServerID=1;//默认服务器ID
	public float IntSpeed = 1000;//默认的Update传输时间
	public int AtID;//战斗ID
	public bool IS_Server=false;//判断是否为服务器
	private bool IS_Internet=false;//判断是否在联网战斗中
	public Msg.CBoutData  boutdata = new Msg.CBoutData();
	private MainWarManager mainwar;
	public bool AI_ComputerPlayers=false;//判断是否打电脑Players！false为不是，true为是。
	public bool Team_left = false;
	public bool Team_Right = false;
	public bool Is_ARP_left=false;//警告提示.
	public bool Is_ARP_Right=false;//警告提示.
	/// <summary>
	/// Seconds spent waiting. OnBout's team-swap wait adds deltaTime to it, GetWar recomputes it
	/// from Oldwaritime, and a 501 packet adds 0.5.
	/// </summary>
	private float waritime=0;
	private float Oldwaritime=0;
	private float warbout=0;
	public bool begin=false;
	private int End_ID=-1;
	private float End_time=0;
	private int Enddiaoxian = 0;//断线次数。
	public bool Replacetheteam=false;
	public bool Re_left=false;
	public bool Re_right=false;
	public float playOneSpeed=0f;//最新请求服务器变化时间。
	public bool hasARP=false;
	public bool Is_ARP=false;//判断是否加入服务器中。
	/// <summary>
	/// Raised by every send that sets hasARP and reset to 0 by any incoming bout packet, so it
	/// counts sends that have had no reply since.
	/// </summary>
	public int Num_degree=0;//防止管理发出多个请求。
	private bool B_ReServert=false;
	private bool B_CreatServer=false;
	/// <summary>
	/// Holds TestSpeed send times keyed by the tested id. A 102 echo for an id that was never
	/// tested makes the lookup throw.
	/// </summary>
	public Dictionary<int,float> CS_Speed =new Dictionary<int, float>();
	public ServerClinet(){
		IS_Server = false;
		IS_Internet = false;
		begin = false;
		ServerID = 1;
	}
	/// <summary>
	/// Sets the server.
	/// </summary>
	/// <param name="b_server">If set to <c>true</c> b_server.</param>
	public void SetServer(bool b_server){
		IS_Server = b_server;
	}
	
	/// <summary>
	/// Gets the server.
	/// </summary>
	/// <returns><c>true</c>, if server was gotten, <c>false</c> otherwise.</returns>
	public bool GetServer (){
		return IS_Server;
	}
	/// <summary>
	/// Inits the main war manager.
	/// </summary>
	public void InitMainWarManager(int ID_war){
		// Unlike Init, this always builds a fresh manager and discards any existing one.
		mainwar = new MainWarManager();
		mainwar.SetWat(ID_war);
		mainwar.InitCringnode();
	}
	/// <summary>
	/// SetRounds, RuneRuning and OnNewBout use mainwar without a null check, so InitMainWarManager
	/// or Init must have run first.
	/// </summary>
	public void SetRounds(int ID_war){
		mainwar.SetRounds(ID_war);
	}
	/// <summary>
	/// Gets the main war manager.
	/// </summary>
	/// <returns><c>true</c>, if main war manager was gotten, <c>false</c> otherwise.</returns>
	public bool GetMainWarManager(){
		if(mainwar!=null){
			return true;
		}
		return false;
	}
	public void RuneRuning(int id,HolyHero hero,int account){
		mainwar.RuneRuning(id,hero,account);
	}
	public void OnNewBout(){
		mainwar.OnNewBout();
	}
	public bool GetAIComputer(){
		return AI_ComputerPlayers;
	}
	public void SetComputerPlayers(bool AI){
		AI_ComputerPlayers = AI;
	}
	/// <summary>
	/// Sets the I.
	/// </summary>
	/// <param name="b_net">If set to <c>true</c> b_net.</param>
	public void SetInternet(bool b_net){
		IS_Internet = b_net;
	}
	
	/// <summary>
	/// Gets the I.
	/// </summary>
	/// <returns><c>true</c>, if nternet was gotten, <c>false</c> otherwise.</returns>
	public bool GetInternet(){
		return IS_Internet;
	}
	public void Init(){
		if(mainwar==null){
			mainwar = new MainWarManager();
		}
		
		mainwar.InitCringnode();
	}
	
	public void OnBout(int LR){
		// Either branch sets the flag named by LR. An M_Teamzhanghao other than LEFT or RIGHT
		// records nothing.
		if(HolyManager._instance.M_Teamzhanghao==PlayerType.LEFT){
			if(LR==(int)PlayerType.LEFT){
				Team_left = true;
			}else if(LR==(int)PlayerType.RIGHT){
				Team_Right = true;
			}
		}else if(HolyManager._instance.M_Teamzhanghao==PlayerType.RIGHT){
			if(LR==(int)PlayerType.LEFT){
				Team_left = true;
			}else if(LR==(int)PlayerType.RIGHT){
				Team_Right = true;
			}
		}
		if(IS_Server){
			// During a team swap the server waits for both Type_Wait acknowledgments, then
			// restarts Bout and the timer. After 2 s any silent side is marked disconnected and
			// both flags are forced, so the next call ends the swap.
			if(Replacetheteam){
				if(Re_left&&Re_right){
					Replacetheteam = false;
					Re_left = false;
					Re_right = false; 
					Bout = 0;
					waritime = 0;
				}else{
					waritime += Time.deltaTime;
					if(waritime > 2){
						if(!Re_left){
							Is_ARP_left=true;
						}
						if(!Re_right){
							Is_ARP_Right=true;
						}
						Re_left = true;
						Re_right = true;
						if(GetINTARP()){
							Is_ARP = true;
						}
						if(Is_ARP){
							HolyManager._instance.mainui.Creatdiaoxiang();
						}
					}else{
						if(Is_ARP_left){
							Re_left = true;
						}
						if(Is_ARP_Right){
							Re_right = true;
						}
						if(GetINTARP()){
							Is_ARP = true;
						}
						if(Is_ARP){
							HolyManager._instance.mainui.Creatdiaoxiang();
						}
					}
				}
				return;
			}
			if(GetWar()){
				if(mainwar==null){
					mainwar = new MainWarManager();
					mainwar.InitCringnode();
				}
				mainwar.Boutsystem();
				// Clearing both flags makes the next bout wait for fresh readiness reports.
				Team_left = false;
				Team_Right = false;
			}
		}
	}
	/// <summary>
	/// Returns true at most once per 0.5 s of real time, only after SetBegin(true), and without
	/// waiting for readiness against the computer. A wait over 4 s forces both flags and marks both
	/// sides disconnected but still returns false. For example, with Oldwaritime 10.0, a check at
	/// 14.6 forces the flags, and the check at 15.1 returns true.
	/// </summary>
	private bool GetWar(){
		if(!begin){return false;}
		if(Time.realtimeSinceStartup - warbout < 0.5f){
			return false;
		}
		warbout = Time.realtimeSinceStartup;
		if(AI_ComputerPlayers){
			return true;
		}
		if(Team_left&&Team_Right){
			waritime = 0;//倒计时清零。
			Oldwaritime = Time.realtimeSinceStartup;
			return true;
		}else{
			waritime = Time.realtimeSinceStartup - Oldwaritime;
			if(waritime>4){//等待超过时间
				Team_left = true;
				Team_Right = true;
				if(waritime>4){
					if(GetINTARP()){
						Is_ARP = true;
					}
					if(Is_ARP){
						HolyManager._instance.mainui.Creatdiaoxiang();
					}
					Is_ARP_left=true;
					Is_ARP_Right=true;
					Debuger.Log("等待时间过长");
				}
			}else{
				// Within the 4 s window a side already marked disconnected counts as ready, so
				// only a live but silent side holds up the bout.
				if(Is_ARP_left){
					Team_left = true;
				}
				if(Is_ARP_Right){
					Team_Right = true;
				}
			}
			return false;
		}
	}
	
	/// <summary>
	/// Only the change from false to true restarts the wait clock, so repeated SetBegin(true) calls
	/// do not extend it.
	/// </summary>
	public void SetBegin(bool b_begin){
		if(b_begin && !begin){
			Oldwaritime = Time.realtimeSinceStartup;
		}
		begin = b_begin;
	}
	
	public void InitServer(){
		Init();
		Cringnode.Node rood =null;
		// AtID comes from the last received bout packet, so the new server resumes at that node of
		// the ring.
		rood = mainwar.Heroring.FindCurnode(AtID);
		mainwar.Heroring.CURNode(rood);
	}
	public void SendEndWar(int id_war,int team){
		// A new war id is reported at once. Repeats for the same id go out at most every 2 s, and
		// are dropped once Enddiaoxian passes 10.
		if(End_ID == id_war){
			if(Time.realtimeSinceStartup - End_time>2){
				End_time = Time.realtimeSinceStartup;
				Msg.WarEndData warEndData =new Msg.WarEndData();
				warEndData.Team = team;
				warEndData.Finish = (int)NomalWarState.Type_In_Wait;
				warEndData.IdWar = id_war;
				End_ID = id_war;
				if(Enddiaoxian>10 ){
					return;
				}
				NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null,null,warEndData,null,null);
				Enddiaoxian++;
			}
		}else{
			Msg.WarEndData warEndData =new Msg.WarEndData();
			warEndData.Team = team;
			warEndData.Finish = (int)NomalWarState.Type_In_Wait;
			warEndData.IdWar = id_war;
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT(null,null,warEndData,null,null);

			End_ID = id_war;
			End_time = Time.realtimeSinceStartup;
		}
	}
	public void ReceiveServerEndEnddata(Msg.WarEndData warEndData){
		HolyManager._instance.mainui.hasInter(true);
		// Type_In_Wait marks the named team ready, and Type_in_L/R set win or fail relative to
		// this player's side. Type_Wait_L/R are the swap acknowledgments that OnBout waits for.
		switch(warEndData.Finish){
		case (int)NomalWarState.Type_In_Wait :
			if(warEndData.Team == (int)PlayerType.LEFT){
				Team_left = true;
				Is_ARP_left = false;
			}
			if(warEndData.Team == (int)PlayerType.RIGHT){
				Team_Right = true;
				Is_ARP_Right = false;
			}
			break;
		case (int)NomalWarState.Type_in_L :
			if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
				HolyManager._instance.warstate = Mes.WarState.Win;
			}else{
				HolyManager._instance.warstate = Mes.WarState.Fail;
			}
			break;
		case (int)NomalWarState.Type_in_R :
			if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
				HolyManager._instance.warstate = Mes.WarState.Fail;
			}else{
				HolyManager._instance.warstate = Mes.WarState.Win;
			}
			break;
		case (int)NomalWarState.Type_Null :
			break;
		case (int)NomalWarState.Type_Dui_Huan://换人的话发起方
			HolyManager._instance.ReplaceTeamLR();
			Replacetheteam = true;
			break;
		case (int)NomalWarState.Type_Dui_L://发起方
			if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
				HolyManager._instance.ReplaceTeamL(warEndData.Team);
			}else if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.RIGHT){
				HolyManager._instance.ReplaceTeamR(warEndData.Team);
			}
			break;
		case (int)NomalWarState.Type_Dui_R://接受方
			if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
				HolyManager._instance.ReplaceTeamR(warEndData.Team);
			}else{
				HolyManager._instance.ReplaceTeamL(warEndData.Team);
			}
			break;
		case (int)NomalWarState.Type_Wait_L :
			Re_left = true;
			Is_ARP_left = false;
			break;
		case (int)NomalWarState.Type_Wait_R :
			Re_right = true;
			Is_ARP_Right = false;
			break;
		}	
	}
	
	public void ReceiveServerInternetFrune(Msg.FRuneData frunedata){
		if(!IS_Server){
			return;
		}
		HolyHero hero;
		int account = (int)PlayerType.LEFT;
		if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
			// A team equal to Lplayer is looked up on the side this player is on, so the lookup is
			// mirrored for a right-side player.
			if(frunedata.Lplayer == frunedata.Team){
				hero = HolyManager._instance.HolyTeamLeft.heroteam[(uint)frunedata.PosCell];
			} else {
				hero = HolyManager._instance.HolyTeamRight.heroteam[(uint)frunedata.PosCell];
			}
			account = frunedata.Lplayer;//LR 1为左,2为右.
		}else{
			if(frunedata.Lplayer == frunedata.Team){
				hero = HolyManager._instance.HolyTeamRight.heroteam[(uint)frunedata.PosCell];
			} else{
				hero = HolyManager._instance.HolyTeamLeft.heroteam[(uint)frunedata.PosCell];
			}
			account = frunedata.Lplayer;//LR 1为左,2为右.
		}
		if(mainwar==null){
			mainwar = new MainWarManager();
			mainwar.InitCringnode();
		}
		if(mainwar!=null){
			mainwar.RuneRuning(frunedata.Id,hero,account);
		}
	}
	public void ReceiveServerInternetBout(Msg.CBoutData bout){
		// Any incoming bout packet counts as a reply and resets the unanswered-send counter.
		Num_degree = 0;
		switch(bout.Serverlr){
		case 100:
			if(bout.Serverlr == 100){
				// The server answers every test, while other clients answer only higher ids:
				// client 3 tests 5 but ignores 2. A client's own echo cancels a RequestServer
				// older than 1.5 s, or else arms B_CreatServer for a claim.
				if(IS_Server){
					TestSpeed(bout.LsType);//类型
				}else{
					if(players_ID < bout.LsType){
						TestSpeed(bout.LsType);//类型
					}else if(players_ID == bout.LsType){
						if(Time.realtimeSinceStartup - playOneSpeed > 1.5f){
							B_CreatServer = false;//发现最新请求在自己之前，则放弃
							B_ReServert = false;//发现最新请求在自己之前，则放弃
						}else{
							B_CreatServer = true;
						}
					}
				}
				return;
			}
			break;
		case 101://最新请求在自己之前，则放弃,请求重新测试。
			if(bout.Serverlr == 101){
				// The claimer becomes server and moves its ring to AtID; every other client
				// records the claimer's id.
				if(bout.LsType == players_ID){
					IS_Server = true;
					ServerID = players_ID;
					InitServer();
				}else{
					IS_Server = false;
					ServerID = bout.LsType;
				}
				return;
			}
			break;
		case 102:
			// A 102 carrying this client's id in LsType matches its own TestSpeed reply. If the
			// round trip, measured from the time stored for the tested id, is under 1 s, it sends
			// 401 naming that id.
			if(bout.LsType == players_ID){
				float t_time = Time.realtimeSinceStartup - CS_Speed[bout.Bout];
				if(t_time < 1){//次时间为靠真实时间算出的间距，由于服务器太慢，
					SendRequestServerError(bout.Bout);
				}
			}
			return;
		case 103:
			break;
		case 401:
			if(bout.Serverlr == 401){
				if(bout.LsType == players_ID){
					B_ReServert = false;//发现最新请求在自己之前，则放弃
					B_CreatServer =false;
					IS_Server = false;
				}
				return;
			}
			break;
		case 501:
			if(bout.Serverlr == 501){
				if(IS_Server){
					// On the server this lengthens waritime, which OnBout's swap wait accumulates;
					// GetWar recomputes it from Oldwaritime.
					waritime = waritime + 0.5f;//根据服务器来决定时间。
				}
				return;
			}
			break;
		}
		// Code 103 and peer ids reach here. A server hearing a lower id steps down and syncs the
		// same packet: server 4 receiving 2 sets ServerID to 2 and runs SYNCData.
		if(bout.Serverlr>0){
			if(IS_Server){
				if(bout.Serverlr < ServerID){
					IS_Server = false;
					ServerID = bout.Serverlr;
				}
			}
			
			if(IS_Server){
				if(ServerID != players_ID){//无服务器设 为未知达成最终
					IS_Server = false;
				}
				hasARP = false;
				Is_ARP = false;
				return;
			}else{
				boutdata = bout;
				AtID = bout.AtId;
				SYNCData(boutdata);
			}
		}
		hasARP = false;
		Is_ARP = false;
		if(bout.LsType==players_ID){
			Is_ARP = false;
			hasARP = false;
		}
	}
	/// <summary>
	/// Sends a 102 reply carrying this client's id in LsType and the tested id in Bout, and stamps
	/// the send time for the echo check.
	/// </summary>
	public void TestSpeed(int C_Player){
		Msg.CBoutData bardata =new Msg.CBoutData();
		hasARP = true;
		Num_degree++;
		IntSpeed = Time.realtimeSinceStartup;
		CS_Speed[C_Player] = IntSpeed;
		bardata.Serverlr = 102;
		bardata.LsType = players_ID;//我的ID，客户端ID号。1.2.3...
		bardata.Bout = C_Player;
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_SERVE(bardata);
	}
	/// <summary>
	/// Teams go out in absolute order, so a right-side player's Cur_War_L lands in TeamR. Only the
	/// server fills WarId, AtId and Bout and sends its id as Serverlr. Other clients send 0, which
	/// receivers skip as bout data.
	/// </summary>
	public Msg.CBoutData SetBoutdata(){
		Msg.CBoutData bardata =new Msg.CBoutData();
		hasARP = true;
		Num_degree++;
		if(IS_Server){
			try{
				if(mainwar == null){
					Init();
				}
				bardata.WarId = mainwar.GetWarId();
				bardata.AtId = mainwar.GetAtID();//如果没有的话就是服务器还没有
				bardata.Bout = Bout;
				if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
					bardata.TeamL = HolyManager._instance.GameData.Cur_War_L;
					bardata.TeamR = HolyManager._instance.GameData.Cur_War_R;
				}else{
					bardata.TeamL = HolyManager._instance.GameData.Cur_War_R;
					bardata.TeamR = HolyManager._instance.GameData.Cur_War_L;
				}
				bardata.Serverlr = players_ID;//我的ID，客户端ID号。1.2.3...也就是说如果没有回应为0
				bardata.LsType = players_ID;//服务器类型：1.2.3....60000最大！
			}catch{
			}
		}else{
			if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
				bardata.TeamL = HolyManager._instance.GameData.Cur_War_L;
				bardata.TeamR = HolyManager._instance.GameData.Cur_War_R;
			}else{
				bardata.TeamL = HolyManager._instance.GameData.Cur_War_R;
				bardata.TeamR = HolyManager._instance.GameData.Cur_War_L;
			}
			bardata.Serverlr = 0;
			bardata.LsType = players_ID;			
			bardata.WarId = 0;
			bardata.AtId = 0;
		}
		return bardata;
	}
	public void RequestServer(){
		// The first call stamps playOneSpeed and sends request 100 unless this client is already
		// server. Later calls do nothing until a 100 echo arms B_CreatServer, and then they send
		// the claim.
		if(!B_ReServert){
			playOneSpeed = Time.realtimeSinceStartup;
			B_ReServert = true;
			B_CreatServer = false;
			if(IS_Server){
				return;
			}
			Msg.CBoutData bardata =new Msg.CBoutData();
			hasARP = true;
			Num_degree++;
			bardata.Serverlr = 100;
			bardata.LsType = players_ID;//我的ID，客户端ID号。1.2.3...
			NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_SERVE(bardata);
		}else if(B_CreatServer){
			CreatServer();
		}
	}
	
	public void CreatServer(){
		if(IS_Server){
			return;
		}
		Msg.CBoutData bardata =new Msg.CBoutData();
		hasARP = true;
		Num_degree++;
		bardata.Serverlr = 101;
		bardata.LsType = players_ID;//我的ID，客户端ID号。1.2.3...
		B_CreatServer = false;
		B_ReServert = false;
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_SERVE(bardata);
	}
	public bool GetINTARP(){
		// This latches: more than two unanswered sends, such as Num_degree 3, sets Is_ARP, and it
		// stays set until an incoming bout packet clears it.
		if(Num_degree>2&&hasARP){
			Is_ARP = true;
		}
		return Is_ARP;
	}
	/// <summary>
	/// Sends the request server error.
	/// </summary>
	private void SendRequestServerError(int p_ID){
		Msg.CBoutData bardata =new Msg.CBoutData();
		hasARP = true;
		Num_degree++;
		bardata.Serverlr = 401;
		bardata.LsType = p_ID;//最新申请ID。1.2.3...
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_SERVE(bardata);
	}
	public void SendWaiLongtime(){
		Msg.CBoutData bardata =new Msg.CBoutData();
		hasARP = true;
		Num_degree++;
		bardata.Serverlr = 501;
		bardata.LsType = players_ID;//发送长时间等待。
		NetworkMgr.m_pSend.SEND_CG_REQ_REQ_SYNC_CAMP_SERVE(bardata);
	}
	/// <summary>
	/// Only ever raises the counts, mapping absolute teams back to local sides. A right-side player
	/// with Cur_War_L 3 receiving TeamR 5 sets it to 5 and calls OnVSWaringL(5).
	/// </summary>
	private void SYNCData(Msg.CBoutData boutda){
		//参战服务器
		if(HolyManager._instance.GameData.PlayerLR == (int)PlayerType.LEFT){
			if(boutda.TeamL > HolyManager._instance.GameData.Cur_War_L && boutda.TeamL>0){
				HolyManager._instance.GameData.Cur_War_L = boutda.TeamL;
				HolyManager._instance.OnVSWaringL(HolyManager._instance.GameData.Cur_War_L);
			}
			if(boutda.TeamR > HolyManager._instance.GameData.Cur_War_R && boutda.TeamR>0){
				HolyManager._instance.GameData.Cur_War_R = boutda.TeamR;
				HolyManager._instance.OnVSWaringR(HolyManager._instance.GameData.Cur_War_R);
			}
		}else{
			if(boutda.TeamR > HolyManager._instance.GameData.Cur_War_L && boutda.TeamR>0){
				HolyManager._instance.GameData.Cur_War_L = boutda.TeamR;
				HolyManager._instance.OnVSWaringL(HolyManager._instance.GameData.Cur_War_L);			
			}
			if(boutda.TeamL > HolyManager._instance.GameData.Cur_War_R && boutda.TeamL>0){
				HolyManager._instance.GameData.Cur_War_R = boutda.TeamL;
				HolyManager._instance.OnVSWaringR(HolyManager._instance.GameData.Cur_War_R);
			}
		}

	}
}
