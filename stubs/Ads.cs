// Plain stand-ins for the ad SDKs that the scripts call (admob, Heyzap, StartApp and Unity's
// UnityEngine.Advertisements), not the SDKs: no ad is ever ready or available, and each call prints
// one line naming itself, so the fallback order that a script takes shows.
using System;

namespace admob
{
    public enum AdPosition { MIDDLE_LEFT, MIDDLE_RIGHT }

    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        public static Admob Instance() => instance;
        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string unitId, string name) =>
            Console.WriteLine("Admob.showNativeBannerRelative " + name);
        public void removeNativeBanner(string name) => Console.WriteLine("Admob.removeNativeBanner " + name);
        public void showInterstitial() => Console.WriteLine("Admob.showInterstitial");
        public void loadInterstitial() => Console.WriteLine("Admob.loadInterstitial");

        public bool isInterstitialReady()
        {
            Console.WriteLine("Admob.isInterstitialReady");
            return false;
        }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static void fetch() => Console.WriteLine("HZInterstitialAd.fetch");
        public static void show() => Console.WriteLine("HZInterstitialAd.show");

        public static bool IsAvailable()
        {
            Console.WriteLine("HZInterstitialAd.IsAvailable");
            return false;
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Console.WriteLine("StartAppWrapper.loadAd");
        public static void showAd() => Console.WriteLine("StartAppWrapper.showAd");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("Advertisement.Show");

        public static bool IsReady()
        {
            Console.WriteLine("Advertisement.IsReady");
            return false;
        }
    }
}
