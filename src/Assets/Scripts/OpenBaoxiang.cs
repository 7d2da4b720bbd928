/*
 * Drives a fill-to-open panel. Each OpenBx call adds 0.14 to imageFoil.fillAmount while Update
 * drains 0.008 per frame. Reaching 0.9 switches to the second panel, picks a random coin amount
 * from 10 to 29, grants it and stops the drain. The other public methods switch panel combinations
 * and reset Time.timeScale to 1, and two of them grant a passed amount through getReward.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBaoxiang : MonoBehaviour
{
    public Image imageFoil;
    public Image imageFoil2;
    public GameObject OpenBxSucessPanel;
    public GameObject OpenBxSucessPane2;
    public GameObject OpenBxSucessPane3;
    public GameObject GameWinPanel;

    [Header("Ui")]
    [SerializeField]
    Text MoneyText;


    bool isSucess;
    int nums;
   
    void Update()
    {
        // Image keeps fillAmount within 0–1, so the first test always holds and only isSucess
        // stops the drain after opening.
        if (imageFoil.fillAmount >=0&&!isSucess)
        {
            imageFoil.fillAmount -= 0.008f;
        }
    }
    public void Awake()
    {
        
    }
    public void Start()
    {
        OpenBxSucessPanel.SetActive(true);
        OpenBxSucessPane2.SetActive(false);
        
    }

    public void OpenBx()
    {
        imageFoil.fillAmount += 0.14f;
        // Starting from 0 with no drain, 6 taps give 0.84 and 7 give 0.98, which passes 0.9. Any
        // drain between taps means more taps are needed.
        if (imageFoil.fillAmount >= 0.9f)
        {
            Time.timeScale = 1f;
            OpenBxSucessPanel.SetActive(false);
            OpenBxSucessPane2.SetActive(true);
            WLSDKManager.Instance.ShowBannerView("1", null);
            // The int overload of Random.Range excludes its max, so the amount is 10–29.
            nums = Random.Range(10, 30);
            MoneyText.text = "获得" + nums.ToString() + "金币";
            getReward(nums);
            isSucess = true;
            
        }
    }
    public void getReward(int num)
    {

        //添加暂时金币
         int coins = PlayerPrefs.GetInt("Coins", 0);
         ScoreManager.Instance.IncrementToken(num);
         PlayerPrefs.SetInt("Coins", coins+ num);
         GameTools.AndroidToast(num.ToString());

    }
    public void CloseBxSucessPanel(int num)
    {
        OpenBxSucessPanel.SetActive(false);
        OpenBxSucessPane2.SetActive(false);
        OpenBxSucessPane3.SetActive(false);
        Time.timeScale = 1f;
        
        getReward(num);

        WLSDKManager.Instance.ShowBannerView("1", null);
    }
    public void CloseBxSucessPanel2(int num) {
        // Unlike CloseBxSucessPanel, this re-shows the first panel.
        OpenBxSucessPanel.SetActive(true);
        OpenBxSucessPane2.SetActive(false);
        OpenBxSucessPane3.SetActive(false);
        Time.timeScale = 1f;

        getReward(num);

        WLSDKManager.Instance.ShowBannerView("1", null);

    }

    public void CloseBxOpenPanel()
    {
        WLSDKManager.Instance.ShowBannerView("1", null);
        OpenBxSucessPane2.SetActive(false);
        OpenBxSucessPane3.SetActive(false);
        Time.timeScale = 1f;
    }

}
