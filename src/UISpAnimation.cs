/*
 * Extends the NGUI sprite animation with its own frame stepping, which runs forward or in reverse
 * at FPS frames per second. It raises onFinished at the end of each pass and can loop or hide the
 * object. PlayForward and PlayReverse set the direction and start playback from the current frame,
 * without resetting the index. Update reuses the base class fields for the sprite names, frame
 * index, time accumulator and active flag.
 */
using UnityEngine;

public class UISpAnimation : UISpriteAnimation
{

    public delegate void finishedDelegate();
    public event finishedDelegate onFinished;

    /// <summary>
    /// loop restarts playback after each pass. playActive gates Update. hideAfterFinished
    /// deactivates the object at the end of each pass.
    /// </summary>
    public bool loop;
    public bool playActive;
    private bool forward = true;
    public bool hideAfterFinished = true;
    public int FPS = 30;
    void Update()
    {
        // Frames advance only while playActive is set, there are at least two sprite names, the
        // game is playing and FPS is positive.
        if (playActive && mSpriteNames.Count > 1 && Application.isPlaying && FPS > 0f)
        {
            mDelta += RealTime.deltaTime;
            float delta = 1f / FPS;
            // With FPS 30 a frame lasts about 0.033s. At most one frame is stepped per Update, and
            // leftover time carries over to the next one.
            if (delta < mDelta)
            {
                mDelta = (delta > 0f) ? mDelta - delta : 0f;
                if (forward)
                {
                    // The forward pass ends when the index reaches Count - 1. With 5 names the
                    // index shows 1, 2 and 3, then reaching 4 wraps it to 0 and raises onFinished.
                    if (++mIndex >= mSpriteNames.Count - 1)
                    {
                        mIndex = 0;
                        if (onFinished != null)
                            onFinished();
                        // A deactivated object gets no Update calls, so hiding it pauses playback
                        // even when loop is set.
                        if (hideAfterFinished)
                            gameObject.SetActive(false);

                        if (loop)
                        {
                            playActive = true;
                            mActive = true;

                        }
                        else
                        {
                            playActive = false;
                            mActive = false;
                        }
                        Debuger.Log("forward");
                    }
                }
                else
                {
                    // Reverse runs down to index 0; without loop the index stays at -1 and mActive
                    // is cleared, so the next forward play starts from 0.
                    if (--mIndex <= -1)
                    {
                        if (onFinished != null)
                            onFinished();
                        if (hideAfterFinished)
                            gameObject.SetActive(false);
                        if (loop)
                        {
                            playActive = true;
                            // A looping reverse restarts from the last frame, which is drawn
                            // below.
                            mIndex = mSpriteNames.Count - 1;
                        }
                        else
                        {
                            playActive = false;
                            mActive = false;
                        }
                        Debuger.Log("reverse");
                    }
                }
                // mActive is cleared only at the end of a non-looping pass, so that last
                // wrap does not redraw a frame.
                if (mActive)
                {
                    mSprite.spriteName = mSpriteNames[mIndex];
                    mSprite.MakePixelPerfect();
                }
            }
        }
    }

    /// <summary>
    /// 倒播动画
    /// </summary>
    public void PlayReverse()
    {
        // Only the direction and the flags change; mIndex is kept, so playback continues from the
        // frame last shown.
        forward = false;
        playActive = true;
        mActive = true;
    }

    /// <summary>
    /// 正播动画
    /// </summary>
    public void PlayForward()
    {
        forward = true;
        playActive = true;
        mActive = true;
    }
}
