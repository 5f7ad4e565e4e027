/*
 * Turns emission on or off for a group of particle systems together and records the state in
 * b_EnableParticleList, which CarHandler checks before stopping.
 */
using UnityEngine;

public class ParticleList : MonoBehaviour
{
    public ParticleSystem[] m_ParticleList;
    public bool b_EnableParticleList ;

    public void ParticleStart()
    {
        b_EnableParticleList = true;
        for (int i = 0; i < m_ParticleList.Length; i++)
        {
            // EmissionModule is a struct handle, and setting enabled on this copy still changes
            // the particle system.
            ParticleSystem.EmissionModule r = m_ParticleList[i].emission;
            r.enabled = true;
        }
    }

    public void ParticleStop()
    {
        b_EnableParticleList = false;
        for (int i = 0; i < m_ParticleList.Length; i++)
        {
            ParticleSystem.EmissionModule r = m_ParticleList[i].emission;
            r.enabled = false;
        }
    }

}
