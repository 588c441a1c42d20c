/*
 * Holds one server-list entry. SetValue stores address, port, name and ids and shows the name and
 * state sprites; the port arrives as uint and is kept as int.
 */
using UnityEngine;

public class UIServerInfo : MonoBehaviour
{
    public UILabel label;
    public string ip;
    public int port;
    public string mName;
    public UISprite sp_stateLabel;
    public UISprite sp_stateIcon;
    public int serverId;
	public int netServerId;

    public void SetValue(string _ip, uint _port, string _name, string _stateLabel, string _stateIcon,int id,int netId)
    {
        ip = _ip;
        port = (int)_port;
        mName = _name;
        label.text = _name;
        sp_stateIcon.spriteName = _stateIcon;
        sp_stateLabel.spriteName = _stateLabel;
        serverId = id;
		netServerId = netId;
    }
	
	void OnDestroy ()
	{
        // Only the UI references are cleared.
        label = null;
        sp_stateLabel = null;
        sp_stateIcon = null;
	}
}
