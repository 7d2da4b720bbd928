/*
 * Turns its object about z toward target when Aim is called; from (8, 6) toward (-8, -6) that is
 * atan2(12, 16) = 36.87°.
 */
using UnityEngine;

public class EnemyAiming : MonoBehaviour
{
	public Transform	target;

	// 转动敌方炮台，让炮口的 -right 对准目标
	public void Aim()
	{
		Vector3 dir = target.position - transform.position;
		transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(-dir.y, -dir.x) * Mathf.Rad2Deg);
	}
}
