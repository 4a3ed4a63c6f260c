/*
 * Drives the menu, level-select, loading, win, pause and scene-change flows and checks each one by
 * the scene it loads, the flags on the objects it touches and the ad calls it writes to Log. Each
 * test starts a scene, adds components and steps the game with Frame or Run before asserting, so
 * the timings in the asserts are part of what each behaviour must meet. Levels builds a fresh
 * level-select scene and is reused by the door and pause tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static World;

public class FlowTests
{
    [Fact]
    public void MainMenuStartsEachAdNetworkOnceAndRoutesItsButtons()
    {
        Start("Menu");
        MainMenuManager menu = Add<MainMenuManager>("Menu");
        Run(0.5f);
        // Half a second must be enough for the menu to start all five networks, and each exactly
        // once, so a second initialisation call on any network fails the test.
        foreach (string call in new[] { "AdMob.initAdmob", "UnityAds.Initialize", "Heyzap.Start", "StartApp.init", "AppLovin.InitializeSdk" })
            Assert.Equal(1, Count(call));
        menu.OnRateUs();
        menu.OnMoreGames();
        menu.OnPP();
        // The three link buttons together must make exactly three OpenURL calls to https
        // addresses; the addresses themselves are not checked.
        Assert.Equal(3, Count("OpenURL https://"));
        menu.OnShop();
        // Shop and Play are checked only by the scene they load.
        Loaded("Shop");
        menu.OnPlay();
        Loaded("Levels");
    }

    /// <summary>
    /// Gives each door seven hidden particle objects, then runs one Frame so LevelManager's
    /// start-up, including the banner counted below, has happened before the test acts.
    /// </summary>
    static LevelManager Levels()
    {
        Start("Levels");
        LevelManager levels = Add<LevelManager>("Levels");
        levels.gummypizzaDOor = Make("gummy door");
        levels.ItalianPizzaDOor = Make("italian door");
        levels.gummypizzaDoor = new GameObject[7];
        levels.italianPizzaDoor = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            levels.gummypizzaDoor[i] = Hidden();
            levels.italianPizzaDoor[i] = Hidden();
        }
        Frame();
        return levels;
    }

    [Fact]
    public void EachDoorHidesItselfPlaysItsParticlesAndOpensLoadingAfterTheSequence()
    {
        LevelManager levels = Levels();
        // Start-up must request the default banner exactly once; the pause test counts on this
        // first request.
        Assert.Equal(1, Count("AdMob.showBannerRelative defaultBanner"));
        // The two doors are crossed: choosing the Italian door hides that door but plays the gummy
        // door's particles. By 2.2 seconds index 4 is shown and index 6 is not yet, and Loading
        // opens only between 2.2 and 2.3 seconds.
        levels.OnItalianSelection();
        Assert.False(levels.ItalianPizzaDOor.activeSelf);
        Run(2.2f);
        Assert.True(levels.gummypizzaDoor[4].activeSelf);
        Assert.False(levels.gummypizzaDoor[6].activeSelf);
        Assert.Equal("Levels", Application.loadedLevelName);
        Run(0.1f);
        Assert.Equal("Loading", Application.loadedLevelName);
        // The expected level name must match the level scene's name exactly, spelling included,
        // because Loading later loads whatever this static holds.
        Assert.Equal("Gummy Itallian Pizza", Loading.leveltoload);

        levels = Levels();
        // The gummy door mirrors it: it hides itself, lights the Italian door's particles through
        // index 6 by 2.3 seconds and names Gummy as the level.
        levels.OnGummySelection();
        Assert.False(levels.gummypizzaDOor.activeSelf);
        Run(2.3f);
        Assert.True(levels.italianPizzaDoor[6].activeSelf);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("Gummy", Loading.leveltoload);
    }

    [Fact]
    public void LoadingShowsOneAdFillsTheBarAndOpensTheLevelAfterSixSeconds()
    {
        Start("Loading");
        // Time scale and volume are zeroed first so the test can see Loading put both back to 1 on
        // its first frame.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Loading.leveltoload = "Gummy";
        Loading loading = Add<Loading>("Loading");
        loading.fillbar = Add<Image>("bar");
        loading.percentage = Add<Text>("percentage");
        Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        // Loading must ask AdMob, then AppLovin, whether an ad is ready and then show a StartApp
        // ad; neither ready check may lead to a show call.
        Assert.Matches("(?s)AdMob.isInterstitialReady.*AppLovin.IsIncentInterstitialReady.*StartApp.showAd", Log);
        Assert.Equal(0, Count("AdMob.showInterstitial") + Count("AppLovin.ShowInterstitial"));
        // The text should read 33 % after one second and 100 % by 5.8 seconds, while the level
        // itself opens only between 5.8 and 6 seconds, so the bar's rate and the load delay are
        // separate.
        Run(1);
        Assert.Equal("33 %", loading.percentage.text);
        Run(4.8f);
        Assert.Equal("100 %", loading.percentage.text);
        Assert.Equal("Loading", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Gummy", Application.loadedLevelName);
    }

    [Fact]
    public void LevelCompleteShowsTheWinPanelAndAsksTheAdNetworksInOrderOnce()
    {
        Start("Gummy2");
        GUIController gui = Add<GUIController>("GUI");
        gui.winPanel = Hidden();
        gui.winParticle = Hidden();
        // A flag set before the first frame must not yet show the win panel; it is set again after
        // start-up, and then the panel and particles must show within half a second.
        GUIController.LevelComplete = true;
        Frame();
        Assert.False(gui.winPanel.activeSelf);
        GUIController.LevelComplete = true;
        Run(0.5f);
        Assert.True(gui.winPanel.activeSelf && gui.winParticle.activeSelf);
        // The win check must ask Unity Ads, AdMob, AppLovin and Heyzap in that order, and Heyzap
        // only once in half a second, so the check must not repeat every frame while LevelComplete
        // stays true.
        Assert.Matches("(?s)UnityAds.IsReady.*AdMob.isInterstitialReady.*AppLovin.IsIncentInterstitialReady.*Heyzap.IsAvailable", Log);
        Assert.Equal(1, Count("Heyzap.IsAvailable"));
    }

    [Fact]
    public void PauseStopsTimeAndAsksForAdsUntilResume()
    {
        LevelManager levels = Levels();
        GUIController gui = Add<GUIController>("GUI");
        Animator panel = Add<Animator>("pause panel");
        gui.PausePanel = panel.gameObject;
        Frame();
        levels.OnGummySelection();
        // Pause must set the panel's pause bool and run the same ad cascade, ending in a StartApp
        // ad.
        gui.OnPause();
        Assert.True(panel.GetBool("pause"));
        Assert.Matches("(?s)UnityAds.IsReady.*AdMob.isInterstitialReady.*AppLovin.IsIncentInterstitialReady.*StartApp.showAd", Log);
        // For three seconds of pause the particles queued by the gummy choice must stay hidden, so
        // pausing must freeze the door sequence.
        Run(3);
        Assert.False(levels.italianPizzaDoor[1].activeSelf);
        // Resume must clear the bool, restore time scale 1 and request a second default banner,
        // the first coming from Levels; the door sequence then finishes within 2.3 seconds.
        gui.OnResume();
        Assert.False(panel.GetBool("pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Count("AdMob.showBannerRelative defaultBanner"));
        Run(2.3f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void SceneButtonsOpenTheirScenes()
    {
        Start("Gummy");
        GUIController gui = Add<GUIController>("GUI");
        Frame();
        // Each button is checked only by the scene it opens, so the scene names here, spelling
        // included, are the contract.
        gui.OnNextItalianPizza();
        Loaded("Itallian Oil and sauce");
        gui.OnNextOilandSauce();
        Loaded("Pizza Veges Oven");
        gui.OnSellPizza();
        Loaded("Menu Box Decoration");
        gui.OnEatPizza();
        Loaded("Pizza Eating");
        gui.OnNextBoxShop();
        Loaded("Shop");
    }

    [Fact]
    public void MenuButtonCarriesThePizzaToSceneZeroWhereItIsEmptied()
    {
        Start("Pizza Eating");
        BuildList("Menu");
        GUIController gui = null;
        // The lambda reassigns gui when Menu is built, so the second OnMenu call below goes to the
        // Menu scene's own controller.
        Builder("Menu", () => gui = Add<GUIController>("GUI"));
        GameObject pizza = Make("pizza", 0, 0, Make("plate"));
        pizza.tag = "pizza";
        // The pizza sits under a plate and has two children; OnMenu must detach it, and after Menu
        // loads it must still exist, have no children and be scaled to 1.4.
        pizza.AddComponent<DontDestroy>();
        Make("base", 0, 0, pizza);
        Make("topping", 0, 0, pizza);
        gui = Add<GUIController>("GUI");
        Frame();
        // A zero time scale shows that OnMenu restores normal time before leaving.
        Time.timeScale = 0;
        gui.OnMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(pizza.transform.parent);
        Loaded("Menu");
        Frame();
        Assert.True(pizza != null);
        Assert.Equal(0, pizza.transform.childCount);
        Assert.Equal(1.4f, pizza.transform.localScale.x);
        // A second Menu-to-Menu trip must also load, this time with a pizza that is already empty.
        gui.OnMenu();
        Loaded("Menu");
        Frame();
    }

    [Fact]
    public void DontDestroyKeepsTheFirstCopyParkedAndDestroysLaterOnes()
    {
        Start("Gummy1");
        DontDestroy second = null;
        Builder("Oven Fire", () => second = Add<DontDestroy>("second", 5, 5));
        // The first copy must be moved to x 21.5 and carried into Oven Fire, while the copy that
        // scene builds must be destroyed.
        DontDestroy first = Add<DontDestroy>("first", 5, 5);
        Frame();
        Assert.Equal(21.5f, first.transform.position.x);
        Application.LoadLevel("Oven Fire");
        Run(0.1f);
        Assert.True(first != null);
        Assert.True(second == null);
    }
}
