using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    // Raised by the ads buttons; each is lowered when its ad is shown.
    public static bool admob_banner;
    public static bool admob_inter;

    void Update()
    {
        if (admob_banner)
        {
            admob_banner = false;
            new BannerView("YOUR_ADMOB_BANNER_ID").Show();
        }
        if (admob_inter)
        {
            admob_inter = false;
            new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID").Show();
        }
    }
}
