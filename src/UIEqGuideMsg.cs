/*
 * Fills one guide entry that points to a dungeon section. Init builds a coloured title from
 * quality and stype, writes the chapter and section name from the section config, and checks
 * whether the section is unlocked in UIGlobal.dungeronData. The button opens the dungeon-ready
 * screen, and only for an unlocked section.
 */
using UnityEngine;
using Msg;

public class UIEqGuideMsg : MonoBehaviour {
	public GameObject go_open;
	public UILabel lb_open;
	public UIButton bt;
	public UILabel lb_section;
	public UILabel lb_title;
	private uint _sectionId;
	private Msg.Section section;
	public void Init(uint sectionId,uint stype,uint quality) {
		section = null;
		_sectionId = sectionId;
		// Quality 1 uses the white title text and any other quality uses the green one. Values 1
		// to 4 of stype each append a label; any other value appends nothing.
		if(quality ==1) {
			lb_title.text = UIConstValue.White + UIMethod.LoadUIText(52007);
			switch(stype) {
			case 1:
				lb_title.text += UIMethod.LoadUIText(52008);
				break;
			case 2:
				lb_title.text += UIMethod.LoadUIText(52009);
				break;
			case 3:
				lb_title.text += UIMethod.LoadUIText(52010);
				break;
			case 4:
				lb_title.text += UIMethod.LoadUIText(52011);
				break;
			}
		}else {
			lb_title.text = UIConstValue.Greed + UIMethod.LoadUIText(52012);
			switch(stype) {
			case 1:
				lb_title.text += UIMethod.LoadUIText(52008);
				break;
			case 2:
				lb_title.text += UIMethod.LoadUIText(52009);
				break;
			case 3:
				lb_title.text += UIMethod.LoadUIText(52010);
				break;
			case 4:
				lb_title.text += UIMethod.LoadUIText(52011);
				break;
			}
		}
		// The chapter shown is the config chapter id minus 100; for example, id_Chapter 103 shows
		// 3.
		lb_section.text = UIMethod.LoadUIText(52013,((ConfigsData.cfg_FB_Section[sectionId].id_Chapter - 100)).ToString(),ConfigsData.cfg_FB_Section[sectionId].name);
		bool open = false;
		foreach(var item in UIGlobal.dungeronData.Sections) {
			if(item.SectionId == sectionId) {
				open = true;
				section = item;
				break;
			}
		}
		if(open) {
			lb_open.gameObject.SetActive(false);
			go_open.SetActive(true);
			bt.isEnabled = true;
		}else {
			lb_open.gameObject.SetActive(true);
			go_open.SetActive(false);
			bt.isEnabled = false;
			// A locked section shows how far it is past the last unlocked one: sectionId 105 with
			// last unlocked 102 gives 3. This line needs at least one unlocked section in the
			// list.
			uint condition = _sectionId - UIGlobal.dungeronData.Sections[UIGlobal.dungeronData.Sections.Count-1].SectionId;
			lb_open.text = UIMethod.LoadUIText(52014,condition.ToString());
		}

	}

	private void Start() {
		EventDelegate.Add(bt.onClick,OnGoToDungeonReady);
	}

	private void OnGoToDungeonReady() {
		// section stays null when Init found no unlocked match, so in that case the click does
		// nothing.
		if(section != null) {
			StartCoroutine(UIQuickEnter.EnterDungeonReady(section));
		}
	}

	private void OnDestroy() {
		go_open = null;
		lb_open = null;
		bt = null;
		lb_section = null;
		lb_title = null;
		section = null;
	}





}
