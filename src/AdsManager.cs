/*
 * Initializes Unity Ads once at startup; the public methods set static flags on
 * GoogleMobileAdsDemoScript to request AdMob ads, and UnityAds shows a ready Unity ad or otherwise
 * requests an AdMob interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Skips initialization if the SDK was already initialized elsewhere.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }

    public void AdmobBanner()
    {
        GoogleMobileAdsDemoScript.admob_banner = true;
    }

    public void AdmobInter()
    {
        GoogleMobileAdsDemoScript.admob_inter = true;
        Debug.Log("Admob Inter");
    }

    public void UnityAds()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            // Fallback when no Unity ad is ready.
            GoogleMobileAdsDemoScript.admob_inter = true;
        }
        Debug.Log("UnityAd");
    }
}
