/*
 * Scatters its pieces once when b_Explode is true, pushing each rigidbody outward from this
 * object's centre in proportion to its offset, then spawns an optional effect at this object's
 * scale.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class DestroyableDebris : MonoBehaviour
{
    public bool b_Explode;
    public Rigidbody[] m_Rigidbodies;
    public GameObject m_ExplosionSfx;
    public float fExplosionPower = 1;
    public float fExplosionRadius = 1;
    public float f_ImpulsDelta = 1;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        float f_Delta = LevelHandler.instace.m_CarHandler.f_Topspeed / 10;
        if (b_Explode)
        {
            int iLeght = m_Rigidbodies.Length;
            float t_Value;
            int iRandomImpuls;
            for (int i = 0; i < iLeght; i++)
            {
                // Random.Range with ints excludes 15, so t_Value runs from 0.6 to 1.4. For
                // example, a piece 2 units out with f_ImpulsDelta 1 and a roll of 10 gets an
                // impulse of 2.
                iRandomImpuls = Random.Range(6, 15);
                t_Value = 0.1f * iRandomImpuls;

				// Defaul impuls
				Vector3 velocity = m_Rigidbodies[i].transform.position - transform.position;
				velocity *= f_ImpulsDelta;
				velocity *= t_Value;
				m_Rigidbodies[i].AddForce(velocity, ForceMode.Impulse);
            }
            // Clearing the flag keeps the burst to a single frame.
            b_Explode = false;
            if (m_ExplosionSfx != null)
            {
                GameObject explocion = Instantiate(m_ExplosionSfx, transform.position, Quaternion.identity);
                explocion.transform.localScale = transform.localScale;
            }
        }
    }
}
