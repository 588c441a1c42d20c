/*
 * Plays the evolution animation and then closes it with a simulated click. PlayForward shows the
 * item and light scale tweens and starts them. When the item tween finishes, OnFinish waits one
 * second and then sends OnClick to bt_close. The isFinish flag lets only the first finish after
 * each play queue that click.
 */
using UnityEngine;

public class UIEqEvolutionAnimation : MonoBehaviour {
	public TweenScale tw_sc_item;
	public TweenPosition tw_pos_item;
	public TweenScale tw_sc_light;
	public UIButton bt_close;
	private bool isFinish;
	public void PlayForward(){
		isFinish = true;
		EventDelegate.Add(tw_sc_item.onFinished,OnFinish);
		tw_sc_item .gameObject .SetActive(true );
		tw_sc_light .gameObject .SetActive(true );
		tw_sc_item.PlayForward();
		tw_sc_light.PlayForward();
		NGUITools .PlaySound (UISoundEffectManager.S_eqEvolution );
	}

	private void OnFinish(){
		if(isFinish){
			isFinish = false ;
			Invoke("DelayClick",1.0f);
		}
	}

	private void DelayClick(){
		bt_close.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
	
	private void OnDestroy(){
		tw_sc_item = null;
		tw_pos_item = null;
		tw_sc_light = null;
		bt_close = null;
	}
}
