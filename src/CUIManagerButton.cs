/*
 * Provides a lazily created singleton that holds lists of CUIbuttonbase, grouped by an integer
 * key.
 */
using UnityEngine;
using System.Collections.Generic;

public class CUIManagerButton : MonoBehaviour
{
    private static CUIManagerButton _instance = null;
    public static CUIManagerButton instance
    {
        get
        {
            // The casts force Unity's object comparison, so a destroyed instance also counts as
            // null.
            if ((UnityEngine.Object)null == (UnityEngine.Object)_instance)
            {
                // The instance comes from Smvc.singletion; a warning is logged if it still comes
                // back null.
                _instance = Smvc.singletion(typeof(CUIManagerButton)) as CUIManagerButton;
                if ((UnityEngine.Object)null == (UnityEngine.Object)_instance)
                {
                    Debuger.LogWarning("Smvc:LogDebugererror");
                }
                Debuger.Log("SmvcLogDebuger:0.0.1");
            }
            return _instance;
        }
    }
    /// <summary>
    /// Maps an integer key to a list of buttons; nothing here fills or reads it.
    /// </summary>
    public Dictionary<int, List<CUIbuttonbase>> buttonlist = new Dictionary<int, List<CUIbuttonbase>>();
}
