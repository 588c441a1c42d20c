/*
 * Shows one place an item can be obtained, either a dungeon section through Init or a game system
 * through InitSystem. Each of these sets the type field, which tells OnClick which branch to take.
 * A section's button is enabled when the section is in the player's dungeon section list. A
 * system's button is enabled when the player's level reaches its configured open level. On click,
 * a section is entered after the enclosing window closes, or a tip is shown.
 */
using UnityEngine;

public class UIGetItemGuide : MonoBehaviour {
	public	UILabel		lb_section;
	public	UITexture	tex_miniMap;
	public	UIButton	bt_get;

	private uint		section_id;
	private uint		systemId;
	
	/*
	 * 0--副本
	 * 1--子系统
	 */
	private uint		type;

	void Start () {
	
	}
	
	public void Init( uint sectionId ){
		section_id = sectionId;
		type = 0;
		// Text 52013 is formatted with the chapter's group number and the section name, both found
		// through the section's chapter id.
		lb_section.text = UIMethod.LoadUIText( 52013 , new string[]{
			ConfigsData.cfg_FB_Chapter[ConfigsData.cfg_FB_Section[ sectionId ].id_Chapter ].group.ToString() ,
			ConfigsData.cfg_FB_Section[ sectionId ].name 
		});
		tex_miniMap.mainTexture = UIMethod.SearchChapterMiniMapTexture( ConfigsData.cfg_FB_Section[ sectionId ].id_Chapter );

		bool havepass = false;
		foreach( Msg.Section sec in UIGlobal.dungeronData.Sections ){
			if( sec.SectionId == sectionId ){
				havepass = true;
				break;
			}
		}

		if( havepass ){
			bt_get.normalSprite = "ui_hqlj_wphq_ykq_zc";
			bt_get.enabled = true;
		}else{
			bt_get.normalSprite = "ui_hqlj_wphq_wkq";
			bt_get.enabled = false;
		}
	}

	public void InitSystem( uint system ){
		type = 1;
		systemId = system;
		lb_section.text = ConfigsData.cfg_itemSystemGuide[system].name;
		// A system id with no matching case leaves this at 0, so any non-negative player level
		// enables the button.
		uint openlevel = 0;
		switch( system ){
		case 1001:				//竞技场
			openlevel = ConfigsData.cfg_openLv[ 4 ].lv;
			break;
		case 1002://悬赏
			openlevel = ConfigsData.cfg_openLv[ 12 ].lv;
			break;
		case 1003://对战
			openlevel = ConfigsData.cfg_openLv[ 12 ].lv;
			break;
		case 1004://活动副本
			openlevel = ConfigsData.cfg_openLv[ 9 ].lv;
			break;
		case 1005://神器
			openlevel = ConfigsData.cfg_openLv[ 7 ].lv;
			break;
		}
		
		if( UIGlobal.playerdata.Lv >= openlevel ){
			bt_get.normalSprite = "ui_hqlj_wphq_ykq_zc";
			bt_get.enabled = true;
		}else{
			bt_get.normalSprite = "ui_hqlj_wphq_wkq";
			bt_get.enabled = false;
		}
	}

	void OnClick(){
		if( type == 0 ){
			Msg.Section sec = null;
			// The section is searched for again at click time; if it is not found, tip 12084 is
			// shown instead of entering.
			foreach( Msg.Section ss in UIGlobal.dungeronData.Sections ){
				if( ss.SectionId == section_id ){
					sec = ss;
					break;
				}
			}

			if( sec != null ){
				UIMethod.FindInParents<UIWindowAnimation2>( gameObject ).OnClose();
				UIQuickEnter.EnterDungeonSection( sec );
			}else{
				UIBoxManager.instance.CommonTips( 12084 );
			}
		}else if( type == 1 ){
			switch( systemId ){
			case 1001:				//竞技场
				// The window is closed only when the level check passes, but the entry coroutine
				// starts either way.
				if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[ 4 ].lv ){
					UIMethod.FindInParents<UIWindowAnimation2>( gameObject ).OnClose();
				}
				StartCoroutine( UIQuickEnter.EnterArena( 0.001f ) );	
				break;
			case 1002://悬赏
				if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[ 12 ].lv ){
					UIMethod.FindInParents<UIWindowAnimation2>( gameObject ).OnClose();
				}
				StartCoroutine( UIQuickEnter.EnterWanted(0.001f) );
				break;
			case 1003://对战
				if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[ 12 ].lv ){
					UIMethod.FindInParents<UIWindowAnimation2>( gameObject ).OnClose();
				}
				StartCoroutine( UIQuickEnter.EnterWanted(0.001f) );
				break;
			case 1004://活动副本
				if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[ 9 ].lv ){
					UIMethod.FindInParents<UIWindowAnimation2>( gameObject ).OnClose();
				}
				StartCoroutine( UIQuickEnter.EnterActivityFB(0.001f) );
				break;
			case 1005://神器
				if(UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[ 7 ].lv ){
					UIMethod.FindInParents<UIWindowAnimation2>( gameObject ).OnClose();
				}
				StartCoroutine( UIQuickEnter.EnterHerosArms(0.001f) );
				break;
			}
		}
	}

	void OnDestroy(){

		bt_get = null;
		lb_section = null;

		tex_miniMap = null;
	}
}
