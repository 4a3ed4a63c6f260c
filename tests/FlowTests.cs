using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
    [Fact]
    public void MainMenuStartsEachAdNetworkOnceAndRoutesItsButtons()
    {
        World.Start("Menu");
        MainMenuManager menu = World.Add<MainMenuManager>("Menu");
        Host.Run(0.5f);
        foreach (string call in new[] { "AdMob.initAdmob", "UnityAds.Initialize", "Heyzap.Start", "StartApp.init", "AppLovin.InitializeSdk" })
            Assert.Equal(1, World.Count(call));
        menu.OnRateUs();
        menu.OnMoreGames();
        menu.OnPP();
        Assert.Equal(3, World.Count("OpenURL https://"));
        menu.OnShop();
        World.Loaded("Shop");
        menu.OnPlay();
        World.Loaded("Levels");
    }

    static LevelManager Levels()
    {
        World.Start("Levels");
        LevelManager levels = World.Add<LevelManager>("Levels");
        levels.gummypizzaDOor = Host.Make("gummy door");
        levels.ItalianPizzaDOor = Host.Make("italian door");
        levels.gummypizzaDoor = new GameObject[7];
        levels.italianPizzaDoor = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            levels.gummypizzaDoor[i] = World.Hidden();
            levels.italianPizzaDoor[i] = World.Hidden();
        }
        Host.Frame();
        return levels;
    }

    [Fact]
    public void EachDoorHidesItselfPlaysItsParticlesAndOpensLoadingAfterTheSequence()
    {
        LevelManager levels = Levels();
        Assert.Equal(1, World.Count("AdMob.showBannerRelative defaultBanner"));
        levels.OnItalianSelection();
        Assert.False(levels.ItalianPizzaDOor.activeSelf);
        Host.Run(2.2f);
        Assert.True(levels.gummypizzaDoor[4].activeSelf);
        Assert.False(levels.gummypizzaDoor[6].activeSelf);
        Assert.Equal("Levels", Application.loadedLevelName);
        Host.Run(0.1f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("Gummy Itallian Pizza", Loading.leveltoload);

        levels = Levels();
        levels.OnGummySelection();
        Assert.False(levels.gummypizzaDOor.activeSelf);
        Host.Run(2.3f);
        Assert.True(levels.italianPizzaDoor[6].activeSelf);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("Gummy", Loading.leveltoload);
    }

    [Fact]
    public void LoadingShowsOneAdFillsTheBarAndOpensTheLevelAfterSixSeconds()
    {
        World.Start("Loading");
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Loading.leveltoload = "Gummy";
        Loading loading = World.Add<Loading>("Loading");
        loading.fillbar = World.Add<Image>("bar");
        loading.percentage = World.Add<Text>("percentage");
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Matches("(?s)AdMob.isInterstitialReady.*AppLovin.IsIncentInterstitialReady.*StartApp.showAd", World.Log);
        Assert.Equal(0, World.Count("AdMob.showInterstitial") + World.Count("AppLovin.ShowInterstitial"));
        Host.Run(1);
        Assert.Equal("33 %", loading.percentage.text);
        Host.Run(4.8f);
        Assert.Equal("100 %", loading.percentage.text);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Gummy", Application.loadedLevelName);
    }

    [Fact]
    public void LevelCompleteShowsTheWinPanelAndAsksTheAdNetworksInOrderOnce()
    {
        World.Start("Gummy2");
        GUIController gui = World.Add<GUIController>("GUI");
        gui.winPanel = World.Hidden();
        gui.winParticle = World.Hidden();
        GUIController.LevelComplete = true;
        Host.Frame();
        Assert.False(gui.winPanel.activeSelf);
        GUIController.LevelComplete = true;
        Host.Run(0.5f);
        Assert.True(gui.winPanel.activeSelf && gui.winParticle.activeSelf);
        Assert.Matches("(?s)UnityAds.IsReady.*AdMob.isInterstitialReady.*AppLovin.IsIncentInterstitialReady.*Heyzap.IsAvailable", World.Log);
        Assert.Equal(1, World.Count("Heyzap.IsAvailable"));
    }

    [Fact]
    public void PauseStopsTimeAndAsksForAdsUntilResume()
    {
        LevelManager levels = Levels();
        GUIController gui = World.Add<GUIController>("GUI");
        Animator panel = World.Add<Animator>("pause panel");
        gui.PausePanel = panel.gameObject;
        Host.Frame();
        levels.OnGummySelection();
        gui.OnPause();
        Assert.True(panel.GetBool("pause"));
        Assert.Matches("(?s)UnityAds.IsReady.*AdMob.isInterstitialReady.*AppLovin.IsIncentInterstitialReady.*StartApp.showAd", World.Log);
        Host.Run(3);
        Assert.False(levels.italianPizzaDoor[1].activeSelf);
        gui.OnResume();
        Assert.False(panel.GetBool("pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, World.Count("AdMob.showBannerRelative defaultBanner"));
        Host.Run(2.3f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void SceneButtonsOpenTheirScenes()
    {
        World.Start("Gummy");
        GUIController gui = World.Add<GUIController>("GUI");
        Host.Frame();
        gui.OnNextItalianPizza();
        World.Loaded("Itallian Oil and sauce");
        gui.OnNextOilandSauce();
        World.Loaded("Pizza Veges Oven");
        gui.OnSellPizza();
        World.Loaded("Menu Box Decoration");
        gui.OnEatPizza();
        World.Loaded("Pizza Eating");
        gui.OnNextBoxShop();
        World.Loaded("Shop");
    }

    [Fact]
    public void MenuButtonCarriesThePizzaToSceneZeroWhereItIsEmptied()
    {
        World.Start("Pizza Eating");
        Host.BuildList("Menu");
        Host.Builder("Menu", () => World.Add<GUIController>("GUI"));
        GameObject pizza = Host.Make("pizza", 0, 0, Host.Make("plate"));
        pizza.tag = "pizza";
        pizza.AddComponent<DontDestroy>();
        Host.Make("base", 0, 0, pizza);
        Host.Make("topping", 0, 0, pizza);
        GUIController gui = World.Add<GUIController>("GUI");
        Host.Frame();
        Time.timeScale = 0;
        gui.OnMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(pizza.transform.parent);
        World.Loaded("Menu");
        Host.Frame();
        Assert.True(pizza != null);
        Assert.Equal(0, pizza.transform.childCount);
        Assert.Equal(1.4f, pizza.transform.localScale.x);
    }

    [Fact]
    public void DontDestroyKeepsTheFirstCopyParkedAndDestroysLaterOnes()
    {
        World.Start("Gummy1");
        DontDestroy second = null;
        Host.Builder("Oven Fire", () => second = World.Add<DontDestroy>("second", 5, 5));
        DontDestroy first = World.Add<DontDestroy>("first", 5, 5);
        Host.Frame();
        Assert.Equal(21.5f, first.transform.position.x);
        Application.LoadLevel("Oven Fire");
        Host.Run(0.1f);
        Assert.True(first != null);
        Assert.True(second == null);
    }
}
