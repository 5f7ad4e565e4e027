/*
 * Awards a one-time coin jackpot when a ball enters its trigger. It swaps the off visual for the
 * on visual, plays the coin sound and adds 100, 50 or 25 coins by its type. It then refreshes the
 * coin bar, destroys the ball and sets the shared iUpdateHut value to 1.
 */
using UnityEngine;

public class BonusJackPod : MonoBehaviour
{
    private bool b_EnterTriger;
    public enumJackPodType en_JackPodType = enumJackPodType.JACK_POD_25;
    public GameObject m_JackPod_Off;
    public GameObject m_JackPod_On;
    // Start is called before the first frame update
    void Start()
    {
        m_JackPod_Off.SetActive(true);
        m_JackPod_On.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Ball")
        {
            // The flag latches on the first ball, so later balls pass through without paying
            // again.
            if (!b_EnterTriger)
            {
                b_EnterTriger = true;
                m_JackPod_Off.SetActive(false);
                m_JackPod_On.SetActive(true);
                SoundManager.instance.PlayBonus(enumSoundType.LOOT_COIN);

                // A type outside these three cases adds no coins, but the sound, display refresh
                // and ball destruction still happen.
                switch (en_JackPodType)
                {
                    case enumJackPodType.JACK_POD_100:
                        GameParameter.instace.iCurentCoins += 100;
                        break;
                    case enumJackPodType.JACK_POD_50:
                        GameParameter.instace.iCurentCoins += 50;
                        break;
                    case enumJackPodType.JACK_POD_25:
                        GameParameter.instace.iCurentCoins += 25;
                        break;
                }
                // Coins are added before the refresh so the bar shows the new total.
                GameBarManager.instance.UpdateAllCoins();
                col.GetComponent<Ball>().BallDestroy();
                GameParameter.instace.iUpdateHut = 1;
            }
        }
    }
}
