using UnityEngine;

public class wormMove : MonoBehaviour
{

//move is begin, only trigger once during game play
private bool isMoveTime;
private bool hasMoved;
public float moveSpeed;
private  followTarget cameraMovement;
private bool isHit;
private birdAction ba;
	// Use this for initialization
	void Start ()
	{
		isMoveTime = false;
		hasMoved = false;
		cameraMovement = GameObject.FindGameObjectWithTag("MainCamera").GetComponent("followTarget") as followTarget;
		ba = GameObject.FindGameObjectWithTag("Player").GetComponent("birdAction") as birdAction;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		//move work
		if (isMoveTime == true && hasMoved == false)
		{
			float moveDistance = moveSpeed * Time.deltaTime;
			transform.Translate(moveDistance,0,0);
		}
		if (isMoveTime == false && hasMoved == false)
		{
			// The worm starts moving when the right edge of the camera reaches it.
			if(cameraMovement.getCameraMaxX() > transform.position.x)
			{
				isMoveTime = true;
			}
			
		}
		
		//stop work
		if (isMoveTime ==true && hasMoved == false)
		{

			// The worm stops for good once it is 4 units behind the left edge of the camera, and
			// it never restarts.
			if (cameraMovement.getCameraMinX() > (transform.position.x + 4))
			{
				hasMoved = true;
			}

		}
	}

	void OnTriggerEnter(Collider collison)
	{
		// Only a visible bird is killed, and only once. The argument 5 is passed to setBirdDead as
		// it is.
		if (collison.gameObject.tag == "Player"&& isHit == false && ba.isVisible())//check if player is invisible
		{
			isHit = true;//to avoid twice loop;
			collison.gameObject.SendMessage("setBirdDead", 5);
		}
	}

}
