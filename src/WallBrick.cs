/*
 * A brick that only a mega ball breaks: on the first such ball it spawns the explosion effect, if
 * one is set, and destroys itself, while ordinary balls have no effect.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
public class WallBrick : MonoBehaviour
{
    private bool b_EnterTriger;
    public GameObject m_ExplosionSfx;
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Ball")
        {
            if (!b_EnterTriger)
            {
                if (col.GetComponent<Ball>().b_MegaBall)
                {
                    // Latching before Destroy, which takes effect at frame end, stops a second
                    // trigger in the same frame from spawning a second effect.
                    b_EnterTriger = true;
                    if (m_ExplosionSfx != null)
                    {
                        Instantiate(m_ExplosionSfx, transform.position, Quaternion.identity);
                    }
                    Destroy(gameObject);

                }
            }
        }
    }
}
