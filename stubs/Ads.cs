// Stand-ins for the four ad networks' SDKs (AdMob's admob, Unity Ads, Heyzap, StartApp), which cannot
// run here: not the SDKs and no network. Each keeps the state its calls imply and prints what it
// shows or removes.
using System;
using System.Collections.Generic;

namespace admob
{
    public enum AdPosition { TOP_LEFT, TOP_CENTER, TOP_RIGHT, BOTTOM_CENTER }

    public struct AdSize
    {
        public int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool initialised, interstitialReady;
        /// <summary>The native banners on screen: name, then size and position.</summary>
        public readonly Dictionary<string, string> banners = new Dictionary<string, string>();

        public static Admob Instance() => instance;

        /// <summary>Starts a new session of the SDK: nothing loaded, no banner on screen.</summary>
        public void initAdmob(string bannerID, string fullID)
        {
            initialised = true;
            interstitialReady = false;
            banners.Clear();
            Console.WriteLine("AdMob initialised");
        }
        public void loadInterstitial()
        {
            interstitialReady = initialised;
            Console.WriteLine("AdMob interstitial loaded");
        }
        public bool isInterstitialReady() => interstitialReady;
        public void showInterstitial()
        {
            if (interstitialReady) Console.WriteLine("AdMob interstitial shown");
            interstitialReady = false;
        }
        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string instanceID, string nativeName)
        {
            banners[nativeName] = $"{size.width}x{size.height} {position}";
            Console.WriteLine($"AdMob native {nativeName} shown {banners[nativeName]}");
        }
        public void removeNativeBanner(string nativeName)
        {
            if (banners.Remove(nativeName)) Console.WriteLine($"AdMob native {nativeName} removed");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialised;
        public static void Initialize(string gameId)
        {
            initialised = !string.IsNullOrEmpty(gameId);
            Console.WriteLine("Unity Ads initialised");
        }
        /// <summary>
        /// Reports ready as soon as Initialize got a non-empty id; the Unity Ads SDK reports ready
        /// only after it has fetched an ad over the network.
        /// </summary>
        public static bool IsReady() => initialised;
        public static void Show() => Console.WriteLine("Unity Ads ad shown");
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool started;
        public static void Start(string publisherId, int options)
        {
            started = true;
            Console.WriteLine("Heyzap started");
        }
    }

    public static class HZInterstitialAd
    {
        static bool available;
        public static void Fetch()
        {
            available = HeyzapAds.started;
            Console.WriteLine("Heyzap interstitial fetched");
        }
        public static bool IsAvailable() => available;
        public static void Show()
        {
            if (available) Console.WriteLine("Heyzap interstitial shown");
            available = false;
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool initialised, loaded;
        public static void init()
        {
            initialised = true;
            Console.WriteLine("StartApp initialised");
        }
        public static void loadAd() => loaded = initialised;
        public static void showAd()
        {
            if (loaded) Console.WriteLine("StartApp ad shown");
            loaded = false;
        }
    }
}
