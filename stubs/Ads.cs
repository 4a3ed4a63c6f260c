// Stand-ins for the ad networks (AdMob, AppLovin, Heyzap, StartApp and Unity Ads). They are not the
// networks: no ad is ever ready, and each call prints one line naming the network and what it was
// asked, so that a run shows which network was asked and what to do.
using System;

static class AdLog
{
    internal static void Say(string line) => Console.WriteLine("ad: " + line);

    /// <summary>
    /// Every readiness query answers false here, whereas the real networks answer true once an ad
    /// has loaded.
    /// </summary>
    internal static bool NotReady(string line)
    {
        Say(line + " -> not ready");
        return false;
    }
}

namespace admob
{
    public class AdSize
    {
        public AdSize(int width, int height) { }

        public static AdSize Banner => new AdSize(320, 50);
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1, MIDDLE_LEFT = 4;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        public static Admob Instance() => instance;
        public void initAdmob(string bannerId, string interstitialId) => AdLog.Say($"AdMob.initAdmob {bannerId} {interstitialId}");
        public void loadInterstitial() => AdLog.Say("AdMob.loadInterstitial");
        public bool isInterstitialReady() => AdLog.NotReady("AdMob.isInterstitialReady");
        public void showInterstitial() => AdLog.Say("AdMob.showInterstitial");
        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) => AdLog.Say($"AdMob.showBannerRelative {instanceName}");
        public void removeBanner(string instanceName) => AdLog.Say($"AdMob.removeBanner {instanceName}");
        public void showNativeBannerRelative(AdSize size, int position, int marginY, string unitId, string instanceName) => AdLog.Say($"AdMob.showNativeBannerRelative {instanceName}");
        public void removeNativeBanner(string instanceName) => AdLog.Say($"AdMob.removeNativeBanner {instanceName}");
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string key) => AdLog.Say("AppLovin.SetSdkKey " + key);
    public static void InitializeSdk() => AdLog.Say("AppLovin.InitializeSdk");
    public static void PreloadInterstitial() => AdLog.Say("AppLovin.PreloadInterstitial");
    public static bool IsIncentInterstitialReady() => AdLog.NotReady("AppLovin.IsIncentInterstitialReady");
    public static void ShowInterstitial() => AdLog.Say("AppLovin.ShowInterstitial");
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags) => AdLog.Say("Heyzap.Start " + publisherId);
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => AdLog.Say("Heyzap.Fetch");
        public static bool IsAvailable() => AdLog.NotReady("Heyzap.IsAvailable");
        public static void Show() => AdLog.Say("Heyzap.Show");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() => AdLog.Say("StartApp.init");
        public static void loadAd() => AdLog.Say("StartApp.loadAd");
        public static void showAd() => AdLog.Say("StartApp.showAd");
        public static void showSplash() => AdLog.Say("StartApp.showSplash");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) => AdLog.Say("UnityAds.Initialize " + gameId);
        public static bool IsReady() => AdLog.NotReady("UnityAds.IsReady");
        public static void Show() => AdLog.Say("UnityAds.Show");
    }
}
