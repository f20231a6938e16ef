/*
 * Keeps one banner ad for the whole app. The first instance survives scene loads and requests a
 * banner once, and any later copy destroys itself.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string adUnitId;
    BannerView bannerView;
    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
            RequestBanner();

        }
        else
            Destroy(gameObject);
    }

   void RequestBanner()
    {
        // A standard-size banner anchored to the bottom of the screen; loading starts right away.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }
    /// <summary>
    /// Only touches the ad once a banner exists, but it logs either way.
    /// </summary>
    public void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
        Debug.Log("Show ads");
    }

    public void HideBanner()
    {
        if(bannerView != null)
        {
            bannerView.Hide();
        }
        Debug.Log("Hide ads");
    }

    public void DestroyAdsBanner()
    {
        bannerView.Destroy();
    }
}
