/*
 * Exercises menus and options through the Play harness and direct component calls. It covers
 * panels and pause, option controls whose values must reach the audio sources, screen and profile
 * and land in PlayerPrefs.txt, music tracks, the market, help pages, one-time tips and the time
 * bar. Small buttons, the ad banner and haptics are checked through console text captured by
 * Play.Output. Set changes a named control inside EngineHost.Input, while the haptics test assigns
 * its toggle directly.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PanelsOpenCloseAndPauseAndTheMainMenuReloads()
    {
        Play.Start();
        Play.Click("Options");
        Assert.True(Play.Shown("OptionsPanel") && !Play.Shown("MainMenuBoard"));
        Play.Frames(1);
        // The music volume is written to the profile while the panel is open; closing the panel
        // must save it, so 0.5 shows up in the prefs file.
        ProFile.str_ProFileData.OPTONS_dMusicVol = 0.5;
        Play.Click("OptionsClose");
        Assert.True(Play.Shown("MainMenuBoard") && !Play.Shown("OptionsPanel"));
        Assert.Contains("Ad_dMusicVol\t0.5", File.ReadAllText("PlayerPrefs.txt"));

        Play.Level();
        Play.Click("Pause");
        // Pause sets timeScale to 0, so five frames later the car's z is unchanged.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameParameter.instace.pause && Play.Shown("PausePanel"));
        float z = Play.Car.transform.position.z;
        Play.Frames(5);
        Assert.Equal(z, Play.Car.transform.position.z);
        Play.Click("Unpause");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameParameter.instace.pause || Play.Shown("PausePanel"));

        // The handler is kept so the test can see the old level object destroyed after the return
        // to the menu.
        LevelHandler level = Play.Handler;
        Play.Click("Pause");
        Play.Click("MainMenu");
        // MainMenu restores timeScale to 1 even though it is clicked while paused, and queues
        // GameMenu as the next level; 52 frames are allowed for the fade and reload.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Play.Shown("FadeIn") && Play.Shown("MainMenuBoard") && !Play.Shown("HudMenu"));
        Assert.Equal("GameMenu", GameParameter.instace.s_NextLevel);
        Play.Frames(52);
        Assert.True(level == null);
        Assert.Equal(enumLevelHandlerState.LEVEL_IDLE, Play.Handler.en_LevelHandlerState);
        Assert.Equal(enumMainMenuState.GAME_START_MENU, GameParameter.instace.en_MainMenuState);
    }

    /// <summary>
    /// Picks the control by the value's type: a bool sets a UIToggle, a float a UISlider, and
    /// anything else is cast to string for a UIPopupList, so an int or double would throw on that
    /// cast.
    /// </summary>
    static void Set(string name, object value)
    {
        EngineHost.Input(() =>
        {
            GameObject go = Play.Find(name);
            if (value is bool on) go.GetComponent<UIToggle>().value = on;
            else if (value is float f) go.GetComponent<UISlider>().value = f;
            else go.GetComponent<UIPopupList>().value = (string)value;
        });
    }

    [Fact]
    public void OptionsReachTheGameAndAreSaved()
    {
        Play.Start();
        Play.Click("Options");
        Assert.Equal(1f, GameParameter.instace.fSoundVolume);

        Set("SoundVolume", 0.25f);
        Assert.True(GameParameter.instace.b_UseTimeLimit);
        Set("MusicVolume", 0.5f);
        Play.Frames(1);
        // Sound 0.25 must reach the profile as a double and every sound source, the car engine and
        // ambient included, while music 0.5 reaches only the music source.
        Assert.Equal(0.25, ProFile.str_ProFileData.OPTONS_dSoundVol);
        Assert.Equal(0.25f, NGUITools.soundVolume);
        Assert.Equal(0.25f, SoundManager.instance.m_SoundSource.volume);
        Assert.Equal(0.25f, Play.Car.a_CarEngine.volume);
        Assert.Equal(0.25f, Play.Find("Ambient").GetComponent<AudioSource>().volume);
        Assert.Equal(0.5f, Play.Find("Music").GetComponent<AudioSource>().volume);

        // Turning music off drops the game's music volume to 0 and saves 0 as the stored music
        // volume.
        Set("MusicToggle", false);
        Assert.Equal(0f, GameParameter.instace.fMusicVolume);
        Assert.Contains("Ad_dMusicVol\t0", File.ReadAllText("PlayerPrefs.txt"));
        // Turning sound off and on again gives full volume 1, not the earlier 0.25.
        Set("SoundToggle", false);
        Set("SoundToggle", true);
        Assert.Equal(1f, SoundManager.instance.m_SoundSource.volume);
        Set("Vibration", false);
        Assert.Contains("Ad_iScrWidth\t0", File.ReadAllText("PlayerPrefs.txt"));
        Set("FullScreen", true);
        Assert.True(Screen.fullScreen);
        Set("Resolution", "1280x720");
        Assert.Equal(1280, Screen.width);
        Assert.Equal("1280x720", Play.Label("ResolutionLabel"));
        // Auto keeps the width at 1280, the last explicit choice.
        Set("Resolution", "Auto");
        Assert.Equal(1280, Screen.width);
        // Hard maps to difficulty 2 and is echoed in the label.
        Set("Difficulty", "Hard");
        Assert.Equal(2, GameParameter.instace.iDifficulty);
        Assert.Equal("Hard", Play.Label("DifficultyLabel"));
        // With both toggles off, the game flags clear and player slot 0 stores 0 for each.
        Set("TimeLimit", false);
        Set("ShowHelp", false);
        Assert.False(GameParameter.instace.b_UseTimeLimit || GameParameter.instace.isHelpful);
        Assert.Equal(0, ProFile.str_ProFileData.strPlayerData[0].i_TimeLimit);
        Assert.Equal(0, ProFile.str_ProFileData.strPlayerData[0].iShowHelp);
    }

    [Fact]
    public void TheLevelPlaysMusicAmbientAndEffects()
    {
        Play.Start();
        AudioSource music = Play.Find("Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("LevelMusic", music.clip.name);
        // 450 menu frames are enough for at least one one-shot effect to have played.
        Play.Frames(450);
        Assert.NotEmpty(Play.Find("Effects").GetComponent<AudioSource>().m_OneShots);

        Play.Level();
        Play.Press("Accelerate");
        Play.Frames(30);
        Play.Press("Accelerate");
        Play.Frames(1);
        // After the release, the first one-shot on the sound source is the LAUNCH_BALL clip.
        Assert.Equal("LAUNCH_BALL", SoundManager.instance.m_SoundSource.m_OneShots[0].Item1.name);

        // PlayMusic puts the theme on the first source and the ambient clip on the second;
        // LEVEL_MUSIK_NULL for both stops both.
        LevelMusic.instance.PlayMusic(enumLevelMusikType.LEVEL_MUSIK_THEME_01, enumLevelMusikType.LEVEL_MUSIK_AMBIENT);
        AudioSource track = LevelMusic.instance.m_MusicSource_01;
        Assert.True(track.isPlaying && track.loop);
        Assert.Equal("Theme_01", track.clip.name);
        Assert.Equal("Ambient", LevelMusic.instance.m_MusicSource_02.clip.name);
        LevelMusic.instance.PlayMusic(enumLevelMusikType.LEVEL_MUSIK_NULL, enumLevelMusikType.LEVEL_MUSIK_NULL);
        Assert.False(track.isPlaying || LevelMusic.instance.m_MusicSource_02.isPlaying);
    }

    [Fact]
    public void TheMarketListsUnlockedCarsAndStoresTheChoice()
    {
        Play.Start();
        Play.Click("Market");
        Assert.True(Play.Shown("Car_0") && !Play.Shown("Car_1"));
        // The list is rebuilt when the market opens, so raising i_Car to 1 shows Car_1 only after
        // closing and reopening.
        ProFile.str_PlayerData.i_Car = 1;
        Play.Click("MarketClose");
        Play.Click("Market");
        Assert.True(Play.Shown("Car_1"));

        // Choosing Car_1 records it as the selected car and saves Ad_Bo01 as 1.
        Play.Click("Car_1");
        Assert.Equal(1, ProFile.str_PlayerData.i_SelectCar);
        Assert.Contains("Ad_Bo01\t1", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void HelpPagesStepAndClamp()
    {
        Play.Start();
        Play.Click("Help");
        Play.Frames(1);
        Assert.True(Play.Shown("HelpPage_1") && !Play.Shown("HelpPage_2"));
        Assert.False(Play.Shown("HelpBack"));
        NGUI_Help help = Play.Find("HelpPanel").GetComponent<NGUI_Help>();
        // SetPage takes a step and clamps to pages 1 to 3: -1 on page 1 stays on page 1, with Back
        // hidden.
        help.SetPage(-1);
        Assert.True(Play.Shown("HelpPage_1") && !Play.Shown("HelpBack"));
        Play.Click("HelpNext");
        Play.Click("HelpNext");
        // Two Next clicks reach page 3, and a further +1 stays there with Next hidden.
        help.SetPage(1);
        Assert.True(Play.Shown("HelpPage_3") && !Play.Shown("HelpPage_2"));
        Assert.True(Play.Shown("HelpBack") && !Play.Shown("HelpNext"));
        Play.Click("HelpBack");
        Play.Click("HelpBack");
        Assert.True(Play.Shown("HelpPage_1") && Play.Shown("HelpNext"));

        Play.Click("HelpNext");
        // Closing and reopening starts again at page 1.
        Play.Click("HelpClose");
        Assert.True(Play.Shown("MainMenuBoard"));
        Play.Click("Help");
        Assert.True(Play.Shown("HelpPage_1") && !Play.Shown("HelpPage_2"));
    }

    [Fact]
    public void ATipShowsOncePerPlayer()
    {
        Play.Start();
        NGUI_Helpful helpful = new GameObject("Tips").AddComponent<NGUI_Helpful>();
        helpful.m_HelpfulParent = helpful.gameObject;
        GameObject tip = new GameObject("Tip");
        EngineHost.MakePrefab(tip);
        helpful.m_HelpfulPrefab = new[] { tip, tip };
        helpful.en_Helpful = NGUI_Helpful.enum_Helpful.HEPL_LIFT_COUNTER;

        // SetHelpful returns 1 when it shows the tip; a second call for the same tip returns 0 and
        // the shown flag is kept in iShowHelpful_02.
        Assert.Equal(1, helpful.SetHelpful());
        Assert.True(Play.Shown("Tip(Clone)"));
        Assert.Equal(0, helpful.SetHelpful());
        Assert.Equal(1, ProFile.str_PlayerData.iShowHelpful_02);
    }

    [Fact]
    public void TheTimeBarFillsCountsWarnsAndEndsTheTask()
    {
        Play.Start();
        GameObject go = new GameObject("TimeBar");
        // The object stays inactive until the progress bar and warning tween are assigned.
        go.SetActive(false);
        NGUI_TimeBar bar = go.AddComponent<NGUI_TimeBar>();
        bar.m_UIProgressBar = go.AddComponent<UIProgressBar>();
        bar.m_TweenColorWarning = go.AddComponent<TweenAlpha>();
        go.SetActive(true);
        bar.en_TimeBarState = enum_TimeBarState.ACTIVATE;
        // ACTIVATE fills the bar: about half after 25 frames, full and back in IDLE by 55.
        Play.Frames(25);
        Assert.InRange(bar.m_UIProgressBar.value, 0.45f, 0.55f);
        Play.Frames(30);
        Assert.Equal(1f, bar.m_UIProgressBar.value);
        Assert.Equal(enum_TimeBarState.IDLE, bar.en_TimeBarState);

        bar.f_TimeBarValue = 0.5f;
        bar.en_TimeBarState = enum_TimeBarState.UPDATE;
        // With the time limit off, UPDATE keeps a full bar; turning it on shows the stored 0.5 on
        // the next frame and starts the warning tween.
        GameParameter.instace.b_UseTimeLimit = false;
        Play.Frames(60);
        Assert.Equal(1f, bar.m_UIProgressBar.value);
        GameParameter.instace.b_UseTimeLimit = true;
        Play.Frames(1);
        Assert.Equal(0.5f, bar.m_UIProgressBar.value);
        Assert.True(bar.m_TweenColorWarning.enabled);
        // A negative value runs the bar out: within 52 frames the task fails, the bar reads 0 and
        // the state returns to IDLE.
        bar.f_TimeBarValue = -1f;
        Play.Frames(52);
        Assert.True(GameParameter.instace.bTaskFail);
        Assert.Equal(0f, bar.m_UIProgressBar.value);
        Assert.Equal(enum_TimeBarState.IDLE, bar.en_TimeBarState);
    }

    [Fact]
    public void SmallButtonsOpenTheSiteQuitAndShowTheVersion()
    {
        Play.Start();
        // The version label and the site and quit buttons are checked through the console lines
        // they print.
        Assert.Equal("1.0.0", Play.Label("Version"));
        Assert.Contains("[application] open https://example.org/", Play.Output(() => Play.Click("Site")));
        Assert.Contains("[application] quit", Play.Output(() => Play.Click("Quit")));
    }

    [Fact]
    public void TheBannerShowsOnceReadyAndTheRewardedVideoPlays()
    {
        string output = Play.Output(() => Play.Start());
        Assert.Contains("[ads] banner BottomBaner_01 at BOTTOM_CENTER", output);
        // The banner line is printed during Start; the rewarded video lives under the win results
        // panel.
        NGUI_Rewarded rewarded = GameBarManager.instance.m_HudResultsWin.GetComponentInChildren<NGUI_Rewarded>();
        Assert.Contains("[ads] video rewardedVideo", Play.Output(() => rewarded.ShowRewardedVideo()));
    }

    [Fact]
    public void HapticsFollowTheVibrationOption()
    {
        Play.Start();
        Play.Click("Options");
        Play.Frames(1);
        UIToggle vibration = Play.Find("Vibration").GetComponent<UIToggle>();
        // Vibration is switched off directly on the toggle; a finished level then prints no haptic
        // line, and switching it back on prints a Selection haptic at once.
        vibration.value = false;
        Play.Click("OptionsClose");
        Play.Level();
        string output = Play.Output(() =>
        {
            Play.Enter("Finish", "Car");
            Play.Frames(1);
        });
        Assert.Equal(enumLevelHandlerState.LEVEL_FINISH, Play.Handler.en_LevelHandlerState);
        Assert.DoesNotContain("[haptic]", output);
        // Assigning true is itself expected to trigger the haptic, with no frame in between.
        Assert.Contains("[haptic] Selection", Play.Output(() => vibration.value = true));
    }
}
