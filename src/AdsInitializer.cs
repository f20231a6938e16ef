/*
 * Starts the Google Mobile Ads SDK on wake with the app ID set in the Inspector.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdsInitializer : MonoBehaviour
{

    public string appId;
    void Awake()
    {
        MobileAds.Initialize(appId);
    }

}
