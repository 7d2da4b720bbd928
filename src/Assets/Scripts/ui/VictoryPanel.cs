/*
 * Exposes a static instance set in Awake and two entry points. Each starts a coroutine that plays
 * audioClip ten times, waiting time seconds of unscaled time before each play, and then calls an
 * empty coin method.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VictoryPanel : MonoBehaviour
{
	[Header("金币初始位置")] [SerializeField] private GameObject gameParent;
    [Header("金币终点位置")] [SerializeField] private GameObject target;
    [Header("移动时间")] [SerializeField] private float time;
    [Header("金币生成的位置")] [SerializeField] private Transform[] effectTransform;
	[Header("Audio")]
	[SerializeField]
	private AudioSource AudioSource;
	[Header("Audio")]
	[SerializeField]
	private AudioClip audioClip;
    public GameObject coinEffect;
    public static VictoryPanel instance;
    

    public static VictoryPanel create()
    {
        // Returns the instance that Awake assigned, and constructs one directly only when none
        // exists.
        if (instance == null) { instance = new VictoryPanel(); }
        return instance;
    }

	void Awake() {
		instance = this;
	}


	/// <summary>
	/// 签到送钻石
	/// </summary>
	public void SignBallBack()
	{
		StartCoroutine(ShowEffectCoin());

		//添加普通签到
		AddCoin1();
	}

	public void callBack()
	{

		StartCoroutine(ShowEffectCoin());

		AddCoin();
	}

	IEnumerator ShowEffectCoin()
	{
		// Mathf.Clamp(50, 0, 10) always yields 10, so the loop plays ten times.
		int coinFX = Mathf.Clamp(50, 0, 10);
		for (int i = 1; i <= coinFX; i++)
		{
			// Realtime waits keep the effect running while Time.timeScale is 0.
			yield return new WaitForSecondsRealtime(time);
			int moneyCount = PlayerPrefs.GetInt("Dailys", 0);
			int effectTransCount = effectTransform.Length;
			AudioSource.PlayOneShot(audioClip);
		}
	}

	private void AddCoin()
	{
	}

	private void AddCoin1()
	{
	}
}
