// The start: does the engine's part through the stand-in's host controls. It builds the menu, the
// level select and the loading screen from the game's own classes, presses Play and the gummy pizza
// door as their buttons would, and runs frames until the chosen level opens.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static MainMenuManager menu;
    static LevelManager levels;
    static Text percentage;
    static string shownScene, shownPercentage;

    static void Main()
    {
        Host.Reset();
        Host.BuildList("Menu", "Levels", "Loading");
        Host.Builder("Menu", () =>
        {
            GameObject cam = Host.Make("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            menu = Host.Make("Menu").AddComponent<MainMenuManager>();
            Host.Make("GUI").AddComponent<GUIController>();
        });
        Host.Builder("Levels", () =>
        {
            levels = Host.Make("Levels").AddComponent<LevelManager>();
            levels.gummypizzaDOor = Host.Make("Gummy pizza door");
            levels.ItalianPizzaDOor = Host.Make("Italian pizza door");
            levels.gummypizzaDoor = Particles("Gummy door particle");
            levels.italianPizzaDoor = Particles("Italian door particle");
        });
        Host.Builder("Loading", () =>
        {
            Loading loading = Host.Make("Loading").AddComponent<Loading>();
            loading.fillbar = Host.Make("Bar").AddComponent<Image>();
            loading.percentage = percentage = Host.Make("Percentage").AddComponent<Text>();
            loading.rewardPanel = Host.Make("Reward panel");
        });

        Host.Open("Menu");
        Console.WriteLine("Scene: " + (shownScene = Application.loadedLevelName));
        RunUntil(() => true);
        Console.WriteLine("Pressing Play");
        menu.OnPlay();
        RunUntil(() => Application.loadedLevelName == "Levels");
        RunUntil(() => true);
        Console.WriteLine("Pressing the gummy pizza door");
        levels.OnGummySelection();
        RunUntil(() => Application.loadedLevelName == Loading.leveltoload);
        Console.WriteLine("Level opened: " + Application.loadedLevelName);
    }

    static GameObject[] Particles(string name)
    {
        GameObject[] particles = new GameObject[7];
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i] = Host.Make(name + " " + i);
            particles[i].SetActive(false);
        }
        return particles;
    }

    /// <summary>Runs frames of a tenth of a second, printing each scene as it loads and the loading percentage as it rises.</summary>
    static void RunUntil(Func<bool> done)
    {
        do
        {
            Host.Frame(0.1f);
            if (percentage != null && percentage.text != shownPercentage)
                Console.WriteLine("Loading " + (shownPercentage = percentage.text));
            if (Application.loadedLevelName != shownScene)
                Console.WriteLine("Scene: " + (shownScene = Application.loadedLevelName));
        }
        while (!done());
    }
}
