// Stand-in for the Google Mobile Ads plugin.
namespace GoogleMobileAds.Api;

public static class MobileAds
{
    public static string appId;
    public static void Initialize(string appId) => MobileAds.appId = appId;
}

public enum AdSize { Banner }

public enum AdPosition { Bottom }

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build() => new AdRequest();
    }
}

public class BannerView
{
    public string adUnitId;
    public AdPosition position;
    public bool loaded, shown;

    public BannerView(string adUnitId, AdSize size, AdPosition position) => (this.adUnitId, this.position) = (adUnitId, position);

    /// <summary>
    /// This marks the banner loaded and shown at once, while the plugin loads it asynchronously.
    /// </summary>
    public void LoadAd(AdRequest request) => loaded = shown = true;
    public void Show() => shown = true;
    public void Hide() => shown = false;
    public void Destroy() => loaded = shown = false;
}
