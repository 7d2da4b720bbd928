// Stand-in for the WL ad SDK, not the SDK: shows no ad, reports a banner as shown and a rewarded video as watched.
public static class WLSDK
{
    public static void ShowBanner(string position, IAdCallback callback)
    {
        callback.OnAdSuccess(position, "banner");
    }

    public static void ShowReward(string position, IAdCallback callback)
    {
        callback.OnReward(position, "reward");
    }
}
