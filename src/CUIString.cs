/*
 * On Start, replaces a label's text with the LocalData string for Bouttonname, when b_LocalData is
 * set and the name is non-empty.
 */
using UnityEngine;

public class CUIString : MonoBehaviour
{
    public UILabel label;
    public bool b_LocalData = true;
    public string Bouttonname = string.Empty;
    void Start()
    {
        if (b_LocalData)
        {
            // Falls back to a UILabel on the same object when none is assigned.
            if (label == null)
            {
                label = GetComponent<UILabel>();
            }
            if (!string.IsNullOrEmpty(Bouttonname) && label != null)
            {
                label.text = LocalData.instance.GetLocalString(Bouttonname);
            }
        }
    }

    void Update()
    {

    }
}
