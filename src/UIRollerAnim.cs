/*
 * Drives a wheel with iTween for UILuckyRoller. Begin makes a quick half turn and then enables tw.
 * End disables tw, sets the z angle and makes a slowing full turn, then calls PoupItem. The begin
 * button stays off during each turn.
 */
using UnityEngine;

public class UIRollerAnim : MonoBehaviour {

    public TweenRotation tw;

	void Start () {
    }
	
	public void Begin()
    {
        iTween.RotateAdd(gameObject, iTween.Hash("z", -180, "time", 0.5f, "oncomplete", "OnComplete", "easetype", iTween.EaseType.easeInCirc));
        UILuckyRoller.instance.SetBeginButton(false);
    }

    public void End(float z)
    {
        UILuckyRoller.instance.SetBeginButton(false);
        // tw is switched off before the angle is set, so it no longer drives the rotation during
        // the final turn.
        tw.enabled = false;
        gameObject.transform.localRotation = Quaternion.Euler(0, 0, z);
        // iTween calls OnCompleteEnd on this object by name when the turn finishes.
        iTween.RotateAdd(gameObject, iTween.Hash("z", -360, "time", 2, "oncomplete", "OnCompleteEnd", "easetype", iTween.EaseType.easeOutCirc));
    }

    void OnComplete()
    {
        tw.enabled = true;
        UILuckyRoller.instance.SetBeginButton(true);
    }

    void OnCompleteEnd()
    {
        UILuckyRoller.instance.PoupItem();
        Debuger.Log("得到物品");
        UILuckyRoller.instance.SetBeginButton(true);
    }
}
