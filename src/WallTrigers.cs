/*
 * A breakable wall whose pieces stay collision-free until something hits it. Any ball frees the
 * pieces. An unreleased ball is destroyed. A released ball, when m_BoxCollider is set, spawns the
 * hit effect, blasts the pieces outward and disables the wall's trigger. The player or its bound
 * also frees the pieces and crashes the level, unless LevelHandler's mega-ball flag is set, in
 * which case only a haptic plays.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
public class WallTrigers : MonoBehaviour
{
    public bool b_EnterTriger;
    public float fExplosionPower = 1f;
    public float fExplosionRadius = 1f;
    public BoxCollider m_BoxCollider;
    public Rigidbody[] m_Rigidbody;
    public GameObject  m_HiSfx;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < m_Rigidbody.Length; i++)
        {
            m_Rigidbody[i].detectCollisions = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (!b_EnterTriger)
        {
            if (col.tag == "Ball")
            {
                for (int i = 0; i < m_Rigidbody.Length; i++)
                {
                    m_Rigidbody[i].isKinematic = false;
                    m_Rigidbody[i].detectCollisions = true;
                }
                bool b_Release = col.GetComponent<Ball>().b_Release;
                // An unreleased ball is destroyed but the wall stays armed, so a later ball can
                // still trigger it.
                if (!b_Release)
                    col.GetComponent<Ball>().BallDestroy();
                if (b_Release)
                {
                    if (m_BoxCollider != null)
                    {
                        // The effect spawns at the wall's X and Z but at the ball's height, and
                        // the blast centre then moves 2 units back along Z; a wall at z 50 gives a
                        // centre at z 48.
                        Vector3 v_Pos = transform.position;
                        v_Pos.y = col.transform.position.y;
                        Instantiate(m_HiSfx, v_Pos, Quaternion.identity);
                        v_Pos.z -= 2f;
                        
                        if (col.GetComponent<Ball>().b_MegaBall)
                        {
                            // This multiplies the stored field, so power 1 becomes 5, and the
                            // centre drops to ground height.
                            fExplosionPower *= 5f;
                            v_Pos.y = 0f;
                        }
                            

                        for (int i = 0; i < m_Rigidbody.Length; i++)
                        {
                            
                            // Each piece gets an impulse with an upward modifier of 1, which
                            // lowers the apparent blast point so pieces are thrown upward.
                            m_Rigidbody[i].AddExplosionForce(fExplosionPower, v_Pos, fExplosionRadius, 1f, ForceMode.Impulse);
                            
                        }
                        // Disabling the collider and latching the flag stop the wall from firing
                        // again.
                        m_BoxCollider.enabled = false;
                        b_EnterTriger = true;
                    }
                }
                
                
            }
            if(col.tag == "Player" || col.tag == "PlayerBound")
            {
                for (int i = 0; i < m_Rigidbody.Length; i++)
                {
                    m_Rigidbody[i].isKinematic = false;
                    m_Rigidbody[i].detectCollisions = true;
                }
                
                // With the mega-ball flag set, the car breaks through with only a haptic instead
                // of failing the level.
                if (!LevelHandler.instace.b_MegaBall)
                    LevelHandler.instace.en_LevelHandlerState = enumLevelHandlerState.LEVEL_CRASH;
                else
                {
                    MMVibrationManager.Haptic(HapticTypes.MediumImpact);
                }
                m_BoxCollider.enabled = false;
                b_EnterTriger = true;
            }
        }
    }
}
