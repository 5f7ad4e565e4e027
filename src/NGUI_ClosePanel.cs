/*
 * Closes a panel and brings back the panel that NGUI_OpenPanel or NGUI_Play remembered on
 * GameBarManager before it. The second-level slot is restored before the first-level one, and each
 * slot is cleared once used, so repeated closes walk back one level at a time. Closing a panel
 * opened as PANEL_SELECT_OPTIONS also saves the profile and resumes the game.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_ClosePanel : MonoBehaviour
{
    public GameObject ClosePanel;
    public bool b_UpdateMenuBack = false;

    void OnClick()
    {
        NGUITools.SetActive(ClosePanel, false);


        // Example: options opened from a pause menu with iMemoryPanel 2 stored the pause menu in
        // the second-level slot, so this close reactivates it and leaves the first-level slot for
        // the next close.
        if (GameBarManager.instance.RootPanel_SecondLevel != null)
        {
            NGUITools.SetActive(GameBarManager.instance.RootPanel_SecondLevel, true);
            GameBarManager.instance.RootPanel_SecondLevel = null;

        }
        else
        if (GameBarManager.instance.RootPanel_FerstLevel != null)
        {
            NGUITools.SetActive(GameBarManager.instance.RootPanel_FerstLevel, true);
            GameBarManager.instance.RootPanel_FerstLevel = null;


        }


        // en_OpenPanel is whatever the last NGUI_OpenPanel click stored; only the options type
        // gets extra work here, namely saving settings changed on that panel and setting timeScale
        // back to 1.
        switch (GameBarManager.instance.en_OpenPanel)
        {

            case enumOpenPanel.PANEL_SELECT_OPTIONS:
                ProFile.SaveProFile();
                GameParameter.instace.Pause(false);

                Time.timeScale = 1f;

                break;

        }
    }
}
