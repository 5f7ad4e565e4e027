/*
 * Breaks an object when its trigger is hit by the player, or by a mega ball if b_MegaBallDestriy
 * allows it. SetDestroy spawns the optional effect and debris one unit above this object and
 * destroys the m_Destroyable target. b_EnterTriger makes this happen only once.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class Destroyable : MonoBehaviour
{
    public GameObject m_Destroyable;
    public GameObject m_DestroySfx;
    bool b_EnterTriger;
    public GameObject m_DestroyableDebris;
    public bool b_MegaBallDestriy = true;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && !b_EnterTriger)
        {
            b_EnterTriger = true;
            SetDestroy();
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        }
        // Ordinary balls pass through, and only a Ball with b_MegaBall set counts. Unlike the
        // player hit, it gives no haptic feedback.
        if(col.tag == "Ball" && !b_EnterTriger && col.GetComponent<Ball>().b_MegaBall)
        {
			if(b_MegaBallDestriy == true)
			{
				b_EnterTriger = true;
				SetDestroy();
			}
        }
    }
    public void SetDestroy()
    {
        Vector3 t_pos = transform.position;
        t_pos.y++;
        if (m_DestroySfx != null)
        {
            Instantiate(m_DestroySfx, t_pos, Quaternion.identity);
        }
        if (m_DestroyableDebris != null)
        {
            GameObject debris = Instantiate(m_DestroyableDebris, t_pos, Quaternion.identity);
            debris.transform.localScale = transform.localScale;
        }
        // The object removed is m_Destroyable, which need not be this component's own object.
        if (m_Destroyable != null)
        {
            Destroy(m_Destroyable);
        }
    }
}
