/*
 * Drives levels through the Play harness: Start boots the game, Level enters play, Frames advances
 * simulated frames, Press and Click work the controls, and Enter brings two objects into contact.
 * The tests then read the level handler, car, road, ball and HUD labels. Place, Prefab,
 * LaunchedBall, Win and Crash build the shared setups, and their frame counts are the waits later
 * assertions rely on, such as 30 held frames to form a ball. Destroyed objects are detected by
 * comparing a kept reference with null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PlayStartsTheLevelAndShowsTheHud()
    {
        Play.Start();
        Play.Click("TapToPlay");

        // The state is still LEVEL_START right after the click; one frame moves it to LEVEL_PLAY
        // and shows the HUD.
        Assert.Equal(enumLevelHandlerState.LEVEL_START, Play.Handler.en_LevelHandlerState);
        Play.Frames(1);
        Assert.Equal(enumLevelHandlerState.LEVEL_PLAY, Play.Handler.en_LevelHandlerState);
        Assert.Equal("1", Play.Label("HudLevel"));
        Assert.Equal("0", Play.Label("HudScores"));
        Assert.Equal("0", Play.Label("HudCoins"));
        Assert.True(Play.Shown("Accelerate"));
        Assert.False(Play.Shown("MainMenuBoard"));
        Assert.Equal(0.02f, str_LevelStatistic.fStartTime);
        Assert.Contains("level_started level=1", Play.Events);
    }

    [Fact]
    public void TheCarDrivesTheCameraFollowsAndTheRoadIsShownAndCleared()
    {
        // With a 40-piece road, segment 25 starts hidden and segment 0 is the one at the start.
        Play.Start(roadLength: 40);
        GameObject ahead = Play.Road.m_RoadSegment[25].m_RoadLink;
        GameObject start = Play.Road.m_RoadSegment[0].m_RoadLink;
        Assert.False(ahead.activeSelf);
        Play.Level();
        Play.Frames(300);

        Assert.Equal(25f, Play.Car.f_CurentSpeed);
        Assert.Equal(Play.Car.t_CarCameraPos.position, Play.Find("MainCamera").transform.position);
        // The bar equals the car's segment over 41, one more than the road length of 40; segment
        // 20 gives about 0.49.
        Assert.Equal(Play.Road.iCurentCarRoadSegment / 41f, GameBarManager.instance.m_LevelBar.m_UIProgressBar.value);
        Assert.True(Play.Road.iCurentCarRoadSegment > 10);
        Assert.True(ahead.activeSelf);
        // The start segment must have been destroyed once the car moved past it.
        Assert.True(start == null);

        // In FLY mode the camera, after 50 frames, must be back within 5 units of the car's camera
        // anchor.
        CameraHandler.instace.en_FlyCameraState = enum_FlyCameraState.FLY;
        Play.Frames(50);
        Assert.InRange(Vector3.Distance(Play.Car.t_CarCameraPos.position, Play.Find("MainCamera").transform.position), 0f, 5f);
    }

    [Fact]
    public void HoldingAccelerateGrowsABallAndReleasingLaunchesIt()
    {
        Play.Start();
        Play.Level();
        Play.Press("Accelerate");
        Play.Frames(100);

        GameObject ball = Play.Handler.m_BallClone;
        int level = Play.Handler.i_BallLevel;
        Assert.True(ball != null && level > 1);
        // The ball level is the whole part of the radius, and the radius sets the ball's x scale:
        // radius 3.4 means level 3 and scale 3.4.
        Assert.Equal(level, (int)Play.Handler.f_CurentBallRadius);
        Assert.Equal(Play.Handler.f_CurentBallRadius, ball.transform.localScale.x);
        Assert.Equal(level.ToString(), Play.Label("Ball_" + level));
        int score = GameParameter.instace.iScores;
        // On the next frame the score rises by 20 per ball level, so 60 for a level-3 ball.
        Play.Frames(1);
        Assert.Equal(score + 20 * Play.Handler.i_BallLevel, GameParameter.instace.iScores);

        // A second press releases the ball: within 10 frames the blade is up, the ball is marked
        // released, moves forward faster than 2.5 and loses its label, and 40 frames later it is
        // gone.
        Play.Press("Accelerate");
        Play.Frames(10);
        Assert.Equal(enumBulldozerBladeState.BLADE_UP, Play.Car.en_BullBladeState);
        Assert.True(ball.GetComponent<Ball>().b_Release);
        Assert.True(ball != null && ball.GetComponent<Rigidbody>().velocity.z > 2.5f);
        Assert.False(Play.Shown("Ball_" + level));
        Play.Frames(40);
        Assert.True(ball == null);

        // A third press puts the blade back to work and a new ball forms within 30 frames.
        Play.Press("Accelerate");
        Play.Frames(30);
        Assert.Equal(enumBulldozerBladeState.BLADE_WORK, Play.Car.en_BullBladeState);
        Assert.True(Play.Handler.m_BallClone != null);
    }

    [Fact]
    public void ABallPastLevelSixIsLaunchedAsAMegaBall()
    {
        Play.Start();
        Play.Level();
        float finish = Play.Road.m_RoadSegment[20].vCurentRoadPoz.z;
        // Holding until the mega-ball flag is set, capped at five simulated seconds, must push the
        // ball above level 6 and request a mega road.
        Play.Press("Accelerate");
        while (!Play.Handler.b_MegaBall && Time.time < 5f) Play.Frames(1);

        Assert.True(Play.Handler.i_BallLevel > 6);
        Assert.True(Play.Road.b_GenMegaRoad);
        Play.Frames(30);
        // Top speed goes from 30 to 45 during the stretch and back to 30 once the car passes
        // fStopMegaRoadLine; segment 20 must have moved more than 100 units further out.
        Assert.Equal(45f, Play.Car.f_Topspeed);
        Assert.True(Play.Handler.b_MegaBall && Play.Shown("SuperBlade"));
        Play.Frames(300);
        Assert.True(Play.Road.m_RoadSegment[20].vCurentRoadPoz.z > finish + 100f);
        Assert.False(Play.Handler.b_MegaBall);
        Assert.True(Play.Car.transform.position.z > Play.Handler.fStopMegaRoadLine);
        Assert.Equal(30f, Play.Car.f_Topspeed);
    }

    [Fact]
    public void NoMegaStretchWithoutACleanPieceAhead()
    {
        Play.Start();
        // Right after Start, before play begins, asking for a mega stretch at segment 19 must
        // return false.
        Assert.False(Play.Road.StartMegaRoad(Play.Road.m_RoadSegment[19].vCurentRoadPoz.z));
    }

    /// <summary>
    /// Puts the prefab on the centre line, ahead units in front of the car's current z, with no
    /// rotation.
    /// </summary>
    static GameObject Place(GameObject prefab, float ahead)
    {
        return Object.Instantiate(prefab, new Vector3(0f, 0f, Play.Car.transform.position.z + ahead), Quaternion.identity);
    }

    /// <summary>
    /// Takes the first variant for the type; the enum value indexes m_ObstaclesList, so that list
    /// must follow the enum's order.
    /// </summary>
    static GameObject Prefab(enum_ObstaclesType type) { return Play.Road.m_ObstaclesList[(int)type].m_Obstacle[0].m_ObstPref; }

    /// <summary>A ball pushed by the blade, then launched.</summary>
    static GameObject LaunchedBall()
    {
        Play.Press("Accelerate");
        Play.Frames(30);
        GameObject ball = Play.Handler.m_BallClone;
        // The second press launches the ball pushed for 30 frames, and two frames let the release
        // start; the returned object may be destroyed later.
        Play.Press("Accelerate");
        Play.Frames(2);
        return ball;
    }

    [Fact]
    public void WallsPropsAndBricksGiveWayToBalls()
    {
        Play.Start();
        Play.Level();
        GameObject wall = Place(Prefab(enum_ObstaclesType.OBSTACLE_WALL), 10f);
        GameObject megaWall = Place(Prefab(enum_ObstaclesType.OBSTACLE_WALL), 20f);
        GameObject prop = Place(Play.Road.RoadSideList[0], 20f);
        Play.Frames(1);
        GameObject ball = LaunchedBall();

        // A normal ball knocks a brick loose, so it is no longer kinematic, but the brick and the
        // prop's breakable part stay.
        Play.Enter(wall, ball);
        Play.Enter(wall.GetComponent<WallTrigers>().m_Rigidbody[0].gameObject, ball);
        Play.Enter(prop, ball);
        Rigidbody brick = wall.GetComponent<WallTrigers>().m_Rigidbody[0];
        Assert.False(brick.isKinematic);
        Assert.True(brick != null && prop.GetComponent<Destroyable>().m_Destroyable != null);

        // SetMegaBall(3) turns the same ball into a mega ball: its wall hit must throw bricks
        // faster, and its contacts then destroy the brick and the prop's breakable part and spawn
        // PropDebris.
        ball.GetComponent<Ball>().SetMegaBall(3f);
        Play.Enter(megaWall, ball);
        Rigidbody megaBrick = megaWall.GetComponent<WallTrigers>().m_Rigidbody[0];
        Assert.True(megaBrick.velocity.magnitude > brick.velocity.magnitude);
        Play.Enter(megaBrick.gameObject, ball);
        Play.Enter(prop, ball);
        Assert.True(megaBrick == null);
        Assert.True(prop.GetComponent<Destroyable>().m_Destroyable == null);
        Assert.True(Play.Shown("PropDebris(Clone)"));
    }

    [Fact]
    public void CoinsJackpotsAndDebrisAreCollected()
    {
        Play.Start();
        Play.Level();
        GameObject coin = Place(Prefab(enum_ObstaclesType.OBSTACLE_LOOT_COIN), 5f);
        GameObject debris = Place(Play.Road.m_TrashRoadList[0].m_TrashPref, 5f);
        Play.Frames(1);

        // Car contact removes the coin and the debris at once, but the HUD shows the new count
        // only after a frame.
        Play.Enter(coin, Play.Find("CarBound"));
        Play.Enter(debris, Play.Find("CarBound"));
        Assert.True(coin == null && debris == null);
        Assert.True(Play.Shown("DebrisBurst(Clone)"));
        Play.Frames(1);
        Assert.Equal("1", Play.Label("HudCoins"));

        GameObject ball = LaunchedBall();
        // After the two jackpot contacts the ball is gone and current coins go from 1 to 51, a
        // 50-coin jackpot.
        Play.Enter(Play.Find("Jackpot"), ball);
        Play.Enter(Play.Find("Jackpot"), ball);
        Assert.True(ball == null);
        Assert.Equal(51, GameParameter.instace.iCurentCoins);
        Assert.True(Play.Shown("JackpotOn"));
        Play.Frames(1);
        Assert.Equal("51", Play.Label("HudCoins"));
    }

    /// <summary>Drives into the finish and waits for the results.</summary>
    static void Win()
    {
        // Callers add their own frames after this, for example 100 more before Next is shown.
        Play.Level();
        Play.Frames(50);
        Play.Enter("Finish", "Car");
        Play.Frames(50);
    }

    [Fact]
    public void TheFinishStopsTheCarAndShowsTheWinPanel()
    {
        Play.Start();
        Play.Level();
        Play.Frames(50);
        Play.Enter("Finish", "Car");
        // The finish contact switches to LEVEL_WIN at once; LEVEL_FINISH, with the car stopped,
        // follows within 50 frames.
        Assert.Equal(enumLevelHandlerState.LEVEL_WIN, Play.Handler.en_LevelHandlerState);
        Play.Frames(50);

        Assert.Equal(enumLevelHandlerState.LEVEL_FINISH, Play.Handler.en_LevelHandlerState);
        Assert.Equal(0f, Play.Car.f_CurentSpeed);
        Assert.Equal("1", Play.Label("WinLevel"));
        Assert.Equal("0", Play.Label("WinCoins"));
        Assert.Equal(GameParameter.instace.iScores.ToString(), Play.Label("WinScores"));
        Assert.Equal(Play.Label("WinScores"), Play.Label("WinBest"));
        // Next stays hidden 50 frames after the finish and is shown by 150.
        Assert.False(Play.Shown("Next"));
        Play.Frames(100);
        Assert.True(Play.Shown("Next"));
        Assert.Contains("level_completed level=1 time=1", Play.Events);
    }

    /// <summary>Drives into a wall and waits for the car to stop.</summary>
    static void Crash()
    {
        // Places a wall five units ahead, waits a frame, runs the car into it and allows 30 frames
        // for the car to stop.
        GameObject wall = Place(Prefab(enum_ObstaclesType.OBSTACLE_WALL), 5f);
        Play.Frames(1);
        Play.Enter(wall, Play.Find("Car"));
        Play.Frames(30);
    }

    [Fact]
    public void HittingAWallCrushesTheBladeAndOffersARecovery()
    {
        Play.Start();
        Play.Level();
        Play.Press("Accelerate");
        Play.Frames(30);
        // The ball being pushed at crash time is kept so its destruction can be checked.
        GameObject ball = Play.Handler.m_BallClone;
        Crash();

        Assert.Equal(enumLevelHandlerState.LEVEL_LOSE, Play.Handler.en_LevelHandlerState);
        Assert.False(Play.Shown("NormalBlade"));
        Assert.True(Play.Shown("CrushEffect(Clone)"));
        Assert.True(ball == null);
        Assert.Equal(0f, Play.Car.f_CurentSpeed);
        Assert.True(Play.Shown("RecoveryPanel"));
        Assert.True(GameParameter.instace.bTaskFail);
        Assert.Contains("level_failed level=1", Play.Events);
    }

    [Fact]
    public void ARecoveryResumesPlayAndTheNextCrashOffersARestart()
    {
        Play.Start();
        Play.Level();
        Crash();
        // Recovery is clicked 100 frames after the crash, and three more frames bring play back
        // with the HUD and blade shown.
        Play.Frames(100);
        Play.Click("Recovery");
        Play.Frames(3);

        Assert.Equal(enumLevelHandlerState.LEVEL_PLAY, Play.Handler.en_LevelHandlerState);
        Assert.True(Play.Shown("NormalBlade") && Play.Shown("HudMenu") && Play.Shown("HudScores"));
        Assert.True(Play.Car.b_CarMove);
        GameObject ramp = Object.Instantiate(Prefab(enum_ObstaclesType.OBSTACLE_SPRINGBOARD), Vector3.zero, Quaternion.identity);
        Play.Frames(1);
        // Touching the springboard with the blade trigger right after recovery returns false and
        // play goes on.
        Assert.False(Play.Enter(ramp, Play.Find("BladeTrigger")));
        Play.Press("Accelerate");
        Play.Frames(30);
        Assert.Equal(enumLevelHandlerState.LEVEL_PLAY, Play.Handler.en_LevelHandlerState);
        // Since recovery has been used, the second crash must offer the restart panel instead.
        Play.Enter(ramp, Play.Find("BladeTrigger"));
        Play.Frames(30);
        Assert.False(Play.Shown("RecoveryPanel"));
        Assert.True(Play.Shown("RestartPanel"));
    }

    [Fact]
    public void NextAfterAWinBanksTheCoinsAndLoadsTheNextQuest()
    {
        Play.Start();
        // The 2 run coins are banked after the win, and the level count goes from 1 to 2; on the
        // next quest DoubleCoins turns 3 run coins into 6, giving 8 banked, and the game goes back
        // to Level_01 with current level 0.
        GameParameter.instace.iCurentCoins = 2;
        Win();
        Play.Frames(100);
        Play.Click("Next");
        Play.Frames(2);

        Assert.Equal("Level_02", SceneManager.GetActiveScene().name);
        Assert.Equal(2, ProFile.str_PlayerData.i_TotalLevelCount);
        Assert.Equal(1, ProFile.str_PlayerData.i_CurentLevel);
        Assert.Equal(2, ProFile.str_PlayerData.iCoins);
        Assert.Contains("Ad_iCoins\t2", System.IO.File.ReadAllText("PlayerPrefs.txt"));
        Assert.True(Play.Shown("TapToPlayLight") && Play.Shown("HudData"));

        GameParameter.instace.iCurentCoins = 3;
        Play.Click("TapToPlayLight");
        Play.Frames(1);
        Play.Enter("Finish", "Car");
        Play.Frames(50);
        Play.Click("DoubleCoins");
        Play.Frames(2);
        Assert.Equal("Level_01", SceneManager.GetActiveScene().name);
        Assert.Equal(0, ProFile.str_PlayerData.i_CurentLevel);
        Assert.Equal(8, ProFile.str_PlayerData.iCoins);
    }

    [Fact]
    public void RestartAfterALossDropsTheRunAndReloadsTheLevel()
    {
        Play.Start();
        Play.Level();
        // Restart throws away the 2 run coins and the score even with recovery marked used, and
        // reloads Level_01 with the profile unchanged.
        GameParameter.instace.iCurentCoins = 2;
        GameBarManager.instance.b_UseRecovery = true;
        Crash();
        Play.Frames(100);
        Play.Click("Restart");
        Play.Frames(2);

        Assert.Equal("Level_01", SceneManager.GetActiveScene().name);
        Assert.Equal(0, GameParameter.instace.iScores);
        Assert.Equal(0, ProFile.str_PlayerData.iCoins);
        Assert.Equal(1, ProFile.str_PlayerData.i_TotalLevelCount);
        Assert.Equal("0", Play.Label("HudCoins"));
    }
}
