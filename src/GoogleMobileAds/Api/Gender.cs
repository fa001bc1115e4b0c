/*
 * Gender values, with Unknown fixed at 0 and the rest numbered after it.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male,
        Female
    }
}
