/*
 * After StartShooting, fires a bullet every 0.4 s of unscaled time. When the parent is on layer 13
 * it uses the enemy prefab and re-aims through the parent's EnemyAiming. Each bullet is pushed
 * along -transform.right and destroyed after 5 s.
 */
using System.Collections;
using UnityEngine;

public class ShootBullet : MonoBehaviour
{
	public GameObject	cannonBullet;
	public GameObject	enemyCannonBullet;

	private float		reloadTime	= 0.4f;
	private float		bulletSpeed	= 600.0f;

	public void StartShooting()
	{
		StartCoroutine(Shoot());
	}

	private IEnumerator Shoot()
	{
		// Loops until its coroutine stops, and each StartShooting call starts another loop.
		while(true)
		{
			yield return new WaitForSecondsRealtime(this.reloadTime);
			GameObject	bullet = null;

			if (transform.parent.gameObject.layer == 13)
			{
				bullet = Instantiate(enemyCannonBullet, transform.position, transform.rotation);
				transform.parent.GetComponent<EnemyAiming>().Aim();
			}
			else
			{
				bullet = Instantiate(cannonBullet, transform.position, transform.rotation);
			}
			bullet.GetComponent<Rigidbody>().Sleep();
			bullet.GetComponent<Rigidbody>().AddForce(transform.right * -this.bulletSpeed);
			Destroy(bullet, 5.0f);
		}
	}
}
