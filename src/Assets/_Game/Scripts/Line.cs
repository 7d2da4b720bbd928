/*
 * Shares the canDraw flag through Instance, set when Awake runs.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
	public bool		canDraw;			// 是否可以画线

	public static Line Instance;

	void Awake()
	{
		Instance = this;
	}
}
