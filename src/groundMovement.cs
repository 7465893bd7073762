using UnityEngine;

public class groundMovement : MonoBehaviour
{
//the target that to be followed
public Transform targetTransform;
//the main camera
private Transform cameraTransform;

private float relativeWidth;
	
	void Awake ()
	{
		cameraTransform = GameObject.FindGameObjectWithTag("MainCamera").GetComponent("Transform") as Transform;
	}

	// Use this for initialization
	void Start ()
	{
		// This gap to the target is measured once and is kept as the tile's fixed offset.
		relativeWidth = Mathf.Abs(targetTransform.position.x - transform.position.x);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once this tile has fully passed behind the camera, it jumps to one gap ahead of the
		// target tile, so the two tiles leapfrog.
		if (transform.position.x + relativeWidth < cameraTransform.position.x)
		{
			transform.position = new Vector3(targetTransform.position.x +
							 relativeWidth, transform.position.y, transform.position.z);
		}
	
	}
}
