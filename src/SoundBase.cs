using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sounds: one background-music source (made on first use, it goes with the scene) and the hero and skill sounds,
/// loaded by name from Resources/Audio and played through NGUI's sound source at the sound volume.
/// </summary>
public class SoundBase
{
	static AudioSource bgSource;
	static Dictionary<string, AudioClip> heroClips = new Dictionary<string, AudioClip>();

	/// <summary>
	/// Loops clip as the only background music.
	/// </summary>
	public static AudioSource SoleBGAudioClip(AudioClip clip)
	{
		return PlayBG(clip, true);
	}

	/// <summary>
	/// Plays clip once in place of the background music (win, lose).
	/// </summary>
	public static void SoleOneBGAudioClip(AudioClip clip)
	{
		PlayBG(clip, false);
	}

	static AudioSource PlayBG(AudioClip clip, bool loop)
	{
		if (!bgSource)
			bgSource = new GameObject("SoundBase").AddComponent<AudioSource>();
		bgSource.clip = clip;
		bgSource.loop = loop;
		bgSource.volume = LocalData.instance.BG_Music;
		bgSource.Play();
		return bgSource;
	}

	/// <summary>
	/// Music volume (settings).
	/// </summary>
	public static void OpensourceBG(float value)
	{
		if (bgSource)
			bgSource.volume = value;
	}

	/// <summary>
	/// Loads a hero's or skill's sound; a hero without one has an empty name.
	/// </summary>
	public static void AddHero_Clip(string clip)
	{
		if (!string.IsNullOrEmpty(clip) && !heroClips.ContainsKey(clip))
			heroClips.Add(clip, Resources.Load("Audio/" + clip, typeof(AudioClip)) as AudioClip);
	}

	public static void OnceHeroClip(string clip)
	{
		AudioClip c;
		if (clip != null && heroClips.TryGetValue(clip, out c))
			NGUITools.PlaySound(c);
	}

	/// <summary>
	/// Drops the battle's sounds.
	/// </summary>
	public static void CleatClip()
	{
		heroClips.Clear();
	}

	/// <summary>
	/// Adds effect car to the effect cache: the downloaded bundle, else Resources/Effects.
	/// </summary>
	public static void CreatEFF(List<GameHero> effhe, string car)
	{
		Object obj = ResLoad.Instance.StarLoad(L_wwwLoad.WGetReadPath(car, Mes.LoadType.HERO_EFF));
		if (obj == null)
			obj = Resources.Load("Effects/" + car);
		GameHero eff = new GameHero();
		eff.name = car;
		eff.obj = obj;
		effhe.Add(eff);
	}

	public static void GameGCCollect()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}
