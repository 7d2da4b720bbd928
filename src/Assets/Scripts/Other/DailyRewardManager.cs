/*
 * Manages a daily sign-in row indexed by PlayerPrefs key Dailys. Awake marks the slots before that
 * index as claimed. A claim is allowed only when at least a day has passed since the time stored
 * in AdLastDailysTime. Reward type 0 marks the current slot, advances the index, starts
 * VictoryPanel's coin effect and adds coins. Type 1 only requests a reward ad, and
 * DailyGetReward(1) marks and advances the slot. DailyGetReward stamps the claim time for either
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardManager : MonoBehaviour
{
    public GameObject[] DailyImage;
    public GameObject[] AlreadyDailyImage;

    public Button[] Button;
    /// <summary>
    /// One day in milliseconds: 24 × 60 × 60 × 1000.
    /// </summary>
    const long timeSpanResult = 86400000;

    public GameObject DailyTip;

    #region 数组计数
    private static DailyRewardManager _instances;
    public static DailyRewardManager Instances
    {
        get { return _instances; }
    }
    #endregion
    #region 默认签到图片
    private void Awake()
    {
        _instances = this;
        // -1 means the key is absent, which leaves the images as they are in the scene. 0 shows
        // every slot as unclaimed.
        int DailysCount=PlayerPrefs.GetInt("Dailys", -1);
        if (DailysCount >= 0)
        {
            // DailysCount must not exceed DailyImage.Length, and AlreadyDailyImage is indexed in
            // step with DailyImage.
            for (int j=0; j < DailysCount; j++)
            {
                DailyImage[j].SetActive(false);
                AlreadyDailyImage[j].SetActive(true);
            }
            for (int i = DailysCount; i < DailyImage.Length; i++)
            {
                DailyImage[i].SetActive(true);
                AlreadyDailyImage[i].SetActive(false);
            }
        }
    }
    #endregion 
    #region 检查是否可以签到
    public bool  IsSignDailyTime()
    {
        //检查是否满足签到时间
        long lastTime = long.Parse(PlayerPrefs.GetString("AdLastDailysTime", "0"));
        // The absolute difference lets a stored time that lies ahead also pass once it is a day
        // away. Example: last 1000 and now 86,401,000 give exactly 86,400,000, which is allowed.
        if (System.Math.Abs(GameTools.timeInMillis() - lastTime) >= timeSpanResult)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 判断签到逻辑
    public void PlayerSignDaily(int RewardType)
    {
        //检查是否满足签到时间
        long lastTime = long.Parse(PlayerPrefs.GetString("AdLastDailysTime", "0"));
        if (System.Math.Abs(GameTools.timeInMillis() - lastTime) >= timeSpanResult)
        {
            switch (RewardType)
            {
                case 0:
                    // Defaults to 0 here but to -1 in Awake, so with no key the first slot is the
                    // one claimed.
                    int i = PlayerPrefs.GetInt("Dailys", 0);
                    DailyImage[i].SetActive(false);
                    AlreadyDailyImage[i].SetActive(true);
                    VictoryPanel.instance.SignBallBack();
                    i++;
                    // After index 6 the cycle restarts at 0, keeping the stored value within 0–6.
                    if (i >= 7)
                        i = 0;
                    PlayerPrefs.SetInt("Dailys", i);
                    // Type 0 in DailyGetReward only adds coins, because the slot was already
                    // advanced above. It also stamps the claim time.
                    DailyGetReward(RewardType);
                    break;
                case 1:
                    // No slot or timestamp changes here. The slot and cooldown update only when
                    // DailyGetReward(1) runs.
                    WLSDKManager.Instance.AdRewardType = 8;
                    WLSDKManager.Instance.ShowReward("YOUR_REWARD_AD_PLACEMENT_ID", null);


                    break;
                default:
                    break;
            };
        }
        else
        {
            GameTools.AndroidToast("奖励冷却时间未结束！");
        }
    }
    #endregion 
    #region 签到
    public void DailyGetReward(int RewardType)
    {
        switch (RewardType)
        {
            case 0:
                // The int overload of Random.Range excludes its max, so 20–49 coins.
                int DailyAdreward = Random.Range(20, 50);
                int Score = PlayerPrefs.GetInt("Coins", 0) + DailyAdreward;
                PlayerPrefs.SetInt("Coins", Score);
                break;
            case 1:
                int Daily = PlayerPrefs.GetInt("Dailys", 0);
                DailyImage[Daily].SetActive(false);
                AlreadyDailyImage[Daily].SetActive(true);
                Daily++;
                if (Daily >= 7)
                    Daily = 0;
                PlayerPrefs.SetInt("Dailys", Daily);
                break;
            default:
                break;
        };
        // Stamped for both types, which restarts the 24-hour wait.
        PlayerPrefs.SetString("AdLastDailysTime", GameTools.timeInMillis().ToString());
    }
    #endregion
    #region 签到界面事件
    public void ShowDailyPanel()
    {
        DailyTip.SetActive(true);
    }
    public void CloseDailyPanel()
    {
        DailyTip.SetActive(false);
    }
    #endregion
}
