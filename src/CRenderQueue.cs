/*
 * Applies one render queue value to every material on this object and on all of its descendants
 * when the object starts.
 */
using UnityEngine;

public class CRenderQueue : MonoBehaviour
{
    // Inspectorでレンダーキューを設定する
    public int renderQueue = 4000;

    public void Start()
    {
        SetRenderQueue(transform);
    }

    // 自分の子供全てのレンダーキューを設定する
    private void SetRenderQueue(Transform currentTransform)
    {
        // マテリアルがある場合は変更を掛ける
        if (currentTransform.renderer != null && currentTransform.renderer.material != null)
        {
           
            // マテリアルが複数ある場合でもいいように
            // 割り当てがあるマテリアルに対しては全てに対して、
            // レンダーキューを設定する
            for (int i = 0; i < currentTransform.renderer.materials.Length; i++)
            {
                // renderer.materials hands back per-renderer material instances, so the change
                // stays with these renderers and the shared material assets keep their queue.
                currentTransform.renderer.materials[i].renderQueue = renderQueue;
            }
        }

        // 子供がいた場合は再帰する
        if (currentTransform.childCount != 0)
        {
            foreach (Transform item in currentTransform)
            {
                SetRenderQueue(item);
            }
        }
    }
   
}
