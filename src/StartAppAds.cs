/*
 * Wraps the StartApp plugin. Start initialises it, then preloads an interstitial, a banner and a
 * rewarded video according to the inspector flags. Each Show method displays an ad and immediately
 * requests the next one, so an ad is loaded for the following call. A Show method returns false
 * without calling the plugin when its flag is off.
 */
using UnityEngine;

public class StartAppAds : MonoBehaviour
{
    public bool bannerAds = true;
    public bool intersitialAds = true;
    public bool splashScreen = true;
    public bool rewardedVideoAds = true;

    private StartApp.StartAppWrapper.VideoListener videoListener;

    void Start()
    {
        StartApp.StartAppWrapper.init();

        if (intersitialAds)
        {
            StartApp.StartAppWrapper.loadAd();
        }

        if (bannerAds)
        {
            // Any existing banner is removed before a new one is added at the bottom.
            StartApp.StartAppWrapper.removeBanner();
            StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC,
            StartApp.StartAppWrapper.BannerPosition.BOTTOM);
        }
        else
        {
            StartApp.StartAppWrapper.removeBanner();
        }

        if (rewardedVideoAds)
        {
           videoListener = new VideoListenerImplementation();
           StartApp.StartAppWrapper.setVideoListener(videoListener);
           StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
        }
    }

    void OnGUI()
    {
        // Runs on every GUI event while the flag is set.
        if (splashScreen)
        {
            StartApp.StartAppWrapper.showSplash();
        }
    }

    public bool ShowInterstitialAds()
    {
        if (intersitialAds)
        {
          
            bool showStatus = StartApp.StartAppWrapper.showAd();
            // Reloads after showing so the next call has an ad ready; the value returned is the
            // result of the show.
            StartApp.StartAppWrapper.loadAd();
            return showStatus;
        }

        return false;
    }

    public  bool ShowRewardedVideo()
    {
        if (rewardedVideoAds)
        {
            // Uses the same plain showAd call as interstitials, then reloads in rewarded-video
            // mode.
            bool showStatus = StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
            return showStatus;

        }

        return false;
    }

    public class VideoListenerImplementation : StartApp.StartAppWrapper.VideoListener
    {
        /// <summary>
        /// The completion event does nothing here; PlayAds decides rewards from ShowRewardedVideo's
        /// return value.
        /// </summary>
        public void onVideoCompleted()
        {
            
        }
    }

}
