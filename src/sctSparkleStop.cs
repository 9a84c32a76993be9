/*
 * Removes its game object after pfltEmitTime seconds, three by default, counted down each frame.
 */
using System;

[Serializable]
public class sctSparkleStop : UnityEngine.MonoBehaviour
{
	public float pfltEmitTime;

	public sctSparkleStop()
	{
		pfltEmitTime = 3f;
	}

	public virtual void Update()
	{
		pfltEmitTime -= UnityEngine.Time.deltaTime;
		if (pfltEmitTime < 0)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

}
