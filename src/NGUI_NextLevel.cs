/*
 * Handles a click on an end-of-level button. A recovery button sends the level into a
 * wait-for-recovery state and returns at once. Any other button clears the round's score and coins
 * if the task failed; otherwise it advances and saves progress. It then closes the panel, picks
 * the menu state and loads the scene for the current quest.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class NGUI_NextLevel : MonoBehaviour {

    public GameObject ClosePanel_1;

    public bool b_Recovery = false;
    public bool b_ExitToMainMenu = false;
    public bool b_CoinsReward = false;

    void OnClick()
    {
        // Recovery skips all progress, saving and scene loading.
        if (b_Recovery == true)
        {
            if (ClosePanel_1 != null)
                NGUITools.SetActive(ClosePanel_1, false);

            LevelHandler.instace.en_LevelHandlerState = enumLevelHandlerState.LEVEL_WAIT_RECOVERY;
            GameBarManager.instance.b_UseRecovery = true;
            GameBarManager.instance.SetGameStartPanel();
            return;
        }

        if (GameParameter.instace.bTaskFail == true)
        {
            GameParameter.instace.iScores = 0;
            GameParameter.instace.iCurentCoins = 0;
        }
        else
        {
            ProFile.str_PlayerData.i_TotalLevelCount++;
            ProFile.str_PlayerData.i_CurentSubLevel++;
            // After the increment the sub-level is reset and the level advances. Past the last
            // quest it wraps to 0: with 5 quests, level 4 becomes 5, which is above 4, so it is
            // set to 0.
            if (ProFile.str_PlayerData.i_CurentSubLevel > 0)
            {
                ProFile.str_PlayerData.i_CurentSubLevel = 0;
                ProFile.str_PlayerData.i_CurentLevel++;

                if (ProFile.str_PlayerData.i_CurentLevel > QuestHandler.instance.m_QuestList.Length - 1)
                    ProFile.str_PlayerData.i_CurentLevel = 0;
            }

            // With b_CoinsReward the round's coins are added twice, so 30 coins give 60.
            ProFile.str_PlayerData.iCoins += GameParameter.instace.iCurentCoins;
            if (b_CoinsReward == true)
                ProFile.str_PlayerData.iCoins += GameParameter.instace.iCurentCoins;

            GameParameter.instace.iCurentCoins = 0;

            // The new indices are copied into GameParameter so its values match the profile before
            // the next scene.
            GameParameter.instace.i_TotalLevelCount = ProFile.str_PlayerData.i_TotalLevelCount;
            GameParameter.instace.i_CurentLevel = ProFile.str_PlayerData.i_CurentLevel;
            GameParameter.instace.i_CurentSubLevel = ProFile.str_PlayerData.i_CurentSubLevel;

            // Save PlayerData
            ProFile.SaveCurentPlayer();
            ProFile.SaveProFile();
        }

        if (ClosePanel_1 != null)
            NGUITools.SetActive(ClosePanel_1, false);

        if (b_ExitToMainMenu == true)
            GameParameter.instace.en_MainMenuState = enumMainMenuState.GAME_START_MENU;
        else
            GameParameter.instace.en_MainMenuState = enumMainMenuState.GAME_PLAY_MENU;

        // On a failed task the index is unchanged, so the same quest's scene is loaded again.
        GameParameter.instace.s_NextLevel = QuestHandler.instance.m_QuestList[ProFile.str_PlayerData.i_CurentLevel].s_Level;
        SceneManager.LoadScene(GameParameter.instace.s_NextLevel);
    }
}
