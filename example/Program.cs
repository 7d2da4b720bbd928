/*
 * Plays one scripted session on the simulated engine and prints what each step leaves behind:
 * guide pages, dragging the aim target, both cannons firing, chest taps, two daily sign-ins and
 * the win and fail tips. PlayerPrefs is never cleared here, so progress saved in PlayerPrefs.txt
 * by an earlier run carries over.
 */
using UnityEngine;
using static System.Console;

var s = new Scene();
// Awake only runs inside a frame, so GameManager.Instance and the other singletons are set only
// after this call.
Engine.Frame();
var (guider, game) = (s.Guider, GameManager.Instance);
// Clicks through at most two guide pages and stops as soon as the guider object is inactive.
for (int close = 0; close < 2 && guider.gameObject.activeSelf; close++)
{
	Engine.Run(2);
	WriteLine($"引导: 洞口 {guider.holeMaterial.GetFloat("_Slider"):F0}, \"{guider.guiderText.text}\", 关闭按钮 {guider.closeBtn.gameObject.activeSelf}");
	guider.closeBtn.onClick.Invoke();
}
WriteLine($"引导: {guider.gameObject.activeSelf}, 开始引导动画 {game.startGuiderAni.activeSelf}, 可以画线 {Line.Instance.canDraw}");

Input.SetMouseButton(true);
// The last point is far off the 1080 by 1920 screen; the tests expect the target to stay clamped
// there.
foreach (var (x, y) in new[] { (540, 960), (800, 1200), (5000, -5000) })
{
	Input.mousePosition = new Vector3(x, y, 0);
	Engine.Frame();
	WriteLine($"瞄准: 按住 ({x}, {y}), 目标 {Target.Instance.transform.position}");
}
Input.SetMouseButton(false);
Engine.Frame();
WriteLine($"瞄准: 松开, 战斗引导 {game.fightGuiderAni.activeSelf}");

s.PlayerGun.StartShooting();
s.EnemyGun.StartShooting();
Engine.Run(1);
foreach (var b in GameObject.FindObjectsOfType<Rigidbody>())
	if (b.gameObject.name.EndsWith("(Clone)")) WriteLine($"射击: {b.gameObject.name} {b.transform.position}, 速度 {b.velocity}");
WriteLine($"敌方炮台 {s.EnemyGun.transform.parent.eulerAngles.z:F1}°; 轮子 {s.Wheel.transform.position}, {s.Wheel.constraints}");

while (s.Chest.OpenBxSucessPanel.activeSelf)
{
	s.Chest.OpenBx();
	Engine.Frame();
	Write($"宝箱 {s.Chest.imageFoil.fillAmount:F3}; ");
}
WriteLine($"\"{s.MoneyText.text}\", 金币 {PlayerPrefs.GetInt("Coins")}, 计数 {ScoreManager.Instance.tokenText.text}");

var daily = DailyRewardManager.Instances;
daily.ShowDailyPanel();
// The tests expect the second same-day sign-in to be refused, leaving Dailys and Coins unchanged.
for (int i = 0; i < 2; i++)
{
	daily.PlayerSignDaily(0);
	Engine.Run(1.2f);
	WriteLine($"签到: 弹窗 {daily.DailyTip.activeSelf}, 已签 {PlayerPrefs.GetInt("Dailys")} 天, 金币 {PlayerPrefs.GetInt("Coins")}");
}

s.Tip.ShowWinTip();
bool win = s.Tip.successPanel.activeInHierarchy;
s.Tip.successCloseBtn.onClick.Invoke();
s.Tip.ShowFailTip();
bool fail = s.Tip.failPanel.activeInHierarchy;
s.Tip.failCloseBtn.onClick.Invoke();
WriteLine($"胜利弹窗 {win}, 失败弹窗 {fail}, 关闭后 {s.Tip.gameObject.activeSelf}, 游戏失败面板 {game.failPanel.activeSelf}");
