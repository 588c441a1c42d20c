/*
 * A message box whose title and content come either from given strings or from the box tip config
 * by id; cancel destroys the whole box object.
 */
using UnityEngine;

public class UIBoxInfo : MonoBehaviour
{
    public UILabel lb_title;
    public UILabel lb_content;
    public UIButton bt_canel;

	void Start()
    {
        EventDelegate.Add(bt_canel.onClick, OnCanel);
	}
	
	void Update()
    {
	}
	

	private void OnCanel()
	{
	    Destroy(gameObject);
	}

    public void SetLabel(string title, string content)
    {
        lb_content.text = content;
        lb_title.text = title;
    }

    public void SetLabel(uint id)
    {
        // Both labels come from the same config entry.
        lb_content.text = ConfigsData.cfg_boxTip[id].cncontent;
        lb_title.text = ConfigsData.cfg_boxTip[id].cntitle;
    }

    void SetNull()
    {
        lb_title = null;
        lb_content = null;
        bt_canel = null;
    }
    void OnDestroy()
    {
        SetNull();
    }
}
