/*
 * Mirrors an effect hierarchy front to back. The first run of Start or SetLRParticle only sets
 * RLS. Each later run calls SetParticleSystem, which makes every descendant a direct child and
 * turns the root 180 degrees about Y. It then negates each child particle system's local z and
 * start rotation and adds 180 degrees of Y to each entry in par.
 */
using UnityEngine;
using System.Collections.Generic;

public class LRParticlebase : MonoBehaviour {
    public List<ParticleSystem> par = new List<ParticleSystem>();

    void Start()
    {
        my = transform;
        // RLS starts false, so whichever of Start and SetLRParticle runs first only sets it, and
        // the mirroring happens from the second call on.
        if (RLS)
        {
            SetParticleSystem(my);
        }

        RLS = true;
    
        }

    private bool RLS = false;
    private Transform my;
    private Vector3 rot;
    void Update()
    {
	
	}

    public virtual void SetLRParticle()
    {
        my = transform;
        if (RLS)
        {
            SetParticleSystem(my);
        }

        RLS = true;
    }


    public void SetParticleSystem(Transform mu)

    {

        // Brings every descendant up to direct child of mu, so that the particle loop below, which
        // only touches direct children, reaches all of them.
        foreach (Transform m in mu.GetComponentsInChildren<Transform>())

        {

            if (m.transform.parent != mu)

            {

                m.transform.parent = mu;

            }

        }

        // Sets rather than adds the rotation, so the root ends at 180 degrees about Y whatever it
        // was before.
        mu.localRotation = Quaternion.Euler(0, 180, 0);

        foreach (ParticleSystem m in mu.GetComponentsInChildren<ParticleSystem>())

        {

            if (m.transform.parent == mu)

            {

                Vector3 Pos = m.transform.localPosition;

                // For example, a child at local z 0.5 moves to -0.5, mirroring it across the
                // root's local XY plane.
                Pos.z = -Pos.z;

                m.transform.localPosition = Pos;

                float swp = -m.startRotation;

                m.startRotation = swp;

            }

        }

        // Adds 180 to each entry's current Y angle, so repeated calls turn these objects back and
        // forth; an empty par skips this loop.
        for (int i = par.Count, cnt = 0; cnt < i; cnt++)
        { 
            rot = par[cnt].transform.localRotation.eulerAngles;
            rot.y += 180;
            par[cnt].transform.localRotation = Quaternion.Euler(rot);
        }
    }

}
