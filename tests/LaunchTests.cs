/*
 * Checks the first launch and a restart. Play.Start boots the game, then the stored profile keys,
 * default options, main-menu labels, music and launch event are checked. A saved coin count must
 * come back after a second Start with firstRun false.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void LaunchReadsTheProfileAndShowsTheMenu()
    {
        Play.Start();

        Assert.True(PlayerPrefs.HasKey("RuneStonenQuest_2_Ver"));
        Assert.Contains("Ad_CurLevel\t1", System.IO.File.ReadAllText("PlayerPrefs.txt"));
        Assert.Equal(1f, GameParameter.instace.fSoundVolume);
        Assert.Equal("EN", Localization.language);
        Assert.Equal(0, QualitySettings.antiAliasing);
        Assert.Equal(1, GameParameter.instace.iDifficulty);
        Assert.Equal("0", Play.Label("MenuRecords"));
        Assert.Equal("1", Play.Label("MenuLevel"));
        Assert.Equal("0", Play.Label("MenuCoins"));
        Assert.Equal(0f, GameBarManager.instance.m_LevelBar.m_UIProgressBar.value);
        Assert.True(Play.Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.True(Play.Find("Ambient").GetComponent<AudioSource>().loop);
        Assert.Contains("start_game level=1", Play.Events);
        Assert.True(Play.Shown("FadeOut"));
        Play.Frames(60);
        Assert.False(Play.Shown("FadeOut"));
    }

    [Fact]
    public void ASavedProfileIsReadBackAfterARestart()
    {
        Play.Start();
        ProFile.str_PlayerData.iCoins = 7;
        GameParameter.instace.SaveProgress();

        Play.Start(firstRun: false);

        Assert.Equal("7", Play.Label("MenuCoins"));
        // LoadProgress(0) reads slot 0 back into the profile; ResetProFile then LoadCurentPlayer
        // must give a fresh player with 0 coins and a level count of 1, so the reset clears the
        // stored values too.
        GameParameter.instace.LoadProgress(0);
        Assert.Equal(7, ProFile.str_PlayerData.iCoins);
        ProFile.ResetProFile();
        ProFile.LoadCurentPlayer();
        Assert.Equal(0, ProFile.str_PlayerData.iCoins);
        Assert.Equal(1, ProFile.str_PlayerData.i_TotalLevelCount);
    }
}
