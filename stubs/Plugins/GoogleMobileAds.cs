// Stand-in for the Google Mobile Ads SDK's types that src/GoogleMobileAds/Common names: empty, no ad is made.
namespace GoogleMobileAds.Api
{
    public class AdSize { }
    public class AdRequest { }
}
