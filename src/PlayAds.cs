/*
 * Decides which ad network shows an interstitial or rewarded ad, and keeps per-day ad counts in
 * PlayerPrefs. Start loads today's counts and sets each one back to zero when its stored date
 * differs from today. It also finds the StartApp, ball and UI components by tag. showAd alternates
 * between Unity Ads and StartApp according to the interstitial count. showRewaredAd grants an
 * extra life and resumes play only once a rewarded ad is reported as shown or finished. Each count
 * is written back to PlayerPrefs on every increment, so a restart on the same day picks up where
 * it left off.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PlayAds : MonoBehaviour
{
    /// <summary>
    /// Interstitials below this daily count rotate between the two networks; at or above it, only
    /// StartApp is used.
    /// </summary>
    public const int NO_ORDINARY_ADDS_TO_SHOW = 30;
    /// <summary>
    /// Daily cap on rewarded ads; once it is reached, showRewaredAd only shows a toast.
    /// </summary>
    public const int NO_REWARED_ADDS_TO_SHOW = 5;

    private const string ORDINARY_ADDS_TIME = "OrdinaryAddsTime";
    private const string ORDINARY_ADDS_COUNT = "OrdinaryAdsCount";
    private const string REWARDED_ADDS_TIME = "RewardedAddsTime";
    private const string REWARDED_ADDS_COUNT = "RewardedAddsCount";

    string date;//For getting the currentDate
    int ordinaryAddsCount;
    int rewardedAddsCount;

    BollController bollController;
    UiController uiController;

    StartAppAds startAppAds;

    void Start()
    {
        // These tag lookups run once here, so the tagged objects must already exist when this
        // Start runs.
        startAppAds = GameObject.FindGameObjectWithTag("Temp").GetComponent<StartAppAds>();
        UnityAndroidExtras.instance.Init();
        // Holds only month, day and year, so the counts reset once per calendar day; the ordinary
        // and rewarded date keys are checked separately.
        date = System.DateTime.Now.ToString("MM:dd:yyyy");

        //For ordinary Adds
        if (date != PlayerPrefs.GetString(ORDINARY_ADDS_TIME))//Means new Day
        {
            PlayerPrefs.SetString(ORDINARY_ADDS_TIME, date);
            ordinaryAddsCount = 0;
            PlayerPrefs.SetInt(ORDINARY_ADDS_COUNT, ordinaryAddsCount);
        }
        else
        {
            ordinaryAddsCount = PlayerPrefs.GetInt(ORDINARY_ADDS_COUNT, 0);
        }

        //For Rewarded Adds
        if (date != PlayerPrefs.GetString(REWARDED_ADDS_TIME))//New Day
        {
            PlayerPrefs.SetString(REWARDED_ADDS_TIME, date);
            rewardedAddsCount = 0;
            PlayerPrefs.SetInt(REWARDED_ADDS_COUNT, rewardedAddsCount);
        }
        else
        {
            rewardedAddsCount = PlayerPrefs.GetInt(REWARDED_ADDS_COUNT, 0);
        }

        bollController = GameObject.FindGameObjectWithTag("BollController").GetComponent<BollController>();
        uiController = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UiController>();
    }

    //Call this when level is completed.
    public void showAd()
    {
        if (ordinaryAddsCount < NO_ORDINARY_ADDS_TO_SHOW)
        {
            // The count modulo 3, as a float: counts 0, 3 and 6 give 0 and go to Unity Ads, while
            // counts 1, 2, 4 and 5 give 1 or 2 and go to StartApp (count 4 gives 1).
            float ind = Mathf.Repeat(ordinaryAddsCount, 3);
            if (ind == 0f)//when equals to zero show the unity ads.
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    // Counted as soon as Show is called, since no result callback is used for
                    // interstitials.
                    ordinaryAddsCount++;
                    PlayerPrefs.SetInt(ORDINARY_ADDS_COUNT, ordinaryAddsCount);
                    Debug.Log("Ad is showing");
                }
                else
                {
                    // Falls back to StartApp when Unity Ads has nothing ready, so the slot still
                    // counts if StartApp shows an ad.
                    if (startAppAds.ShowInterstitialAds())
                    {
                        ordinaryAddsCount++;
                        PlayerPrefs.SetInt(ORDINARY_ADDS_COUNT, ordinaryAddsCount);
                    }

                }
            }
            else if (ind == 1f || ind == 2f)//when 1,2 show the start app ads.
            {
                // The count only rises when an ad shows, so a call that fails leaves the same slot
                // for the next level end.
                if (startAppAds.ShowInterstitialAds())
                {
                    ordinaryAddsCount++;
                    PlayerPrefs.SetInt(ORDINARY_ADDS_COUNT, ordinaryAddsCount);
                }
            }
        }
        else//if Total ads to show crosses the no of adds then show only start app ads only.
        {
            if (startAppAds.ShowInterstitialAds())
            {
                ordinaryAddsCount++;
                PlayerPrefs.SetInt(ORDINARY_ADDS_COUNT, ordinaryAddsCount);
            }
        }

    }

    //Call this when rewarded adds is called
    public void showRewaredAd()
    {
        if (this.rewardedAddsCount < NO_REWARED_ADDS_TO_SHOW)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // The reward and the count update happen only in HandleAdResult, and only for
                // Finished.
                var options = new ShowOptions { resultCallback = HandleAdResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                // On the StartApp path, the reward is granted as soon as the show call returns
                // true, not when the video completes.
                if (startAppAds.ShowRewardedVideo())
                {
                    this.rewardedAddsCount++;
                    PlayerPrefs.SetInt(REWARDED_ADDS_COUNT, this.rewardedAddsCount);

                    this.bollController.ActivateExtraLife();
                    this.uiController.Resume();

                }
                else
                {
                    UnityAndroidExtras.instance.makeToast("Check inter net connection...", 1);
                }
            }
        }
        else
        {
            UnityAndroidExtras.instance.makeToast("Daily Limit is Finished", 1);
        }
    }

    //Unity ads result call back methods
    void HandleAdResult(ShowResult result)
    {
        // Skipped and Failed give no reward and leave the count unchanged, so the player can try
        // again within the daily limit.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Finished");
                this.rewardedAddsCount++;
                PlayerPrefs.SetInt(REWARDED_ADDS_COUNT, this.rewardedAddsCount);
                this.bollController.ActivateExtraLife();
                this.uiController.Resume();
                break;

            case ShowResult.Skipped:
                UnityAndroidExtras.instance.makeToast("Player did not fully watch the ad", 1);
                Debug.Log("Player did not fully watch the ad");
                break;

            case ShowResult.Failed:
                UnityAndroidExtras.instance.makeToast("Player failed to launch the ad ?Internet?", 1);
                Debug.Log("Player failed to launch the ad ?Internet?");
                break;
        }
    }
}
