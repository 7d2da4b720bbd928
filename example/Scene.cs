/*
 * Builds by hand the objects and references a Unity scene file would supply: public fields are
 * wired directly, private serialized ones through Set by reflection. Objects created with active
 * false stay out of FindObjectsOfType, physics and Start until something activates them.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Unity 场景里的物体和字段；Awake 在下一帧发出
public class Scene
{
	public GuiderControl Guider;
	public GameTipControl Tip;
	public ShootBullet PlayerGun, EnemyGun;
	public Rigidbody Wheel;
	public GameObject Ground;
	public OpenBaoxiang Chest;
	public Text MoneyText;

	/// <summary>
	/// Because SetParent keeps the world position, a new child starts at the world origin rather
	/// than on its parent, so positions are set afterwards.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Obj(name, parent, active).AddComponent<T>();

	// 私有的 [SerializeField] 字段，像 Unity 一样写入
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

	// 炮台和炮口，子弹预制体不激活
	static ShootBullet Gun(string name, float x, float y, float angle)
	{
		// The cannon is rotated after its muzzle is parented, so the muzzle turns with it: for the
		// player cannon at (-8, -6), angle 180 moves the muzzle's local offset (-1, 0, 0) to world
		// (-7, -6, 29).
		var cannon = Obj(name);
		cannon.transform.position = new Vector3(x, y, 29);
		var gun = Add<ShootBullet>(name + "Muzzle", cannon);
		gun.transform.position = new Vector3(x - 1, y, 29);
		cannon.transform.rotation = Quaternion.Euler(0, 0, angle);
		// Prefabs are inactive and unparented, so physics skips them; clones from Instantiate come
		// out active.
		gun.cannonBullet = Add<Rigidbody>("Bullet", null, false).gameObject;
		gun.enemyCannonBullet = Add<Rigidbody>("EnemyBullet", null, false).gameObject;
		return gun;
	}

	public Scene()
	{
		// Camera.main finds the camera by this tag; its rays run along +z from z 0 and first meet
		// the aim plane's near face at z 29.5.
		Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
		var aimPlane = Add<BoxCollider>("AimPlane");
		// Raycast only tests colliders whose layer bit is set in the mask, so this plane answers
		// masks containing 1 << 5.
		aimPlane.gameObject.layer = 5;
		aimPlane.transform.position = new Vector3(0, 0, 30);
		aimPlane.size = new Vector3(1000, 1000, 1);

		var game = Add<GameManager>("GameManager");
		game.failPanel = Obj("GameFailPanel", null, false);
		game.startGuiderAni = Obj("StartGuiderAni", null, false);
		game.fightGuiderAni = Obj("FightGuiderAni");
		Add<Line>("Line");
		Add<ScoreManager>("ScoreManager").tokenText = Add<Text>("CoinText");
		Add<WLSDKManager>("WLSDKManager");

		Guider = Add<GuiderControl>("Guider");
		Guider.holeMaterial = new Material();
		Guider.tipBg = Obj("TipBg", Guider.gameObject, false);
		Guider.guiderText = Add<Text>("GuiderText", Guider.tipBg);
		Guider.closeBtn = Add<Button>("CloseBtn", Guider.gameObject, false);

		Tip = Add<GameTipControl>("GameTip");
		Tip.successPanel = Obj("SuccessPanel", Tip.gameObject, false);
		Tip.failPanel = Obj("FailPanel", Tip.gameObject, false);
		Tip.successCloseBtn = Add<Button>("SuccessCloseBtn", Tip.successPanel);
		Tip.failCloseBtn = Add<Button>("FailCloseBtn", Tip.failPanel);

		// 敌方炮台在第 13 层，瞄准我方炮台
		Add<Target>("Target").targetHolder = Obj("TargetHolder");
		PlayerGun = Gun("Cannon", -8, -6, 180);
		EnemyGun = Gun("EnemyCannon", 8, 6, 0);
		EnemyGun.transform.parent.gameObject.layer = 13;
		EnemyGun.transform.parent.gameObject.AddComponent<EnemyAiming>().target = PlayerGun.transform.parent;

		Ground = Add<BoxCollider>("Ground").gameObject;
		Ground.tag = "Ground";
		Ground.GetComponent<BoxCollider>().size = new Vector3(20, 1, 20);
		Wheel = Add<Rigidbody>("Wheel");
		// The wheel's bottom (1.5) starts one unit above the ground's top (0.5); falling from rest
		// it overlaps the ground after about 0.45 s.
		Wheel.transform.position = new Vector3(0, 2, 0);
		Wheel.gameObject.AddComponent<BoxCollider>();
		Wheel.gameObject.AddComponent<Wheel>();

		Chest = Add<OpenBaoxiang>("Baoxiang");
		Chest.imageFoil = Add<Image>("Foil", Chest.gameObject);
		// Image fill defaults to 1, so the bar is emptied explicitly.
		Chest.imageFoil.fillAmount = 0;
		Chest.OpenBxSucessPanel = Obj("BxPanel", Chest.gameObject);
		Chest.OpenBxSucessPane2 = Obj("BxPanel2", Chest.gameObject, false);
		Chest.OpenBxSucessPane3 = Obj("BxPanel3", Chest.gameObject, false);
		MoneyText = Add<Text>("MoneyText", Chest.OpenBxSucessPane2);
		Set(Chest, "MoneyText", MoneyText);

		var daily = Add<DailyRewardManager>("DailyReward");
		daily.DailyTip = Obj("DailyTip", daily.gameObject, false);
		daily.DailyImage = new GameObject[7];
		daily.AlreadyDailyImage = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			daily.DailyImage[i] = Obj("Day" + i, daily.DailyTip);
			daily.AlreadyDailyImage[i] = Obj("Signed" + i, daily.DailyTip, false);
		}
		var victory = Add<VictoryPanel>("VictoryPanel");
		Set(victory, "time", 0.1f);
		Set(victory, "effectTransform", new Transform[0]);
		Set(victory, "AudioSource", victory.gameObject.AddComponent<AudioSource>());
		Set(victory, "audioClip", new AudioClip());
	}
}
