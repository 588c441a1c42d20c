/*
 * Labels a gray map marker with its point's configured name.
 */
using UnityEngine;
using DALDANOR;

public class UIExpeditionMapGrayPoint : MonoBehaviour {
	uint pointId;
	public UILabel lb_pointName;

	public void Init(uint id){
		pointId=id;
		lb_pointName.text=ConfigsData.cfg_expeditionPosData[pointId].name;
	}
}
