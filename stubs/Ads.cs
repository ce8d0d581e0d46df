// Stand-in for the ad plug-ins (AdMob's AdmobInfo, Unity Ads' UnityAdsInfo and Ads.MyUnityADS): ads are a service
// that is not rebuilt, so no ad is ever loaded here. Only a test's own code sets a flag to "Yes".
public class AdmobInfo
{
    public static string IsAdInterstitial = "";
    public static string IsVideoLoaded = "";
    public static string IsVideoShowed = "";
    public static string IsHandleAdLoaded = "";
    public static string BannerCmd = "";
}

public class UnityAdsInfo
{
    public static string Ads_Flow = "";
}

namespace Ads
{
    public class MyUnityADS
    {
        public static bool IsReady() => false;
        public static void ShowRewardedAd() => UnityAdsInfo.Ads_Flow = "ShowAds_OK";
    }
}
