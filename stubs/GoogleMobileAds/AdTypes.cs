// Stand-in for the ad service's request and size types, used by the first commit's ad client
// interfaces. They carry nothing here: no ad network is reached.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }
}
