/*
 * Drives the persistent NGUI game bar: it switches between the main menu, the in-play HUD and the
 * end-of-level results panels, and keeps the coin, score and record labels in step with the saved
 * player profile and the current run's values in GameParameter. One instance survives scene loads
 * and is reached through the static instance field. LevelSettings.Start calls SetMainMenu when a
 * level scene starts, SetGameStartPanel moves to play, and SetResultsPanel ends the run and picks
 * the results panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class GameBarManager : MonoBehaviour {
  /// <summary>
  /// Set by the first instance to wake; any later copy sees it set and destroys itself, so the
  /// first object stays the only live bar.
  /// </summary>
  static bool b_GameBarManager;
  public static GameBarManager instance;
  // Main Manu
  public GameObject m_MainMenuBoard;
  public GameObject m_HudMenuBotton;
  public GameObject m_HudAcceleration;
  public GameObject m_HudDataRegular;
  public GameObject m_HudDataHide;
  public GameObject m_TapToPlay;
  public GameObject m_TapToPlayLight;
  public GameObject m_HudResultsWin;
  public GameObject m_HudResultsRecovery;
  public GameObject m_HudResultsRestart;
  public NGUI_LevelBar m_LevelBar;
  public GameObject m_ScreenFader;
  int iNumLifePos;
  public enumOpenPanel en_OpenPanel;
  public enumMemoryPanel en_MemoryPanel;
  public GameObject RootPanel_FerstLevel;
  public GameObject RootPanel_SecondLevel;
  public UILabel sCurentLevel;
  public UILabel sCurentCoins;
  public UILabel sCurentScores;
  public UILabel s_MenuRecords;
  public UILabel s_MenuLevel;
  public UILabel s_MenuCoins;
  /// <summary>
  /// Cleared on every return to the main menu; while false a failed run offers the recovery panel,
  /// and once true it offers only the restart panel.
  /// </summary>
  public bool b_UseRecovery;
  // android use
  void Awake()
  {
    if (!b_GameBarManager)
    {
      instance = this;
      // Keeps the bar alive across scene loads, so every level scene works with this same object.
      DontDestroyOnLoad(transform.gameObject);
      b_GameBarManager = true;
    }
    else
    {
      Destroy(gameObject);
    }
  }
	// Use this for initialization
	void Start () {
    // Select start panel settings
    en_OpenPanel = enumOpenPanel.PANEL_SELECT_DEFAULT;
    en_MemoryPanel = enumMemoryPanel.PANEL_MEMORY_LEVEL_NONE;
    UpdateTopScores();
    UpdateGameBar ();
	}
	void Update() {
    // A value of 1 is a one-shot refresh request; clearing it after the redraw updates the labels
    // once per request rather than every frame.
    if (GameParameter.instace.iUpdateHut == 1)
    {
      UpdateGameBar();
      GameParameter.instace.iUpdateHut = 0;
    }
	}
  // ----
  public void UpdateGameBar ()
  {
    // The shown total is banked coins plus coins picked up this run, e.g. 120 saved and 15
    // collected shows 135.
    int iMonny = ProFile.str_PlayerData.iCoins + GameParameter.instace.iCurentCoins;
    sCurentCoins.text = iMonny.ToString (); 
    sCurentScores.text = GameParameter.instace.iScores.ToString ();
  }
  public void UpdateTopScores ()
  {
    s_MenuRecords.text = ProFile.str_PlayerData.iTopScores.ToString ();
    s_MenuLevel.text = ProFile.str_PlayerData.i_TotalLevelCount.ToString ();
    s_MenuCoins.text = ProFile.str_PlayerData.iCoins.ToString ();
  }
  public void SetMainMenu () {
    if (m_HudAcceleration != null) {
      NGUITools.SetActive (m_HudAcceleration, false);
    }
    UpdateTopScores ();
    // Reset all data
    b_UseRecovery = false;
    m_LevelBar.LevelBarReset ();
		// Set Panel tipa
		switch (GameParameter.instace.en_MainMenuState) {
		// GAME_START only advances the state to GAME_START_MENU and shows no panel this time;
		// GAME_START_MENU shows the tap-to-play prompt and menu board; GAME_PLAY_MENU skips the
		// board and goes straight to the play HUD.
		case enumMainMenuState.GAME_START:
			GameParameter.instace.en_MainMenuState = enumMainMenuState.GAME_START_MENU;
			break;
		case enumMainMenuState.GAME_START_MENU:
      if (m_TapToPlay != null) {
			  NGUITools.SetActive (m_TapToPlay, true);
      }
      if (m_MainMenuBoard != null) {
        NGUITools.SetActive (m_MainMenuBoard, true);
      } 
			break;
		case enumMainMenuState.GAME_PLAY_MENU:
      if (m_TapToPlayLight != null) {
        NGUITools.SetActive(m_TapToPlayLight, true);
      }
			SetGameStartPanel ();
			break;
		}
    // Starts the fader's fade-out after the panels are chosen, for every menu state.
    ScreenFadeOut();
  }
	public void SetGameStartPanel () {
    if (m_MainMenuBoard != null) {
      NGUITools.SetActive (m_MainMenuBoard, false);
    }
    if (m_HudMenuBotton != null) {
      NGUITools.SetActive (m_HudMenuBotton, true);
    }
    if (m_HudDataRegular != null) {
      NGUITools.SetActive (m_HudDataRegular, true);
    }
    if (m_HudDataHide != null) {
      NGUITools.SetActive (m_HudDataHide, true);
    }
		if (sCurentLevel != null) {
      sCurentLevel.text = ProFile.str_PlayerData.i_TotalLevelCount.ToString ();
		}
    UpdateGameBar();
	}
  public void SetResultsPanel() {
    // Save data
    if (ProFile.str_PlayerData.iTopScores < GameParameter.instace.iScores) {
      // Only a higher score replaces the record; an equal score leaves it as it is.
      ProFile.str_PlayerData.iTopScores = GameParameter.instace.iScores;
    }
    if (m_HudMenuBotton != null) {
      NGUITools.SetActive (m_HudMenuBotton, false);
    }
    if (m_HudDataHide != null) {
      NGUITools.SetActive (m_HudDataHide, false);
    }
    if (m_HudDataRegular != null) {
      NGUITools.SetActive (m_HudDataRegular, false);
    }   
    // A won run shows the win panel; a failed run shows recovery the first time and restart once
    // recovery has been used; the chosen panel is reset before it is seen.
    if (!GameParameter.instace.bTaskFail) {
      NGUITools.SetActive (m_HudResultsWin, true);
      m_HudResultsWin.GetComponent <NGUI_HudResultsPanel> ().ResetResultPanel ();
		}
    else
    {
      // Recovery gaim
      if (!b_UseRecovery) {
				NGUITools.SetActive (m_HudResultsRecovery, true);
				m_HudResultsRecovery.GetComponent <NGUI_HudResultsPanel> ().ResetResultPanel ();
      } else {
				NGUITools.SetActive (m_HudResultsRestart, true);
				m_HudResultsRestart.GetComponent <NGUI_HudResultsPanel> ().ResetResultPanel ();
      }
    }
    Debug.Log("SetResultsPanel");
  }
  public void ScreenFadeOut () {
    m_ScreenFader.GetComponent<NGUI_ScreenFader>().SetFadeOut ();
  }
  public void ScreenFadeIn () {
    m_ScreenFader.GetComponent<NGUI_ScreenFader>().SetFadeIn ();
  }
  public void SetLevelBar (float f_LevelBar) {
    // Passes the progress value unchanged to the level bar.
    m_LevelBar.LevelBarUpdate (f_LevelBar);
  }
  public void UpdateAllCoins () {
    
  }
}
