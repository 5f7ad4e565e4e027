/*
 * Turns sound effects or music fully on or off with a toggle and saves the profile. The toggle
 * starts on when the saved volume for its channel is non-zero. Switching it sets that volume to 1
 * or 0 and passes it on: sound goes to NGUITools, GameParameter and SoundManager, music only to
 * GameParameter.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_TogleSound : MonoBehaviour
{
    UIToggle _TogleSound;
    /// <summary>
    /// True selects the sound-effects channel, false the music channel.
    /// </summary>
    public bool b_SoundOrMusic = true;

    void Start()
    {
        _TogleSound = gameObject.GetComponent<UIToggle>();



        bool b_Value = false;

        // Any non-zero volume, for example 0.4 from a volume slider, shows the toggle on.
        if (b_SoundOrMusic)
        {
            if (ProFile.str_ProFileData.OPTONS_dSoundVol == 0)
            {

                b_Value = false;

            }
            else
            {

                b_Value = true;

            }

        }
        else
        {


            if (ProFile.str_ProFileData.OPTONS_dMusicVol == 0)
            {

                b_Value = false;

            }
            else
            {

                b_Value = true;

            }


        }

        _TogleSound.Start();
        _TogleSound.value = b_Value;



    }

    /// <summary>
    /// Example: with the sound slider at 0.4, switching off sets 0 and switching on sets 1, so the
    /// earlier 0.4 is not restored.
    /// </summary>
    public void OnValueChange()
    {
        if (_TogleSound.value)
        {
            if (b_SoundOrMusic)
            {
                // Sound effects are updated in the same three places as NGUI_OptionsSoundVol uses,
                // so both controls stay consistent.
                ProFile.str_ProFileData.OPTONS_dSoundVol = 1;
                NGUITools.soundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
                GameParameter.instace.fSoundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
                SoundManager.instance.ChangeSoundVolume(GameParameter.instace.fSoundVolume);

            }
            else
            {

                ProFile.str_ProFileData.OPTONS_dMusicVol = 1;
                GameParameter.instace.fMusicVolume = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;

            }
            // The profile is written at once, unlike the volume sliders, which only change it in
            // memory.
            ProFile.SaveProFile();

        }
        else
        {
            if (b_SoundOrMusic)
            {
                ProFile.str_ProFileData.OPTONS_dSoundVol = 0;
                NGUITools.soundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
                GameParameter.instace.fSoundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
                SoundManager.instance.ChangeSoundVolume(GameParameter.instace.fSoundVolume);

            }
            else
            {

                ProFile.str_ProFileData.OPTONS_dMusicVol = 0;
                GameParameter.instace.fMusicVolume = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;


            }

            ProFile.SaveProFile();
        }
    }
}
