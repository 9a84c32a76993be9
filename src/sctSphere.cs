/*
 * Spawns pintSphereCount enemy spheres at random heights above the origin. Each sphere gets a
 * random texture, a kinematic rigidbody, colliders, an audio source with the explosion clip, and
 * an sctSphereInstance handed the effect prefabs. The script then adds the count to
 * sctFight.sintEnemyCount and removes itself, so spawning runs once.
 */
using System;

[Serializable]
public class sctSphere : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject pgobFireball;
	public int pintSphereCount;
	public UnityEngine.AudioClip pclpExplode;
	public UnityEngine.GameObject pgobSmokeTrail;
	public UnityEngine.GameObject pgobSmallFlames;
	public UnityEngine.GameObject pgobSmallExplosion;

	public virtual void Start()
	{
		int i;

		for (i = 0; i < pintSphereCount; i++)
		{
			// spawn in primitive
			UnityEngine.GameObject lobjSphere = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Sphere);
			// Heights are uniform between 1000 and 10000, all on the vertical axis through the
			// origin.
			lobjSphere.transform.position = new UnityEngine.Vector3(0, UnityEngine.Random.Range(1000f, 10000f), 0);
			lobjSphere.name = "Sphere";
			lobjSphere.transform.localScale = new UnityEngine.Vector3(2f, 2f, 2f);

			// texture
			string lstrAccum = "Texture/tex";
			// Integer Range excludes 6, so each of the six texture suffixes is equally likely.
			int lintRandom = UnityEngine.Random.Range(0, 6);
			switch (lintRandom)
			{
				case 0:
					lstrAccum += "B";
					break;

				case 1:
					lstrAccum += "C";
					break;

				case 2:
					lstrAccum += "G";
					break;

				case 3:
					lstrAccum += "GD";
					break;

				case 4:
					lstrAccum += "R";
					break;

				case 5:
					lstrAccum += "Y";
					break;
			}
			lobjSphere.renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load(lstrAccum);

			// add components
			if (lobjSphere.GetComponent(typeof(UnityEngine.CharacterController)) == null)
			{
				lobjSphere.AddComponent(typeof(UnityEngine.CharacterController));
			}
			if (lobjSphere.GetComponent(typeof(UnityEngine.AudioSource)) == null)
			{
				lobjSphere.AddComponent(typeof(UnityEngine.AudioSource));
			}
			if (lobjSphere.GetComponent(typeof(UnityEngine.Rigidbody)) == null)
			{
				lobjSphere.AddComponent(typeof(UnityEngine.Rigidbody));
				lobjSphere.rigidbody.useGravity = true;
				// Held kinematic, so gravity has no effect until isKinematic is cleared.
				lobjSphere.rigidbody.isKinematic = true;
			}
			if (lobjSphere.GetComponent(typeof(UnityEngine.SphereCollider)) == null)
			{
				lobjSphere.AddComponent(typeof(UnityEngine.SphereCollider));
			}
			if (lobjSphere.GetComponent("sctSphereInstance") == null)
			{
				lobjSphere.AddComponent("sctSphereInstance");
			}

			UnityEngine.AudioSource lobjAudioSource = (UnityEngine.AudioSource) lobjSphere.GetComponent(typeof(UnityEngine.AudioSource));
			// Linear rolloff and a Doppler level of zero leave the explosion clip without distance
			// curve shaping or pitch shift.
			lobjAudioSource.rolloffMode = UnityEngine.AudioRolloffMode.Linear;
			lobjAudioSource.clip = pclpExplode;
			lobjAudioSource.volume = 4f;
			lobjAudioSource.dopplerLevel = 0;

			sctSphereInstance lobjSphereInstance = (sctSphereInstance) lobjSphere.GetComponent("sctSphereInstance");
			lobjSphereInstance.pgobFireball = pgobFireball;
			lobjSphereInstance.pgobSmokeTrail = pgobSmokeTrail;
			lobjSphereInstance.pgobSmallFlames = pgobSmallFlames;
			lobjSphereInstance.pgobSmallExplosion = pgobSmallExplosion;
		}

		sctFight.sintEnemyCount += pintSphereCount;
		// Removes only this component, not its game object.
		UnityEngine.Object.Destroy(this);
	}

}
