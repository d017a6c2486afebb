/*
 * On start, sets the object's world Euler angles to a random value between min and max on each
 * axis.
 */
using UnityEngine;


public class CFX_Demo_RandomDir : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		transform.eulerAngles = new Vector3(Random.Range(min.x, max.x),Random.Range(min.y, max.y),Random.Range(min.z, max.z));
	}

	public Vector3 min = new Vector3(0,0,0);
	public Vector3 max = new Vector3(0,360,0);
}
