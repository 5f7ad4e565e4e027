/*
 * Drives a released ball, which destroys itself when its rigidbody speed drops below 2.5, when a
 * mega-ball deadline passes, or when its trigger meets the player, the player bound or a second
 * ball. Every exit goes through BallDestroy, which spawns the explosion prefab at the ball's
 * scale.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class Ball : MonoBehaviour {
	public bool b_Release;
	public bool b_MegaBall;
	public float f_CurrentSpeed = 10;
	public float f_MegaBallTime;
    public GameObject m_Explosion;
    public Rigidbody m_Rigidbody;
	public float fExplosionRadius = 5.0f;
	public float fExplosionPower = 100.0f;
	public float fExplosionDemage = 400.0f;
    float t_CurentTime;
    public bool b_EnterTriger;
    int iColideCounter;

    // Start is called before the first frame update
    void Start () {
        m_Rigidbody = GetComponent<Rigidbody> ();
    }

    // Update is called once per frame
    void Update () {

		if(b_Release)
		{
            t_CurentTime = Time.time + 0.5f;
            f_CurrentSpeed = m_Rigidbody.velocity.magnitude;
			// Speed is read from physics every frame while released, so a ball slower than 2.5
			// units per second is removed at once.
			if (f_CurrentSpeed < 2.5f)
			{
				BallDestroy ();
				return;
			}
		}

        // This only applies after SetMegaBall, because f_MegaBallTime is an absolute Time.time
        // deadline.
        if(b_MegaBall && f_MegaBallTime < Time.time)
        {
            BallDestroy();
        }
    }

	void OnTriggerEnter (Collider col)
	{
        // b_EnterTriger latches before destruction, so further contacts in the same frame do
        // nothing.
        if (!b_EnterTriger && b_Release)
        {
            if (col.tag == "Player" || col.tag == "PlayerBound" || col.tag == "Ball")
            {
                if (col.tag == "Ball")
                {
                    iColideCounter++;
                    // The first ball contact is ignored, and only the second destroys this ball.
                    if (iColideCounter > 1)
                    {
                        b_EnterTriger = true;
                        BallDestroy();
                    }
                }
                else
                {
                    b_EnterTriger = true;
                    BallDestroy();
                    MMVibrationManager.Haptic(HapticTypes.MediumImpact);
                }
            }
        }
    }
	public void BallDestroy()
	{
		GameObject explocion = Instantiate (m_Explosion, transform.position, Quaternion.identity);
		explocion.transform.localScale = transform.localScale;
		Destroy (gameObject);
	}

    /// <summary>
    /// f_Time is a duration, so a value of 3 at Time.time 10 gives a deadline of 13.
    /// </summary>
    public void SetMegaBall(float f_Time)
    {
        b_MegaBall = true;
        f_MegaBallTime = Time.time + f_Time;
    }
}
