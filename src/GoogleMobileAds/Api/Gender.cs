#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Use the <c>Gender</c> enum to set the <c>AdRequest.Gender</c>.
    /// </summary>
    public enum Gender {
        Unknown,    // Unknown gender.
        Male,       // Male gender.
        Female      // Female gender.
    };
}
#endif
