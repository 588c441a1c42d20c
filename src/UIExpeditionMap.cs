/*
 * Builds the map of one expedition section: its name and background, a marker for each configured
 * point of the section, a gray path to each of that point's exits, and colored markers for the
 * points listed in the player's section state. Init must run first, because it stores sectionId,
 * which SetMapPoint reads for the boss bar and the colored markers. SetMapPoint destroys what the
 * previous call created before it rebuilds. The section is unlocked only when it appears in
 * UIGlobal.exSections and the player's level reaches its configured openLv.
 */
using UnityEngine;
using System.Collections.Generic;
using DALDANOR;

public class UIExpeditionMap : MonoBehaviour {
	public GameObject go_pointParent;
	public GameObject go_greenPoint;
	public GameObject go_redPoint;
	public GameObject go_bluePoint;
	public GameObject go_purplePoint;
	public GameObject go_startPoint;
	public GameObject go_bossPoint;
	public GameObject go_grayPoint;
	public GameObject go_path;
	public GameObject go_grayPath;

	public UISlider sl_bossBlood;
	public int		sectionId;
	public UILabel	lb_name;
	public GameObject go_lock;
	public GameObject go_desc;
	public UITexture te_bg;
	public List<UILabel> lb_pointDesc;

	List<GameObject> recPoints=new List<GameObject>();
	List<GameObject> recPaths=new List<GameObject>();

	public bool 	isLock=true;
	void Start () {
	
	}
	
	public void Init(int secId){
		sectionId=secId;
		lb_name.text=ConfigsData.cfg_expeditionSection[(uint)secId].name;
		// Integer division picks the texture by hundreds: section 203 loads "Texture/map/map_02x".
		te_bg.mainTexture=Resources.Load("Texture/map/map_0"+secId/100+"x",typeof(Texture)) as Texture;
		SetMapPoint(sectionId);

		// Hide the description and rewind its fade, so the fade starts from its first frame when
		// the description is shown again.
		if(go_desc.activeSelf){
			go_desc.SetActive(false);
			go_desc.GetComponent<TweenAlpha>().ResetToBeginning();
		}

		isLock=true;

		for(int i=0;i<UIGlobal.exSections.Sections.Count;i++){
			if(secId==UIGlobal.exSections.Sections[i].SectionId){
				if(UIGlobal.playerdata.Lv>=ConfigsData.cfg_expeditionSection[(uint)secId].openLv){
					isLock=false;
					break;
				}
			}
		}
		go_lock.SetActive(isLock);
	}

