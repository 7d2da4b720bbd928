/*
 * On touching a Ground-tagged object, replaces the Rigidbody's constraints so that only Y position
 * is frozen.
 */
using UnityEngine;

public class Wheel : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("Ground"))
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
		}
	}
}
