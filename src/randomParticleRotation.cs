/*
 * Each time the object is enabled, adds a random turn of 0 to 360 degrees on each checked axis to
 * its local rotation, so repeated enables add up.
 */
using UnityEngine;

public class randomParticleRotation : MonoBehaviour {

    public bool x;
    public bool y;
    public bool z;



    void OnEnable () 
    {
        if(x){
            transform.localEulerAngles += new Vector3(Random.value * 360, 0, 0);
        }
        if (y){
            transform.localEulerAngles += new Vector3(0, Random.value * 360, 0);
        }
        if (z){
            transform.localEulerAngles += new Vector3(0, 0, Random.value * 360);
        }
	}
}
