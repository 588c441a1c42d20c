/*
 * Lists received items as go_item children under a grid and hides its own GameObject three seconds
 * after each Init. Each Init destroys the previous entries, so only the latest list is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIShowGetItems : MonoBehaviour
{
    public GameObject go_item;
    List<GameObject> msgs = new List<GameObject>();
    public UIGrid grid;
    public UIButton bt_exit;
    void Start()
    {
        // The exit button destroys the listed entries but does not hide the panel.
        EventDelegate.Add(bt_exit.onClick, OnExit); 
    }

    public void Init(List<Item> items)
    {
        // A pending Hide from an earlier Init is cancelled, so each new list gets a full three
        // seconds.
        CancelInvoke("Hide");
        foreach (GameObject obj in msgs)
        {
            Destroy(obj);
        }
        msgs.Clear();
        foreach (Item item in items)
        {
            Debuger.Log(item.ItemId + ":" + item.Num);
            GameObject go = NGUITools.AddChild(grid.gameObject, go_item);
            UIItemBase ib = go.GetComponent<UIItemBase>();
            ib.itemId = item.ItemId;
            ib.itemNum = item.Num;
            ib.Init();
            msgs.Add(go);
        }
        // The grid lays out its new children on its next update, not immediately.
        grid.repositionNow = true;

        Invoke("Hide",3);
    }

    void Hide()
    {
        this.gameObject.SetActive(false);
    }

    void OnExit()
    {
        foreach (GameObject obj in msgs)
        {
            Destroy(obj);
        }
    }
}
