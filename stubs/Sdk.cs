// Stand-ins for the ad, billing, analytics, cross-promotion and rate-me SDKs. They are not
// rebuilt: billing always answers unpaid, no ad is shown, and analytics only logs.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    // Called by the billing SDK when a purchase is paid; this stand-in never calls it.
    public virtual void BuySucceeded()
    {
    }
}

public class ZallalinSDK
{
    static ZallalinSDK instance = new ZallalinSDK();

    public static ZallalinSDK Instance() { return instance; }

    public void BillItem(ZallalinComponent buyer, string key) { Debug.Log("Billing stand-in: " + key + " not paid"); }

    public void CloseAdMobeInterstitialAllTheTime() { Debug.Log("Ads stand-in: interstitials closed"); }

    // Shows no ad and reports it watched.
    public void WatchRewardUnityVideoAd(RewardWatchAdButton button)
    {
        if (button.finishWatchAdAction != null) button.finishWatchAdAction();
    }
}

public class RewardWatchAdButton : MonoBehaviour
{
    public Action finishWatchAdAction;
    public Action<RewardWatchAdButton> availableActionButton;

    public void OnClick()
    {
        if (availableActionButton != null) availableActionButton(this);
    }
}

public class TrimcoSDK
{
    static TrimcoSDK instance = new TrimcoSDK();
    // No purchase is ever made here; only a test's own call changes this.
    public int purchaseCount;

    public static TrimcoSDK Instance() { return instance; }

    public int TotalPurchaseCount() { return purchaseCount; }
}

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public List<string> events = new List<string>();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        events.Add(eventCategory + "/" + eventAction + "/" + eventLabel);
        Debug.Log("Analytics: " + eventCategory + " / " + eventAction + " / " + eventLabel);
    }
}

public static class MoreGameButton
{
    public static int openCount;

    public static void OpenMoreGames(bool showPublisherPage)
    {
        openCount++;
        Debug.Log("More games opened");
    }
}

namespace VascoGames.Rateme
{
    public static class RatemeLevelHandler
    {
        public static string playedLevelCountKey = "Rateme_PlayedLevelCount";

        public static int PlayedLevelCount() { return PlayerPrefs.GetInt(playedLevelCountKey, 0); }
    }
}
