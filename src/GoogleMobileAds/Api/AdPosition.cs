#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The positions of the banner view.
    /// </summary>
    public enum AdPosition {
        Top,    // Positions the banner view at the top of the screen.
        Bottom  // Positions the banner view at the bottom of the screen.
    };
}
#endif
