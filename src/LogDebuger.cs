/*
 * Passes each message to Unity's Debug.Log through one shared instance.
 */
using UnityEngine;

public class LogDebuger
{
	public static LogDebuger instance = new LogDebuger();

	public void OnDebuger(string message)
	{
		Debug.Log(message);
	}
}
