/*
 * Fills the results panel with the level, coin, score and best-score values and keeps its continue
 * button hidden for two seconds. ResetResultPanel hides the button, makes its label transparent,
 * rewinds the label's colour tween and sets the reveal time; Update then shows the button and
 * starts the tween once that time passes. UpdateAllCoins refreshes only the coin label for later
 * changes to the coin total.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_HudResultsPanel : MonoBehaviour
{
    /// <summary>
    /// Absolute Time.time at which the button is revealed; the default of 2 covers the case where
    /// the panel is never reset.
    /// </summary>
    public float f_HidenTime = 2f;
    public bool b_Hiden = true;
    public GameObject m_HidenButton; //- объект невидимая кнопка
    public GameObject m_HidenButtonLabel; //- объект текст кнопки
    public UILabel sTotalLevel; //- - текущий уровень
    public UILabel sCurentCoins;//-  - всего монет
    public UILabel sCurentScores;//- - всего очей
    public UILabel sTopRecords;//-  - лучший результат


    // Use this for initialization
    void Start()
    {


    }

    private void OnEnable()
    {


    }

    // Update is called once per frame
    void Update()
    {

        if (b_Hiden)
        {
            // Example: a reset at Time.time 10 sets f_HidenTime to 12, so the button appears on
            // the first frame after 12 seconds.
            if (f_HidenTime < Time.time)
            {
                if (m_HidenButton != null)
                {

                    b_Hiden = false;

                    NGUITools.SetActive(m_HidenButton, true);
                    // The colour tween starts from the transparent grey set in ResetResultPanel,
                    // so the label appears as it plays.
                    m_HidenButtonLabel.GetComponent<TweenColor>().enabled = true;

                }

            }



        }
    }

    /// <summary>
    /// Call this each time the panel is shown; it restarts the two-second wait and reloads all four
    /// values from GameParameter and the player data.
    /// </summary>
    public void ResetResultPanel()
    {


        b_Hiden = true;
        Color mEnd = Color.white;
        // Grey at half intensity with zero alpha, so the label is invisible until its tween runs.
        mEnd.r = 0.5f; mEnd.g = 0.5f; mEnd.b = 0.5f; mEnd.a = 0f;
        m_HidenButtonLabel.GetComponent<UILabel>().color = mEnd;
        m_HidenButtonLabel.GetComponent<TweenColor>().ResetToBeginning();

        if (m_HidenButton != null)
        {

            NGUITools.SetActive(m_HidenButton, false);
        }

        // The delay is measured from the time of this call, not from the start of the scene.
        f_HidenTime = 2f + Time.time;




        sCurentCoins.text = GameParameter.instace.iCurentCoins.ToString();
        sCurentScores.text = GameParameter.instace.iScores.ToString();
        sTopRecords.text = ProFile.str_PlayerData.iTopScores.ToString();
        sTotalLevel.text = ProFile.str_PlayerData.i_TotalLevelCount.ToString();

    }

    /// <summary>
    /// Only the coin label changes; scores and level keep the values set by the last reset.
    /// </summary>
    public void UpdateAllCoins()
    {

        sCurentCoins.text = GameParameter.instace.iCurentCoins.ToString();

    }

}
