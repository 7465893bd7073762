/*
 * Scrolls a sky layer at half the bird's speed once startSky is called. When the camera passes a
 * target transform, it moves the layer ahead of that target. The sky starts stopped, and stopSky
 * and startSky switch the flag.
 */
using UnityEngine;

public class skyMovement : MonoBehaviour
{



public birdAction ba;
private bool isStopMoving;
//the target that to be followed
public Transform targetTransform;
//the main camera
private Transform cameraTransform;

private float relativeWidth;

	// Use this for initialization
	void Start ()
	{
		cameraTransform = GameObject.FindGameObjectWithTag("MainCamera").GetComponent("Transform") as Transform;

		isStopMoving = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isStopMoving ==false)
		{
			// For example, a bird speed of 10 over a 0.02 s frame moves the sky 0.1 units.
			float distance = ba.getBirdSpeed() * 0.5f * Time.deltaTime;
			transform.Translate(distance,0,0);
			
			if (cameraTransform.position.x > targetTransform.position.x)
			{
				// If the sky is left of the target, it is mirrored to the same distance on the
				// right; if it is already right of the target, it stays where it is.
				relativeWidth  =  Mathf.Abs(targetTransform.position.x - transform.position.x);
				transform.position = new Vector3(targetTransform.position.x + relativeWidth, transform.position.y, transform.position.z);
			}
		}
	}
	public void stopSky()
	{
		if (!isStopMoving)
		{
			isStopMoving = true;
		}
	}

	public void startSky()
	{
		if (isStopMoving)
		{
			isStopMoving = false;
		}
	}
}
