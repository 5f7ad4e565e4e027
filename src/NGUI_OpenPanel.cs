/*
 * Switches menus on click: hides up to two panels, shows one and records the opened panel type on
 * GameBarManager. With iMemoryPanel 1 or 2 it stores the first hidden panel in the first- or
 * second-level slot so NGUI_ClosePanel can bring it back; with 0 it clears both slots. The panel
 * type then chooses a side effect: pausing, resuming, or leaving for the main menu scene.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_OpenPanel : MonoBehaviour
{
    public GameObject OpenPanel;

    public GameObject ClosePanel_1;
    public GameObject ClosePanel_2;
    public enumOpenPanel en_OpenPanelType;

    public int iMemoryPanel = 0;


    void OnClick()
    {
        if (ClosePanel_1 != null) NGUITools.SetActive(ClosePanel_1, false);
        if (ClosePanel_2 != null) NGUITools.SetActive(ClosePanel_2, false);

        if (OpenPanel != null) NGUITools.SetActive(OpenPanel, true);

        // NGUI_ClosePanel reads this value later to decide whether closing needs a save and a
        // resume.
        GameBarManager.instance.en_OpenPanel = en_OpenPanelType;

        // Values above 2 match no case and leave both remembered panels as they were.
        if (iMemoryPanel > 0)
        {

            switch (iMemoryPanel)
            {
                case 1:
                    GameBarManager.instance.RootPanel_FerstLevel = ClosePanel_1;
                    GameBarManager.instance.en_MemoryPanel = enumMemoryPanel.PANEL_MEMORY_LEVEL_01;
                    break;

                case 2:
                    GameBarManager.instance.RootPanel_SecondLevel = ClosePanel_1;
                    GameBarManager.instance.en_MemoryPanel = enumMemoryPanel.PANEL_MEMORY_LEVEL_02;
                    break;


            }

        }
        else
        {
            // Without memory the return path is cleared, so a later close restores no earlier
            // panel.
            GameBarManager.instance.RootPanel_FerstLevel = null;

            GameBarManager.instance.RootPanel_SecondLevel = null;

        }

        switch (en_OpenPanelType)
        {

            // timeScale 0 stops everything driven by scaled time, including the time bar's
            // Time.deltaTime countdown.
            case enumOpenPanel.PANEL_SELECT_PAUSE:

                GameParameter.instace.Pause(true);
                Time.timeScale = 0f;

                break;

            case enumOpenPanel.PANEL_SELECT_AN_PAUSE:
                GameParameter.instace.Pause(false);
                Time.timeScale = 1f;
                break;

            // Stops the music with null types for both arguments and starts the fade that leads to
            // the menu scene.
            case enumOpenPanel.PANEL_SET_MAIN_MENU:


                GameParameter.instace.en_MainMenuState = enumMainMenuState.GAME_START;
                LevelMusic.instance.PlayMusic(enumLevelMusikType.LEVEL_MUSIK_NULL, enumLevelMusikType.LEVEL_MUSIK_NULL);

                // NGUI_ScreenFader.FadeInFinished loads the scene named here, so it must be set
                // before the fade begins.
                GameParameter.instace.s_NextLevel = "GameMenu";
                GameBarManager.instance.ScreenFadeIn();

                // Time.timeScale is not reset by loading a scene, so a paused game is resumed here
                // or the menu would start frozen.
                if (GameParameter.instace.pause)
                {
                    GameParameter.instace.Pause(false);
                    Time.timeScale = 1f;
                }


                break;

        }

    }
}
