/*
 * Adds a fixed Euler step to the local rotation every 0.0167 seconds until cancelled.
 */
using UnityEngine;

public class rotation : MonoBehaviour {

    public float xRotation; 
    public float yRotation;
    public float zRotation;

    void Start()
    {
        InvokeRepeating("rotate", 0, .0167f);
    }

    void OnDisable()
    {
        // Disabling cancels the schedule, and Start does not run again, so only clickOn resumes
        // it.
        CancelInvoke();
    }
    public void clickOn()
    {
        InvokeRepeating("rotate", 0, .0167f);
    }
    public void clickOff()
    {
        CancelInvoke();
    }
    void rotate()
    {
        transform.localEulerAngles += new Vector3(xRotation, yRotation, zRotation);
    }
}
