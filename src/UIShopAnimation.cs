/*
 * Slides shop items sideways like a page turn. The Clone methods copy items into clonePanel and
 * tween the copy from the centre to 1024 units left or right, and UIDestroySelf removes it after
 * one second. The Reality methods move the real items under clonePanel, place them on the opposite
 * side and tween them to the centre with tw. When tw finishes, OnFinished returns items to
 * itemsParent.
 */
using UnityEngine;

public class UIShopAnimation : MonoBehaviour
{
    public GameObject items;
    public Transform itemsParent;
    public GameObject clonePanel;
    public TweenPosition tw;
    private Vector3 left;
    private Vector3 right;

    void Start()
    {
        left = new Vector3(-1024.0f, 0, 0);
        right = new Vector3(1024.0f, 0, 0);
        EventDelegate.Add(tw.onFinished,OnFinished);
    }

    public void PlayLeft_Clone()
    {
        GameObject temp = NGUITools.AddChild(clonePanel, items);
        NGUITools.MarkParentAsChanged(temp);
        temp.AddComponent<UIDestroySelf>().delayTime = 1f;
        // The copy takes its TweenPosition from items, so items must carry one.
        TweenPosition twtemp = temp.GetComponent<TweenPosition>();
        twtemp.from = Vector3.zero;
        twtemp.to = left;
        twtemp.PlayForward();
    }

    public void PlayLeft_Reality()
    {
        items.transform.parent = clonePanel.transform;
        NGUITools.MarkParentAsChanged(items);
        items.transform.localPosition = right;
        tw.from = right;
        tw.to = Vector3.zero;
        // ResetToBeginning rewinds tw so that each call replays it from the new from value.
        tw.ResetToBeginning();
        tw.PlayForward();
    }

    public void PlayRight_Clone()
    {
        GameObject temp = NGUITools.AddChild(clonePanel, items);
        temp.AddComponent<UIDestroySelf>().delayTime = 1f;
        NGUITools.MarkParentAsChanged(temp);
        TweenPosition twtemp = temp.GetComponent<TweenPosition>();
        twtemp.from = Vector3.zero;
        twtemp.to = right;
        twtemp.PlayForward();
    }

    public void PlayRight_Reality()
    {
        items.transform.parent = clonePanel.transform;
        NGUITools.MarkParentAsChanged(items);
        items.transform.localPosition = left;
        tw.from = left;
        tw.to = Vector3.zero;
        tw.ResetToBeginning();
        tw.PlayForward();
    }

    void OnFinished()
    {
        items.transform.parent = itemsParent;
        NGUITools.MarkParentAsChanged(items);
    }
}
