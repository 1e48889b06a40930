using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh with its kept managers, then builds what a scene holds.
public abstract class SceneTest
{
    readonly StringWriter log = new StringWriter();
    protected readonly SoundManager Sound;

    protected SceneTest()
    {
        Host.Reset();
        Console.SetOut(log);
        new GameObject("GameManager").AddComponent<GameManager>();
        Sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        Sound.Clips = new[] { Clip("Bg"), Clip("Btn"), Clip("complete"), Clip("SlimePunch") };
    }

    protected string Log => log.ToString();
    protected static string ActiveScene => SceneManager.GetActiveScene().name;
    protected static int Coins => PlayerPrefs.GetInt("TotalCoin");

    // Loads the scene with what every screen has: the camera and the coin display.
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Obj("Main Camera", 0, 0, -10).AddComponent<Camera>();
        Add<TextMesh>("Coins").gameObject.AddComponent<CoinDisplay>();
    }

    protected static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);
    protected static Transform At(string name) => GameObject.Find(name).transform;
    protected static AudioClip Clip(string name) => new AudioClip { name = name, length = 0.5f };

    protected static Sprite[] Sprites(int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = new Sprite();
        return sprites;
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = V(x, y, z);
        return go;
    }

    protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() => Obj(name, x, y).AddComponent<T>();
    protected static GameObject Prefab(string name, string resource = null) => Host.Prefab(new GameObject(name), resource);

    protected static GameObject LinePrefab()
    {
        GameObject line = Prefab("Line");
        line.AddComponent<LineRenderer>();
        return line;
    }

    // The slide-in buttons and coin burst a paying screen finds, and its coin prefab.
    protected static GameObject CoinPrefab()
    {
        Obj("Back", 0, -8);
        Obj("Replay", 0, -8);
        Obj("CoinSet");
        return Prefab("Coin");
    }

    // The panel bar: "Bar2" slides it in, "Bar1" out.
    protected static GameObject Bar()
    {
        GameObject bar = Obj("Bar", 0, -5);
        foreach (var (id, y) in new[] { ("Bar1", -5f), ("Bar2", 2f) })
        {
            var a = bar.AddComponent<DOTweenAnimation>();
            a.id = id;
            a.endValue = V(0, y);
        }
        return bar;
    }

    // Sets a private serialized field, as the inspector does.
    protected static void Set(object target, string field, object value)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    // Pointer input on the 1000 by 1000 pixel screen of the camera at the origin, one frame each.
    protected static void Hold(Vector3 world)
    {
        Host.Pointer(V(world.x * 100 + 500, world.y * 100 + 500), true);
        Host.Step();
    }

    protected static void Release()
    {
        Host.Pointer(Input.mousePosition, false);
        Host.Step();
    }

    protected static void Tap(Vector3 world)
    {
        Hold(world);
        Release();
    }

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"{expected} != {actual}");
}
