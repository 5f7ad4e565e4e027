/*
 * Roadside trash whose rigidbodies ignore collisions until the super blade's trigger touches it;
 * then they become dynamic and collidable. SetRotate_Y turns the object about its own Y axis, with
 * optional jitter.
 */
using UnityEngine;

public class TrashRoadSide : MonoBehaviour
{
    private bool b_EnterTriger;
    public Rigidbody[] m_Rigidbody;
    private bool b_Rotate;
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
            if (col.tag == "SuperBuldozerBlade")
            {
                for (int i = 0; i < m_Rigidbody.Length; i++)
                {
                    m_Rigidbody[i].isKinematic = false;
                    m_Rigidbody[i].detectCollisions = true;
                }
            }
        }
    }

    public void SetRotate_Y(float f_Angel_Y, bool b_Random)
    {
        float f_Angel = f_Angel_Y;
        if (b_Random)
        {
            // Integer Random.Range leaves out the upper bound, so the jitter is a whole number
            // from -5 to 5 degrees; 90 becomes 85 to 95.
            f_Angel += Random.Range(-5 , 6);
        }
        transform.Rotate(0, f_Angel, 0, Space.Self);
    }
}
