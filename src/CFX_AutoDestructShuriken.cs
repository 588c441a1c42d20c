using UnityEngine;
using System.Collections;

//This script will automatically destroy the particle gameobject this script is attached to, 
//after there are no more living particles left alive.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        // Runs again on every enable, so an object only deactivated here is checked again when
        // reused.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();
        while (ps != null)
        {
            yield return new WaitForSeconds(0.01f);
            // Passing true also counts child systems, so the object stays until every child has
            // finished.
            if (!ps.IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                    Destroy(gameObject);
                break;
            }
        }
    }
}
