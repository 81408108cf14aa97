// Stand-in for the ad service: no ad is shown, it only says which one would be.
using UnityEngine;

public static class Ads
{
    public static string lastShown;

    public static void ShowAd() => Show("ad");
    public static void ShowRewardedAd() => Show("rewarded ad");

    static void Show(string ad)
    {
        lastShown = ad;
        MonoBehaviour.print("Ads: showing " + ad);
    }
}
