/*
 * Places a panel's depth a fixed step above a parent panel, and can move the panel back to its
 * local origin with no clip offset.
 */
using UnityEngine;

public class UISetPanelDepth : MonoBehaviour
{
    public int addDepth = 1;
    public UIPanel parentPanel;
    private UIPanel mPanel;
    public bool reset = true;

    public void SetDepth()
    {
        if (!mPanel)
        {
            mPanel = gameObject.GetComponent<UIPanel>();
        }
        if (parentPanel == null)
        {
            UIPanel pan = UIMethod.FindInParents<UIPanel>(gameObject);
            // For example, a found parent at depth 5 with addDepth 1 gives 6.
            mPanel.depth = (pan.depth + addDepth);
        }
        else
        {
            mPanel.depth = (parentPanel.depth + addDepth);
        }
    }

    public int GetDepth()
    {
        // mPanel is only assigned in SetDepth, so this method and ResetPanel need SetDepth called
        // first.
        return mPanel.depth;
    }

    public void ResetPanel()
    {
        transform.localPosition = Vector3.zero;
        mPanel.clipOffset = Vector2.zero;
    }

    void OnDestroy()
    {
        parentPanel = null;
        mPanel = null;
    }
}
