using System;
using System.Collections.Generic;

/*
 * The flier: the camera the player steers, and the statics the other scripts read and write. The
 * mouse's offset from the screen centre turns it, the wheel sets its speed and a wheel click stops
 * it; a double wheel-click hides or shows the heads-up display. Left-click throws a flare about
 * twenty metres ahead, right-click drops one with the flier's momentum, and a double right-click
 * changes the vision. It also plays the scene music, acts on Emergency Recalibrate and loads the
 * level that sctGUI names.
 */
[Serializable]
public class sctFly : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static UnityEngine.Vector3 svecXYZ;
	[NonSerialized]
	public static float sfltSpeed;
	/// <summary>
	/// The status line; sctGUI shows the display only while it is not empty.
	/// </summary>
	[NonSerialized]
	public static string sstrFly;
	[NonSerialized]
	public static string sstrHeading;
	[NonSerialized]
	public static string sstrLevelName;
	[NonSerialized]
	public static bool sbooEmergencyRecalibrate;
	[NonSerialized]
	public static bool sbooCannotLeave;
	[NonSerialized]
	public static bool sbooUnderwater;
	[NonSerialized]
	public static bool sbooGotcha;
	[NonSerialized]
	public static bool sbooFlierCannotSteer;
	[NonSerialized]
	public static bool sbooCommitSuicide;

	public UnityEngine.GameObject pgobFlare;

	private UnityEngine.AudioSource pausAudio;
	private List<UnityEngine.GameObject> plstFlares;
	private bool pbooDisplay;
	private bool pbooMusic;
	private float pfltTurnRate;
	private float pfltSpeedPerWheel;
	private float pfltFlareThrow;
	private float pfltFlareReach;
	private float pfltDoubleClick;
	private float pfltRightClickTime;
	private float pfltWheelClickTime;

	public sctFly()
	{
		pfltTurnRate = 90f;
		pfltSpeedPerWheel = 100f;
		pfltFlareThrow = 20f;
		pfltFlareReach = 8f;
		pfltDoubleClick = 0.5f;
		pfltRightClickTime = -999f;
		pfltWheelClickTime = -999f;
	}

	public virtual void Awake()
	{
		pausAudio = (UnityEngine.AudioSource) gameObject.GetComponent(typeof(UnityEngine.AudioSource));
		plstFlares = new List<UnityEngine.GameObject>();
		pbooDisplay = true;
		sfltSpeed = 0;
		svecXYZ = transform.position;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 lvecMouse = UnityEngine.Input.mousePosition;
		UnityEngine.Vector3 lvecEulerAngles = transform.eulerAngles;
		float lfltHalfWidth = UnityEngine.Screen.width / 2f;
		float lfltHalfHeight = UnityEngine.Screen.height / 2f;

		if (sstrLevelName != null && sstrLevelName != string.Empty)
		{
			UnityEngine.Application.LoadLevel(sstrLevelName);
			sstrLevelName = string.Empty;
		}

		if (sbooEmergencyRecalibrate)
		{
			// Level again: no pitch or roll, the heading kept.
			lvecEulerAngles = new UnityEngine.Vector3(0, lvecEulerAngles.y, 0);
			sbooEmergencyRecalibrate = false;
		}

		sfltSpeed += UnityEngine.Input.GetAxis("Mouse ScrollWheel") * pfltSpeedPerWheel;

		if (UnityEngine.Input.GetMouseButtonDown(2))
		{
			sfltSpeed = 0;
			if (UnityEngine.Time.time - pfltWheelClickTime < pfltDoubleClick)
			{
				pbooDisplay = !pbooDisplay;
				pfltWheelClickTime = -999f;
			}
			else
			{
				pfltWheelClickTime = UnityEngine.Time.time;
			}
		}

		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			Flare(transform.position + transform.forward * pfltFlareThrow, UnityEngine.Vector3.zero);
		}

		if (UnityEngine.Input.GetMouseButtonDown(1))
		{
			Flare(transform.position, transform.forward * sfltSpeed);
			if (UnityEngine.Time.time - pfltRightClickTime < pfltDoubleClick)
			{
				// IR, then night, then normal vision.
				sctGUI.sintVisionSetting = (sctGUI.sintVisionSetting + 1) % 3;
				pfltRightClickTime = -999f;
			}
			else
			{
				pfltRightClickTime = UnityEngine.Time.time;
			}
		}

		// The further the mouse is from the centre mark, the faster the flier turns that way.
		lvecEulerAngles.y += (lvecMouse.x - lfltHalfWidth) / lfltHalfWidth * pfltTurnRate * UnityEngine.Time.deltaTime;
		lvecEulerAngles.x -= (lvecMouse.y - lfltHalfHeight) / lfltHalfHeight * pfltTurnRate * UnityEngine.Time.deltaTime;
		transform.eulerAngles = lvecEulerAngles;
		transform.Translate(UnityEngine.Vector3.forward * sfltSpeed * UnityEngine.Time.deltaTime);
		svecXYZ = transform.position;

		Status();
		Music();
	}

	// What a live flare reaches is flared; sctAvarice, sctBalloon and sctSphereInstance answer.
	public virtual void FixedUpdate()
	{
		plstFlares.RemoveAll(lgobFlare => lgobFlare == null);
		foreach (UnityEngine.GameObject lgobFlare in plstFlares)
		{
			foreach (UnityEngine.Collider lcolReached in UnityEngine.Physics.OverlapSphere(lgobFlare.transform.position, pfltFlareReach))
			{
				if (lcolReached.gameObject != gameObject)
				{
					lcolReached.gameObject.SendMessage("Flared", UnityEngine.SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public virtual void Flare(UnityEngine.Vector3 vecPosition, UnityEngine.Vector3 vecVelocity)
	{
		UnityEngine.GameObject lgobFlare = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(pgobFlare, vecPosition, transform.rotation);
		lgobFlare.rigidbody.velocity = vecVelocity;
		plstFlares.Add(lgobFlare);
	}

	// Heading is whole degrees from the way to the flyland centre; the status line gives speed,
	// distance and X, Y, Z from the centre, where Y is vertical.
	public virtual void Status()
	{
		UnityEngine.Vector3 lvecForward = transform.forward;
		UnityEngine.Vector3 lvecPosition = transform.position;
		float lfltHeading = (UnityEngine.Mathf.Atan2(lvecForward.x, lvecForward.z) - UnityEngine.Mathf.Atan2(-lvecPosition.x, -lvecPosition.z)) * UnityEngine.Mathf.Rad2Deg;

		sstrHeading = (UnityEngine.Mathf.RoundToInt(lfltHeading + 720) % 360).ToString();
		if (pbooDisplay)
		{
			sstrFly = "Speed " + UnityEngine.Mathf.RoundToInt(sfltSpeed) +
				"    Distance " + UnityEngine.Mathf.RoundToInt(lvecPosition.magnitude) +
				"    X,Y,Z " + UnityEngine.Mathf.RoundToInt(lvecPosition.x) + ", " + UnityEngine.Mathf.RoundToInt(lvecPosition.y) + ", " + UnityEngine.Mathf.RoundToInt(lvecPosition.z);
		}
		else
		{
			sstrFly = string.Empty;
		}
	}

	public virtual void Music()
	{
		if (sctGUI.sintUseMusic == 1 && !pbooMusic)
		{
			pausAudio.clip = (UnityEngine.AudioClip) UnityEngine.Resources.Load("Audio/" + sctGUI.sstrSceneClipName);
			pausAudio.loop = sctGUI.sbooSceneClipLoop;
			pausAudio.Play();
			pbooMusic = true;
		}
		else if (sctGUI.sintUseMusic == 0 && pbooMusic)
		{
			pausAudio.Stop();
			pbooMusic = false;
		}
	}

}
