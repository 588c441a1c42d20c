/*
 * Keeps a model's materials drawn just above the NGUI widget behind it by copying that widget's
 * draw-call render queue plus an offset onto the materials. Start finds the widget among the
 * parents when none is assigned. Update reapplies the queue every frame once that widget has a
 * draw call.
 */
using UnityEngine;

using System.Xml.Serialization;
using SmoothMoves;

public class UISetModelQueue : MonoBehaviour
{
    public int addDepth = 1;
    public UIWidget backWideget;
    public int recQueue;
    public BoneAnimation boneAnimation;
    public bool update;
    private bool hasSet;

    // Use this for initialization
    void Start()
    {
        if (!backWideget)
        {
            backWideget = UIMethod.FindInParents<UIWidget>(gameObject);
        }
    }

    public void SetRenderQueue()
    {
        // For example, a draw call at queue 3000 with addDepth 1 gives 3001, which is also stored
        // in recQueue.
        int renderqueue = backWideget.drawCall.renderQueue + addDepth;
        recQueue = renderqueue;
        if (boneAnimation == null)
        {
            try
            {
                // Falls back to a HolyHero component's bone animation; if that component is
                // missing, the exception is swallowed and the object's own renderer is used.
                boneAnimation = transform.GetComponent<HolyHero>().boneAnimation;
            }
            catch { }

        }
        try
        {
            if (boneAnimation == null)
            {
                for (int i = 0; i < transform.renderer.sharedMaterials.Length; i++)
                {
                    // sharedMaterials are the material assets themselves, so every renderer that
                    // shares them moves to the same queue.
                    transform.renderer.sharedMaterials[i].renderQueue = renderqueue;
                }
            }
            else
            {
                if (boneAnimation.renderer != null && boneAnimation.renderer.sharedMaterial != null)
                {
                    for (int i = 0; i < boneAnimation.renderer.sharedMaterials.Length; i++)
                    {
                        boneAnimation.renderer.sharedMaterials[i].renderQueue = renderqueue;
                    }
                }
            }
        }
        catch { }
        if (!update)
        {
            hasSet = true;
        }
    }

    public void SetReset(int add, bool update = false)
    {
        addDepth = add;
        hasSet = false;
        this.update = update;
    }

    public void SetReset()
    {
        hasSet = false;
    }

    public void SetUpdate(bool update)
    {
        this.update = update;
        if (update)
        {
            hasSet = false;
        }
    }
    void Update()
    {
        if (backWideget.drawCall)
        {
            SetRenderQueue();
        }
    }
}
