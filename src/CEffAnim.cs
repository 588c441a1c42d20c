/*
 * Plays one bone animation clip once as an effect and destroys the effect object near its end,
 * while OnInit reports how long that clip runs so callers can time the effect.
 */
using UnityEngine;
using SmoothMoves;
public class CEffAnim : CEffectbase
{
    public BoneAnimation boneAnimation;

    public int AnimID = 0;
    public int Fps = 30;
	// Use this for initialization
	void Start () {
        boneAnimation[AnimID].wrapMode = WrapMode.Once;
        boneAnimation.Play(AnimID);
    }
	
	// Update is called once per frame
	void Update () {
        if (boneAnimation != null)
        {
            // The object is destroyed once 95% of the clip has played, a little before its last
            // frame.
            if (boneAnimation[AnimID].normalizedTime > 0.95f)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public override float OnInit(bool n, float time)
    {
        float refloat = time;
        if (boneAnimation != null)
        {
            Fps = (int)boneAnimation.mAnimationClips[AnimID].fps;
            // The clip length replaces the passed-in time only when a bone animation is assigned.
            refloat = boneAnimation[AnimID].clip.length;
        }
        return refloat;
    }
}
