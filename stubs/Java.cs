// Stand-ins for the Java side that the game reaches through Unity's Android bridge, under the Java names:
// Unity's player activity, the Presage SDK and the ChartboostAd Java plugin. Each prints a line a call and
// answers through the handler proxies it is given. Not the real SDKs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace android.app
{
    public class Activity
    {
        /// <summary>
        /// Here the action runs at once on the calling thread, unlike Android, which posts it to
        /// the UI thread unless the caller is already on that thread.
        /// </summary>
        public void runOnUiThread(AndroidJavaRunnable action)
        {
            Console.WriteLine("[Activity] runOnUiThread");
            action();
        }
    }
}

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace io.presage
{
    public class Presage
    {
        /// <summary>The code onAdError gets when asked to precache fewer than one ad.</summary>
        public const int ERROR_NOTHING_TO_PRECACHE = 1;

        static Presage presage;
        int cached;

        public static Presage getInstance() => presage ??= new Presage();

        public void setContext(android.app.Activity context) => Log("setContext");
        public void start() => Log("start");
        public void start(string apiKey) => Log($"start {apiKey}");

        public void load(AndroidJavaProxy handler)
        {
            Log("load");
            Cache(1, handler);
        }

        public void load(int adsToPrecache, AndroidJavaProxy handler)
        {
            Log($"load {adsToPrecache}");
            Cache(adsToPrecache, handler);
        }

        public bool canShow()
        {
            Log($"canShow: {cached > 0}");
            return cached > 0;
        }

        public void show(AndroidJavaProxy handler)
        {
            Log("show");
            Display(handler);
        }

        public void adToServe(AndroidJavaProxy handler)
        {
            Log("adToServe");
            if (cached > 0)
                handler.Invoke("onAdAvailable");
            Display(handler);
        }

        public void launchWithEula(AndroidJavaProxy handler)
        {
            Log("launchWithEula");
            handler.Invoke("onEulaFound");
            handler.Invoke("onEulaClosed");
        }

        void Cache(int count, AndroidJavaProxy handler)
        {
            if (count < 1) {
                handler.Invoke("onAdError", ERROR_NOTHING_TO_PRECACHE);
                return;
            }
            cached += count;
            handler.Invoke("onAdLoaded");
        }

        void Display(AndroidJavaProxy handler)
        {
            if (cached == 0) {
                handler.Invoke("onAdNotAvailable");
                return;
            }
            cached--;
            handler.Invoke("onAdDisplayed");
            handler.Invoke("onAdClosed");
        }

        static void Log(string line) => Console.WriteLine($"[Presage] {line}");
    }
}

namespace com.chartboostad
{
    public class ChartboostAdPlugin
    {
        static ChartboostAdPlugin plugin;
        readonly HashSet<string> loaded = new HashSet<string>();

        public static ChartboostAdPlugin instance() => plugin ??= new ChartboostAdPlugin();

        public void init(string appId, string appSignature, bool debugMode) =>
            Console.WriteLine($"[ChartboostAdPlugin] init {appId} {appSignature} debug {debugMode}");

        public void loadInterstitial(string location, bool hide) => Load("interstitial", location, hide);
        public void showInterstitial(string location) => Show("interstitial", location);
        public void loadMoreApps(string location, bool hide) => Load("more apps", location, hide);
        public void showMoreApps(string location) => Show("more apps", location);
        public void loadRewardedVideo(string location, bool hide) => Load("rewarded video", location, hide);
        public void showRewardedVideo(string location) => Show("rewarded video", location);

        /// <summary>A hidden ad waits for its show; any other is shown at once.</summary>
        void Load(string kind, string location, bool hide)
        {
            string ad = $"{kind} at {location ?? "Default"}";
            if (hide)
                loaded.Add(ad);
            Console.WriteLine($"[ChartboostAdPlugin] load {ad}: {(hide ? "loaded" : "shown")}");
        }

        void Show(string kind, string location)
        {
            string ad = $"{kind} at {location ?? "Default"}";
            Console.WriteLine($"[ChartboostAdPlugin] show {ad}: {(loaded.Remove(ad) ? "shown" : "no ad loaded")}");
        }
    }
}
