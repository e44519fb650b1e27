/*
 * Two screen anchors, top or bottom, for placing a banner ad.
 */
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public enum AdPosition
    {
        Top,
        Bottom
    }
}
