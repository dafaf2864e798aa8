// Plain stand-in for the ad service (not the service): each call prints one line; there is no
// network and no ad.
using UnityEngine;

public static class DorbeVan
{
    public enum TeldetixAdPostion
    {
        topLeft,
        topCenter,
        TopCenter,
        Top,
        Bottom,
        BottomCenter,
        BannerTopCenter,
        BannerCenter
    }

    public static void ShowAddBanner(TeldetixAdPostion position)
    {
        Debug.Log("ad: banner at " + position);
    }

    public static void HideAddBanner()
    {
        Debug.Log("ad: banner hidden");
    }

    public static void ShowInterstitial()
    {
        Debug.Log("ad: interstitial");
    }

    public static void ShowUnityAd()
    {
        Debug.Log("ad: unity ad");
    }
}
