/*
 * Drives the equipment evolution window. It shows the materials the current equipment needs, the
 * item it evolves into and its stats before and after, and it sends the evolve request. Awake
 * stores the instance in a static field and registers it with UIManager. OnEnter calls Init, which
 * reads the item config for eqSlot.Eq and fills the material cells and the result preview; through
 * SetInfo it also fills the stat labels and showMsg. OnEvolve checks the materials and the
 * required level before sending. When the animation's position tween ends, OnFinish takes the new
 * equipment id from UIEquiptment's current slot and runs Init again, so eqSlot must be set before
 * OnEnter.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIEqEvolution : UIBase {
	/// <summary>
	/// Assigned in Awake, so whichever window wakes last replaces it.
	/// </summary>
	public static UIEqEvolution instance;
	public Msg.EqSlot eqSlot;			//装备模型
	public List<UIEvolutionItem> items = new List<UIEvolutionItem>();
	public UIButton bt_evolve;			//进化按钮
	/// <summary>
	/// This is the team slot sent with the request. While both it and eqSlot.Slot are 0, OnEvolve
	/// fills them from the current team and from UIEquiptment's slot.
	/// </summary>
	public uint tSlot = 0;
	public UIEvolutionItem evolveItem;	//进阶单元
	public UIEvolutionItem nowItem;		//消耗单元
	public UILabel lb_bfInfo;
	public UILabel lb_afInfo;
	public UILabel lb_needLv;
	public GameObject go_eff;
	public UIItemBase go_popupItem;
	public UIEqEvolutionAnimation anima;
	/// <summary>
	/// SetInfo builds this stat-gain text and EvolutionSucceed shows it, so it holds whatever the
	/// most recent SetInfo call wrote.
	/// </summary>
	private string showMsg = string.Empty;
	private void Awake(){
		instance = this;
		UIManager.instance.RegisterUI(this);
	}

	protected override void Start (){
		base.Start();
		EventDelegate.Add(bt_evolve.onClick,OnEvolve);
		// Re-running Init when the position tween ends is what refreshes the window to the evolved
		// item.
		EventDelegate.Add(anima.tw_pos_item.onFinished,OnFinish);
	}

	public override void OnEnter(){
		Init();
	}

	public override void OnExit(){
	
	}

	private void Init(){
		ConfigsData.ItemDateTxt itemData = ConfigsData.GetItemData(eqSlot.Eq.Id);
		// Each config entry fills one material cell, so items needs at least as many cells as
		// evolveItem has entries or the index throws. An entry with itemId 0 marks its cell as not
		// needed.
		for(int i = 0; i < itemData.evolveItem.Count; i++){
			if(itemData.evolveItem[i].itemId != 0){
				items[i].itemId = itemData.evolveItem[i].itemId;
				items[i].needNum = itemData.evolveItem[i].itemNum;
				items[i].Init();
			}else{
				items[i].NoNeed();
			}
		}
		// When evolveId is 0 there is no target item. A tip is shown, the result icon is cleared
		// and the button is disabled, while nowItem, the popup and the stat labels keep their
		// previous contents.
		if(itemData.evolveId == 0){
			UIBoxManager.instance.CommonTips(12081);
			evolveItem.sp_icon.spriteName = string.Empty;
			bt_evolve.isEnabled = false;
		}else{
			evolveItem.itemId = itemData.evolveId;
			evolveItem.Init();
			bt_evolve.isEnabled = true;
			nowItem.itemId = eqSlot.Eq.Id;
			nowItem.Init();
			go_popupItem.itemId = itemData.evolveId;
			// The popup preview shows the target item id together with the config's Lv value.
			go_popupItem.itemLv = itemData.Lv;
			go_popupItem.Init();
			SetInfo(eqSlot.Eq);
		}
	}

	private void SetInfo(Msg.Equiptment eq){
		ConfigsData.ItemDateTxt oldData = ConfigsData.GetItemData(eq.Id);
		ConfigsData.ItemDateTxt newData = ConfigsData.GetItemData(oldData.evolveId);
		string bfInfo = string.Empty;
		string afInfo = string.Empty;
		// showMsg starts with the green colour code, and each gained stat is appended after it.
		showMsg = UIConstValue.Greed;
		// Only stats that are non-zero on the current item get lines, so a stat that only the
		// target has is not listed. Each shown value is base + level × Strent. Example: Attack
		// 100, Strent 5 and level 10 show 150; a target with Attack 140 and Strent 6 shows 200,
		// and showMsg gains +50, from (140−100) + 10×(6−5).
		if(oldData.Attack != 0){
			bfInfo += UIMethod.LoadUIText(50042) + "+" + ((float)oldData.Attack + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50042) + "+" + ((float)newData.Attack + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50042) + " +" + ((newData.Attack - oldData.Attack) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Blo != 0){
			bfInfo += UIMethod.LoadUIText(50045) + "+" + ((float)oldData.Blo + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50045) + "+" + ((float)newData.Blo + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50045) + " +" + ((newData.Blo - oldData.Blo) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Con != 0){
			bfInfo += UIMethod.LoadUIText(50041) + "+" + ((float)oldData.Con + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50041) + "+" + ((float)newData.Con + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50041) + " +" + ((newData.Con - oldData.Con) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Cri != 0){
			bfInfo += UIMethod.LoadUIText(50046) + "+" + ((float)oldData.Cri + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50046) + "+" + ((float)newData.Cri + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50046) + " +" + ((newData.Cri - oldData.Cri) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Criadd != 0){
			bfInfo += UIMethod.LoadUIText(50047) + "+" + ((float)oldData.Criadd + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50047) + "+" + ((float)newData.Criadd + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50047) + " +" + ((newData.Criadd - oldData.Criadd) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Hit != 0){
			bfInfo += UIMethod.LoadUIText(50048) + "+" + ((float)oldData.Hit + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50048) + "+" + ((float)newData.Hit + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50048) + " +" + ((newData.Hit - oldData.Hit) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Magdef != 0){
			bfInfo += UIMethod.LoadUIText(50044) + "+" + (oldData.Magdef + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50044) + "+" + (newData.Magdef + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50044) + " +" + ((newData.Magdef - oldData.Magdef) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Pen != 0){
			bfInfo += UIMethod.LoadUIText(50049) + "+" + ((float)oldData.Pen + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50049) + "+" + ((float)newData.Pen + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50049) + " +" + ((newData.Pen - oldData.Pen) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Phydef != 0){
			bfInfo += UIMethod.LoadUIText(50043) + "+" + ((float)oldData.Phydef + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50043) + "+" + ((float)newData.Phydef + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50043) + " +" + ((newData.Phydef - oldData.Phydef) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Rat != 0){
			bfInfo += UIMethod.LoadUIText(50050) + "+" + ((float)oldData.Rat + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50050) + "+" + ((float)newData.Rat + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50050) + " +" + ((newData.Rat - oldData.Rat) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		if(oldData.Res != 0){
			bfInfo += UIMethod.LoadUIText(50051) + "+" + ((float)oldData.Res + (float)eq.Lv * oldData.Strent) + "\n";
			afInfo += UIMethod.LoadUIText(50051) + "+" + ((float)newData.Res + (float)eq.Lv * newData.Strent) + "\n";
			showMsg += UIMethod.LoadUIText(50051) + " +" + ((newData.Res - oldData.Res) + eq.Lv * (newData.Strent - oldData.Strent));
		}
		lb_bfInfo.text = bfInfo;
		lb_afInfo.text = afInfo;

		string color = string.Empty;
		// The level requirement shows green once the equipment level reaches evolveLv and red
		// otherwise; for example, level 20 against evolveLv 25 shows red.
		if(eqSlot.Eq.Lv >= oldData.evolveLv){
			color = UIConstValue.Greed;
		}else{
			color = UIConstValue.Red;
		}
		lb_needLv.text = UIConstValue.Orange + UIMethod.LoadUIText(52006) + " [-]" + color + oldData.evolveLv;
	}

	private void OnEvolve(){
		// The checks run in order: the first three material cells, then the level. The request is
		// sent only if both pass, which also means items needs at least three cells.
		if(items[0].enough && items[1].enough && items[2].enough){
			if(eqSlot.Eq.Lv >= ConfigsData.GetItemData(eqSlot.Eq.Id).evolveLv){
				// The slot ids are filled only while both are still 0, and after that they stay as
				// set for later requests.
				if(tSlot == 0 && eqSlot.Slot == 0){
					tSlot = UITeamManager .instance .currentTeamData .Slot;
					eqSlot.Slot = UIEquiptment.instance.curEqSlot.Slot;
				}
				// No reply is handled here; EvolutionSucceed and PlayAnimation are the public
				// entry points for the outcome.
				NetworkMgr.m_pSend.SEND_CG_REQ_EQUIPT_UP(tSlot,eqSlot .Slot );	
			}else{
				UIBoxManager.instance.CommonTips(12082);
			}
		}else{
			UIBoxManager.instance.CommonTips(10206);		
		}
	}

	public void OnClose(){
		// Leaves the current UI through the UIManager entry keyed by this class's name, then plays
		// the window's close animation.
		UIManager.mUIScript[this.GetType().Name].ExitCurUI();
		ui_cur.GetComponent<UIWindowAnimation2>().OnClose();
	}


	public void EvolutionSucceed(){
		UIPopupManager.instance.BubblingTips(showMsg);

	}

	public void PlayAnimation(){
		anima.PlayForward();
		// Spawns a copy of the effect prefab, and this class keeps no reference to the copy.
		Instantiate(go_eff);
	}

	private void OnFinish(){
		// The new id is read from UIEquiptment's current slot, so that slot must already hold the
		// evolved equipment when the tween ends.
		eqSlot.Eq.Id = UIEquiptment.instance.curEqSlot.Eq.Id;
		Init();
	}

	private void SetNull(){
		items = null;
		evolveItem = null;
		nowItem = null;
		lb_bfInfo = null;
		lb_afInfo = null;
		bt_evolve = null;
		lb_needLv = null;
		go_eff = null;
		go_popupItem = null;
		anima = null;
	}

	private void OnDestroy(){
		SetNull();
	}
}
