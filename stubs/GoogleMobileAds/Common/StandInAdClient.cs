// Stand-in for the ad network's service: no ad is fetched. A request loads at once, showing is
// reported, and a full-screen ad once shown is used up.
namespace GoogleMobileAds.Common
{
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private string description;
        private bool loaded;

        public StandInAdClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position)
        {
            description = adSize + " banner at the " + position;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            description = "interstitial";
        }

        public void LoadAd(GoogleMobileAds.Api.AdRequest request)
        {
            // A request counts as loaded at once, and AdLoaded fires inside this call with no
            // failure path. The real plugin fetches over the network and raises AdLoaded or
            // AdFailedToLoad later.
            loaded = true;
            Report("loaded");
            listener.FireAdLoaded();
        }

        public bool IsLoaded() { return loaded; }

        public void ShowBannerView() { Report("shown"); }
        public void HideBannerView() { Report("hidden"); }
        public void DestroyBannerView() { Report("destroyed"); }
        public void DestroyInterstitial() { Report("destroyed"); }

        public void ShowInterstitial()
        {
            loaded = false;
            Report("shown");
            listener.FireAdOpened();
        }

        private void Report(string what)
        {
            UnityEngine.World.Report("ad: " + description + " " + what);
        }
    }
}
