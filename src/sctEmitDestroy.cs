/*
 * Destroys its game object once pfltEmitTime, three seconds by default, counts below zero.
 */
using System;

[Serializable]
public class sctEmitDestroy : UnityEngine.MonoBehaviour
{
	public float pfltEmitTime;

	public sctEmitDestroy()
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
