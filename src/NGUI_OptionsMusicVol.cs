/*
 * Binds a slider to the saved music volume: Start loads the saved value into the slider, and each
 * change writes it back to the profile data and GameParameter.fMusicVolume.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_OptionsMusicVol : MonoBehaviour
{
    UISlider _Volumeslider;


    void Start()
    {

        _Volumeslider = gameObject.GetComponent<UISlider>();
        _Volumeslider.value = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;


    }

    public void OnValueChange()
    {
        // Only the in-memory profile is changed; NGUI_ClosePanel calls ProFile.SaveProFile when a
        // PANEL_SELECT_OPTIONS panel closes.
        ProFile.str_ProFileData.OPTONS_dMusicVol = _Volumeslider.value;

        GameParameter.instace.fMusicVolume = _Volumeslider.value;
    }


}
