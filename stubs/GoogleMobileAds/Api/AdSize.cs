// Stand-in for the ad network plugin's banner size.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private readonly string name;

        private AdSize(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    // Stand-in for the plugin's failure event data.
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public string Message { get; set; }
    }
}
