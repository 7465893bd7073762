using UnityEngine;

public class followTarget : MonoBehaviour {


	public birdAction ba;
		
	
	private CameraState cameraState;

	private float relativeWidth;
	private Camera cam;
	private float height,width;

	// Use this for initialization
	void Start () {
		 cam = GetComponent("Camera") as Camera;
		 height = 2*cam.orthographicSize;
		 width = height*cam.aspect;
		cameraState = CameraState.stop;	
		// The bird's starting offset from the camera; chase mode ends when the gap shrinks back to
		// this.
		relativeWidth = ba.playerX()-this.transform.position.x;
	}

	
	// Update is called once per frame
	void Update () {

		switch(cameraState)
			{
		case CameraState.follow:
			float moveDistance = ba.getBirdSpeed()*Time.deltaTime;
			transform.Translate(moveDistance,0,0);
			break;
		case CameraState.chase:
			// Chase runs at 1.5 times the bird speed until the original offset is restored, then
			// drops back to follow.
			moveDistance = ba.getBirdSpeed()*1.5f*Time.deltaTime;
			transform.Translate(moveDistance,0,0);
			detectDistance();
			break;
		case CameraState.stop:
			break;
			}
	}

	public void stopCamera()
	{
		if(cameraState!=CameraState.stop)
			cameraState = CameraState.stop;
	}

	public void startCamera()
	{
		if(cameraState!=CameraState.follow)
			cameraState = CameraState.follow;
	}


	//when need to chase the hero a little bit faster detect distince
	public void detectDistance()
	{
		if(ba.playerX()-this.transform.position.x<=relativeWidth)
		{
			cameraState = CameraState.follow;
		}

	}

	public float getCameraMaxX()
	{
		// The camera's x is its center, so the right edge is half the view width further.
		return this.transform.position.x+width/2;
	}

	public void setCameraStateChase()
	{
		cameraState = CameraState.chase;
	}

	public float getCameraMinX()
	{
		return this.transform.position.x-width/2;
	}

	private enum CameraState{follow,chase,stop}
}
