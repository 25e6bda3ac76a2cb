// Plain stand-ins of the ad services that src/ calls (Unity Ads, AdMob, Chartboost): no network;
// each prints a line for every ad it "shows", naming the network and the zone.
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
        static bool ready;
        /// <summary>How the rewarded videos shown from now on end: set by the host's `ad` command or a test.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId) => ready = true;
        public static bool IsReady() => ready;
        public static void Show(string zoneId) => Engine.Out.WriteLine("Unity Ads shows " + zoneId);

        public static void Show(string zoneId, ShowOptions options)
        {
            Show(zoneId);
            options.resultCallback(result);
        }
    }
}

namespace admob
{
    public enum AdSize { Banner }
    public enum AdPosition { TOP_CENTER }

    public class Admob
    {
        static Admob instance;
        string bannerId, interstitialId;
        bool interstitialReady;

        public static Admob Instance() => instance ?? (instance = new Admob());

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) =>
            Engine.Out.WriteLine("AdMob shows banner " + bannerId + " " + instanceName);

        public void loadInterstitial() => interstitialReady = true;
        public bool isInterstitialReady() => interstitialReady;

        public void showInterstitial()
        {
            Engine.Out.WriteLine("AdMob shows interstitial " + interstitialId);
            interstitialReady = false;
        }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) =>
            Engine.Out.WriteLine("Chartboost shows interstitial " + location);
    }
}
