using UnityEngine;

public class gearRotation : MonoBehaviour
{
public float rotateSpeed;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // The gear rotates in place about its own position, at rotateSpeed degrees per second.
	    transform.RotateAround(transform.position, Vector3.forward, rotateSpeed * Time.deltaTime);
	}
}
