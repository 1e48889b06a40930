/*
 * Lists the ad networks, target platforms and mediation modes, by order or by weight, that ad
 * settings choose among.
 */
namespace GleyMobileAds
{
    [System.Serializable]
    public enum SupportedAdvertisers
    {
        Admob, Vungle, AdColony, Chartboost, Unity, Heyzap
    }


    public enum SupportedPlatforms
    {
        Android, iOS, Windows
    }

    public enum MediationTypes
    {
        Order, Weight
    }

    public enum SupportedMediation
    {
        OrderMediation,
        PercentMediation
    }
}
