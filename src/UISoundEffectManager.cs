/*
 * Loads five AudioClips from Resources the first time each static property is read and caches them
 * in static fields. Each getter uses Unity's bool test on the cached object, so a null or
 * destroyed clip counts as missing and is loaded again. A failed load leaves null, so the next
 * read retries.
 */
using UnityEngine;

public class UISoundEffectManager : MonoBehaviour {
    static AudioClip mS_chat;
    public static AudioClip S_Chat
    {
        get
        {
            // The same check-then-load pattern is repeated in every getter below.
            if (!mS_chat)
            {
                mS_chat = Resources.Load("Audio/com_receive") as AudioClip;
            }
            return mS_chat;
        }
    }

    static AudioClip mS_eqEvolution;

    /// <summary>
    /// 进阶
    /// </summary>
    public static AudioClip S_eqEvolution
    {
        get
        {
            if (!mS_eqEvolution)
            {
                mS_eqEvolution = Resources.Load("Audio/com_jh") as AudioClip;
            }
            return mS_eqEvolution;
        }
    }

    static AudioClip mS_eqIntensify;

    /// <summary>
    /// 强化
    /// </summary>
    public static AudioClip S_eqIntensify
    {
        get
        {
            if (!mS_eqIntensify)
            {
                mS_eqIntensify = Resources.Load("Audio/com_qh") as AudioClip;
            }
            return mS_eqIntensify;
        }
    }

    static AudioClip mS_altar;

    public static AudioClip S_altar
    {
        get
        {
            if (!mS_altar)
            {
                mS_altar = Resources.Load("Audio/com_bx") as AudioClip;
            }
            return mS_altar;
        }
    }

    static AudioClip mS_getHero;
    /// <summary>
    /// 获得英雄
    /// </summary>
    public static AudioClip S_getHero
    {
        get
        {
            if (!mS_getHero)
            {
                mS_getHero = Resources.Load("Audio/com_get") as AudioClip;
            }
            return mS_getHero;
        }
    }

    /// <summary>
    /// Destroying any instance clears all five static caches, so the next read after that reloads
    /// from Resources.
    /// </summary>
    void OnDestroy()
    {
        mS_chat = null;
        mS_eqEvolution = null;
        mS_eqIntensify = null;
        mS_altar = null;
        mS_getHero = null;
    }
}
