using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new run of the program would, through the example's scene, and plays it
/// with the player's events and frames as the example delivers them.
/// </summary>
static class Play
{
    public static readonly List<string> Events = new List<string>();

    /// <summary>A new run: the game's statics as a fresh process has them, then the first scene.</summary>
    public static void Start(bool firstRun = true, int seed = 1, int roadLength = 0)
    {
        if (firstRun) File.Delete("PlayerPrefs.txt");
        PlayerPrefs.Reset();
        foreach (Type type in typeof(GameParameter).Assembly.GetTypes())
        {
            if ((type.Namespace ?? "").StartsWith("UnityEngine") || type.Name.StartsWith("<") || type.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
            if (type.TypeInitializer != null) Rerun(type.TypeInitializer);
        }
        Events.Clear();
        typeof(AppMetrica).GetField("s_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Recorder());
        UnityEngine.Random.InitState(seed);
        GameScene.Start();
        if (roadLength > 0) Road.i_TotalRoadLenght = roadLength;
        Frames(1);
    }

    /// <summary>Runs a static constructor again, as a new process would run it.</summary>
    static void Rerun(ConstructorInfo initializer)
    {
        DynamicMethod method = new DynamicMethod("Rerun", null, Type.EmptyTypes, initializer.Module, true);
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Call, initializer);
        il.Emit(OpCodes.Ret);
        ((Action)method.CreateDelegate(typeof(Action)))();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) GameScene.Frame();
    }

    public static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, "no active object " + name);
        return go;
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }
    public static void Click(string name) { EngineHost.Input(() => Find(name).SendMessage("OnClick")); }
    public static void Press(string name) { EngineHost.Input(() => Find(name).SendMessage("OnPress", true)); }
    public static bool Enter(string name, string other) { return Enter(Find(name), Find(other)); }

    /// <summary>A contact as the example reports it; tells whether there was one.</summary>
    public static bool Enter(GameObject trigger, GameObject other)
    {
        bool contact = false;
        EngineHost.Input(() => contact = GameScene.Enter(trigger, other));
        return contact;
    }
    public static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }

    /// <summary>Starts a level from the menu: Play, then the frame in which it starts.</summary>
    public static void Level()
    {
        Click("TapToPlay");
        Frames(1);
    }

    /// <summary>What the action prints to standard output.</summary>
    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static RoadHandler Road { get { return UnityEngine.Object.FindObjectsOfType<RoadHandler>()[0]; } }
    public static LevelHandler Handler { get { return LevelHandler.instace; } }
    public static CarHandler Car { get { return LevelHandler.instace.m_CarHandler; } }

    /// <summary>An analytics library that keeps the events reported to it.</summary>
    class Recorder : BaseYandexAppMetrica
    {
        public override void ReportEvent(string message, Dictionary<string, object> parameters)
        {
            foreach (KeyValuePair<string, object> p in parameters) message += " " + p.Key + "=" + p.Value;
            Events.Add(message);
        }

        public override void SendEventsBuffer() { Events.Add("sent"); }
        public override void ActivateWithConfiguration(YandexAppMetricaConfig config) { }
        public override void ResumeSession() { }
        public override void PauseSession() { }
        public override void ReportEvent(string message) { }
        public override void ReportError(string condition, string stackTrace) { }
        public override void SetLocationTracking(bool enabled) { }
        public override void SetLocation(YandexAppMetricaConfig.Coordinates? coordinates) { }
        public override string LibraryVersion { get { return null; } }
        public override int LibraryApiLevel { get { return 0; } }
        public override void SetUserProfileID(string userProfileID) { }
        public override void ReportUserProfile(YandexAppMetricaUserProfile userProfile) { }
        public override void ReportRevenue(YandexAppMetricaRevenue revenue) { }
        public override void SetStatisticsSending(bool enabled) { }
        public override void RequestAppMetricaDeviceID(Action<string, YandexAppMetricaRequestDeviceIDError?> action) { }
    }
}
