/*
 * Declares AdRequest as an empty class with no settings.
 */
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
