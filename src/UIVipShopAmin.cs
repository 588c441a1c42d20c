/*
 * Animates the VIP page flip. Copy clones go_info under the same parent and tweens the clone 1000
 * units off to the left for next or right for back. Play then places the original on the opposite
 * side and tweens it back to the centre.
 */
using UnityEngine;


public class UIVipShopAmin : MonoBehaviour
{
    public GameObject go_info;

    public void Copy(bool next)
    {
        GameObject gameObject = NGUITools.AddChild(this.go_info.transform.parent.gameObject, this.go_info);
        TweenPosition component = gameObject.GetComponent<TweenPosition>();
        component.from = new Vector3(0f, 0f, 0f);
        if (next)
        {
            component.to = new Vector3(-1000f, 0f, 0f);
        }
        else
        {
            component.to = new Vector3(1000f, 0f, 0f);
        }
        component.PlayForward();
        UIDestroySelf uIDestroySelf = gameObject.AddComponent<UIDestroySelf>();
        // The clone lives for the tween's delay plus its duration, so it is removed as its slide
        // ends.
        uIDestroySelf.delayTime = component.delay + component.duration;
    }

    public void Play(bool next)
    {
        TweenPosition component = this.go_info.GetComponent<TweenPosition>();
        component.to = new Vector3(0f, 0f, 0f);
        if (next)
        {
            component.from = new Vector3(1000f, 0f, 0f);
            this.go_info.transform.localPosition = new Vector3(1000f, 0f, 0f);
        }
        else
        {
            component.from = new Vector3(-1000f, 0f, 0f);
            this.go_info.transform.localPosition = new Vector3(-1000f, 0f, 0f);
        }
        component.ResetToBeginning();
        component.PlayForward();
    }
}
