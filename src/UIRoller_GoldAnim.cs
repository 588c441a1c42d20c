/*
 * Runs the same wheel sequence as the lucky roller but reports to the UIOpenSerLuckyRoller in msg.
 * Begin makes a fast half turn and then enables tw; End disables tw, sets angle z and makes a
 * slowing full turn before msg.PoupItem runs.
 */
using UnityEngine;

public class UIRoller_GoldAnim : MonoBehaviour {
    public UIOpenSerLuckyRoller msg;
    public TweenRotation tw;

	public void Begin()
    {
        iTween.RotateAdd(gameObject, iTween.Hash("z", -180, "time", 0.5f, "oncomplete", "OnComplete", "easetype", iTween.EaseType.easeInCirc));
        msg.SetBeginButton(false);
    }

    public void End(float z)
    {
        msg.SetBeginButton(false);
        tw.enabled = false;
        gameObject.transform.localRotation = Quaternion.Euler(0, 0, z);
        iTween.RotateAdd(gameObject, iTween.Hash("z", -360, "time", 2, "oncomplete", "OnCompleteEnd", "easetype", iTween.EaseType.easeOutCirc));
    }

    void OnComplete()
    {
        tw.enabled = true;
        msg.SetBeginButton(true);
    }

    void OnCompleteEnd()
    {
        msg.PoupItem();
        Debuger.Log("得到物品");
        msg.SetBeginButton(true);
    }
}
