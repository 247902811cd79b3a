using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the same host calls as the example.</summary>
static class Game
{
    static Emitter emitter;

    static void Load(string scene, bool firstRun = false)
    {
        Engine.Reset();
        ParaGlobal.sound = true;
        typeof(Manager).GetField("solanhienthi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        PlayerPrefs.SetInt("CheckTermsOfUse", firstRun ? 0 : 1);
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>The menu after its first frame; the terms intro shows only on a first run.</summary>
    public static void Menu(bool firstRun = false) => Load("menu", firstRun);

    /// <summary>The play scene after its first frame, its emitter stopped unless asked for.</summary>
    public static void Start(bool emitting = false)
    {
        Load("play");
        emitter = Get<Emitter>("emitter");
        emitter.gameObject.SetActive(emitting);
    }

    /// <summary>The play scene once the opening ad break is over.</summary>
    public static void Play(bool emitting = false)
    {
        Start(emitting);
        Engine.Wait(2.1f);
    }

    public static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();

    /// <summary>A fish of the emitter's kind number, sent its style and bubbles as the emitter does,
    /// after its first frame.</summary>
    public static GameObject Spawn(int kind, int style, int bubbles, float x, float y = 0)
    {
        if (emitter == null) emitter = Get<Emitter>("emitter");
        var fish = (GameObject)Object.Instantiate(emitter.fishs[kind], new Vector3(x, y, 0), Quaternion.identity);
        fish.SendMessage("setStyle", style);
        fish.SendMessage("setBubble", bubbles);
        Engine.Frame();
        return fish;
    }
}
