/*
 * Runs a particle effect that follows the battle's play and pause state and can remove itself
 * after a fixed time. Update pauses the particle system while HolyManager reports no play during
 * the War state and resumes it when play returns. OnInit sets whether the effect loops and returns
 * Runtime as its duration when it does not, and the Set overrides mirror the effect by turning or
 * flipping the listed particle systems.
 */
using UnityEngine;
using System.Collections.Generic;

public class CParticlebase : CEffectbase
{
    public float Runtime = 5;
    private float utime = 0;
    public ParticleSystem particle;
    public List<ParticleSystem> particlelist = new List<ParticleSystem>();
    public List<ParticleSystem> particleSo = new List<ParticleSystem>();
    public List<ParticleSystem> particlelistxy = new List<ParticleSystem>();
    public bool gaibianTeu = false;

    [SerializeField]
    protected bool mLoop = true;

    /// <summary>
    /// 是否循环播放
    /// </summary>

    public bool loop
    {
        get
        {
            return mLoop;
        }
        set
        {
            mLoop = value;
        }
    }
    public LRParticlebase MyParticle;
    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
        if (HolyManager._instance == null)
        {
            return;
        }
        // The timer only counts game time once HolyManager exists, so with Runtime 5 and loop off
        // the object is destroyed after more than 5 seconds of GameTime.
        utime += GameTime.deltaTime;
        if (utime > Runtime && !mLoop)
        {
            Destroy(gameObject);
        }
        if (particle == null)
        {
            return;
        }


        if (!HolyManager._instance.IsPlay && HolyManager._instance.warstate == Mes.WarState.War && particle.isPlaying)
        {
            particle.Pause(true);
        }
        if (HolyManager._instance.IsPlay && HolyManager._instance.warstate == Mes.WarState.War && particle.isPaused)
        {
            particle.Play(true);
        }

    }

    public override void SetRotation()
    {
        int count=particlelist.Count;
        for(int i=0;i<count;i++)
        {
            // Adding pi radians turns each start rotation by half a turn, while particleSo entries
            // get their rotation negated instead.
            particlelist[i].startRotation += Mathf.PI;
        }

        int count1 = particleSo.Count;
        for (int i = 0; i < count1; i++)
        {
            particleSo[i].startRotation = -particleSo[i].startRotation;
        }
    }
    public override void SetbufengRotation()
    {
        int count=particlelistxy.Count;
        for (int i = 0; i < count; i++)
        {
            // A horizontal texture scale of -1 mirrors the texture on each listed renderer left to
            // right.
            particlelistxy[i].renderer.material.mainTextureScale = new Vector2(-1, 1);
        }
    }
    public override void SetLRParticle()
    {
        if (MyParticle != null)
        {
            MyParticle.SetLRParticle();
        }
    }

    public override float OnInit(bool n, float time)
    {
        float refloat = time;
        mLoop = n;
        if (!mLoop)
        {
            refloat = Runtime;
        }
        return refloat;
    }
}
