/*
 * Binds a slider to the saved sound-effects volume and applies each change to the profile data,
 * NGUI's global sound volume, GameParameter and SoundManager.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_OptionsSoundVol : MonoBehaviour
{
    UISlider _Volumeslider;

    void Start()
    {
        _Volumeslider = gameObject.GetComponent<UISlider>();
        _Volumeslider.value = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;

    }

    public void OnValueChange()
    {
        ProFile.str_ProFileData.OPTONS_dSoundVol = _Volumeslider.value;

        // The volume goes to NGUITools for UI sounds and to SoundManager for game sounds, so both
        // follow the slider.
        NGUITools.soundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
        GameParameter.instace.fSoundVolume = _Volumeslider.value;
        SoundManager.instance.ChangeSoundVolume(GameParameter.instace.fSoundVolume);


    }
}
