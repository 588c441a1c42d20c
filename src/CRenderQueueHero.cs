/*
 * Sets the render queue on the shared materials of a hero's bone animation renderer, or of this
 * object's own renderer when no bone animation is found, once at start.
 */
using UnityEngine;
using SmoothMoves;

public class CRenderQueueHero : MonoBehaviour
{
    public BoneAnimation boneAnimation;
    public int renderQueue = 4000;

    public void Start()
    {
        if (boneAnimation == null)
        {
            try
            {
                // With no HolyHero component this throws, the empty catch swallows it, and
                // boneAnimation stays null so the own renderer is used.
                boneAnimation = transform.GetComponent<HolyHero>().boneAnimation;
            }
            catch
            {
            }
        }
        try
        {
            if (boneAnimation == null)
            {
                for (int i = 0; i < transform.renderer.sharedMaterials.Length; i++)
                {
                    // sharedMaterials are the material assets themselves, so every other renderer
                    // using them gets the same queue.
                    transform.renderer.sharedMaterials[i].renderQueue = renderQueue;
                }
            }
            else if (boneAnimation.renderer != null && boneAnimation.renderer.sharedMaterial != null)
            {
                for (int i = 0; i < boneAnimation.renderer.sharedMaterials.Length; i++)
                {
                    boneAnimation.renderer.sharedMaterials[i].renderQueue = renderQueue;
                }
            }
        }
        catch
        {
        }
    }
}
