// Plain stand-in for the second ad service (not the service): each call prints one line; there is
// no network and no ad.
using UnityEngine;

public static class TeldetixAli
{
    public enum TeldetixAdPostion
    {
        Bottom,
        BannerBottom
    }

    public static void ShowAddBanner(TeldetixAdPostion position)
    {
        Debug.Log("ad: banner at " + position);
    }

    public static void HideAddBanner()
    {
        Debug.Log("ad: banner hidden");
    }
}
