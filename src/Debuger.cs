/*
 * Static wrappers that pass log, warning and error messages unchanged to Unity's Debug methods.
 */
using UnityEngine;

public class Debuger
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void LogError(string message)
	{
		Debug.LogError(message);
	}

	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}
}
