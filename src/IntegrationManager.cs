using System.Collections.Generic;
using Services;
using UnityEngine;

/// <summary>
/// Joins the game to the outside services: ads, the store, sharing and the leaderboard.
/// </summary>
public class IntegrationManager : MonoBehaviour
{
    public static IntegrationManager instance;

    /// <summary>
    /// Set by the caller before ShowVideoAd, and read when the video's reward is granted.
    /// </summary>
    public string rewardType;
    public int currentReward;

    /// <summary>
    /// The notes each store pack credits.
    /// </summary>
    private Dictionary<string, int> musicNotePacks = new Dictionary<string, int>
    {
        { "Music_Notes_1", 100 },
        { "Music_Notes_2", 500 },
        { "Music_Notes_3", 1000 },
        { "Music_Notes_4", 2500 },
    };

    private void Awake()
    {
        instance = this;
    }

    public void RequestInterstitial()
    {
        AdService.RequestInterstitial();
    }

    public void ShowInterstitial()
    {
        AdService.ShowInterstitial();
    }

    public void ShowVideoAd()
    {
        AdService.ShowRewardedVideo(GrantReward);
    }

    private void GrantReward(bool watchedToEnd)
    {
        if (!watchedToEnd)
            return;

        if (rewardType == "life")
        {
            Preference.LifeCounter += currentReward;
        }
        else if (rewardType == "musicNotes")
        {
            Preference.MusicNotes += currentReward;
        }
        PlayerData.instance.UpdateUI();
    }

    /// <summary>
    /// The pack's notes are credited only when the store answers that it is paid.
    /// </summary>
    public void PurchaseThisThing(string productId)
    {
        StoreService.Purchase(productId, paid =>
        {
            if (!paid)
                return;

            Preference.MusicNotes += musicNotePacks[productId];
            PlayerData.instance.UpdateUI();
        });
    }

    public void ShareButton()
    {
        ScreenShot_Sharing_Manager.instance.OnSocialShare();
    }

    public void SubmitScore()
    {
        LeaderboardService.ReportScore(Preference.HighScore);
    }

    public void ShowLeaderboard()
    {
        LeaderboardService.Show();
    }
}
