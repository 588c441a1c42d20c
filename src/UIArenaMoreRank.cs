using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Full ranking popup. Init resets the scroll view, waits a quarter second, then adds one row for
/// each entry in UIGlobal.arenaData.Ten, so arena data must have arrived first. The exit button
/// destroys the rows it created.
/// </summary>
public class UIArenaMoreRank : MonoBehaviour
{

    public UIPanel panel = null;
    public UIGrid grid = null;
    public GameObject go_moreRank = null;
    public UIButton bt_exit = null;

    List<GameObject> go_msg = new List<GameObject>();

    void Start()
    {
        EventDelegate.Add(bt_exit.onClick, OnExit);
    }

    public IEnumerator Init()
    {
        panel.clipOffset = Vector2.zero;
        panel.transform.localPosition = Vector3.zero;
        // The rows are created only after this delay, so Init must run as a coroutine.
        yield return new WaitForSeconds(0.25f);
        foreach (Msg.Arena ar in UIGlobal.arenaData.Ten)
        {
            GameObject clone = NGUITools.AddChild(grid.gameObject, go_moreRank);
            UIArenaRankMsg msg = clone.GetComponent<UIArenaRankMsg>();
            msg.Init(ar);
            go_msg.Add(clone);
        }
        grid.repositionNow = true;
    }
    void OnExit()
    {
        foreach (GameObject go in go_msg)
        {
            GameObject.Destroy(go);
        }
        go_msg.Clear();
    }
    void OnDestroy()
    {
        panel = null;
        grid = null;
        go_moreRank = null;
        bt_exit = null;
    }
}
