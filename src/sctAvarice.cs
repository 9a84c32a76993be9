/*
 * Drives one enemy aircraft through a lifecycle held in pintLifetime and advanced by FixedUpdate.
 * It waits on the runway, takes off, climbs and circles the map, makes strafing passes that laser
 * a random cargo crate, and, once DeadAvarice runs, falls burning and finally destroys itself.
 * Aircraft share two statics: the squad leader picks the common heading sfltY in Awake, and it
 * sets sbooLaunch when the player comes within 128 units, which makes each aircraft still in state
 * 0 take off. Collisions and Flared both lead to DeadAvarice, which jumps to state 6. LaserShoot
 * and TargetExplode draw the beam and blast the crate, and Audio swaps sound clips as a coroutine.
 */
using System;
using System.Collections;

[Serializable]
public class sctAvarice : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Heading in degrees chosen by the squad leader in Awake and applied by each aircraft's Start.
	/// </summary>
	[NonSerialized]
	public static float sfltY;
	/// <summary>
	/// Set by the squad leader once the player is near; Start clears it.
	/// </summary>
	[NonSerialized]
	public static bool sbooLaunch;

	/// <summary>
	/// Spawn point on the ground; a positive RunwayX + RunwayZ also makes this aircraft the squad
	/// leader.
	/// </summary>
	public float RunwayX;
	public float RunwayZ;

	public UnityEngine.GameObject pgobLargeFlames;

	private UnityEngine.AudioSource pausAudio;
	private string pstrClip;
	private bool pbooLoop;
	private float pfltVolume;
	private bool pbooFlierUnderwater;
	private bool pbooAudioPlayWhenUnderwaterNOTAbove;
	private bool pbooFlyBy;
	private UnityEngine.GameObject pgobExplosionFlames;
	private bool pbooSquadLeader;
	/// <summary>
	/// Lifecycle state switched on in FixedUpdate: 0 to 5 are alive, 6 to 8 are the crash sequence;
	/// any value above 5 makes DeadAvarice return at once.
	/// </summary>
	private int pintLifetime;
	/// <summary>
	/// Time.time at the start of the current timed phase, compared against pfltPeriod.
	/// </summary>
	private float pfltTime;
	private float pfltPeriod;
	private UnityEngine.LineRenderer lineRenderer;
	private UnityEngine.Color c0;
	private UnityEngine.Color c1;
	private UnityEngine.Color c2;
	private int lengthOfLineRenderer;
	private UnityEngine.GameObject pgobMarker;
	private UnityEngine.Vector3 pvecRunway;
	private UnityEngine.Vector3 pvecCenter;
	private bool pbooNavLightFlash;
	private float pfltNavLightFlashTime;
	private float pfltNavLightFlashTimeout;
	private UnityEngine.Renderer prndWhiteNavLight;
	private UnityEngine.Renderer prndRedNavLight;
	private UnityEngine.Renderer prndGreenNavLight;

	private float pfltForceForward;
	private float pfltRotateSpeed;
	private float pfltSpeed;
	private float pfltSpeedTarget;
	private float pfltSpeedTop;
	private UnityEngine.Vector3 pvecTarget;
	/// <summary>
	/// Distance to the crate on the previous LaserShoot call; 999999.9 means no run is being
	/// tracked.
	/// </summary>
	private float pfltTargetDistancePrevious;
	/// <summary>
	/// True when there is no live crate target, which stops the LaserShoot calls in states 4 and 5.
	/// </summary>
	private bool pbooTargetExploded;

	private UnityEngine.Renderer prndInner;
	private UnityEngine.Material pmatInner;
	private UnityEngine.Shader pshdInner;
	private UnityEngine.Texture ptexInner;
	/// <summary>
	/// True while IR view has nulled the inner material and the cached one must be put back.
	/// </summary>
	private bool pbooMaterialChanged;

	public sctAvarice()
	{
		// The same period times the takeoff roll and both crash phases, so each lasts 12 seconds.
		pfltPeriod = 12f;
		c0 = UnityEngine.Color.green;
		c1 = UnityEngine.Color.yellow;
		c2 = UnityEngine.Color.red;
		lengthOfLineRenderer = 2;
		pvecCenter = new UnityEngine.Vector3(0, 100, 0);
		pfltNavLightFlashTimeout = 2f;
		pfltForceForward = 10f;
		pfltRotateSpeed = 0.1f;
		pfltSpeedTarget = 200f;
		pfltSpeedTop = 200f;
		pfltTargetDistancePrevious = 999999.9f;
	}

	public virtual void Awake()
	{
		UnityEngine.GameObject lobjGameObject = null;

		pgobMarker = UnityEngine.GameObject.Find("Marker");

		UnityEngine.Transform lobjTransform = transform.Find("white");
		if (lobjTransform != null)
		{
			prndWhiteNavLight = (UnityEngine.Renderer) lobjTransform.GetComponent(typeof(UnityEngine.Renderer));
			// Flashing is turned on only when a white light exists, because FixedUpdate toggles
			// that renderer without a null check.
			pbooNavLightFlash = true;
		}
		else
		{
			print("white is null");
		}

		lobjTransform = transform.Find("red");
		if (lobjTransform != null)
		{
			prndRedNavLight = (UnityEngine.Renderer) lobjTransform.GetComponent(typeof(UnityEngine.Renderer));
		}

		lobjTransform = transform.Find("green");
		if (lobjTransform != null)
		{
			prndGreenNavLight = (UnityEngine.Renderer) lobjTransform.GetComponent(typeof(UnityEngine.Renderer));
		}

		rigidbody.position = new UnityEngine.Vector3(RunwayX, 1, RunwayZ);

		if (RunwayX + RunwayZ > 0)
		{
			pbooSquadLeader = true;
			// Integer Random.Range excludes 4, giving 0 to 3 and so a heading of 45, 135, 225 or
			// 315.
			sfltY = UnityEngine.Random.Range(0, 4) * 90 + 45;

			// Opposite headings share a runway: 45 and 225 light the 0927 pair, and 135 and 315
			// light the 1836 pair.
			switch ((int) sfltY)
			{
				case 45:
					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight0927A");
					lobjGameObject.renderer.enabled = true;

					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight0927B");
					lobjGameObject.renderer.enabled = true;
					break;

				case 135:
					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight1836A");
					lobjGameObject.renderer.enabled = true;

					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight1836B");
					lobjGameObject.renderer.enabled = true;
					break;

				case 225:
					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight0927A");
					lobjGameObject.renderer.enabled = true;

					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight0927B");
					lobjGameObject.renderer.enabled = true;
					break;

				case 315:
					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight1836A");
					lobjGameObject.renderer.enabled = true;

					lobjGameObject = UnityEngine.GameObject.Find("RunwayLight1836B");
					lobjGameObject.renderer.enabled = true;
					break;
			}
		}
	}

	public virtual void Start()
	{
		sbooLaunch = false;
		UnityEngine.Vector3 lvecEulerAngles = transform.eulerAngles;
		lvecEulerAngles.y = sfltY;
		transform.eulerAngles = lvecEulerAngles;

		// Rotation stays frozen through the takeoff roll; state 1 lifts the constraints when the
		// body turns kinematic.
		rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezeRotationX | UnityEngine.RigidbodyConstraints.FreezeRotationY | UnityEngine.RigidbodyConstraints.FreezeRotationZ;

		pausAudio = (UnityEngine.AudioSource) gameObject.GetComponent(typeof(UnityEngine.AudioSource));
		// Counted once here and removed once in DeadAvarice.
		sctFight.sintNuisanceCount++;
		prndInner = (UnityEngine.Renderer) gameObject.GetComponentInChildren(typeof(UnityEngine.Renderer));

		// The original material, shader and texture are cached so FixedUpdate can restore them
		// after IR view nulls the material.
		pmatInner = prndInner.material;
		pshdInner = prndInner.material.shader;
		ptexInner = prndInner.renderer.material.mainTexture;

		// Two-point red beam in world space; giving both ends the same position hides it.
		lineRenderer = (UnityEngine.LineRenderer) gameObject.AddComponent(typeof(UnityEngine.LineRenderer));
		lineRenderer.material = new UnityEngine.Material(UnityEngine.Shader.Find("Particles/Additive"));
		lineRenderer.SetWidth(0.1f, 0.1f);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
		lineRenderer.useWorldSpace = true;
		lineRenderer.SetColors(c2, c2);
	}

	public virtual IEnumerator Audio(bool booUnderwaterMatters, string strLoad1, float fltVolume1, bool booLoop1, string strLoad2, float fltVolume2, bool booLoop2)
	{
		// Stopping first means each call cuts off whatever was playing, a looping clip included.
		pausAudio.Stop();

		// With booUnderwaterMatters false the clip always plays; otherwise it plays only when the
		// player's underwater state equals pbooAudioPlayWhenUnderwaterNOTAbove.
		if (!booUnderwaterMatters || sctFly.sbooUnderwater == pbooAudioPlayWhenUnderwaterNOTAbove)
		{
			pausAudio.clip = (UnityEngine.AudioClip) UnityEngine.Resources.Load(strLoad1);
			pausAudio.volume = fltVolume1;
			pausAudio.Play();
			pausAudio.loop = booLoop1;
			pstrClip = strLoad1;
			pbooLoop = booLoop1;
			pfltVolume = fltVolume1;

			// The second clip starts only after waiting the first clip's full length, and only
			// when a second name was given and the first clip loaded.
			if (strLoad2 != string.Empty && pausAudio.clip != null)
			{
				yield return new UnityEngine.WaitForSeconds(pausAudio.clip.length);
				pausAudio.clip = (UnityEngine.AudioClip) UnityEngine.Resources.Load(strLoad2);
				if (pausAudio.clip != null)
				{
					pausAudio.volume = fltVolume2;
					pausAudio.Play();
					pausAudio.loop = booLoop2;
					pstrClip = strLoad2;
					pbooLoop = booLoop2;
					pfltVolume = fltVolume2;
				}
			}
		}
	}

	public virtual void DeadAvarice()
	{
		// A state above 5 means the aircraft is already dead, so repeated hits neither restart the
		// crash nor decrement the count twice.
		if (pintLifetime > 5)
		{
			return;
		}

		pintLifetime = 6;
		pfltTime = UnityEngine.Time.time;
		StartCoroutine(Audio(false, "Audio/Explosion", 1, false, string.Empty, 1, false));

		if (sctFight.sintNuisanceCount > 0)
		{
			sctFight.sintNuisanceCount--;
		}
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		// The wreck gets forward velocity at its current speed plus a random upward part; at speed
		// 100 the upward part is between 0 and 100.
		rigidbody.velocity = transform.TransformDirection(UnityEngine.Vector3.forward * pfltSpeed) + transform.TransformDirection(UnityEngine.Vector3.up * UnityEngine.Random.Range(0, pfltSpeed));

		// The flames are parented at local zero so they follow the falling wreck.
		pgobExplosionFlames = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(pgobLargeFlames, transform.position, transform.rotation);
		pgobExplosionFlames.transform.parent = transform;
		pgobExplosionFlames.transform.localPosition = UnityEngine.Vector3.zero;
		pgobExplosionFlames.particleEmitter.emit = true;
		// Equal ends collapse any beam that was showing.
		lineRenderer.SetPosition(1, transform.position);
		lineRenderer.SetPosition(0, transform.position);
	}

	public virtual void Flared()
	{
		if (pintLifetime < 6)
		{
			DeadAvarice();
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// Contact with the terrain is ignored; any other collision destroys the aircraft.
		if (collision.gameObject.name == "Terrain")
		{
			return;
		}

		DeadAvarice();
	}


	public virtual void FixedUpdate()
	{
		float lfltHeight = transform.position.y;
		// A crate index is drawn on every step, but only state 4 uses it.
		int lintRandomCrate = UnityEngine.Random.Range(0, sctCargo.saryCrates.Length);
		// A point above the origin at this aircraft's own height, so turning toward it steers home
		// without pitching.
		UnityEngine.Vector3 lvecDirection = new UnityEngine.Vector3(0, lfltHeight, 0);
		float lfltDistanceFromHome = UnityEngine.Vector3.Distance(UnityEngine.Vector3.zero, transform.position);
		UnityEngine.Vector3 lvecTarget = sctFly.svecXYZ;
		float lfltDistanceFromTarget = UnityEngine.Vector3.Distance(lvecTarget, transform.position);
		UnityEngine.Quaternion lobjLookRotation;
		UnityEngine.Vector3 lvecEulerAngles;
		UnityEngine.Vector3 lvecPosition;

		switch (pintLifetime)
		{
			case 0:
				// Only the leader can trigger the launch, and only while the player is within 128
				// units.
				if (pbooSquadLeader && lfltDistanceFromTarget < 128)
				{
					sbooLaunch = true;
				}

				if (sbooLaunch)
				{
					StartCoroutine(Audio(false, "Audio/FeisarLaunch1", 1, false, string.Empty, 1, false));
					pfltTime = UnityEngine.Time.time;
					pintLifetime++;
				}
				break;

			case 1:
				rigidbody.AddRelativeForce(UnityEngine.Vector3.forward * pfltForceForward);
				// Speed rises 10 per second up to 100 while the force pushes the body, which is
				// not yet kinematic.
				pfltSpeed += UnityEngine.Time.deltaTime * 10;
				if (pfltSpeed > 100)
				{
					pfltSpeed = 100;
				}

				// After pfltPeriod seconds on the roll the body becomes kinematic, and from here
				// on it is moved by Translate.
				if (UnityEngine.Time.time - pfltTime > pfltPeriod)
				{
					pintLifetime++;
					pfltSpeed = 100;
					rigidbody.constraints = UnityEngine.RigidbodyConstraints.None;
					rigidbody.isKinematic = true;
					StartCoroutine(Audio(false, "Audio/FeisarB", 1, true, string.Empty, 1, false));
				}
				break;

			case 2:
				// The nose pitches up about one degree per second until height exceeds a tenth of
				// the distance from the origin; at 800 away it climbs past 80.
				if (lfltHeight > (lfltDistanceFromHome / 10))
				{
					pintLifetime++;
					pfltRotateSpeed = 0.1f;
				}
				else
				{
					lvecEulerAngles = transform.eulerAngles;
					lvecEulerAngles.x = transform.eulerAngles.x - UnityEngine.Time.deltaTime;
					transform.eulerAngles = lvecEulerAngles;
				}
				transform.Translate(UnityEngine.Vector3.forward * pfltSpeed * UnityEngine.Time.deltaTime);
				break;

			case 3:
				// Integer Range gives 0 to 999, so each step has one chance in 1000 of switching
				// to the attack approach of state 4.
				if (UnityEngine.Random.Range(0, 1000) >= 999)
				{
					pfltRotateSpeed = 0.25f;
					pintLifetime++;
				}

				// Beyond 512 from the origin it turns home and holds a tenth of that distance as
				// height: 1500 away holds 150, while 600 away gives 60, which is floored to 100.
				if (lfltDistanceFromHome > 512)
				{
					lobjLookRotation = UnityEngine.Quaternion.LookRotation(lvecDirection - transform.position);
					transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, lobjLookRotation, UnityEngine.Time.deltaTime * pfltRotateSpeed);

					lfltHeight = lfltDistanceFromHome / 10;
					if (lfltHeight < 100)
					{
						lfltHeight = 100;
					}
				}
				else
				{
					// No target was chosen on this pass, so the laser stays off
					pbooTargetExploded = true;
					pfltRotateSpeed = 0.1f;
					pintLifetime = 5;
				}

				lvecPosition = transform.position;
				lvecPosition.y = lfltHeight;
				transform.position = lvecPosition;
				transform.Translate(UnityEngine.Vector3.forward * pfltSpeed * UnityEngine.Time.deltaTime);
				break;

			case 4:
				// Same homing as state 3, but reaching 512 from the origin starts a strafing run
				// at a random crate.
				if (lfltDistanceFromHome > 512)
				{
					lobjLookRotation = UnityEngine.Quaternion.LookRotation(lvecDirection - transform.position);
					transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, lobjLookRotation, UnityEngine.Time.deltaTime * pfltRotateSpeed);

					lfltHeight = lfltDistanceFromHome / 10;
					if (lfltHeight < 100)
					{
						lfltHeight = 100;
					}
				}
				else
				{
					pvecTarget = sctCargo.saryCrates[lintRandomCrate];
					pbooTargetExploded = false;

					pfltRotateSpeed = 0.1f;
					// Each strafing run adds one to the shared pass count.
					sctBalloonFight.sintAircraftPassCount++;
					pintLifetime++;
				}
				
				lvecPosition = transform.position;
				lvecPosition.y = lfltHeight;
				transform.position = lvecPosition;
				transform.Translate(UnityEngine.Vector3.forward * pfltSpeed * UnityEngine.Time.deltaTime);

				if (!pbooTargetExploded)
				{
					LaserShoot(lfltDistanceFromHome);
				}
				break;

			// Outbound leg: above 100 the nose eases toward the line of a tenth of the distance,
			// and at or below 100 the height is pinned to 100 and the nose is lifted.
			case 5:
				if (lfltHeight > 100)
				{
					if (lfltHeight < (lfltDistanceFromHome / 10))
					{
						lvecEulerAngles = transform.eulerAngles;
						lvecEulerAngles.x = transform.eulerAngles.x - UnityEngine.Time.deltaTime;
						transform.eulerAngles = lvecEulerAngles;
					}
					else
					{
						lvecEulerAngles = transform.eulerAngles;
						lvecEulerAngles.x = transform.eulerAngles.x + UnityEngine.Time.deltaTime;
						transform.eulerAngles = lvecEulerAngles;
					}
				}
				else
				{
					lfltHeight = 100;
					lvecPosition = transform.position;
					lvecPosition.y = lfltHeight;
					transform.position = lvecPosition;
					lvecEulerAngles = transform.eulerAngles;
					lvecEulerAngles.x = transform.eulerAngles.x - UnityEngine.Time.deltaTime;
					transform.eulerAngles = lvecEulerAngles;
				}
				transform.Translate(UnityEngine.Vector3.forward * pfltSpeed * UnityEngine.Time.deltaTime);

				// Beyond 2000 and at or above that line it goes back to cruising; at 2500 away it
				// needs a height of 250.
				if (lfltDistanceFromHome > 2000 && lfltHeight >= (lfltDistanceFromHome / 10))
				{
					pintLifetime = 3;
				}

				if (!pbooTargetExploded)
				{
					LaserShoot(lfltDistanceFromHome);
				}
				break;

			case 6:
				// After the first crash period the hull and whichever nav lights exist take the
				// texK texture, and the texture cache is replaced so an IR restore keeps it.
				if (UnityEngine.Time.time - pfltTime > pfltPeriod)
				{
					ptexInner = (UnityEngine.Texture) UnityEngine.Resources.Load("Texture/texK");
					prndInner.material.mainTexture = ptexInner;
					// A model may lack any of its nav lights
					if (prndWhiteNavLight != null)
					{
						prndWhiteNavLight.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Texture/texK");
					}
					if (prndRedNavLight != null)
					{
						prndRedNavLight.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Texture/texK");
					}
					if (prndGreenNavLight != null)
					{
						prndGreenNavLight.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Texture/texK");
					}

					pfltTime = UnityEngine.Time.time;
					// A distance this large takes LaserShoot's out-of-range branch, which hides
					// the beam and resets the tracker.
					LaserShoot(1000000);
					pintLifetime++;
				}
				break;

			case 7:
				if (UnityEngine.Time.time - pfltTime > pfltPeriod)
				{
					pgobExplosionFlames.particleEmitter.emit = false;
					pintLifetime++;
				}
				break;

			case 8:
				// Removed only once it has fallen below -1000, the player's y is positive and no
				// sound is playing.
				if (transform.position.y < -1000 && lvecTarget.y > 0 && pausAudio.isPlaying == false)
				{
					UnityEngine.Object.Destroy(gameObject);
				}
				break;
		}

		// Speed eases toward pfltSpeedTarget by one unit per second in every state, so going from
		// 100 to 200 takes about 100 seconds; Approximately then snaps it exactly.
		if (pfltSpeed > pfltSpeedTarget)
		{
			pfltSpeed -= UnityEngine.Time.deltaTime;
		}
		else if (pfltSpeed < pfltSpeedTarget)
		{
			pfltSpeed += UnityEngine.Time.deltaTime;
		}

		if (UnityEngine.Mathf.Approximately(pfltSpeedTarget, pfltSpeed))
		{
			pfltSpeed = pfltSpeedTarget;
		}



		// IR view nulls the inner material once; leaving it restores the cached material, shader
		// and texture.
		if (sctGUI.sbooIRSee)
		{
			if (pbooMaterialChanged == false)
			{
				prndInner.material = null;
				pbooMaterialChanged = true;
			}
		}
		else if (pbooMaterialChanged)
		{
			pbooMaterialChanged = false;
			prndInner.material = pmatInner;
			prndInner.material.shader = pshdInner;
			prndInner.material.mainTexture = ptexInner;
		}

		if (pbooNavLightFlash)
		{
			// Toggles the white light every pfltNavLightFlashTimeout seconds, 2 by default.
			if (UnityEngine.Time.time - pfltNavLightFlashTime > pfltNavLightFlashTimeout)
			{
				prndWhiteNavLight.enabled = !prndWhiteNavLight.enabled;
				pfltNavLightFlashTime = UnityEngine.Time.time;
			}
		}
	}

	/// <summary>
	/// Callers pass the distance from the origin. Below 256 the beam runs from the aircraft to the
	/// crate and the distance to the crate is tracked, and the first call on which that distance
	/// grows calls TargetExplode. For example, crate distances of 180, 120, 90 and then 95 fire on
	/// 95.
	/// </summary>
	public virtual void LaserShoot(float fltDistance)
	{
		float lfltDistance;

		if (fltDistance < 256)
		{
			lineRenderer.SetPosition(1, transform.position);
			lineRenderer.SetPosition(0, pvecTarget);

			lfltDistance = UnityEngine.Vector3.Distance(pvecTarget, transform.position);

			if (lfltDistance > pfltTargetDistancePrevious)
			{
				TargetExplode();

				pfltTargetDistancePrevious = 999999.9f;
				lineRenderer.SetPosition(1, transform.position);
				lineRenderer.SetPosition(0, transform.position);
			}
			else
			{
				pfltTargetDistancePrevious = lfltDistance;
			}
		}
		else
		{
			// Out of range the beam is hidden and the tracker reset, so the next run starts fresh.
			lineRenderer.SetPosition(1, transform.position);
			lineRenderer.SetPosition(0, transform.position);
			if (pfltTargetDistancePrevious != 999999.9f)
			{
				pfltTargetDistancePrevious = 999999.9f;
			}
		}
	}

	/// <summary>
	/// Pushes each rigidbody with a collider within 32 of the crate by an impulse of 32 with an
	/// upward modifier of 3; a body with several colliders is pushed once per collider. Marking the
	/// target exploded stops further beams until state 4 picks a new crate.
	/// </summary>
	public virtual void TargetExplode()
	{
		float lfltRadius = 32;
		float lfltForceMagnitude = 32;

		UnityEngine.Collider[] ltempColliders = UnityEngine.Physics.OverlapSphere(pvecTarget, lfltRadius);
		foreach (UnityEngine.Collider ltempCollider in ltempColliders)
		{
			if (ltempCollider.attachedRigidbody != null)
			{
				ltempCollider.attachedRigidbody.AddExplosionForce(lfltForceMagnitude, pvecTarget, lfltRadius, 3.0f, UnityEngine.ForceMode.Impulse);
			}
		}
		pbooTargetExploded = true;
	}

}
