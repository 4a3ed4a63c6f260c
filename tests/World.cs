using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a fresh start of the game would: an empty world, the statics a new process
/// would have, the scene opened, and a camera on which a screen point is the same world point.
/// </summary>
static class World
{
    static StringWriter log;

    public static void Start(string scene)
    {
        Host.Reset();
        typeof(DontDestroy).GetField("spawned", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        GUIController.LevelComplete = false;
        Host.Open(scene);
        Host.SetScreen(100, 100);
        GameObject cam = Host.Make("Main Camera");
        cam.transform.position = new Vector3(50, 50, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographicSize = 50;
        UnityEngine.Object.DontDestroyOnLoad(cam);
        Console.SetOut(log = new StringWriter());
    }

    public static string Log => log.ToString();
    public static int Count(string text) => Regex.Matches(Log, Regex.Escape(text)).Count;

    public static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component, new()
        => Host.Make(name, x, y, parent).AddComponent<T>();

    public static GameObject Hidden(string name = "hidden")
    {
        GameObject go = Host.Make(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>An object that the pointer can pick up and that glides home to where it was made.</summary>
    public static OnSpritesCOntroller Tool(string name, float x, float y)
    {
        OnSpritesCOntroller tool = Add<OnSpritesCOntroller>(name, x, y);
        tool.gameObject.AddComponent<BoxCollider2D>();
        tool.InitialPoint = Host.Make("home", x, y);
        return tool;
    }

    public static void Drag(float fromX, float fromY, float toX, float toY)
    {
        Host.Press(fromX, fromY);
        Host.Frame();
        Host.Move(toX, toY);
        Host.Frame();
    }

    public static void Tap(float x, float y)
    {
        Host.Press(x, y);
        Host.Release();
    }

    public static Sprite[] Sprites(int n)
    {
        Sprite[] sprites = new Sprite[n];
        for (int i = 0; i < n; i++)
            sprites[i] = new Sprite();
        return sprites;
    }

    public static void Loaded(string scene)
    {
        Host.Frame();
        Assert.Equal(scene, Application.loadedLevelName);
    }
}
