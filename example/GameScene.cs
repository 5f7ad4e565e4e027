/*
 * Builds each scene's objects in code every time a scene loads, adding the project's components
 * and filling the fields they read, with empty objects wherever art or sound would sit. Start
 * hooks the build to SceneManager.sceneLoaded and then starts the engine. Build makes the
 * persistent menu, HUD and panel objects once, and the level objects on every load. Frame and
 * Enter do, between player events, what the physics engine would do each frame and on a contact.
 * Program finds objects by name, so names under active parents are kept distinct.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part: builds each scene's objects in code, as the engine would load them, with the
/// project's classes wired through the fields their code reads and blank placeholders for art.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Set once the sceneLoaded handler is added, so calling Start again adds no second handler,
    /// which would build every scene's objects twice per load.
    /// </summary>
    static bool s_Hooked;

    /// <summary>Starts the engine on the first scene, "GameMenu".</summary>
    public static void Start()
    {
        if (!s_Hooked)
        {
            // Runs Build on every scene load, whatever the scene or load mode; it is hooked before
            // EngineHost.Start, so a load that the start triggers also builds.
            SceneManager.sceneLoaded += (scene, mode) => Build();
            s_Hooked = true;
        }
        // Only the first scene's name is passed here; all object building happens in the
        // sceneLoaded handler.
        EngineHost.Start("GameMenu");
    }

    /// <summary>
    /// A frame; the lowered blade pushes the ball it holds, as the physics engine's contact would.
    /// </summary>
    public static void Frame()
    {
        LevelHandler level = LevelHandler.instace;
        // The ball is placed before EngineHost.Frame runs, so whatever runs in that frame sees it
        // at the car's ball point, 2 units ahead of the blade (see BuildCar).
        if (level != null && level.m_BallClone != null)
            level.m_BallClone.transform.position = level.m_CarHandler.t_BallInstantiatePoit.position;
        EngineHost.Frame();
    }

    /// <summary>
    /// OTHER's collider enters the trigger on TRIGGER, as the physics engine reports it: only
    /// where both colliders are enabled. Tells whether there was a contact.
    /// </summary>
    public static bool Enter(GameObject trigger, GameObject other)
    {
        Collider own = trigger.GetComponent<Collider>(), collider = other.GetComponent<Collider>();
        // If either side has no Collider or a disabled one, there is no contact, as the physics
        // engine reports none for disabled colliders; the caller then prints "no contact".
        if (own == null || collider == null || !own.enabled || !collider.enabled) return false;
        // SendMessage calls OnTriggerEnter on the scripts of the trigger's object, passing the
        // other object's collider, the argument a trigger handler receives.
        trigger.SendMessage("OnTriggerEnter", collider);
        return true;
    }

    /// <summary>
    /// Called for each loaded scene; the level objects are rebuilt every time, since a scene load
    /// destroys all objects not marked DontDestroyOnLoad.
    /// </summary>
    static void Build()
    {
        // The kept objects come with the first scene only; they stay over later loads.
        if (GameParameter.instace == null) BuildKept();
        BuildLevel();
    }

    /// <summary>
    /// Creates a named object, optionally under a parent. Components are added after it returns, so
    /// on an object made inactive Unity delays their Awake until the object is activated; panels
    /// built hidden do not initialize until first shown.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Labels are what Program.Show prints as name=text, so the object's name is also the printed
    /// key.
    /// </summary>
    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A named child carrying component T; callers then set T's fields.
    /// </summary>
    static T Button<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Copies the arguments into the button's fields one to one: en_OpenPanelType, OpenPanel,
    /// ClosePanel_1, ClosePanel_2 and iMemoryPanel, leaving unset panels null. MenuPanel passes
    /// memory 1, the pause buttons the default 0.
    /// </summary>
    static NGUI_OpenPanel Opener(string name, GameObject parent, enumOpenPanel type, GameObject open, GameObject close1 = null, GameObject close2 = null, int memory = 0)
    {
        NGUI_OpenPanel button = Button<NGUI_OpenPanel>(name, parent);
        button.en_OpenPanelType = type;
        button.OpenPanel = open;
        button.ClosePanel_1 = close1;
        button.ClosePanel_2 = close2;
        button.iMemoryPanel = memory;
        return button;
    }

    /// <summary>
    /// Builds the objects that outlive scene loads: GameParameter, AdsHandler and GameBar, which
    /// holds every menu, HUD, options, market, help, fader and results panel. Each is a root
    /// object, as DontDestroyOnLoad needs; GameBar's children survive with it.
    /// </summary>
    static void BuildKept()
    {
        Object.DontDestroyOnLoad(Make("GameParameter").AddComponent<GameParameter>().gameObject);
        Object.DontDestroyOnLoad(Make("AdsHandler").AddComponent<AdsHandler>().gameObject);
        GameObject bar = Make("GameBar");
        GameBarManager manager = bar.AddComponent<GameBarManager>();

        // Main menu: records, level, coins, tap to play and the menu's buttons.
        GameObject menu = manager.m_MainMenuBoard = Make("MainMenuBoard", bar);
        manager.s_MenuRecords = Label("MenuRecords", menu);
        manager.s_MenuLevel = Label("MenuLevel", menu);
        manager.s_MenuCoins = Label("MenuCoins", menu);
        UILabel version = Label("Version", menu);
        // The version label's own object carries NGUI_AvtoVersion, which is pointed back at that
        // same label.
        version.gameObject.AddComponent<NGUI_AvtoVersion>().s_Version = version;
        Button<NGUI_OpenUrl>("Site", menu).sUrlAdress = "https://example.org/";
        Button<NGUI_ApplicationQuit>("Quit", menu);

        // Hidden at first; both play buttons name it as OpenPanel_1.
        GameObject acceleration = manager.m_HudAcceleration = Make("Accelerate", bar, false);
        acceleration.AddComponent<NGUI_Acceleration>();
        // The main tap closes the whole menu. The light variant below sits directly under GameBar,
        // starts hidden and closes only itself, so it can be shown while the menu is hidden.
        NGUI_Play play = Button<NGUI_Play>("TapToPlay", menu);
        manager.m_TapToPlay = play.gameObject;
        play.ClosePanel_1 = menu;
        play.OpenPanel_1 = acceleration;
        NGUI_Play playLight = Button<NGUI_Play>("TapToPlayLight", bar);
        playLight.gameObject.SetActive(false);
        manager.m_TapToPlayLight = playLight.gameObject;
        playLight.ClosePanel_1 = playLight.gameObject;
        playLight.OpenPanel_1 = acceleration;

        // The HUD: pause button, level, score, coins and the level bar.
        GameObject hudMenu = manager.m_HudMenuBotton = Make("HudMenu", bar, false);
        // The HUD's data goes with the HUD, which the main menu button closes.
        GameObject hudData = manager.m_HudDataRegular = Make("HudData", hudMenu, false);
        // Prefixed Hud so they do not clash by name with the menu and results labels of the same
        // role when found or printed.
        manager.sCurentLevel = Label("HudLevel", hudData);
        manager.sCurentScores = Label("HudScores", hudData);
        manager.sCurentCoins = Label("HudCoins", hudData);
        GameObject levelBar = Make("LevelBar", hudData);
        // UIProgressBar goes on first so the NGUI_LevelBar added next can be handed it from the
        // same object.
        levelBar.AddComponent<UIProgressBar>();
        manager.m_LevelBar = levelBar.AddComponent<NGUI_LevelBar>();
        manager.m_LevelBar.m_UIProgressBar = levelBar.GetComponent<UIProgressBar>();
        // PausePanel sits under GameBar beside the HUD, not inside it, which is why MainMenu names
        // both as panels to close.
        GameObject pausePanel = Make("PausePanel", bar, false);
        // Pause opens the pause panel, Unpause only closes it, and MainMenu reopens the menu while
        // closing pause and HUD; the enum type sets each one's action.
        Opener("Pause", hudMenu, enumOpenPanel.PANEL_SELECT_PAUSE, pausePanel);
        Opener("Unpause", pausePanel, enumOpenPanel.PANEL_SELECT_AN_PAUSE, null, pausePanel);
        Opener("MainMenu", pausePanel, enumOpenPanel.PANEL_SET_MAIN_MENU, menu, pausePanel, hudMenu);

        // Built after the menu exists, since each of these adds its opener button to the menu.
        BuildOptions(bar, menu);
        BuildMarket(bar, menu);
        BuildHelp(bar, menu);

        // The screen fader: each tween's end calls the fader, as the scene's wiring does.
        GameObject fader = manager.m_ScreenFader = Make("Fader", bar);
        NGUI_ScreenFader screenFader = fader.AddComponent<NGUI_ScreenFader>();
        screenFader.m_FadeOut = Make("FadeOut", fader);
        // FadeOut starts active and FadeIn hidden.
        screenFader.m_FadeIn = Make("FadeIn", fader, false);
        TweenAlpha fadeOut = screenFader.m_FadeOut.AddComponent<TweenAlpha>();
        TweenAlpha fadeIn = screenFader.m_FadeIn.AddComponent<TweenAlpha>();
        // Both tweens start disabled, so neither plays on its own once built.
        fadeOut.enabled = fadeIn.enabled = false;
        fadeOut.onFinished += screenFader.FadeOutFinished;
        fadeIn.onFinished += screenFader.FadeInFinished;

        // The results panels; each one's continue button shows after 2 s.
        manager.m_HudResultsWin = ResultsPanel(bar, "Win", "Next", out GameObject win);
        // Only the win panel gets the double-coins button; it closes the win panel and sets
        // b_CoinsReward.
        NGUI_Rewarded doubleCoins = Button<NGUI_Rewarded>("DoubleCoins", win);
        doubleCoins.gameObject.AddComponent<UIButton>();
        doubleCoins.ClosePanel_1 = win;
        doubleCoins.b_CoinsReward = true;
        // The out values are discarded here; these two panels are reached only through the manager
        // fields.
        manager.m_HudResultsRecovery = ResultsPanel(bar, "Recovery", "Recovery", out _);
        manager.m_HudResultsRestart = ResultsPanel(bar, "Restart", "Restart", out _);
        // ResultsPanel stored the continue button's object in m_HidenButton; b_Recovery is set
        // only on the recovery one, while Next and Restart keep the default.
        manager.m_HudResultsRecovery.GetComponent<NGUI_HudResultsPanel>().m_HidenButton.GetComponent<NGUI_NextLevel>().b_Recovery = true;
        // Marked last, after all children above exist. It is not rebuilt on later loads because
        // Build checks GameParameter first.
        Object.DontDestroyOnLoad(bar);
    }

    /// <summary>
    /// Builds one hidden results panel with four labels and a continue button. Names take the given
    /// prefix or button text, e.g. name Win and button Next give WinPanel, WinLevel, WinCoins,
    /// WinScores, WinBest, Next and NextLabel. The panel is both returned and put in the out
    /// parameter, so a caller can store it and still use it locally.
    /// </summary>
    static GameObject ResultsPanel(GameObject bar, string name, string button, out GameObject panel)
    {
        panel = Make(name + "Panel", bar, false);
        NGUI_HudResultsPanel results = panel.AddComponent<NGUI_HudResultsPanel>();
        results.sTotalLevel = Label(name + "Level", panel);
        results.sCurentCoins = Label(name + "Coins", panel);
        results.sCurentScores = Label(name + "Scores", panel);
        results.sTopRecords = Label(name + "Best", panel);
        // The continue button closes its own panel; its label shows the button text.
        NGUI_NextLevel next = Button<NGUI_NextLevel>(button, panel);
        next.ClosePanel_1 = panel;
        results.m_HidenButton = next.gameObject;
        results.m_HidenButtonLabel = Label(button + "Label", next.gameObject, button).gameObject;
        // The TweenColor is added disabled, so the label does not animate when built.
        TweenColor tween = results.m_HidenButtonLabel.AddComponent<TweenColor>();
        tween.enabled = false;
        return panel;
    }

    /// <summary>A panel opened from the main menu, which its close button shows again.</summary>
    static GameObject MenuPanel(string name, GameObject bar, GameObject menu, enumOpenPanel type)
    {
        GameObject panel = Make(name + "Panel", bar, false);
        // The opener goes on the main menu, shows the panel, hides the menu and passes memory 1;
        // e.g. Options gives the menu button Options, the panel OptionsPanel and its button
        // OptionsClose.
        Opener(name, menu, type, panel, menu, null, 1);
        // The close button is told only which panel to hide.
        Button<NGUI_ClosePanel>(name + "Close", panel).ClosePanel = panel;
        return panel;
    }

    /// <summary>
    /// Pairs each option's widget with the script that reads it: sliders for the two volumes,
    /// toggles for sound, music, vibration, full screen, time limit and help, and popups for
    /// resolution and difficulty.
    /// </summary>
    static void BuildOptions(GameObject bar, GameObject menu)
    {
        GameObject options = MenuPanel("Options", bar, menu, enumOpenPanel.PANEL_SELECT_OPTIONS);
        // The UISlider is added before the volume script on the same object.
        Make("SoundVolume", options).AddComponent<UISlider>().gameObject.AddComponent<NGUI_OptionsSoundVol>();
        Make("MusicVolume", options).AddComponent<UISlider>().gameObject.AddComponent<NGUI_OptionsMusicVol>();
        // The sound, music and vibration toggles are saved in the on position.
        Toggle("SoundToggle", options).gameObject.AddComponent<NGUI_TogleSound>();
        // Sound and music share NGUI_TogleSound; b_SoundOrMusic false marks the music one, while
        // the sound one keeps the field's default.
        Toggle("MusicToggle", options).gameObject.AddComponent<NGUI_TogleSound>().b_SoundOrMusic = false;
        Toggle("Vibration", options).gameObject.AddComponent<NGUI_TogleVibration>();
        Make("FullScreen", options).AddComponent<UIToggle>().gameObject.AddComponent<NGUI_TogleFullScreen>();
        // TimeLimit and ShowHelp share NGUI_Togle, told apart by en_ToggleType; unlike the three
        // above they keep UIToggle's default startsActive.
        Make("TimeLimit", options).AddComponent<UIToggle>().gameObject.AddComponent<NGUI_Togle>().en_ToggleType = enumToggleType.TIME_BAR;
        Make("ShowHelp", options).AddComponent<UIToggle>().gameObject.AddComponent<NGUI_Togle>().en_ToggleType = enumToggleType.SHOW_HELP;
        GameObject resolution = Make("Resolution", options);
        resolution.AddComponent<UIPopupList>();
        // The resolution popup gets no items here; only its label is handed to the script.
        resolution.AddComponent<NGUI_PopUp_Resolution>().l_CurentResolution = Label("ResolutionLabel", resolution);
        GameObject difficulty = Make("Difficulty", options);
        UIPopupList levels = difficulty.AddComponent<UIPopupList>();
        // Item order Easy, Normal, Hard matches L_DeffList below, so index 0 is Easy in both.
        levels.items.AddRange(new[] { "Easy", "Normal", "Hard" });
        NGUI_PopUp_Diffficulty popup = difficulty.AddComponent<NGUI_PopUp_Diffficulty>();
        popup._PopupListDifficulty = levels;
        popup.l_CurentDifficulty = Label("DifficultyLabel", difficulty);
        // The three name labels sit under an inactive holder, so they are not shown, printed or
        // found by GameObject.Find, which only returns active objects.
        GameObject names = Make("DifficultyNames", difficulty, false);
        popup.L_DeffList = new[] { Label("Easy", names, "Easy").gameObject, Label("Normal", names, "Normal").gameObject, Label("Hard", names, "Hard").gameObject };
    }

    static UIToggle Toggle(string name, GameObject parent)
    {
        UIToggle toggle = Make(name, parent).AddComponent<UIToggle>();
        // The toggle begins checked.
        toggle.startsActive = true;
        return toggle;
    }

    /// <summary>
    /// Two car buttons, Car_0 and Car_1; each one's i_CurUnitId equals its index in m_CarUnitList,
    /// and each points back at the market.
    /// </summary>
    static void BuildMarket(GameObject bar, GameObject menu)
    {
        GameObject market = MenuPanel("Market", bar, menu, enumOpenPanel.PANEL_SELECT_MARKET);
        NGUI_Market list = market.AddComponent<NGUI_Market>();
        list.m_CarUnitList = new NGUI_Market.CarUnit[2];
        for (int i = 0; i < 2; i++)
        {
            NGUI_CarBuySelect car = Button<NGUI_CarBuySelect>("Car_" + i, market);
            car.i_CurUnitId = i;
            car.m_NGUI_Market = list;
            list.m_CarUnitList[i] = new NGUI_Market.CarUnit { m_CarUnitButton = car.gameObject };
        }
    }

    /// <summary>
    /// Three pages, HelpPage_1 to HelpPage_3 with texts Help page 1 to Help page 3, plus back and
    /// next buttons sharing one NGUI_Help and carrying -1 and 1 in iListDirect.
    /// </summary>
    static void BuildHelp(GameObject bar, GameObject menu)
    {
        GameObject help = MenuPanel("Help", bar, menu, enumOpenPanel.PANEL_SELECT_DEFAULT);
        NGUI_Help pages = help.AddComponent<NGUI_Help>();
        pages.PageList = new GameObject[3];
        for (int i = 0; i < 3; i++) pages.PageList[i] = Label("HelpPage_" + (i + 1), help, "Help page " + (i + 1)).gameObject;
        NGUI_HelpControl back = Button<NGUI_HelpControl>("HelpBack", help);
        NGUI_HelpControl forward = Button<NGUI_HelpControl>("HelpNext", help);
        back.m_NGUI_Help = forward.m_NGUI_Help = pages;
        back.iListDirect = -1;
        forward.iListDirect = 1;
        // mButtons holds back first, then next.
        pages.mButtons = new[] { back.gameObject, forward.gameObject };
    }

    static AudioClip Clip(string name)
    {
        // A clip carrying only its name, so clips can be told apart by name.
        return new AudioClip { name = name };
    }

    static AudioSource Source(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<AudioSource>();
    }

    /// <summary>
    /// Makes a root object and adds each listed component type in the given order, calling the
    /// generic AddComponent through reflection since the types arrive as values. Order can matter
    /// where one component reads another on Awake, e.g. Ball is added after Rigidbody,
    /// ConstantForce and SphereCollider.
    /// </summary>
    static GameObject Prefab(string name, params System.Type[] parts)
    {
        GameObject go = Make(name);
        foreach (System.Type part in parts) go.GetType().GetMethod("AddComponent").MakeGenericMethod(part).Invoke(go, null);
        return go;
    }

    /// <summary>
    /// Builds the per-scene objects on every load: sound, music and ambient players, the quest
    /// list, camera, car, LevelHandler with its counter, the ball and the road. All are new root
    /// objects, so nothing carries over from the previous scene.
    /// </summary>
    static void BuildLevel()
    {
        // Sound: effects, level music and ambient.
        GameObject sound = Make("SoundManager");
        // The AudioSource goes on before SoundManager, whose Awake falls back to
        // GetComponent<AudioSource> when m_SoundSource is unset; in the other order it would find
        // none.
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.SoundClip = new AudioClip[12];
        // Twelve clips, each named after the enumSoundType value of its index, e.g. slot 0 gets
        // the name of (enumSoundType)0, matching SoundManager's lookup by enum value.
        for (int i = 0; i < 12; i++) soundManager.SoundClip[i] = Clip(((enumSoundType)i).ToString());
        GameObject music = Make("LevelMusic");
        LevelMusic levelMusic = music.AddComponent<LevelMusic>();
        // Four clips in the slots that LevelMusic.PlayTrack indexes by enumLevelMusikType value.
        levelMusic.MusicClip = new[] { Clip("StartAmbient"), Clip("Ambient"), Clip("Theme_01"), Clip("Last") };
        // Two separate sources, since PlayMusic sets two tracks at once.
        levelMusic.m_MusicSource_01 = Source("Track_01", music);
        levelMusic.m_MusicSource_02 = Source("Track_02", music);
        GameObject settings = Make("LevelSettings");
        LevelSettings levelSettings = settings.AddComponent<LevelSettings>();
        levelSettings.a_LevelMusic = Clip("LevelMusic");
        levelSettings.a_LevelAmbient = Clip("LevelAmbient");
        levelSettings.m_LevelMusicSource = Source("Music", settings);
        levelSettings.m_LevelAmbientSource = Source("Ambient", settings);
        levelSettings.m_LevelSoundFxSource = Source("Effects", settings);
        levelSettings.SoundClip = new[] { Clip("Wind"), Clip("Crow") };

        QuestHandler quests = Make("QuestHandler").AddComponent<QuestHandler>();
        // Two levels, each naming the scene that holds it.
        quests.m_QuestList = new[] { new QuestHandler.Quest { s_Level = "Level_01" }, new QuestHandler.Quest { s_Level = "Level_02" } };

        GameObject camera = Make("MainCamera");
        // Tagged MainCamera so Camera.main finds it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Make("CameraHandler").AddComponent<CameraHandler>().m_CurentCamera = camera;

        // The car is built first because LevelHandler's fields point at it.
        CarHandler car = BuildCar();
        GameObject level = Make("LevelHandler");
        level.AddComponent<AudioSource>();
        LevelHandler levelHandler = level.AddComponent<LevelHandler>();
        levelHandler.m_CarHandler = car;
        levelHandler.f_CarNormalSpeed = 25f;
        levelHandler.f_CarDozerSpeed = 30f;
        levelHandler.f_BallSizeIndex = 2f;
        levelHandler.f_MegaSoundStep = 0.5f;
        levelHandler.f_MegaSoundStepDelta = 0.02f;
        GameObject counter = Make("Counter");
        levelHandler.m_NumCounter = counter.AddComponent<NumCounter>();
        // Ten digit labels, Ball_0 to Ball_9, where label i shows the text i, so index and digit
        // agree.
        levelHandler.m_NumCounter.NumberList = new GameObject[10];
        for (int i = 0; i < 10; i++) levelHandler.m_NumCounter.NumberList[i] = Label("Ball_" + i, counter, i.ToString()).gameObject;

        // The ball's m_Explosion is pointed at the burst before both are passed to
        // EngineHost.MakePrefab.
        GameObject burst = Prefab("BallBurst", typeof(DestroyBall));
        GameObject ball = Prefab("Ball", typeof(Rigidbody), typeof(ConstantForce), typeof(SphereCollider), typeof(Ball));
        ball.tag = "Ball";
        ball.GetComponent<Ball>().m_Explosion = burst;
        levelHandler.m_Ball = ball;
        levelHandler.m_RoadHandler = BuildRoad();
        foreach (GameObject prefab in new[] { burst, ball }) EngineHost.MakePrefab(prefab);
    }

    /// <summary>
    /// Builds the player car: a tagged body with collider and audio, a blade at local (0, 1, 2)
    /// holding the normal, crush and super variants and a trigger collider, marker transforms for
    /// the ball and camera, a trail and three particle holders.
    /// </summary>
    static CarHandler BuildCar()
    {
        GameObject go = Make("Car");
        go.tag = "Player";
        go.AddComponent<BoxCollider>();
        go.AddComponent<AudioSource>();
        CarHandler car = go.AddComponent<CarHandler>();
        car.f_CarAcceleration = 50f;
        car.f_CarBrakePower = 100f;
        car.f_BulldozerShift_Y = 0.4f;
        car.f_BulldozerBladeSpeed_Y = 2f;
        GameObject bound = Make("CarBound", go);
        bound.tag = "PlayerBound";
        bound.AddComponent<BoxCollider>();
        car.m_BulldozerBlade = Make("Blade", go);
        car.m_BulldozerBlade.transform.localPosition = new Vector3(0f, 1f, 2f);
        car.m_NormalBulldozerBlade = Make("NormalBlade", car.m_BulldozerBlade);
        car.m_CrushBulldozerBlade = Make("CrushBlade", car.m_BulldozerBlade);
        car.m_SuperBuldozerBlade = Make("SuperBlade", car.m_BulldozerBlade);
        car.m_SuperBuldozerBlade.tag = "SuperBuldozerBlade";
        car.m_SuperBuldozerBlade.AddComponent<BoxCollider>();
        GameObject trigger = Make("BladeTrigger", car.m_BulldozerBlade);
        trigger.tag = "BoldozerBlade";
        // t_BladeTriger holds this BoxCollider; GameScene.Enter with BladeTrigger as the trigger
        // needs it enabled.
        car.t_BladeTriger = trigger.AddComponent<BoxCollider>();
        car.m_CrushBulldozerBladeSFX = Prefab("CrushEffect");
        EngineHost.MakePrefab(car.m_CrushBulldozerBladeSFX);
        car.t_BallInstantiatePoit = Make("BallPoint", go).transform;
        // BallPoint at local z 4 sits 2 units ahead of the blade at z 2; Frame moves a held ball
        // here before every frame.
        car.t_BallInstantiatePoit.localPosition = new Vector3(0f, 1f, 4f);
        car.t_CarCameraPos = Make("CameraPos", go).transform;
        // The camera spot moves with the car, 6 up and 10 behind.
        car.t_CarCameraPos.localPosition = new Vector3(0f, 6f, -10f);
        // CameraFrom has no parent, so its local position (0, 30, -40) is also its world position
        // and it does not follow the car.
        car.t_CarCameraPosFrom = Make("CameraFrom").transform;
        car.t_CarCameraPosFrom.localPosition = new Vector3(0f, 30f, -40f);
        car.m_TrailRenderer = Make("Trail", go).AddComponent<TrailRenderer>();
        car.m_BladeParticleNormal = Particles("BladeSnow", go);
        car.m_BladeParticleHighSpeed = Particles("BladeSpeed", go);
        car.m_HighSpeedMist = Particles("Mist", go);
        return car;
    }

    static ParticleList Particles(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        ParticleList list = go.AddComponent<ParticleList>();
        // One ParticleSystem on the holder object itself, wrapped in a one-element ParticleList.
        list.m_ParticleList = new[] { go.AddComponent<ParticleSystem>() };
        return list;
    }

    /// <summary>
    /// Fills the road generator's data: one unit per road type, a roadside prop, three obstacle
    /// kinds and two debris kinds. The finish unit gets the finish trigger and jackpot as children
    /// before the units become prefabs.
    /// </summary>
    static RoadHandler BuildRoad()
    {
        RoadHandler road = Make("Road").AddComponent<RoadHandler>();
        // The finish stands within the first 160 units, where segments are shown from the start.
        road.i_TotalRoadLenght = 20;
        // Entry i holds type (enum_RoadType)i with a single unit at probability 100.
        road.m_RoadList = new RoadList[6];
        for (int i = 0; i < 6; i++)
        {
            enum_RoadType type = (enum_RoadType)i;
            GameObject unit = Prefab("Road_" + type, typeof(MeshRenderer));
            road.m_RoadList[i] = new RoadList { en_RoadType = type, m_RoadUnit = new[] { new RoadUnit { m_Unit = unit, i_Probability = 100 } } };
        }
        // Reading back by (int)ROAD_FINISH works because index i holds type i.
        GameObject finishUnit = road.m_RoadList[(int)enum_RoadType.ROAD_FINISH].m_RoadUnit[0].m_Unit;
        GameObject finish = Make("Finish", finishUnit);
        finish.AddComponent<MeshRenderer>();
        finish.AddComponent<BoxCollider>();
        finish.AddComponent<NextLevel>();
        GameObject jackpot = Make("Jackpot", finishUnit);
        jackpot.AddComponent<BoxCollider>();
        BonusJackPod jackPod = jackpot.AddComponent<BonusJackPod>();
        jackPod.en_JackPodType = enumJackPodType.JACK_POD_50;
        jackPod.m_JackPod_Off = Make("JackpotOff", jackpot);
        jackPod.m_JackPod_On = Make("JackpotOn", jackpot);

        GameObject prop = Prefab("Prop", typeof(BoxCollider), typeof(Destroyable));
        Destroyable destroyable = prop.GetComponent<Destroyable>();
        destroyable.m_Destroyable = Make("PropBody", prop);
        destroyable.m_DestroyableDebris = Prefab("PropDebris", typeof(DestroyableDebris));
        destroyable.m_DestroyableDebris.GetComponent<DestroyableDebris>().b_Explode = true;
        destroyable.m_DestroyableDebris.GetComponent<DestroyableDebris>().m_Rigidbodies = new[] { Make("PropPiece", destroyable.m_DestroyableDebris).AddComponent<Rigidbody>() };
        road.RoadSideList = new[] { prop };

        GameObject ramp = Prefab("Ramp", typeof(BoxCollider), typeof(RoadBumps));
        GameObject wall = Prefab("Wall", typeof(BoxCollider), typeof(WallTrigers));
        WallTrigers wallTrigers = wall.GetComponent<WallTrigers>();
        wallTrigers.m_BoxCollider = wall.GetComponent<BoxCollider>();
        wallTrigers.m_HiSfx = Prefab("WallHit");
        wallTrigers.fExplosionPower = 10f;
        wallTrigers.fExplosionRadius = 5f;
        GameObject dust = Prefab("BrickDust");
        // Three kinematic bricks at x -1, 0 and 1, from i - 1, all 0.5 up; their rigidbodies fill
        // m_Rigidbody in the same order.
        wallTrigers.m_Rigidbody = new Rigidbody[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject brick = Make("Brick_" + i, wall);
            brick.transform.localPosition = new Vector3(i - 1f, 0.5f, 0f);
            brick.AddComponent<BoxCollider>();
            // All three bricks share the one BrickDust object as their effect.
            brick.AddComponent<WallBrick>().m_ExplosionSfx = dust;
            wallTrigers.m_Rigidbody[i] = brick.AddComponent<Rigidbody>();
            wallTrigers.m_Rigidbody[i].isKinematic = true;
        }
        GameObject coin = Prefab("Coin", typeof(SphereCollider), typeof(BonusLoot));
        // One obstacle prefab per kind: ramp for springboard, wall, and coin.
        road.m_ObstaclesList = new[]
        {
            new ObstaclesList { en_ObstaclesType = enum_ObstaclesType.OBSTACLE_SPRINGBOARD, m_Obstacle = new[] { new Obstacle { m_ObstPref = ramp } } },
            new ObstaclesList { en_ObstaclesType = enum_ObstaclesType.OBSTACLE_WALL, m_Obstacle = new[] { new Obstacle { m_ObstPref = wall } } },
            new ObstaclesList { en_ObstaclesType = enum_ObstaclesType.OBSTACLE_LOOT_COIN, m_Obstacle = new[] { new Obstacle { m_ObstPref = coin } } },
        };

        GameObject debris = Prefab("Debris", typeof(SphereCollider), typeof(TrashRoadSide), typeof(BallDebris));
        debris.GetComponent<TrashRoadSide>().m_Rigidbody = new[] { Make("DebrisPiece", debris).AddComponent<Rigidbody>() };
        debris.GetComponent<BallDebris>().m_SphereCollider = debris.GetComponent<SphereCollider>();
        debris.GetComponent<BallDebris>().m_ExplosionSfx = Prefab("DebrisBurst");
        GameObject debrisRow = Prefab("DebrisRow", typeof(TrashRoadSide));
        // The single debris piece is TRASH_NONE and the row TRASH_LOOP.
        road.m_TrashRoadList = new[]
        {
            new TrashRoad { m_TrashPref = debris, en_TrashType = enum_TrashType.TRASH_NONE },
            new TrashRoad { m_TrashPref = debrisRow, en_TrashType = enum_TrashType.TRASH_LOOP },
        };
        // Road units are handed over only after the finish unit has its children.
        foreach (RoadList list in road.m_RoadList) EngineHost.MakePrefab(list.m_RoadUnit[0].m_Unit);
        // The remaining objects are handed over after every reference between them is set.
        foreach (GameObject prefab in new[] { destroyable.m_DestroyableDebris, ramp, wall, wallTrigers.m_HiSfx, dust, coin, debris, debrisRow, debris.GetComponent<BallDebris>().m_ExplosionSfx, prop })
            EngineHost.MakePrefab(prefab);
        return road;
    }
}
