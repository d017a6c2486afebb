using UnityEngine;

/// <summary>
/// Stops a looping particle system a set time after it is enabled. If effectDuration is zero or
/// less, the effect never stops, because the countdown only runs while it is positive.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {

#region Variables
// Duration of the particle effects before it stops
public float effectDuration = 2.5f;

// Private variable
private float effectSpawnTime;
#endregion

#region Monobehaviour Functions
void OnEnable()
{
	// Resets on every enable, so a reused effect gets the full duration again.
	effectSpawnTime = effectDuration;
}

// Update is called once per frame
void Update () 
{
	if (effectSpawnTime > 0)
	{
		effectSpawnTime -= Time.deltaTime;
		if (effectSpawnTime <= 0)
		{
			GetComponent<ParticleSystem>().Stop(true);
			// A translate script on the same object is disabled too, so the effect stops moving
			// once it stops emitting.
			CFX_Demo_Translate upTranslate = this.gameObject.GetComponent<CFX_Demo_Translate>();
			
			if (upTranslate != null)
				upTranslate.enabled = false;	
		}
	}
}
#endregion
}
