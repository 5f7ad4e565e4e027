/*
 * Starts a level from the menu: remembers the hidden panel for the way back, swaps the panels,
 * puts LevelHandler into LEVEL_START, shows the game start panel, resets the level statistics and
 * reports a level-started event to AppMetrica. Panel memory works as in NGUI_OpenPanel: 1 or 2
 * stores ClosePanel_1 in the first- or second-level slot, 0 clears both.
 */
using System.Collections.Generic;
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_Play : MonoBehaviour
{
    public GameObject ClosePanel_1;
    public GameObject OpenPanel_1;
    public GameObject OpenPanel_2;
    public int iMemoryPanel = 0;

    void OnClick()
    {
        // The panel is recorded before it is hidden, so NGUI_ClosePanel can reactivate it later.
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
            GameBarManager.instance.RootPanel_FerstLevel = null;

            GameBarManager.instance.RootPanel_SecondLevel = null;

        }

        if (ClosePanel_1 != null)
            NGUITools.SetActive(ClosePanel_1, false);

        if (OpenPanel_1 != null) NGUITools.SetActive(OpenPanel_1, true);

        if (OpenPanel_2 != null) NGUITools.SetActive(OpenPanel_2, true);

        // The level state is set before the game start panel is shown and the statistics are
        // reset.
        LevelHandler.instace.en_LevelHandlerState = enumLevelHandlerState.LEVEL_START;



        GameBarManager.instance.SetGameStartPanel();


        // Statistics are reset before the event is sent, so the new level starts from clean
        // counters.
        GameParameter.instace.ResetLevelStatistic();


        // The level sent is the player's total level count at the moment of starting.
        AppMetrica.Instance.ReportEvent(AnalyticsEvent.LevelStarted, new Dictionary<string, object>
        {
            { AnalyticsParameter.Level, ProFile.str_PlayerData.i_TotalLevelCount },
        });
        // Sends the buffered events at once instead of waiting for the next automatic send.
        AppMetrica.Instance.SendEventsBuffer();

    }
}
