/*
 * Fills one sweep result row. It shows the sweep number from reward.Num, writes items 1006 and
 * 1007 into the lb_exp and lb_heroExp labels, and lays out every other item as a drop icon 100
 * units apart. The placeholder label is hidden once the first such item arrives. reward must be
 * set before Init is called.
 */
using UnityEngine;
using Msg;

public class UIDungeonMop_upItem : MonoBehaviour
{
	public UILabel lb_NumOfTime;
	public UILabel lb_heroExp;
	public UILabel lb_exp;
	public UILabel lb_silver;
	public GameObject go_item;
	public UIGrid grid;
	public GameObject go_otherLable;
	public CleanReward reward;

	void Start()
	{

	}
	
	public void Init()
	{
		lb_NumOfTime.text = UIMethod.LoadUIText(52003,reward.Num.ToString());
        
        // Counts only the items that become icons, so icons land at x = 0, 100, 200 and so on,
        // with no gaps left by the two label ids.
        int startIndex = 0;
        foreach(ItemList _item in reward.Items)
        {
         	if(_item.Id == 1006)
        	{
        	    lb_exp.text = _item.Num.ToString();
        	}
        	else if(_item.Id == 1007)
        	{
        		lb_heroExp.text = UIMethod.LoadUIText(52004)+" "+_item.Num;
        	}
        	else
        	{
        		if(go_otherLable.activeSelf)
        		{
        			go_otherLable.SetActive(false);
        		}
           	 	GameObject clone = NGUITools.AddChild(grid.gameObject,go_item);
            	UIDropItem m = clone.GetComponent<UIDropItem>();
            	clone.transform.localPosition = new Vector3(100*startIndex,0,0);
            	m.itemId = _item.Id;
            	m.itemNum = _item.Num;
            
            	m.Init();
            	startIndex ++;
        	}
        }
        
	}
	
	/// <summary>
	/// Drops references when the row is destroyed.
	/// </summary>
	void OnDestroy()
	{
		lb_NumOfTime = null;
		 lb_heroExp = null;
		 lb_exp = null;
		 lb_silver = null;
		 go_item = null;
		 grid = null;
		 go_otherLable = null;
		 reward = null;
	}


}
