/*
 * Pushes its listed rigidbodies apart with one explosion impulse on the first frame and spawns an
 * optional effect at its own scale. It then removes itself once LevelHandler's garbage line passes
 * its z position.
 */
using UnityEngine;

public class DestroyBall : MonoBehaviour
{
    public bool b_Explode;
    public Rigidbody[] m_Rigidbodies;
    public GameObject m_ExplosionSfx;
    public float fExplosionPower = 1;
    public float fExplosionRadius = 1;

    // Start is called before the first frame update
    void Start()
    {
        b_Explode = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(b_Explode)
        {
            int iLeght = m_Rigidbodies.Length;
            for(int i = 0;i< iLeght; i++)
            {
                // The blast centre sits one unit below the object, and with an upwards modifier of
                // 3 it throws the pieces up and out.
                Vector3 v = transform.position;
                v.y--;
                m_Rigidbodies[i].AddExplosionForce(fExplosionPower, v, fExplosionRadius, 3f, ForceMode.Impulse);
            }

            b_Explode = false;
            if (m_ExplosionSfx != null)
            {
                GameObject explocion = Instantiate(m_ExplosionSfx, transform.position, Quaternion.identity);
                explocion.transform.localScale = transform.localScale;
            }
        }
        // This is checked every frame, so the object lives until the line overtakes it.
        if(LevelHandler.instace.fCurentGarbageLine > transform.position.z)
        {
            Destroy(gameObject);
        }
    }
}