	/// <summary>
	/// Gray-layer markers come from every config point whose groupId equals seId: eventType 0 is
	/// the start, 3 is the boss, and any other type is a gray point labeled by its own component.
	/// </summary>
	void SetMapPoint(int seId){
		for(int i=0;i<recPoints.Count;i++){
			Destroy(recPoints[i]);
		}
		recPoints.Clear();
		for(int i=0;i<recPaths.Count;i++){
			Destroy(recPaths[i]);
		}
		recPaths.Clear();
		for(int i=0;i<lb_pointDesc.Count;i++){
			lb_pointDesc[i].text=string.Empty;
		}
		foreach(KeyValuePair<uint,ConfigsData.TxtExpeditionPosData> info in ConfigsData.cfg_expeditionPosData){
			if(info.Value.groupId == seId){
				GameObject go = null;
				if(info.Value.eventType == 0){
					go=NGUITools.AddChild(go_pointParent,go_startPoint);
				}
				else if(info.Value.eventType == 3){
					go=NGUITools.AddChild(go_pointParent,go_bossPoint);
					// The bar stays full unless the section is found; then it shows (eventValue -
					// BossNum) / eventValue, so 10 and 4 give 0.6.
					sl_bossBlood.value=1;
					for(int i=0;i<UIGlobal.exSections.Sections.Count;i++){
						if(UIGlobal.exSections.Sections[i].SectionId==sectionId){
							sl_bossBlood.value=(float)(info.Value.eventValue- UIGlobal.exSections.Sections[i].BossNum)/(float)info.Value.eventValue;
							break;
						}
					}
				}
				else{
					go=NGUITools.AddChild(go_pointParent,go_grayPoint);
					go.GetComponent<UIExpeditionMapGrayPoint>().Init(info.Value.id);
				}
				go.transform.localPosition=info.Value.pos;
				recPoints.Add(go);

				// recId stops an exit that is listed twice from drawing two overlapping paths.
				List<uint> recId=new List<uint>();
				for(int i=0;i<info.Value.points.Count;i++){
					if(!recId.Contains(info.Value.points[i].posId)){
						recId.Add(info.Value.points[i].posId);
						GameObject go2=NGUITools.AddChild(go_pointParent,go_grayPath);
						go2.transform.localPosition=info.Value.pos;
						// The sprite sits at this point, is as wide as the distance to the exit
						// and is turned toward it. Vector2.Angle is unsigned, so the sign comes
						// from y: an exit at (100,-100) relative to the point gives a width of 141
						// and -45 degrees.
						go2.GetComponent<UISprite>().width=(int)Vector2.Distance(info.Value.pos,ConfigsData.cfg_expeditionPosData[info.Value.points[i].posId].pos);
						Vector2 v2=ConfigsData.cfg_expeditionPosData[info.Value.points[i].posId].pos-info.Value.pos;
						if(v2.y>0){
							go2.transform.localEulerAngles=new Vector3(0,0,Vector2.Angle(v2,new Vector2(1,0)));
						}
						else{
							go2.transform.localEulerAngles=new Vector3(0,0,-Vector2.Angle(v2,new Vector2(1,0)));
						}
						recPaths.Add(go2);
					}
				}

				// Only points with two or more exits add text: the point name goes on the first
				// label, and each exit's description goes on the label with the same index, with
				// "*1" to "*3" turned into stars.
				if(info.Value.points.Count >= 2){
					lb_pointDesc[0].text+=UIConstValue.Greed;
					if(info.Value.eventType==0){
						lb_pointDesc[0].text+=info.Value.name+"[-]  ";
					}
					else{
						lb_pointDesc[0].text+="  "+info.Value.name+"[-]    ";
					}
					for(int i=0;i<info.Value.points.Count;i++){
						string str=info.Value.points[i].desc;
						str=str.Replace("*1","★");
						str=str.Replace("*2","★★");
						str=str.Replace("*3","★★★");
						str=str.Replace("*4","★★★");
						if(info.Value.eventType==0){
							lb_pointDesc[i].text+=ConfigsData.cfg_expeditionPosData[info.Value.points[i].posId].name+" : "+str;
						}
						else{
							lb_pointDesc[i].text+=ConfigsData.cfg_expeditionPosData[info.Value.points[i].posId].name+" : "+str;
						}
					}
					// A newline on every label, used or not, keeps the rows of all labels aligned
					// for the next point.
					for(int i=0;i<lb_pointDesc.Count;i++){
						lb_pointDesc[i].text+="\n";
					}
				}
			}
		}
		// Colored markers go on the points listed for this section in the player's state, chosen
		// by eventType: 2 red, 4 or 6 green, 1 or 5 purple, 7 blue; other types get none.
		for(int i=0;i<UIGlobal.exSections.Sections.Count;i++){
			if(UIGlobal.exSections.Sections[i].SectionId==sectionId){
				for(int j=0;j<UIGlobal.exSections.Sections[i].Points.Count;j++){
					ConfigsData.TxtExpeditionPosData info=ConfigsData.cfg_expeditionPosData[UIGlobal.exSections.Sections[i].Points[j]];
					if(info.eventType==2){
						GameObject go3=NGUITools.AddChild(go_pointParent,go_redPoint);
						go3.transform.localPosition=info.pos;
						recPoints.Add(go3);
					}
					if(info.eventType==6||info.eventType==4){
						GameObject go3=NGUITools.AddChild(go_pointParent,go_greenPoint);
						go3.transform.localPosition=info.pos;
						recPoints.Add(go3);
					}
					if(info.eventType==5||info.eventType==1){
						GameObject go3=NGUITools.AddChild(go_pointParent,go_purplePoint);
						go3.transform.localPosition=info.pos;
						recPoints.Add(go3);
					}
					if(info.eventType==7){
						GameObject go3=NGUITools.AddChild(go_pointParent,go_bluePoint);
						go3.transform.localPosition=info.pos;
						recPoints.Add(go3);
					}
				}
				break;
			}
		}
	}


	void OnClick(){
		
	}
}
