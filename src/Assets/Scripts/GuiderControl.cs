/*
 * Runs a first-play tutorial while PlayerPrefs key isFirstTimePlay is 0. Update shrinks a hole
 * radius on holeMaterial from 1500 toward 70, and once it reaches 71 or less a coroutine shows a
 * first line and then the close button. The close button is a two-step state machine: the first
 * click swaps to a second line, the second hides the tutorial, stores the key as 1 and enables
 * drawing on Line.Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


// 游戏入口引导界面！
public class GuiderControl : MonoBehaviour
{

    public Material holeMaterial;                   // 挖洞材质球
    private float tempRadius;                       // 挖洞半径（用于挖洞缩放动画）
    private bool isShowHole;                        // 是否挖洞

    public GameObject tipBg;                        // 引导界面 -> 台词提示背景
    public Text guiderText;                         // 引导界面 -> 台词提示
    public Button closeBtn;                         // 引导界面 -> 关闭按钮

    private bool hasShowGuider = false;             // 是否出现了引导提示！
    private int closeBtnFlag = 0;                   // 关闭按钮状态机


    void Start()
    {
        if (PlayerPrefs.GetInt("isFirstTimePlay", 0) == 0)
        {
            isShowHole = true;
            // The material starts at the same radius as tempRadius, so the first frames match.
            holeMaterial.SetFloat("_Slider", 1500);
            tempRadius = 1500;
            closeBtn.onClick.AddListener(CloseBtnListener);
        }
        else
        {
            // Later runs deactivate the object at once, so Update never runs for it.
            gameObject.SetActive(false);
            isShowHole = false;
        }
        
    }

    void Update()
    {
        if (isShowHole)
        {
            // Lerp with t 0.2 closes 20% of the gap to 70 each frame: 1500, 1214, 985.2 and so on.
            // The gap of 1430 falls below 1 after about 33 frames, and aiming at 70 rather than 71
            // makes the threshold reachable.
            if (tempRadius <= 71)
            {
                // Keeps the coroutine from starting again on the later frames where the radius is
                // still at or below 71.
                if (!hasShowGuider)
                {
                    hasShowGuider = true;
                    StartCoroutine("StartShowGuider");
                }
            }
            else
            {
                tempRadius = Mathf.Lerp(tempRadius, 70f, 0.2f);
                holeMaterial.SetFloat("_Slider", tempRadius);
            }
        }
    }


    // 引导提示
    IEnumerator StartShowGuider()
    {
        yield return new WaitForSeconds(0.2f);
        ShowGuiderTip("这是你的憨憨国王!");
        yield return new WaitForSeconds(1f);
        ShowCloseBtn(true);
    }


    // 游戏引导提示 -> 展示提示信息
    public void ShowGuiderTip(string content)
    {
        tipBg.SetActive(true);
        guiderText.text = content;
    }

    // 游戏引导提示 -> 消除提示信息
    public void HideGuiderTip()
    {
        tipBg.SetActive(false);
    }

    // 游戏引导提示 -> 展示/消除 关闭按钮
    private void ShowCloseBtn(bool isShow)
    {
        closeBtn.gameObject.SetActive(isShow);
    }

    // 引导界面 -> 关闭按钮的状态机
    void CloseBtnListener()
    {
        // Post-increment compares the old value, so the first click (0) shows the second line and
        // every later click finishes the tutorial.
        if (closeBtnFlag++ == 0)
        {
            StartCoroutine("ShowLineKingDialog");
        } else
        {
            gameObject.SetActive(false);
            PlayerPrefs.SetInt("isFirstTimePlay", 1);   // 引导完成，以后不再出现
            GameManager.Instance.ShowStartGuiderAni();
            //画出一条或者一段线段
            Line.Instance.canDraw = true;
        }
    }

    IEnumerator ShowLineKingDialog()
    {
        // The button stays inactive during the swap, so it cannot be pressed again before the new
        // line appears.
        ShowCloseBtn(false);
        HideGuiderTip();
        yield return new WaitForSeconds(0.3f);
        ShowGuiderTip("画线把国王和炮台连接起来!");
        yield return new WaitForSeconds(1f);
        ShowCloseBtn(true);
    } 

}
