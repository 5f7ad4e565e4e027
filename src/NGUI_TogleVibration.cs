/*
 * Binds a toggle to the vibration setting, stored as 1 for on and 0 for off. Start reads the saved
 * value into the toggle; each change stores the new value, turns haptics on or off through
 * MMVibrationManager and saves the profile.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_TogleVibration : MonoBehaviour
{

    UIToggle _TogleVibration;




    void Start()
    {
        _TogleVibration = gameObject.GetComponent<UIToggle>();

        // Only 0 shows the toggle off; any other stored number shows it on.
        if (ProFile.str_ProFileData.OPTONS_iVibration == 0)
        {
            _TogleVibration.Start();
            _TogleVibration.value = false;

        }
        else
        {
            _TogleVibration.Start();
            _TogleVibration.value = true;
        }

    }

    /// <summary>
    /// Haptics are switched on before the test pulse is played, so the pulse is felt right away.
    /// </summary>
    public void OnValueChange()
    {

        if (_TogleVibration.value)
        {
            ProFile.str_ProFileData.OPTONS_iVibration = 1;
            MMVibrationManager.SetHapticsActive(true);

            // Plays one short selection pulse as feedback that vibration is now on.
            MMVibrationManager.Haptic(HapticTypes.Selection, false, true, this);

            ProFile.SaveProFile();

        }
        else
        {
            ProFile.str_ProFileData.OPTONS_iVibration = 0;
            MMVibrationManager.SetHapticsActive(false);

            ProFile.SaveProFile();

        }
    }



}
