/*
 * Wraps four ad networks behind public methods that other scripts or UI events call. Start
 * initializes AdMob, Unity Ads, StartApp and Heyzap, and preloads an interstitial for AdMob,
 * StartApp and Heyzap. Each show method then displays an ad, and the AdMob, Heyzap and StartApp
 * ones also begin loading the next. AdMob native banners are keyed by string tags ("GamePlay",
 * "Main", "Complete", "Failed", "Pause"), so a banner shown under a tag is removed by passing that
 * same tag. Start has to run before any show method so the networks are initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;
using admob;

public class Ad_Manager : MonoBehaviour
{
    public string Admobid;
    public string Unityid;
    /// <summary>
    /// Private, so unlike the other ids it is not set from the Inspector; Start assigns it before
    /// HeyzapAds.Start reads it.
    /// </summary>
    string heyzapid;
    public string NativeSmall_id;
    public string NativeMedium_id;
    public string NativeLarge_id;

    void Start()
    {
        heyzapid = "YOUR_HEYZAP_PUBLISHER_ID";
        admob.Admob.Instance().initAdmob("admob banner id", Admobid);
        // Preloading here gives the first Admob_Ad call an interstitial that may already be ready.
        admob.Admob.Instance().loadInterstitial();
        Advertisement.Initialize(Unityid);
        StartAppWrapper.init();
        StartAppWrapper.loadAd();
        HeyzapAds.Start(heyzapid, 0);
        HZInterstitialAd.Fetch();
    }

    void Update()
    {

    }

    public void Admob_Ad()
    {

        // If no interstitial is ready, the call returns without showing or loading anything.
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            // Loading right after showing queues the next interstitial for the following call.
            admob.Admob.Instance().loadInterstitial();
        }
    }

    public void Unity_Ad()
    {
        if (Advertisement.IsReady()) {
            Advertisement.Show();

        }
    }


    public void HeyZap_Ad()
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
            HZInterstitialAd.Fetch();
        }
    }



    public void Startapp_Ad()
    {
        // Unlike the other show methods, this one makes no readiness check before showing.
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();

    }



    //========================      admob native======================================
    public void Native_Small()
    {
        // The "GamePlay" tag is the key that remove_Small_Native passes to remove this banner.
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80), admob.AdPosition.BOTTOM_CENTER, 0, NativeSmall_id, "GamePlay");
    }

    public void Native_small_top_Center()
    {
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(495, 80), admob.AdPosition.TOP_CENTER, 0, NativeSmall_id, "Main");
    }
    //.=======================remove main
    public void remove_small_top_Center()
    {
        admob.Admob.Instance().removeNativeBanner("Main");
    }

    //=================================remove native small from gameplay
    public void remove_Small_Native()
    {
        admob.Admob.Instance().removeNativeBanner("GamePlay");
    }


    public void remove_Large_Complete()
    {
        admob.Admob.Instance().removeNativeBanner("Complete");
    }

    public void remove_Large_Failed()
    {
        admob.Admob.Instance().removeNativeBanner("Failed");
    }

    public void remove_Large_Pause()
    {
        admob.Admob.Instance().removeNativeBanner("Pause");
    }




    //==================Native large complete
    public void Native_Large_Complete(bool right)
    {
        // Exactly one branch runs: true places the banner at top-right and false at top-left, with
        // the same 300x360 size and "Complete" tag.
        if (right)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 360), admob.AdPosition.TOP_RIGHT, 0, NativeLarge_id, "Complete");
        }
        if (right == false)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 360), admob.AdPosition.TOP_LEFT, 0, NativeLarge_id, "Complete");
        }
    }

    //=================Native large failed
    public void Native_Large_Failed(bool right)
    {
        if (right)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 360), admob.AdPosition.TOP_RIGHT, 0, NativeLarge_id, "Failed");
        }
        if (right == false)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 360), admob.AdPosition.TOP_LEFT, 0, NativeLarge_id, "Failed");
        }
    }

    //==============Native large pause
    public void Native_Large_Pause(bool right)
    {
        if (right)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 360), admob.AdPosition.TOP_RIGHT, 0, NativeLarge_id, "Pause");
        }
        if (right == false)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 360), admob.AdPosition.TOP_LEFT, 0, NativeLarge_id, "Pause");
        }
    }

    //remove all native screens
    public void Remove_all_Native()
    {
        // Covers every tag the show methods use, so one call clears all native banners.
        admob.Admob.Instance().removeNativeBanner("Pause");
        admob.Admob.Instance().removeNativeBanner("Failed");
        admob.Admob.Instance().removeNativeBanner("Complete");
        admob.Admob.Instance().removeNativeBanner("GamePlay");
        admob.Admob.Instance().removeNativeBanner("Main");
    }


}
