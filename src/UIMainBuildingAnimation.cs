/*
 * Each time the object is enabled, it reveals the buildings one at a time, 0.05 seconds apart, and
 * it hides them all on disable. For example, ten buildings finish appearing 0.45 seconds after
 * enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMainBuildingAnimation : MonoBehaviour
{

    public List<GameObject> buildings = new List<GameObject>();
    bool show = true;

    void OnEnable()
    {
        show = true;
        StartCoroutine(PlayBuildingAnimation());
    }
    void OnDisable()
    {
        show = false;
        foreach (var item in buildings)
        {
            item.SetActive(false);
        }
    }
    IEnumerator PlayBuildingAnimation()
    {
        foreach (var go in buildings)
        {
            // Cleared by OnDisable, so no further building is activated.
            if (show)
            {
                go.SetActive(true);
                yield return new WaitForSeconds(0.05f);
            }
        }
    }
    void OnDestroy()
    {
        buildings = null;
    }
}
