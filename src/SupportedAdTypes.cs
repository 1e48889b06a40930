/// <summary>
/// Ad formats that can be requested, with None meaning no ad.
/// </summary>
public enum SupportedAdTypes
{
    None,
    Banner,
    Interstitial,
    Rewarded
}
