/*
 * Declares the shared consent, banner position and banner type options, and the ICustomAds
 * contract that each ad network wrapper implements: initialize with consent and per-platform
 * settings, check availability, then show rewarded videos, interstitials or banners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public enum GDPRConsent
{
    Unset,
    Accept,
    Deny
}

public enum BannerPosition
{
    TOP,
    BOTTOM
}

public enum BannerType
{
    Banner,
    SmartBanner
}

namespace GleyMobileAds
{
    public interface ICustomAds
    {
        void InitializeAds(GDPRConsent consent, List<PlatformSettings> platformSettings);
        bool IsRewardVideoAvailable();
        void ShowRewardVideo(UnityAction<bool> CompleteMethod);
        bool IsInterstitialAvailable();
        void ShowInterstitial(UnityAction InterstitialClosed);
        bool IsBannerAvailable();
        void ShowBanner(BannerPosition position, BannerType bannerType = BannerType.SmartBanner);
        void HideBanner();
        void RequestAdReload();
    }
}
