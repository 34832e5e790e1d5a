/*
 * Stand-ins for the two ad SDKs, Unity Ads (UnityEngine.Advertisements) and StartApp
 * (StartApp.StartAppWrapper): no ads are served here. Unity Ads is always ready and a rewarded show
 * reports Finished; each StartApp call prints a line (showSplash only its first), showAd succeeds and
 * onBackPressed leaves the back key to the game.
 */
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId = null) { return true; }

        public static void Show() { Engine.Print("Unity Ads: show"); }

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Print("Unity Ads: show " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface VideoListener { void onVideoCompleted(); }
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }
        public enum AdMode { REWARDED_VIDEO }

        static bool splashShown;

        static void Print(string call) { Engine.Print("StartApp: " + call); }

        public static void init() { Print("init"); }
        public static void loadAd() { Print("loadAd"); }
        public static void loadAd(AdMode mode) { Print("loadAd " + mode); }
        public static void addBanner(BannerType type, BannerPosition position) { Print("addBanner " + type + " " + position); }
        public static void removeBanner() { Print("removeBanner"); }
        public static void setVideoListener(VideoListener listener) { Print("setVideoListener"); }

        public static void showSplash()
        {
            if (splashShown) return;
            splashShown = true;
            Print("showSplash");
        }

        public static bool showAd() { Print("showAd"); return true; }

        public static bool onBackPressed(string gameObjectName) { Print("onBackPressed " + gameObjectName); return false; }
    }
}
