/*
 * Moves the object each frame along a direction picked once at start, and can add gravity too.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate: MonoBehaviour
{
	public float speed = 30;
	public bool gravity = false;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	
	private Vector3 dir;
	
	void Start ()
	{
		dir = new Vector3(Random.Range (0f, 360f),Random.Range (0f, 360f),Random.Range (0f, 360f)).normalized;
		// Scale zeroes the axes that are zero in axis, and the sum with baseDir is not
		// renormalised, so the actual speed varies with axis and baseDir.
		dir.Scale(axis);
		dir += baseDir;
	}
	
	void Update ()
	{
		transform.Translate (dir * speed * Time.deltaTime);
		if (gravity)
			transform.Translate (Physics.gravity * Time.deltaTime);
	}
}
