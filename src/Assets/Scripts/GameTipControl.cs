/*
 * Shows one of two result popups on this object: the win popup at most once, guarded by a static
 * flag that Awake reloads from PlayerPrefs key hasShowPanel, and the fail popup on every call.
 * Each popup's return button hides this object, and the fail button then also calls
 * GameManager.Instance.ShowFailPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTipControl : MonoBehaviour {

    public GameObject   successPanel;               // 胜利弹窗
    public GameObject   failPanel;                  // 失败弹窗

    public Button       successCloseBtn;            // 胜利弹窗 -> 返回按钮
    public Button       failCloseBtn;               // 失败弹窗 -> 返回按钮

    private static bool hasShowPanel;               // 是否已弹出过弹窗

    void Awake () {
        // A missing key reads as 0; any nonzero stored value counts as already shown.
        if (PlayerPrefs.GetInt("hasShowPanel", 0) == 0) {
            hasShowPanel = false;
        } else {
            hasShowPanel = true;
        }
    }

    // 展示过关弹窗
    public void ShowWinTip()
    {
        if (hasShowPanel)
            return;
        
        // Saved before the popup appears, so the win popup stays suppressed in later sessions too.
        PlayerPrefs.SetInt("hasShowPanel", 1);
        hasShowPanel = true;

        failPanel.SetActive(false);
        successPanel.SetActive(true);   
        gameObject.SetActive(true);    
        // Clearing first keeps repeated calls from stacking duplicate handlers on the same button.
        successCloseBtn.onClick.RemoveAllListeners();
        successCloseBtn.onClick.AddListener(CloseBtnListener);
    }

    // 展示失败弹窗
    public void ShowFailTip()
    {
        // Sets only the in-memory flag, so a fail blocks the win popup until the next Awake
        // reloads the stored value.
        hasShowPanel = true;

        failPanel.SetActive(true);
        successPanel.SetActive(false);   
        gameObject.SetActive(true);    
        failCloseBtn.onClick.RemoveAllListeners();
        failCloseBtn.onClick.AddListener(CloseBtnListener);
        // Listeners run in the order added, so a click hides this object first and then calls
        // GameManager.
        failCloseBtn.onClick.AddListener(ShowFailPanel);
    }

    // 弹窗 -> 弹出动画
    private void ShowFailPanel()
    {
        GameManager.Instance.ShowFailPanel();
    }

    // 弹窗 -> 关闭按钮监听
    private void CloseBtnListener()
    {
        gameObject.SetActive(false);
    }

}
