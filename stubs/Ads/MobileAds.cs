// Stand-in for Google Mobile Ads (Android.Gms.Ads) and its Xamarin.Forms banner from Plugin.MtAdmob:
// it initialises nothing and the banner shows no ad.
namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Android.Content.Context context, string applicationCode) { }
    }
}

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : Xamarin.Forms.View
    {
        public bool PersonalizedAds { get; set; }
        public string AdsId { get; set; }
    }
}
