using System;

/*
 * One enemy sphere, made by sctSphere. It homes in on the flier with its CharacterController and
 * fires a fireball every few seconds while the flier is in range. A flare downs it: it explodes,
 * trails smoke and flames, falls, and leaves the enemy count.
 */
[Serializable]
public class sctSphereInstance : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject pgobFireball;
	public UnityEngine.GameObject pgobSmokeTrail;
	public UnityEngine.GameObject pgobSmallFlames;
	public UnityEngine.GameObject pgobSmallExplosion;

	private UnityEngine.CharacterController pctlController;
	private UnityEngine.AudioSource pausAudio;
	private float pfltSpeed;
	private float pfltStandOff;
	private float pfltRange;
	private float pfltFirePeriod;
	private float pfltFireTime;
	private bool pbooFlared;

	public sctSphereInstance()
	{
		pfltSpeed = 20f;
		pfltStandOff = 16f;
		pfltRange = 128f;
		pfltFirePeriod = 3f;
	}

	// The prefab fields are set by sctSphere after AddComponent, so they are read from here on.
	public virtual void Start()
	{
		pctlController = (UnityEngine.CharacterController) gameObject.GetComponent(typeof(UnityEngine.CharacterController));
		pausAudio = (UnityEngine.AudioSource) gameObject.GetComponent(typeof(UnityEngine.AudioSource));
		pfltFireTime = UnityEngine.Time.time;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 lvecTarget = sctFly.svecXYZ;
		float lfltDistance = UnityEngine.Vector3.Distance(lvecTarget, transform.position);

		if (pbooFlared)
		{
			// Once far below the flyland and silent, it is gone, as sctAvarice does.
			if (transform.position.y < -1000 && pausAudio.isPlaying == false)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			return;
		}

		transform.LookAt(lvecTarget);
		if (lfltDistance > pfltStandOff)
		{
			pctlController.Move(transform.forward * UnityEngine.Mathf.Min(pfltSpeed * UnityEngine.Time.deltaTime, lfltDistance - pfltStandOff));
		}

		if (lfltDistance < pfltRange && UnityEngine.Time.time - pfltFireTime > pfltFirePeriod)
		{
			pfltFireTime = UnityEngine.Time.time;
			UnityEngine.Object.Instantiate(pgobFireball, transform.position, transform.rotation);
		}
	}

	public virtual void Flared()
	{
		UnityEngine.GameObject lgobEffect;

		if (pbooFlared)
		{
			return;
		}
		pbooFlared = true;

		pausAudio.Play();
		UnityEngine.Object.Instantiate(pgobSmallExplosion, transform.position, transform.rotation);

		lgobEffect = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(pgobSmokeTrail, transform.position, transform.rotation);
		lgobEffect.transform.parent = transform;
		lgobEffect.particleEmitter.emit = true;

		lgobEffect = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(pgobSmallFlames, transform.position, transform.rotation);
		lgobEffect.transform.parent = transform;
		lgobEffect.particleEmitter.emit = true;

		rigidbody.isKinematic = false;
		if (sctFight.sintEnemyCount > 0)
		{
			sctFight.sintEnemyCount--;
		}
	}

}
