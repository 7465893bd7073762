using UnityEngine;

public class halfBarRotation : MonoBehaviour
{

	private Transform pivot; 
	public float rotateSpeed;//should be negative or positive
	public float currentRotation;
	
	// Use this for initialization
	void Start ()
	{
		//assign transform
		pivot = this.transform.FindChild("halfPivot");
	
		//set intial rotation;
		currentRotation = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Swings about the child "halfPivot", which must exist. It reverses at ±60 degrees of
		// accumulated rotation.
		transform.RotateAround(pivot.position, Vector3.forward, rotateSpeed * Time.deltaTime);
		currentRotation += rotateSpeed * Time.deltaTime;
		if (currentRotation > 60)
		{
			rotateSpeed *= -1;
			// Clamping to 60 records the angle without the overshoot, though the transform keeps
			// it, so small drift can build up.
			currentRotation = 60;
		}
		if (currentRotation < -60)
		{
			rotateSpeed *= -1;
			currentRotation = -60;
		}
	}
}
