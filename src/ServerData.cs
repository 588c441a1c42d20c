/*
 * Provides one shared ServerData. The instance property returns the cached component, or else
 * calls Smvc.singletion, which reuses any ServerData in the scene or creates a GameObject named
 * after the type carrying a new one.
 */
using UnityEngine;


public class ServerData : MonoBehaviour {
	private static ServerData _instance=null;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static ServerData instance { get {
			if (null == _instance) {
				_instance =Smvc.singletion(typeof(ServerData)) as ServerData;	
				if( null == _instance){
					Debuger.LogWarning("Smvc:error");
				}
				Debuger.Log("SmvcController:0.1.2");
			}			
			return _instance;
		}
	}
	
	
}
public static class Smvc{
	public static Object singletion(System.Type type){
		Object us=Object.FindObjectOfType(type);
		if(null==us){
			GameObject go=new GameObject(type.ToString());
			us=go.AddComponent(type);
		}
		return us;
	}
}
