/*
 * Handles a click on a reward button, using the same flow as the next-level button. A recovery
 * reward puts the level into a wait-for-recovery state and returns. Otherwise it clears the round
 * after a failure, or advances the level, adds coins and saves. It then loads the scene of the
 * current quest in the chosen menu state. It can also show a rewarded video and implements the
 * Unity Ads listener methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class NGUI_Rewarded : MonoBehaviour ,IUnityAdsListener {

    public GameObject ClosePanel_1;

    public bool b_RecoveryReward = false;
    public bool b_CoinsReward = false;
    public bool b_ExitToMainMenu = false;
    public UIButton m_Button;

    void Start()
    {
        // Caches the button on this object; nothing else in this class reads it.
        m_Button = GetComponent<UIButton>();
    }

    void OnClick()
    {
        // A recovery reward skips progress, saving and scene loading; the level handler and game
        // bar take over from here.
        if (b_RecoveryReward == true)
        {
            if (ClosePanel_1 != null)
                NGUITools.SetActive(ClosePanel_1, false);

            LevelHandler.instace.en_LevelHandlerState = enumLevelHandlerState.LEVEL_WAIT_RECOVERY;
            GameBarManager.instance.b_UseRecovery = true;
            GameBarManager.instance.SetGameStartPanel();
            return;
        }

        // A failed task loses the round's score and coins and keeps the current level.
        if (GameParameter.instace.bTaskFail == true)
        {
            GameParameter.instace.iScores = 0;
            GameParameter.instace.iCurentCoins = 0;
        }
        else
        {
            ProFile.str_PlayerData.i_TotalLevelCount++;
            ProFile.str_PlayerData.i_CurentSubLevel++;
            // The sub-level is reset and the level advances. It wraps past the last quest: with 3
            // quests, level 2 becomes 3, which is above 2, so it becomes 0.
            if (ProFile.str_PlayerData.i_CurentSubLevel > 0)
            {
                ProFile.str_PlayerData.i_CurentSubLevel = 0;
                ProFile.str_PlayerData.i_CurentLevel++;

                if (ProFile.str_PlayerData.i_CurentLevel > QuestHandler.instance.m_QuestList.Length - 1)
                    ProFile.str_PlayerData.i_CurentLevel = 0;
            }

            // b_CoinsReward adds the round's coins a second time, so 25 coins become 50.
            ProFile.str_PlayerData.iCoins += GameParameter.instace.iCurentCoins;
            if (b_CoinsReward == true)
                ProFile.str_PlayerData.iCoins += GameParameter.instace.iCurentCoins;

            GameParameter.instace.iCurentCoins = 0;

            // Keeps GameParameter in step with the profile before the scene changes.
            GameParameter.instace.i_TotalLevelCount = ProFile.str_PlayerData.i_TotalLevelCount;
            GameParameter.instace.i_CurentLevel = ProFile.str_PlayerData.i_CurentLevel;
            GameParameter.instace.i_CurentSubLevel = ProFile.str_PlayerData.i_CurentSubLevel;

            // Save PlayerData
            ProFile.SaveCurentPlayer();
            ProFile.SaveProFile();
        }

        if (ClosePanel_1 != null)
            NGUITools.SetActive(ClosePanel_1, false);

        // Chooses which menu state the next scene opens in.
        if (b_ExitToMainMenu == true)
            GameParameter.instace.en_MainMenuState = enumMainMenuState.GAME_START_MENU;
        else
            GameParameter.instace.en_MainMenuState = enumMainMenuState.GAME_PLAY_MENU;

        GameParameter.instace.s_NextLevel = QuestHandler.instance.m_QuestList[ProFile.str_PlayerData.i_CurentLevel].s_Level;
        SceneManager.LoadScene(GameParameter.instace.s_NextLevel);
    }

    public void ShowRewardedVideo()
    {
        // Shows the placement whose id is held by AdsHandler. This object gets the listener
        // callbacks only if it has been added as a listener with Advertisement.
        Advertisement.Show(AdsHandler.instace.RewardVideoId);
    }

    public void OnUnityAdsReady(string placementId)
    {
        if (placementId == AdsHandler.instace.RewardVideoId)
        {
        }
    }

    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        if (showResult == ShowResult.Finished || showResult == ShowResult.Skipped)
        {
        }
    }

    public void OnUnityAdsDidError(string message)
    {
        
    }

    public void OnUnityAdsDidStart(string placementId)
    {
        
    }
}
