/*
 * Runs an expedition on the section map. Init rebuilds the map, redraws the route walked so far
 * from UIGlobal.exPoint and places the marker on its last point; OnGo then asks the server to
 * move. The GoForward reply stores the target in nextPos. SetCondition then either plays the exit
 * roulette in SetRight or goes straight to SetWay, which animates the marker and a growing path
 * before SendAttackMsg starts a battle or sends AttackPoint. The AttackPoint reply loads the main
 * game, and the AttackPointResult reply re-runs Init, which moves startPos on, then shows a
 * dialogue or the go/back panel for the point's event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DALDANOR;
using Mes;

public class UIExpeditionStart : MonoBehaviour {
	public GameObject ui;
	public UIExpeditionMap map;
	uint mapId;
	public List<UIExpeditionMapConditionMsg> condition;
	public TweenPosition conditionTwPos;

	public UIButton bt_setTime;
	public UIButton bt_go;
	public TweenPosition tw_pos;
	public UIButton bt_exit;

	public 	GameObject go_path;
	public GameObject pathParent;
	List<GameObject> paths=new List<GameObject>();

	public GameObject go_goOrBack;

	uint startPos;
	Msg.GoForward nextPos;

	float waiteTime=1.3f;
	float moveTime=0.3f;

	public UIExpeditionDialogue ui_dialogue;

	public GameObject go_hero;
	public UIGrid grid;
	List<GameObject> heros=new List<GameObject>();
	List<UIExpeditionHero> heroMsgs = new List<UIExpeditionHero>();
	public UIButton bt_cure1;
	public UIButton bt_cure2;
	public UIButton bt_cure3;
	public UILabel lb_cure1;
	public UILabel lb_cure2;
	public UILabel lb_cure3;

	public UILabel lb_cureNum;
	/// <summary>
	/// bt_setTime stays disabled except while the roulette plays.
	/// </summary>
	void Start () {
		EventDelegate.Add(bt_go.onClick,OnGo);
		NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
		EventDelegate.Add(bt_exit.onClick,OnExit);
		EventDelegate.Add(bt_setTime.onClick,OnSetTime);
		EventDelegate.Add(bt_cure1.onClick,OnUseCure);
		EventDelegate.Add(bt_cure2.onClick,OnUseCure);
		EventDelegate.Add(bt_cure3.onClick,OnUseCure);

		bt_setTime.isEnabled=false;
	}

	public void Init(uint mapId){
		Debuger.Log(mapId);
		this.mapId=mapId;
		map.Init((int)mapId);
		ui.SetActive(true);
		for(int i=0;i<condition.Count;i++){
			condition[i].gameObject.SetActive(false);
		}

		// With no visited point, the run starts from the map's configured start point.
		if(UIGlobal.exPoint.Count==0){
			startPos=UIConstValue.ExStartSection[mapId];
		}
		else{
			startPos=UIGlobal.exPoint[UIGlobal.exPoint.Count-1];
		}

		// recPos 0 means there is no previous point yet, so n visited points draw n-1 segments,
		// each built like the gray paths on the map.
		uint recPos=0;
		for(int i=0;i<paths.Count;i++){
			Destroy(paths[i]);
		}
		paths.Clear();
		for(int i=0;i<UIGlobal.exPoint.Count;i++){
			if(recPos!=0){
				GameObject go=NGUITools.AddChild(pathParent,go_path);
				go.transform.localPosition=ConfigsData.cfg_expeditionPosData[recPos].pos;
				go.GetComponent<UISprite>().width=(int)Vector2.Distance(ConfigsData.cfg_expeditionPosData[recPos].pos,ConfigsData.cfg_expeditionPosData[UIGlobal.exPoint[i]].pos);
				Vector2 v2=ConfigsData.cfg_expeditionPosData[UIGlobal.exPoint[i]].pos-ConfigsData.cfg_expeditionPosData[recPos].pos;
				if(v2.y>0){
					go.transform.localEulerAngles=new Vector3(0,0,Vector2.Angle(v2,new Vector2(1,0)));
				}
				else{
					go.transform.localEulerAngles=new Vector3(0,0,-Vector2.Angle(v2,new Vector2(1,0)));
				}

				paths.Add(go);
			}
			recPos=UIGlobal.exPoint[i];
		}

		// The marker floats 30 units above the point.
		tw_pos.transform.localPosition=ConfigsData.cfg_expeditionPosData[startPos].pos+new Vector2(0,30);

		SetCureButton();
	}

	void OnGo(){
		// Moving needs at least 5 power; otherwise the power shop opens.
		if(UIGlobal.playerdata.Power>=5){
			NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_GoForward);
			SetGoOrBack(0);
		}
		else{
			Debuger.Log("体力不足");
			UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.POWER);
		}
	}

	public void OnExit(){
		SetGoOrBack(0);

		NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_ExitMap);
		// Clearing the visited list makes the next Init start again from the configured start
		// point.
		UIGlobal.exPoint.Clear();
		for(int i=0;i<paths.Count;i++){
			Destroy(paths[i]);
		}
		paths.Clear();
	}

	public void SetGoOrBack(uint secId){
		Debuger.Log("SetGoOrBack");
		// Id 0, or a point with no exits, hides the panel. Otherwise the hero list is rebuilt from
		// team slots with a non-zero HeroId, with colliders off, and Go is enabled. The camp
		// counter is green while uses remain and red at zero.
		if(secId!=0){
			if(ConfigsData.cfg_expeditionPosData[secId].points.Count>0){
				for(int i=0;i<heros.Count;i++){
					Destroy(heros[i]);
				}
				heros.Clear();
				heroMsgs.Clear();
				foreach(Msg.TeamData data in UIGlobal.heroTeam.Team)
				{
					if(data.HeroId!=0){
						GameObject go=NGUITools.AddChild(grid.gameObject,go_hero);
						UIExpeditionHero sc=go.GetComponent<UIExpeditionHero>();
						heros.Add(go);
						heroMsgs.Add(sc);
						go.GetComponent<BoxCollider>().enabled=false;
						sc.Init(CHeroData.heros[data.HeroId].hero);
					}
				}
				grid.repositionNow=true;
				go_goOrBack.SetActive(true);
				bt_go.isEnabled=true;
				string str=string.Empty;
				if(UIGlobal.expeditionCureNum>0){
					str=UIConstValue.Greed;
				}
				else{
					str=UIConstValue.Red;
				}
				lb_cureNum.text="点击帐篷露营恢复冒险小队生命值 剩下使用次数"+str+UIGlobal.expeditionCureNum+"/3";
			}
			else{
				go_goOrBack.SetActive(false);
			}
		}
		else{
			go_goOrBack.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the panel and camp counter but keeps Go disabled.
	/// </summary>
	public void SetGoEnabled(){
		go_goOrBack.SetActive(true);
		string str=string.Empty;
		if(UIGlobal.expeditionCureNum>0){
			str=UIConstValue.Greed;
		}
		else{
			str=UIConstValue.Red;
		}
		lb_cureNum.text="点击帐篷露营恢复冒险小队生命值 剩下使用次数"+str+UIGlobal.expeditionCureNum+"/3";
		bt_go.isEnabled=false;
	}

	public void AnsNetWork(int id, System.IO.Stream body){
		switch((Msg.MsgId)id){
		case Msg.MsgId.ID_GoForward:
		{
			Debuger.Log("GoForward");
			Msg.GoForward msg=new Msg.GoForward();
			Msg.GoForward.Deserialize(body,msg);
			// SetCondition, SetRight, SetWay, SendAttackMsg and the AttackPoint reply all read
			// nextPos later. startPos is not changed here, so it still names the point being left.
			UIGlobal.exPoint.Add(msg.Id);
			Debuger.Log(msg.Id);
			nextPos=msg;
			SetCondition();
			break;
		}
		case Msg.MsgId.ID_AttackPoint:
		{
			Debuger.Log("AttackPoint");
			Msg.AttackPoint msg=new Msg.AttackPoint();
			Msg.AttackPoint.Deserialize(body,msg);
			// The battle's section id is the target point, and the expedition is recorded as the
			// UI to return to.
			UIGlobal.curSection=new Msg.Section();
			UIGlobal.curSection.SectionId=nextPos.Id;
			Debuger.Log(UIGlobal.curSection.SectionId);

			UIGlobal.warType = WarType.Wilderness;
			UIBackMainScene.RecUI(UIBackMainScene.BackUI.EXPEDITION);
			UIQuickEnter.LoadMainGame();
			break;
		}
		case Msg.MsgId.ID_AttackPointResult:
		{
			Debuger.Log("AttackPointResult");
			Msg.AttackPointResult msg=new Msg.AttackPointResult();
			Msg.AttackPointResult.Deserialize(body,msg);
			// Init takes the point's groupId; this rebuilds the map and sets startPos to the point
			// just reached.
			Init(ConfigsData.cfg_expeditionPosData[msg.Point].groupId);
			ConfigsData.TxtExpeditionPosData info=ConfigsData.cfg_expeditionPosData[msg.Point];
			switch(info.eventType){
			case 1:
				Debuger.Log("随机点");
				SetGoOrBack(msg.Point);
				break;
			case 4:	
				// Int Random.Range excludes the upper bound, so this picks 13101 to 13103.
				int random4=UnityEngine.Random.Range(13101,13104);
				ui_dialogue.Init(msg.Point,(uint)random4,msg.Items);
				break;
			case 5:
				int random3=UnityEngine.Random.Range(13201,13203);
				// Type 5 shows a red minus of eventValue, and type 6 a green plus.
				ui_dialogue.Init(msg.Point,(uint)random3,UIConstValue.Red+"-"+info.eventValue);
				break;
			case 6:
				int random1=UnityEngine.Random.Range(13301,13304);
				ui_dialogue.Init(msg.Point,12131,UIConstValue.Greed+"+"+info.eventValue);
				break;
			case 7:
				Debuger.Log("无任何事件点");
				SetGoOrBack(msg.Point);
				break;
			}
			break;
		}
		}
	}


	void SetCondition(){
		// These are the exits of the point being left. With two or more exits, one entry per exit
		// is shown unmarked, and entries from index 3 down to the exit count are hidden, so the
		// list needs at least four entries. One exit or none skips the roulette.
		List<ConfigsData.TxtExpeditionPoint> points=ConfigsData.cfg_expeditionPosData[startPos].points;
		if(points.Count>1){
			for(int i=0;i<points.Count;i++){
				condition[i].gameObject.SetActive(true);
				condition[i].Init(points[i]);
				condition[i].Not();
			}
			for(int i=3;i>=points.Count;i--){
				condition[i].gameObject.SetActive(false);
			}
			StartCoroutine(SetRight());
		}
		else{
			SetWay();
		}
	}

	IEnumerator SetRight(){
		float recWaiteTime = waiteTime;
		float recMoveTime = moveTime;

		// nextPos.Num is the 1-based position of the chosen exit. Each step slides the strip 200
		// units left and marks the passed exit wrong, and the last step marks the chosen one
		// right. With Num 3, slides from 200 to 0 and 0 to -200 mark exits 0 and 1 wrong, then
		// -200 to -400 marks exit 2 right.
		int way=(int)nextPos.Num;
		bt_setTime.isEnabled=true;
		for(int i=0;i<way-1;i++){
			conditionTwPos.from=new Vector3((-i+1)*200,-267.72f,0);
			conditionTwPos.to=new Vector3(-i*200,-267.72f,0);
			conditionTwPos.ResetToBeginning();
			conditionTwPos.PlayForward();
			// waiteTime and moveTime are read at each wait, so OnSetTime skips the remaining
			// pauses mid-roulette; the saved values are restored at the end.
			yield return new WaitForSeconds(waiteTime);
			condition[i].SetWrong();
			yield return new WaitForSeconds(moveTime);
		}
		conditionTwPos.from=new Vector3((2-way)*200,-267.72f,0);
		conditionTwPos.to=new Vector3((1-way)*200,-267.72f,0);
		conditionTwPos.ResetToBeginning();
		conditionTwPos.PlayForward();
		yield return new WaitForSeconds(waiteTime);
		condition[way-1].SetRight();
		for(int i=3;i>=way;i--){
			condition[i].Not();
		}
		yield return null;
		waiteTime = recWaiteTime;
		moveTime = recMoveTime;
		bt_setTime.isEnabled=false;
		Invoke("SetWay",1);
	}

	/// <summary>
	/// Zeroes both delays to skip the roulette; SetRight restores them afterward.
	/// </summary>
	void OnSetTime(){
		waiteTime=0;
		moveTime=0;
	}

	void SetWay(){
		tw_pos.from=ConfigsData.cfg_expeditionPosData[startPos].pos+new Vector2(0,30);
		tw_pos.to=ConfigsData.cfg_expeditionPosData[nextPos.Id].pos+new Vector2(0,30);
		tw_pos.ResetToBeginning();
		tw_pos.PlayForward();

		// This segment grows: iTween drives its width from 0 to the full distance over the marker
		// tween's duration through SetWidth. The attack step follows half a second after the tween
		// ends.
		GameObject go=NGUITools.AddChild(pathParent,go_path);
		pathAnim=go.GetComponent<UISprite>();
		go.transform.localPosition=ConfigsData.cfg_expeditionPosData[startPos].pos;
		int width=(int)Vector2.Distance(ConfigsData.cfg_expeditionPosData[startPos].pos,ConfigsData.cfg_expeditionPosData[nextPos.Id].pos);
		Vector2 v2=ConfigsData.cfg_expeditionPosData[nextPos.Id].pos-ConfigsData.cfg_expeditionPosData[startPos].pos;
		if(v2.y>0){
			go.transform.localEulerAngles=new Vector3(0,0,Vector2.Angle(v2,new Vector2(1,0)));
		}
		else{
			go.transform.localEulerAngles=new Vector3(0,0,-Vector2.Angle(v2,new Vector2(1,0)));
		}
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",width,"time",tw_pos.duration,"onupdate","SetWidth"));
		paths.Add(go);
		Invoke("SendAttackMsg",tw_pos.delay+tw_pos.duration+0.5f);
	}

	void SetWidth(int value){
		pathAnim.width=value;
	}

	/// <summary>
	/// The newest path sprite, resized by SetWidth.
	/// </summary>
	UISprite pathAnim;

	void SendAttackMsg(){
		ConfigsData.TxtExpeditionPosData info=ConfigsData.cfg_expeditionPosData[nextPos.Id];
		// Types 2 and 3, the red and boss markers, go through the battle preparation flow; other
		// types ask the server directly.
		if(info.eventType==2||info.eventType==3){
			StartCoroutine(UIQuickEnter.EnterExpeditionReady(nextPos.Id));
		}
		else{
			NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_AttackPoint);
		}
	}

	public void SetCureButton(){
		// For each of the three cure item ids, show the bag count and enable the button, or show
		// ×0 and disable it.
		if(UIBackSack.items.ContainsKey(121008)){
			lb_cure1.text="×"+UIBackSack.items[121008].Num;
			bt_cure1.isEnabled=true;
		}
		else{
			lb_cure1.text="×0";
			bt_cure1.isEnabled=false;
		}

		if(UIBackSack.items.ContainsKey(121009)){
			lb_cure2.text="×"+UIBackSack.items[121009].Num;
			bt_cure2.isEnabled=true;
		}
		else{
			lb_cure2.text="×0";
			bt_cure2.isEnabled=false;
		}

		if(UIBackSack.items.ContainsKey(121010)){
			lb_cure3.text="×"+UIBackSack.items[121010].Num;
			bt_cure3.isEnabled=true;
		}
		else{
			lb_cure3.text="×0";
			bt_cure3.isEnabled=false;
		}
	}

	void OnUseCure(){
		if(UIGlobal.expeditionCureNum>0){
			// UIButton.current tells which of the three buttons fired, and that button's item
			// NetId is sent. The remaining-use counter is lowered here, right after sending.
			if (UIButton.current == bt_cure1) {
				NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(UIBackSack.items[121008].NetId, 1, 0);
			} else if (UIButton.current == bt_cure2) {
				NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(UIBackSack.items[121009].NetId, 1, 0);
			} else if (UIButton.current == bt_cure3) {
				NetworkMgr.m_pSend.SEND_CG_REQ_USE_ITEM(UIBackSack.items[121010].NetId, 1, 0);
			}
		UIGlobal.expeditionCureNum--;
			string str=string.Empty;
			if(UIGlobal.expeditionCureNum>0){
				str=UIConstValue.Greed;
			}
			else{
				str=UIConstValue.Red;
			}
			lb_cureNum.text = "点击帐篷露营恢复冒险小队生命值 剩下使用次数" + str + UIGlobal.expeditionCureNum + "/3";
		}
	}

	public void UpdateHeroBloom(){
		// Refreshes each hero entry built by the last SetGoOrBack.
		for(int i=0;i<heroMsgs.Count;i++){
			heroMsgs[i].UpdateBloom();
		}
	}

	void OnDestroy(){
		if(NetworkMgr.instance!=null){
			NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
		}
	}
}
