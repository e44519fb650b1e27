/*
 * Three values for a user's gender: unknown, male or female.
 */
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
