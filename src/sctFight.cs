using System;

/*
 * The level's fight tally. sctSphere adds its enemies and sctAvarice counts itself in and out as a
 * nuisance; sctGUI shows both and sctBalloonFight compares against the nuisances.
 */
[Serializable]
public class sctFight : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static int sintEnemyCount;
	[NonSerialized]
	public static int sintNuisanceCount;

	public virtual void Awake()
	{
		// Static fields survive a scene load, so each flyland starts its tally at 0 before the
		// Starts add to it.
		sintEnemyCount = 0;
		sintNuisanceCount = 0;
	}

}
