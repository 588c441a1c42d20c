/*
 * Plays a sprite-frame animation when the button is clicked. Frames advance at fps up to the last
 * name in spName; 0.6 seconds later, OnClose runs them backward to frame 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMainButtonAnim : MonoBehaviour
{
    public UIButton button;
    public List<string> spName = new List<string>();
    public UISprite sp;
    public float fps;

    bool mPlay;
    float mTime;
    int mIndex;
    bool mForwad = true;

    void Start()
    {
        EventDelegate.Add(button.onClick, OnButton);
    }

    void Update()
    {
        if (mPlay)
        {
            mTime += Time.deltaTime;

            // Steps one frame per 1/fps seconds; at fps 20 that is every 0.05 seconds. Leftover
            // time is dropped when mTime resets.
            if (mTime >= 1f / fps)
            {
                mTime = 0f;
                if (mForwad)
                {
                    if (++mIndex >= spName.Count - 1)
                    {
                        mPlay = false;
                        Invoke("OnClose", 0.6f);
                    }
                }
                else if (--mIndex <= 0)
                {
                    mPlay = false;
                }
            }
            sp.spriteName = spName[mIndex];
        }
    }

    void OnButton()
    {
        // A new click cancels any pending reverse, so the forward run is not cut short.
        CancelInvoke("OnClose");
        mIndex = 0;
        mPlay = true;
        mForwad = true;
    }

    void OnClose()
    {
        mIndex = spName.Count - 1;
        mPlay = true;
        mForwad = false;
    }

    void OnDestroy()
    {
        button = null;
        sp = null;
    }
}
