/*
 * Builds the rune screen. Entering requests the rune message. Init, run as a coroutine, waits 0.25
 * s, then sorts rune configs by slot. It creates a slot widget on the left or right grid for each
 * level-1 rune, plus a draggable card for each unlocked one. It then moves the cards listed in
 * UIGlobal.runesData onto their battle slots. On exit it reads each card's battle flag and slot;
 * if exactly six valid placements differ from UIGlobal.runesData.Rune, it overwrites that list,
 * then destroys the widgets.
 */
using UnityEngine;
using System.Collections;
using Msg;
using System.IO;
using System.Collections.Generic;
using DALDANOR.BQ;

public class UIRune : UIBase
{

	public static UIRune instance;

	/// <summary>
	/// Battle slot anchors indexed by rune slot number minus one, so slot 1 uses element 0.
	/// </summary>
	public List<GameObject> battleSlotList = new List<GameObject>();
	
    public KeyValuePair<uint,ConfigsData.TxtRuneSkill> curRune;
	
	public GameObject go_slot;

	public UIGrid left_slotGrid;

	public UIGrid right_slotGrid;
	
	public List<GameObject> slotList = new List<GameObject>();
	
	public List<UIRuneSlot> slotStList = new List<UIRuneSlot>();
	
	public GameObject go_rune;
	
	public GameObject go_left_runePos;
	
	public GameObject go_right_runePos;
	
	public List<GameObject> runeList = new List<GameObject>();
	
	public List<UIRuneCard> runeCard = new List<UIRuneCard>();
	
	public UIAtlas runeAtlas;

	public UIAtlas rune_greyAtlas;
	
	public UILabel lb_desc;

	/// <summary>
	/// Config runes with a non-zero slot, ascending by slot; filled by RuneSkillSort.
	/// </summary>
	private List<ConfigsData.TxtRuneSkill> runeSkill = new List<ConfigsData.TxtRuneSkill>();
	
	#region -------------- 主方法 -------------

