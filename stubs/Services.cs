// Stand-ins for the outside services that the game's IntegrationManager calls, not the services
// themselves: an ad network, the app store and a leaderboard. Each prints what it was asked.
using System;

namespace Services
{
    public static class AdService
    {
        public static void RequestInterstitial() => UnityEngine.Engine.Print("ad interstitial requested");

        public static void ShowInterstitial() => UnityEngine.Engine.Print("ad interstitial shown");

        /// <summary>Plays a rewarded video and reports that it was watched to the end.</summary>
        public static void ShowRewardedVideo(Action<bool> closed)
        {
            UnityEngine.Engine.Print("ad rewarded video watched");
            closed(true);
        }
    }

    public static class StoreService
    {
        /// <summary>The store answers unpaid; only a test's own call sets this.</summary>
        public static bool AnswerPaid;

        public static void Purchase(string productId, Action<bool> answered)
        {
            UnityEngine.Engine.Print("store purchase " + productId + (AnswerPaid ? " paid" : " unpaid"));
            answered(AnswerPaid);
        }
    }

    public static class LeaderboardService
    {
        public static void ReportScore(int score) => UnityEngine.Engine.Print("leaderboard score " + score);

        public static void Show() => UnityEngine.Engine.Print("leaderboard shown");
    }
}
