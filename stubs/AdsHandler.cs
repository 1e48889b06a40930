// Stand-in for the game's ad handler (Chartboost, Unity Ads and AdMob): the ad networks are not
// rebuilt; it shows no ad and logs which one was asked for.
using UnityEngine;

public class AdsHandler
{
    public static AdsHandler Instance = new AdsHandler();

    public void ShowChartboost() => Debug.Log("Ad asked for: Chartboost");
    public void LoadUnityAD() => Debug.Log("Ad asked for: load Unity ad");
    public void ShowIntestitialAdmob() => Debug.Log("Ad asked for: AdMob interstitial");
    public void ShowUnityAd() => Debug.Log("Ad asked for: Unity ad");
}
