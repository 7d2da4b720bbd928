/*
 * Holds the fail panel and two guide animations and switches each one way; Instance is set in
 * Awake, so it stays null until the first frame.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public GameObject	failPanel;			// 游戏失败面板
	public GameObject	startGuiderAni;		// 开始引导动画
	public GameObject	fightGuiderAni;		// 战斗引导动画

	public static GameManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowFailPanel()
	{
		failPanel.SetActive(true);
	}

	public void ShowStartGuiderAni()
	{
		startGuiderAni.SetActive(true);
	}

	public void HideFightGuiderAni()
	{
		fightGuiderAni.SetActive(false);
	}
}
