// Stand-ins for Google Mobile Ads and TouchScript. The ad service is not rebuilt: the ad types are
// empty and show nothing. TouchScript is only named in a using.
namespace GoogleMobileAds.Api
{
    public class BannerView { }

    public class InterstitialAd { }
}

namespace TouchScript.Gestures
{
    internal static class Namespace { }
}
