/*
 * Xunit cases that each load a fresh Scene through Play.Load and then drive the simulated engine
 * by frames and seconds. Engine, Time, Input, the singletons and PlayerPrefs.txt are shared static
 * state, so parallel runs are turned off; Load with newPlayer false keeps saved prefs so a case
 * can check what survives a reload.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter Log;

	public static Scene Load(bool newPlayer = true)
	{
		if (newPlayer) PlayerPrefs.DeleteAll();
		Engine.Reset();
		// Console output is captured anew on each load, so Play.Log only holds what happened since
		// the last Load.
		Console.SetOut(Log = new StringWriter());
		var s = new Scene();
		// Until this frame runs Awake, Instance fields still point at the previous scene's
		// objects, since Engine.Reset does not clear them.
		Engine.Frame();
		return s;
	}
}

public class GuiderTests
{
	[Fact]
	public void FirstPlayGuidesTwiceThenDraws_LaterPlaysSkip()
	{
		var g = Play.Load().Guider;
		Engine.Run(2);
		Assert.InRange(g.holeMaterial.GetFloat("_Slider"), 70f, 71f);
		Assert.Equal("这是你的憨憨国王!", g.guiderText.text);
		Assert.True(g.closeBtn.gameObject.activeSelf);
		g.closeBtn.onClick.Invoke();
		Engine.Run(1.5f);
		Assert.Equal("画线把国王和炮台连接起来!", g.guiderText.text);
		g.closeBtn.onClick.Invoke();
		Assert.False(g.gameObject.activeSelf);
		Assert.True(GameManager.Instance.startGuiderAni.activeSelf && Line.Instance.canDraw);
		// Reloading without clearing prefs is expected to skip the guide and leave drawing off, so
		// finishing the guide must be saved.
		Assert.False(Play.Load(newPlayer: false).Guider.gameObject.activeSelf || Line.Instance.canDraw);
	}
}

public class GameTipTests
{
	[Fact]
	public void WinTipShowsOnceEver()
	{
		var tip = Play.Load().Tip;
		tip.ShowWinTip();
		Assert.True(tip.successPanel.activeInHierarchy);
		tip.successCloseBtn.onClick.Invoke();
		Assert.False(tip.gameObject.activeSelf);
		tip = Play.Load(newPlayer: false).Tip;
		tip.ShowWinTip();
		Assert.False(tip.successPanel.activeSelf);
	}

	[Fact]
	public void FailTipCloseShowsGameFailPanel()
	{
		var tip = Play.Load().Tip;
		tip.ShowFailTip();
		Assert.True(tip.failPanel.activeInHierarchy);
		tip.failCloseBtn.onClick.Invoke();
		Assert.False(tip.gameObject.activeSelf);
		Assert.True(GameManager.Instance.failPanel.activeSelf);
	}
}

public class TargetTests
{
	static void Hold(float x, float y, float targetX, float targetY)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Frame();
		var p = Target.Instance.transform.position;
		// Rounding to three decimals absorbs float error from the quaternion math; z is compared
		// exactly.
		Assert.Equal((targetX, targetY, 29f), (MathF.Round(p.x, 3), MathF.Round(p.y, 3), p.z));
	}

	[Fact]
	public void PressDragsTargetWithinClamp()
	{
		Play.Load();
		Input.SetMouseButton(true);
		Hold(540, 960, 0, 0);
		Assert.False(GameManager.Instance.fightGuiderAni.activeSelf);
		// At orthographicSize 5 a pixel is 10 / 1920 world units, so 96 and 48 pixels give an
		// offset of (0.5, 0.25).
		Hold(540 + 96, 960 + 48, 0.5f, 0.25f);
		// Far-off points are expected to clamp x to ±11.4 and y to -8.4 through 11.4.
		Hold(5000, 5000, 11.4f, 11.4f);
		Hold(-5000, -5000, -11.4f, -8.4f);
		Input.SetMouseButton(false);
		Engine.Frame();
		Assert.Null(Target.Instance.transform.parent);
	}
}

public class ShootBulletTests
{
	static Rigidbody[] Clones(string name) =>
		GameObject.FindObjectsOfType<Rigidbody>().Where(b => b.gameObject.name == name + "(Clone)").ToArray();

	[Fact]
	public void CannonsShootAlongMuzzle_EnemyAims_BulletsLastFiveSeconds()
	{
		var s = Play.Load();
		s.PlayerGun.StartShooting();
		s.EnemyGun.StartShooting();
		Engine.Run(1);
		var first = Clones("Bullet")[0];
		// After one second each cannon is expected to have two live bullets, the player's moving
		// +x and the enemy's -x.
		Assert.Equal((2, 2), (Clones("Bullet").Count(b => b.velocity.x > 0), Clones("EnemyBullet").Count(b => b.velocity.x < 0)));
		Assert.Equal(36.87f, s.EnemyGun.transform.parent.eulerAngles.z, 2);
		Engine.Run(4.5f);
		// 5.5 s after the first shot, that bullet is expected to be gone.
		Assert.DoesNotContain(first, Clones("Bullet"));
	}
}

public class WheelTests
{
	[Fact]
	public void WheelFreezesOnlyOnGround()
	{
		var wheel = Play.Load().Wheel;
		Engine.Run(1);
		float y = wheel.transform.position.y;
		Engine.Run(1);
		Assert.Equal((RigidbodyConstraints.FreezePositionY, y), (wheel.constraints, wheel.transform.position.y));
		var s = Play.Load();
		// Without the Ground tag the wheel is expected not to freeze, and with no contact response
		// in the physics it falls below 0.
		s.Ground.tag = "Untagged";
		Engine.Run(1);
		Assert.True(s.Wheel.constraints == RigidbodyConstraints.None && s.Wheel.transform.position.y < 0);
	}
}

public class OpenBaoxiangTests
{
	[Fact]
	public void BarDrainsToZero_SevenTapsOpenAndPay_ClosePaysGivenAmount()
	{
		var s = Play.Load();
		s.Chest.OpenBx();
		Engine.Run(1);
		Assert.Equal(0f, s.Chest.imageFoil.fillAmount);
		for (int i = 0; i < 7; i++) { s.Chest.OpenBx(); Engine.Frame(); }
		int n = PlayerPrefs.GetInt("Coins");
		Assert.InRange(n, 10, 29);
		Assert.True(s.Chest.OpenBxSucessPane2.activeSelf);
		Assert.Equal(("获得" + n + "金币", n + ""), (s.MoneyText.text, ScoreManager.Instance.tokenText.text));
		// The toast carries the coin amount and follows the banner ad's success line.
		Assert.Contains("广告展示成功: banner\nToast: " + n + "\n", Play.Log.ToString());
		s.Chest.CloseBxSucessPanel(7);
		Assert.False(s.Chest.OpenBxSucessPane2.activeSelf);
		Assert.Equal((n + 7, n + 7 + ""), (PlayerPrefs.GetInt("Coins"), ScoreManager.Instance.tokenText.text));
	}
}

public class DailyRewardManagerTests
{
	static DailyRewardManager Daily => DailyRewardManager.Instances;
	/// <summary>
	/// A day counts as signed when its plain image is hidden and its signed image shown.
	/// </summary>
	static bool Signed(int day) => !Daily.DailyImage[day].activeSelf && Daily.AlreadyDailyImage[day].activeSelf;

	[Fact]
	public void SignInMarksDayAndPays_RefusedWithinCooldown_RestoredOnReload()
	{
		Play.Load();
		Daily.ShowDailyPanel();
		Assert.True(Daily.DailyTip.activeSelf);
		Daily.PlayerSignDaily(0);
		Engine.Run(1.2f);
		Assert.True(Signed(0) && !Signed(1));
		int coins = PlayerPrefs.GetInt("Coins");
		Assert.InRange(coins, 20, 49);
		Assert.Equal(10, Play.Log.ToString().Count(c => c == '♪'));
		Daily.PlayerSignDaily(0);
		Assert.Contains("奖励冷却时间未结束！", Play.Log.ToString());
		Assert.Equal((1, coins), (PlayerPrefs.GetInt("Dailys"), PlayerPrefs.GetInt("Coins")));
		Daily.CloseDailyPanel();
		Assert.False(Daily.DailyTip.activeSelf);
		Play.Load(newPlayer: false);
		Assert.True(Signed(0) && !Signed(1));
	}

	[Fact]
	public void AdSignInAfter24HoursMarksDayAndWraps()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Dailys", 6);
		// 86399000 ms is one second short of 24 hours (86400000 ms), so signing is still locked;
		// the later 86400001 ms is just past it.
		PlayerPrefs.SetString("AdLastDailysTime", (GameTools.timeInMillis() - 86399000).ToString());
		Play.Load(newPlayer: false);
		Assert.False(Daily.IsSignDailyTime());
		PlayerPrefs.SetString("AdLastDailysTime", (GameTools.timeInMillis() - 86400001).ToString());
		Assert.True(Daily.IsSignDailyTime());
		Daily.PlayerSignDaily(1);
		// The ad path is expected to set reward type 8, which WLSDKManager.OnReward turns into
		// DailyGetReward(1).
		Assert.Equal(8, WLSDKManager.Instance.AdRewardType);
		Assert.True(Signed(6));
		// With Dailys at 6, signing marks day 6 and Dailys is expected to wrap to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Dailys"));
	}
}
