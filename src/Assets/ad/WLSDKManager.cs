/*
 * Passes banner and rewarded-video requests to WLSDK, answering them itself when no callback is
 * given. A reward pays out only when AdRewardType is 8, by calling
 * DailyRewardManager.Instances.DailyGetReward(1), so callers set the type before ShowReward;
 * failures show the SDK message as a toast.
 */
using UnityEngine;

public class WLSDKManager : MonoBehaviour, IAdCallback
{
    public static WLSDKManager Instance;

    public int AdRewardType;        // 激励视频奖励类型（8：签到）

    void Awake()
    {
        Instance = this;
    }

    // 横幅广告，回调为空时自己接收
    public void ShowBannerView(string position, IAdCallback callback)
    {
        WLSDK.ShowBanner(position, callback ?? this);
    }

    // 激励视频，回调为空时自己接收
    public void ShowReward(string position, IAdCallback callback)
    {
        WLSDK.ShowReward(position, callback ?? this);
    }

    public void OnAdSuccess(string position, string msg)
    {
        Debug.Log("广告展示成功: " + msg);
    }

    public void OnAdFailed(string position, string msg)
    {
        GameTools.AndroidToast(msg);
    }

    public void OnReward(string position, string msg)
    {
        if (AdRewardType == 8)
            DailyRewardManager.Instances.DailyGetReward(1);
    }
}
