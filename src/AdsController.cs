/*
 * Forwards UI calls to the shared AdsManager banner and does nothing if no AdsManager exists yet.
 */
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public void ShowBanner()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.ShowBanner();

        }
    }
    public void HideBanner()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.HideBanner();
        }
    }
}
