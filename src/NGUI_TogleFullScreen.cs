/*
 * Binds a toggle to fullscreen mode: Start reflects Screen.fullScreen, and each change reapplies
 * the current screen size with the toggle's state as the fullscreen flag.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_TogleFullScreen : MonoBehaviour
{
    UIToggle _TogleFullScreen;


    void Start()
    {

        _TogleFullScreen = gameObject.GetComponent<UIToggle>();

        // The toggle starts from the real screen state, not from a saved setting.
        if (Screen.fullScreen)
        {

            _TogleFullScreen.Start(); _TogleFullScreen.Set(true, true);

        }
        else
        {

            _TogleFullScreen.Start(); _TogleFullScreen.Set(false, true);

        }

    }

    /// <summary>
    /// Both branches pass the current width, height and the toggle value, so only the fullscreen
    /// mode changes.
    /// </summary>
    public void OnValueChange()
    {
        if (_TogleFullScreen.value)
        {


            Screen.SetResolution(Screen.width, Screen.height, _TogleFullScreen.value);


        }
        else
        {

            Screen.SetResolution(Screen.width, Screen.height, _TogleFullScreen.value);

        }

    }


}
