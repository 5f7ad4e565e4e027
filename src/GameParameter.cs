/*
 * Keeps one object alive across scene loads that holds the game's session state, and destroys any
 * later copy. On wake it loads the current player through ProFile and copies that player's level,
 * life, help and volume values into public fields. It then reports a start event to AppMetrica and
 * applies the language, anti-aliasing and difficulty. Other scripts read and write these fields
 * through the static instance and save progress back through ProFile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using MoreMountains.NiceVibrations;

public class GameParameter : MonoBehaviour
{
	public static GameParameter instace;

	public bool bResetProFile;
	public bool bLoadCurentLevel;
	public int i_TotalLevelCount;
	public int i_CurentLevel;
	public int i_CurentSubLevel;
	public string s_NextLevel;
	public bool bDemoMode;
	public bool pause;
	public bool isPlaying;
	public bool isHelpful;
	public bool bTaskFail;
	public bool bTaskComplite;
	public bool bGameComplite;
	public int iLifePoint;
	public int iScores;
	public int iCurentCoins;
	public enumMainMenuState en_MainMenuState;

	[HideInInspector]
	public int iUpdateHut;

	public Resolution[] resolutions;
	public float fSoundVolume;
	public float fMusicVolume;
	public bool b_UseTimeLimit;
	public float fTimePlayLimit;
	public static bool b_Created;
	public enum_Language en_Language;
	public bool b_UseChetCode;
	public bool bSoundWoodCrack;
	public bool bSoundStoneCrack;
	public bool bSoundWoodDestroy;
	public bool bSoundStoneDestroy;
	public bool bSoundLootCristall;

	public string s_Version = "1.0.0";
	public bool bReadyToPlay = true;
	public int iDifficulty = 1;

	void Awake()
	{
		// The static flag marks that a copy already exists, so a scene that carries its own
		// GameParameter cannot replace the one kept alive.
		if (b_Created)
		{
			Destroy(gameObject);
			return;
		}

		instace = this;
		DontDestroyOnLoad(gameObject);
		b_Created = true;

		i_TotalLevelCount = 0;
		bTaskFail = false;
		bTaskComplite = false;

		// Reset loads the current player, so the profile reads below it see that player's data.
		Reset();

		// A language value not listed here leaves Localization.language as it was.
		switch (en_Language)
		{
			case enum_Language.LANGUAGE_EN: Localization.language = "EN"; break;
			case enum_Language.LANGUAGE_DE: Localization.language = "DE"; break;
			case enum_Language.LANGUAGE_ES: Localization.language = "ES"; break;
			case enum_Language.LANGUAGE_FR: Localization.language = "FR"; break;
			case enum_Language.LANGUAGE_IT: Localization.language = "IT"; break;
			case enum_Language.LANGUAGE_NL: Localization.language = "NL"; break;
			case enum_Language.LANGUAGE_PT: Localization.language = "PT"; break;
		}

		resolutions = Screen.resolutions;
		QualitySettings.antiAliasing = ProFile.str_ProFileData.OPTONS_iAntiAliasing;
		iDifficulty = ProFile.str_PlayerData.iDifficult;
	}

	void Start()
	{
	}

	public void Reset()
	{
		// The player is loaded before the optional profile reset and before SetLevelParametr
		// copies the player's values into this object.
		ProFile.LoadCurentPlayer();
		if (bResetProFile)
			ProFile.ResetProFile();

		SetLevelParametr();
		pause = false;
		isPlaying = false;

		// The event carries the total number of levels played so far.
		Dictionary<string, object> eventParams = new Dictionary<string, object>
		{
			{ AnalyticsParameter.Level, ProFile.str_PlayerData.i_TotalLevelCount }
		};
		AppMetrica.Instance.ReportEvent(AnalyticsEvent.StartGame, eventParams);
	}

	public void SetLevelParametr()
	{
		ChangeSoundVolume();
		iLifePoint = ProFile.str_PlayerData.iCurentLife;
		i_TotalLevelCount = ProFile.str_PlayerData.i_TotalLevelCount;
		i_CurentLevel = ProFile.str_PlayerData.i_CurentLevel;
		i_CurentSubLevel = ProFile.str_PlayerData.i_CurentSubLevel;

		isHelpful = ProFile.str_PlayerData.iShowHelp != 0;

		// Help stays on until all nine hint flags equal 1. For example, eight shown hints give a
		// count of 8, which is not above 8, so help stays on; a ninth gives 9 and switches it off
		// in the profile data.
		if (isHelpful)
		{
			int iShownCount = 0;
			if (ProFile.str_PlayerData.iShowHelpful_01 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_02 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_03 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_04 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_05 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_06 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_07 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_08 == 1) iShownCount++;
			if (ProFile.str_PlayerData.iShowHelpful_09 == 1) iShownCount++;

			if (iShownCount > 8)
			{
				ProFile.str_PlayerData.iShowHelp = 0;
				isHelpful = false;
			}
		}

		bTaskFail = false;
		bTaskComplite = false;
		iScores = 0;
		// Task flags and score are cleared here, so each call starts a level with no result.
		iUpdateHut = 1;
	}

	void Update()
	{
	}

	public void Pause(bool isPause)
	{
		// This only stores the flag; nothing in this class changes Time.timeScale.
		pause = isPause;
	}

	public void Resume()
	{
		pause = false;
	}

	public void ChangeSoundVolume()
	{
		// The profile option values are cast to float before they are stored.
		fSoundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
		fMusicVolume = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;
	}

	public void ResetLevelStatistic()
	{
		str_LevelStatistic.fStartTime = Time.time;
		str_LevelStatistic.fSpendTime = 0f;
	}

	public void LoadProgress(int iCurentPlayer)
	{
		// The player index is set before loading, so LoadCurentPlayer reads the chosen player;
		// saving the profile then keeps that choice.
		ProFile.str_ProFileData.iCurentPlayer = iCurentPlayer;
		ProFile.LoadCurentPlayer();
		ProFile.SaveProFile();
	}

	public void SaveProgress()
	{
		// Saves the player data first, then the profile that holds it.
		ProFile.SaveCurentPlayer();
		ProFile.SaveProFile();
	}
}
