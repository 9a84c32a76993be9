/*
 * Homes a fireball on the player position for pfltFlightTime seconds while it speeds up, then
 * hands it to physics and destroys it five seconds later or on any collision.
 */
using System;

[Serializable]
public class sctFireball : UnityEngine.MonoBehaviour
{
	public float pfltFireballSpeedAdd;

	private float pfltFireballSpeed;
	private float pfltRotateSpeed;
	private float pfltFlightTime;

	public sctFireball()
	{
		pfltFireballSpeed = 6.6f;
		pfltRotateSpeed = 20;
		pfltFlightTime = 10;
	}

	public virtual void OnCollisionEnter()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 lvecTarget = sctFly.svecXYZ;

		pfltFlightTime -= UnityEngine.Time.deltaTime;
		if (pfltFlightTime < 0)
		{
			if (rigidbody.isKinematic)
			{
				rigidbody.isKinematic = false;
				// Clearing isKinematic here means the launch along its last facing happens only
				// once.
				rigidbody.velocity = transform.TransformDirection(UnityEngine.Vector3.forward * (pfltFireballSpeed + pfltFireballSpeedAdd));
			}

			if (pfltFlightTime < -5)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			pfltFireballSpeed += UnityEngine.Time.deltaTime;

			transform.LookAt(lvecTarget);
			transform.position = UnityEngine.Vector3.MoveTowards(transform.position, lvecTarget, (pfltFireballSpeed + pfltFireballSpeedAdd) * UnityEngine.Time.deltaTime);
		}
	}

}
