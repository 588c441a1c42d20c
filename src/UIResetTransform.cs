/*
 * Records the object's world position, local scale and local rotation once in Awake, and writes
 * them back whenever the component is disabled, undoing tweened changes.
 */
using UnityEngine;

/*
 * 这个脚本是用来做ngui界面复原的。
 * 挂载任意需要opacity和动画移动(缩放)等效果的ngui上，切换回界面时，该Tran将恢复初始值
 */
public class UIResetTransform : MonoBehaviour {
    private Vector3 mPostion;
	private Vector3 mScale;
	private Quaternion mRotation;
	
	private void Awake () {
		mPostion = transform.position;
		mScale = transform.localScale;
		mRotation = transform.localRotation;
    }
	
	private void OnDisable () {
		transform.position = mPostion;
		transform.localScale = mScale;
		transform.localRotation = mRotation;
	}
}
