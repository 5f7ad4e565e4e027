/*
 * Debris piece that switches its trigger collider on after a random 0.2 to 0.8 second delay, then
 * spawns a sound effect and destroys itself the first time it touches the player bound.
 */
using UnityEngine;

public class BallDebris : MonoBehaviour
{
    bool b_EnterTriger;
    bool b_TrigerEnable;
    float fTime;
    public GameObject m_ExplosionSfx;
    public SphereCollider m_SphereCollider;

    // Start is called before the first frame update
    void Start()
    {
        fTime = Time.time + Random.Range(0.2f, 0.8f);
    }

    // Update is called once per frame
    void Update()
    {
        // This runs once, and a missing m_SphereCollider only skips enabling.
        if(!b_TrigerEnable && fTime < Time.time)
        {
            b_TrigerEnable = true;
            if(m_SphereCollider != null)
            {
                m_SphereCollider.enabled = true;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "PlayerBound" && !b_EnterTriger)
        {
            Instantiate(m_ExplosionSfx, transform.position, Quaternion.identity);
            b_EnterTriger = true;
            Destroy(gameObject);
        }
    }
}
