/*
 * Drives the level progress bar: LevelBarUpdate sets it to a given value and it is reset to 0 each
 * time the object is enabled.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_LevelBar : MonoBehaviour
{

    public UIProgressBar m_UIProgressBar;



    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Resetting on enable means a new level's bar never starts from the previous level's value.
    /// </summary>
    private void OnEnable()
    {
        LevelBarReset();
    }

    public void LevelBarUpdate(float f_BarValue)
    {

        m_UIProgressBar.value = f_BarValue;

    }

    public void LevelBarReset()
    {

        m_UIProgressBar.value = 0;

    }






}