	void Awake ()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);
	}
	
	protected override void Start ()
	{
		base.Start();
		
		NetworkMgr.instance.AddDelegatePacketProc(new PacketProc(AnsNetWork));
	}
	
	public override void OnEnter ()
	{
		NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_Runes);
	}
	
	public IEnumerator Init()
	{
        Debuger.Log("Init");
		yield return new WaitForSeconds(0.25f);
        RuneSkillSort();
		CreatSlot();
		SetRunePos();
	}

    private void RuneSkillSort()
    {
        runeSkill.Clear();
        foreach (var data in ConfigsData.cfg_runeSkill)
        {
            // Slot 0 entries are left out of the screen entirely.
            if (data.Value.slot == 0) continue;
            runeSkill.Add(data.Value);
        }
        // Orders ascending by slot, so slot widgets are created in slot order.
        runeSkill.Sort(delegate(ConfigsData.TxtRuneSkill r1, ConfigsData.TxtRuneSkill r2)
        {
            if (r1.slot < r2.slot)
                return -1;
            else
                return 1;
        });
    }

	public override void OnExit ()
	{
		// SendNetwork must run first: it reads runeCard, which OnClear empties.
		SendNetwork();
		OnClear();
	}
	#endregion
	
	#region -------------- 辅助方法 ------------

    /// <summary>
    /// Destroys every slot and card object, unsubscribes OnEventClick from each card and empties
    /// all four lists, so CreatSlot can rebuild without duplicates.
    /// </summary>
    private void OnClear()
    {
        foreach (var go in slotList)
        {
            NGUITools.Destroy(go);
        }
        foreach (var go in runeList)
        {
            NGUITools.Destroy(go);
        }
        foreach (var go in runeCard)
        {
            go.eventClick -= OnEventClick;
        }
        slotList.Clear();
        slotStList.Clear();
        runeList.Clear();
        runeCard.Clear();
    }
	
	private void CreatSlot()
	{
		OnClear();
		// Only the first locked slot met in slot order gets marked as the next to open.
		bool hasSetNext = true;
		int runeNum = 0;
        foreach (var data in runeSkill)
		{
			// Only level-1 entries get a slot; target 1 goes to the left side, any other value to
			// the right.
			if(data.lv == 1)
			{
				GameObject go;
                if (data.target == 1)
				{
					go  = NGUITools.AddChild(left_slotGrid.gameObject,go_slot);
				}
				else
				{
					go  = NGUITools.AddChild(right_slotGrid.gameObject,go_slot);
				}
				slotList.Add(go);
				UIRuneSlot slot = go.GetComponent<UIRuneSlot>();
                slot.localRune = data;
				slot.Init();
				slotStList.Add(slot);
                // A card is made only for runes the player's level has unlocked; its startPos is
                // its slot, which UIRuneCard uses as the place to return to.
                if (data.openLv <= UIGlobal.playerdata.Lv)
				{
					GameObject goRune;
                    if (data.target == 1)
					{
						goRune = NGUITools.AddChild(go_left_runePos,go_rune);
					}
					else
					{
						goRune = NGUITools.AddChild(go_right_runePos,go_rune);
					}
					
					runeList.Add(goRune);
					UIRuneCard card = goRune.GetComponent<UIRuneCard >();
					card.eventClick += OnEventClick;
					card.startPos = go.transform;
                    card.localRune = data;
					card.Init();
					runeCard.Add(card);
					runeNum ++;
				}
				else
				{
					if(hasSetNext)
					{
						hasSetNext = false;
						slot.isNextOpen = true;
                        slot.Init();
					}
				}
			}
		}

        left_slotGrid.repositionNow = true;
        right_slotGrid.repositionNow = true;
	}
	
	private void SetRunePos()
	{
		int num1 = 0;
		int num2 = 0;
        // Each side gets its own three-column grid, 120 units across and 115 down; e.g. the fifth
        // left card (num1 = 4) lands at (120, -115).
        for (int i = 0; i < runeCard.Count; i++)
        {
            if (runeCard[i].localRune.target == 1)
            {
                runeCard[i].transform.localPosition = new Vector3((float)(120 * (num1 % 3)), (float)(-115 * (num1 / 3)), 0);
                num1++;
            }
            else
            {
                runeCard[i].transform.localPosition = new Vector3((float)(120 * (num2 % 3)), (float)(-115 * (num2 / 3)), 0);
                num2++;
            }
        }

        // Cards named in the saved rune data are moved onto battleSlotList[Slot - 1], reparented
        // there and flagged as in battle with that slot number.
        for (int i = 0; i < UIGlobal.runesData.Rune.Count; i++)
        {
            Rune rune = UIGlobal.runesData.Rune[i];
            for (int j = 0; j < runeCard.Count; j++)
            {
                UIRuneCard card = runeCard[j];
                if (card.localRune.runeId == rune.Id)
                {
                    card.transform.position = battleSlotList[(int)rune.Slot - 1].transform.position;
                    card.transform.parent = battleSlotList[(int)rune.Slot - 1].transform.parent;
                    card.isBattle = true;
                    card.slot = rune.Slot;
                    NGUITools.MarkParentAsChanged(card.gameObject);
                    break;
                }
            }
        }
	}
	
	/// <summary>
	/// Builds the placement list and, if it is valid and changed, stores it in
	/// UIGlobal.runesData.Rune.
	/// </summary>
	private void SendNetwork()
	{
		List<Msg.Rune> temp = new List<Msg.Rune >();
		foreach(UIRuneCard card in runeCard)
		{
			if(card.isBattle)
			{
				// Any battle card whose slot is outside 1 to 6 abandons the whole update, leaving
				// the stored data unchanged.
				if(card.slot >= 7 || card.slot <= 0)
				{
                    Debuger.Log("位置不对:" + card.slot);
					return;
				}

                Msg.Rune rune = new Msg.Rune();
                rune.Slot = card.slot;
                rune.Id = card.localRune.runeId;
				temp.Add(rune);
			}
		}
		
		// All six battle slots must be filled, otherwise nothing is stored.
		if(temp.Count != 6)
		{
            Debuger.Log("符文数量不对!!");
			return;
		}
		
		if(!CompareRunes(temp, UIGlobal.runesData.Rune))
		{
			CopyRunes(temp, UIGlobal.runesData.Rune);
		}
		else
		{
            Debuger.Log("NoChangeRune");
		}
	}
	
	/// <summary>
	/// Returns false as soon as a slot present in both lists holds different ids, or a slot of the
	/// first list is missing from the second.
	/// </summary>
	private bool CompareRunes(List<Msg.Rune> a, List<Msg.Rune> b)
	{
		// Example: a = {slot 1: id 5} and b = {slot 1: id 5, slot 2: id 7} give true, since
		// entries found only in b are never checked.
		foreach(Msg.Rune rune1 in a)
		{
			bool found = false;
			foreach(Msg.Rune rune2 in b)
			{
				if(rune1.Slot == rune2.Slot && rune1.Id != rune2.Id)
				{
					return false;
				}
				if(rune1.Slot == rune2.Slot)
				{
					found = true;
				}
			}
			if(!found)
			{
				return false;
			}
		}
		return true;
	}
	
	private void CopyRunes(List<Msg.Rune> from,List<Msg.Rune> to)
	{
        // Existing entries are dropped and replaced by new Msg.Rune objects, so the stored list
        // shares no objects with from.
        to.Clear();
        foreach (Msg.Rune rune in from)
        {
            Msg.Rune temp = new Msg.Rune();
            temp.Id = rune.Id;
            temp.Slot = rune.Slot;
            to.Add(temp);
        }
	}
	#endregion
	
	private void OnEventClick(ConfigsData.TxtRuneSkill rune)
	{
		// Config text holds line breaks as a backslash followed by n; these become real newlines
		// for the label.
		lb_desc.text = rune.desc.Replace("\\n", "\n");
	}
	
	public void AnsNetWork(int id, System.IO.Stream body)
	{
	}
	
	private void SetNull()
	{
		battleSlotList = null;
		go_slot = null;
		left_slotGrid = null;
		right_slotGrid = null;
		go_rune = null;
		go_left_runePos = null;
		go_right_runePos = null;
		slotList = null;
		slotStList = null;
		runeList = null;
		runeCard = null;
		runeAtlas = null;
		rune_greyAtlas = null;
		runeSkill = null;
	}
	
	void OnDestroy()
	{
		// Either manager may already be null during teardown, so each is checked before
		// unregistering.
		if(NetworkMgr.instance != null)
		{
			NetworkMgr.instance.DelDelegatePacketProc(new PacketProc(AnsNetWork));
		}
		
		if(UIManager.instance != null)
		{
			UIManager.instance.UnRegisterUI(GetType().Name);
		}
		instance = null;
		SetNull();
	}
}
