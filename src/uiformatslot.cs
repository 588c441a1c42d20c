/*
 * Formation slot that holds its slot data in foSlot, which dropped cards read, and shows go_unlock
 * when isUnLock is set.
 */
using UnityEngine;

public class UIFormatSlot: MonoBehaviour
{
    public Msg.FormatSlot foSlot;
    public bool isUnLock;
    public GameObject go_unlock;

    void Start()
    {

    }

    public void Init()
    {
        if (isUnLock)
        {
            go_unlock.SetActive(true);
        }
        else
        {
            go_unlock.SetActive(false);
        }
    }

    void OnDestroy()
    {
        foSlot = null;
        go_unlock = null;
    }
}
