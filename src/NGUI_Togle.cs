/*
 * Binds a UIToggle to one player setting chosen by en_ToggleType: the time limit or showing help.
 * SetToggle reads the saved value into the toggle, and OnValueChange writes the toggle back to the
 * player data and GameParameter and saves the player. The DEFAULT type only sets the toggle off
 * and stores nothing.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_Togle : MonoBehaviour
{
    UIToggle _Togle;
    bool b_ToggleState = false;
    public enumToggleType en_ToggleType;


    // Start is called before the first frame update
    void Start()
    {
        _Togle = gameObject.GetComponent<UIToggle>();
        SetToggle();
    }


    /// <summary>
    /// OnEnable runs before Start on the first activation, when _Togle is still null; later
    /// activations resync the toggle with the saved value.
    /// </summary>
    private void OnEnable()
    {
        if (_Togle != null) SetToggle();
    }

    /// <summary>
    /// The saved values are 1 for on and 0 for off.
    /// </summary>
    public void OnValueChange()
    {
        if (_Togle.value)
        {
            b_ToggleState = true;
        }
        else
        {
            b_ToggleState = false;
        }
        switch (en_ToggleType)
        {

            // Turning the time limit off stops NGUI_TimeBar from counting in its UPDATE state.
            case enumToggleType.TIME_BAR:
                if (b_ToggleState)
                {
                    ProFile.str_PlayerData.i_TimeLimit = 1;
                }
                else
                {

                    ProFile.str_PlayerData.i_TimeLimit = 0;
                }
                GameParameter.instace.b_UseTimeLimit = b_ToggleState;

                ProFile.SaveCurentPlayer();
                break;

            case enumToggleType.SHOW_HELP:
                if (b_ToggleState)
                {
                    ProFile.str_PlayerData.iShowHelp = 1;
                    GameParameter.instace.isHelpful = true;
                }
                else
                {
                    ProFile.str_PlayerData.iShowHelp = 0;
                    GameParameter.instace.isHelpful = false;
                }

                ProFile.SaveCurentPlayer();
                break;
        }






    }

    /// <summary>
    /// Sets b_ToggleState from the saved setting and pushes it into the UIToggle, so SetToggle must
    /// run after _Togle is assigned.
    /// </summary>
    private void SetToggle()
    {

        switch (en_ToggleType)
        {

            case enumToggleType.DEFAULT:
                b_ToggleState = false;
                break;

            case enumToggleType.TIME_BAR:
                // Only a stored 1 counts as on; any other number shows the toggle off.
                if (ProFile.str_PlayerData.i_TimeLimit == 1)
                {
                    b_ToggleState = true;
                }
                else
                {
                    b_ToggleState = false;

                }
                break;

            case enumToggleType.SHOW_HELP:
                if (ProFile.str_PlayerData.iShowHelp == 1)
                {
                    b_ToggleState = true;
                }
                else
                {
                    b_ToggleState = false;

                }
                break;
        }

        // The toggle's own Start is run before Set, because this can run from this component's
        // Start before the UIToggle has started.
        if (b_ToggleState)
        {
            _Togle.Start(); _Togle.Set(true, true);

        }
        else
        {
            _Togle.Start(); _Togle.Set(false, true);
        }

    }
}
