/*
 * Shows the coin count: Start reads it once from the Coins pref, and IncrementToken only changes
 * the shown total, not the pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
	public Text		tokenText;			// 金币数

	public static ScoreManager Instance;

	private int		tokens;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		tokens = PlayerPrefs.GetInt("Coins", 0);
		tokenText.text = tokens.ToString();
	}

	public void IncrementToken(int num)
	{
		tokens += num;
		tokenText.text = tokens.ToString();
	}
}
