// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached. An ad
// "loads" at once, and showing, hiding or destroying one prints a line naming its ad unit.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) { }
        public void Show() => Console.WriteLine("Banner ad shown: " + adUnitId);
        public void Hide() => Console.WriteLine("Banner ad hidden: " + adUnitId);
        public void Destroy() => Console.WriteLine("Banner ad destroyed: " + adUnitId);
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        // A shown interstitial is spent until it is loaded again.
        public void Show()
        {
            loaded = false;
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
        }

        public void Destroy() => Console.WriteLine("Interstitial ad destroyed: " + adUnitId);
    }
}
