/*
 * On Awake, replaces the text of the attached UILabel with UIText entry tipsId unless
 * Setting.Language is 1.
 */
using UnityEngine;
using Config;

/// <summary>
/// 多语言提示文本
/// </summary>
public class UILableTips : MonoBehaviour
{
    public int tipsId;
    private UILabel label;

    void Awake()
    {
        if (Setting.Language != 1)
        {
            gameObject.GetComponent<UILabel>().text = UIMethod.LoadUIText(tipsId);
        }
    }

    void OnDestroy()
    {
        label = null;
    }
}
