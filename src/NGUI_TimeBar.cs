/*
 * Runs the level's time bar as a small state machine. ACTIVATE fills the bar from 0 to 1 over one
 * second, UPDATE shows f_TimeBarValue once per second while the time limit option is on, and IDLE
 * does nothing. When f_TimeBarValue drops below 0 the bar is reset and the task is marked failed
 * unless it is already complete. Because it counts with Time.deltaTime, the bar stops while
 * timeScale is 0.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_TimeBar : MonoBehaviour
{

    public UIProgressBar m_UIProgressBar;
    public TweenAlpha m_TweenColorWarning;

    public enum_TimeBarState en_TimeBarState;



    /// <summary>
    /// Seconds since the last step: in ACTIVATE it doubles as the bar value, in UPDATE it triggers
    /// one refresh per second.
    /// </summary>
    float f_CurentTime = 0;
    /// <summary>
    /// The value displayed during UPDATE; this class only clamps it to 0 and never counts it down
    /// itself.
    /// </summary>
    public float f_TimeBarValue = 0;
    /// <summary>
    /// Makes the warning start only once until the next TimeBarReset.
    /// </summary>
    private bool b_UseWarning = false;


    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        TimeBarReset();
    }

    // Update is called once per frame
    void Update()
    {

        switch (en_TimeBarState)
        {

            // Example: at 60 frames per second the bar reaches 1 after about 60 frames, then the
            // state falls to IDLE.
            case enum_TimeBarState.ACTIVATE:

                f_CurentTime += Time.deltaTime;

                if (f_CurentTime > 1f)
                {
                    f_CurentTime = 1;

                    en_TimeBarState = enum_TimeBarState.IDLE;
                }

                m_UIProgressBar.value = f_CurentTime;

                break;

            case enum_TimeBarState.UPDATE:

                // With the time limit option off, UPDATE leaves the bar untouched and never
                // reports a failure.
                if (GameParameter.instace.b_UseTimeLimit)
                {

                    f_CurentTime += Time.deltaTime;

                    if (f_CurentTime > 1f)
                    {

                        // The warning tween is enabled the first time a per-second check finds the
                        // value under 30.
                        if (!b_UseWarning)
                        {
                            if (f_TimeBarValue < 30f)
                            {

                                b_UseWarning = true;
                                m_TweenColorWarning.enabled = true;
                            }
                        }

                        f_CurentTime = 0;

                        // TimeBarReset also switches the state to IDLE, so the failure is raised
                        // at most once per run.
                        if (f_TimeBarValue < 0)
                        {
                            f_TimeBarValue = 0;


                            TimeBarReset();


                            if (!GameParameter.instace.bTaskComplite)
                            {
                                GameParameter.instace.bTaskFail = true;
                            }




                        }

                        // The bar is only redrawn once a second, so changes to f_TimeBarValue
                        // appear with up to a second's delay.
                        m_UIProgressBar.value = f_TimeBarValue;
                    }
                }
                break;

            case enum_TimeBarState.IDLE:

                break;

        }





    }

    /// <summary>
    /// Returns the bar to 0, rewinds and stops the warning tween, clears the timer and warning flag
    /// and leaves the state IDLE; OnEnable calls it, so each activation starts clean.
    /// </summary>
    public void TimeBarReset()
    {
        m_UIProgressBar.value = 0;
        m_TweenColorWarning.ResetToBeginning();
        m_TweenColorWarning.enabled = false;
        en_TimeBarState = enum_TimeBarState.IDLE;
        f_CurentTime = 0;

        b_UseWarning = false;
    }








}
