/*
 * Chooses background music by the current screen: MAIN gets mainClip, DUNGEON, DUNGEONSECTION and
 * FIGHTREADY share dungeonClip, and every other screen gets defaultClip. SetClip keeps the audio
 * source returned by SoundBase.SoleBGAudioClip and skips the call when that source already holds
 * the requested clip, so the call is only made when the clip changes.
 */
using UnityEngine;

public class UIBgAudio : MonoBehaviour
{

    public AudioClip dungeonClip;
    public AudioClip mainClip;
    public AudioClip defaultClip;
    public static UIBgAudio instance;
    AudioSource recAudionSource;//保存最近一次的背景音乐音源
    void Awake()
    {
        instance = this;
    }

    public void PlayAudion()
    {
        switch (UIGlobal.currentUI)
        {
            case UIGlobal.UI.MAIN:
                SetClip(mainClip);
                break;
            case UIGlobal.UI.DUNGEON:
                SetClip(dungeonClip);
                break;
            case UIGlobal.UI.DUNGEONSECTION:
                SetClip(dungeonClip);
                break;
            case UIGlobal.UI.FIGHTREADY:
                SetClip(dungeonClip);
                break;
            default:
                SetClip(defaultClip);
                break;
        }
    }

    void SetClip(AudioClip clip)
    {
        if (recAudionSource != null && recAudionSource.clip == clip)
        {
            return;
        }
        recAudionSource = SoundBase.SoleBGAudioClip(clip);
    }

    void OnDestroy()
    {
        dungeonClip = null;
        mainClip = null;
        defaultClip = null;
    }
}
