using UnityEngine;

public class crossRotate : MonoBehaviour {

	private Transform pivot;
	public float rotateSpeed;
	// Use this for initialization
	void Start () {
		pivot = transform.FindChild("crossPivot");
	}
	
	// Update is called once per frame
	void Update () {
		// Spins around the child named crossPivot, which must exist or the lookup gives null.
		transform.RotateAround(pivot.position,Vector3.forward,rotateSpeed*Time.deltaTime);
	}
}
