/*
 * Once the Player is less than closeDistance behind on x and visible, moves vertically at
 * moveYSpeed until totaldistance runs out; on first contact it sends setBirdDead with 5.
 */
using UnityEngine;

public class animalHit : MonoBehaviour {
	
	private bool isHit;
	private birdAction ba;
	public float moveYSpeed;
	public float totaldistance;
	public float closeDistance;

	// Use this for initialization
	void Start () {
		ba=GameObject.FindGameObjectWithTag("Player").GetComponent("birdAction") as birdAction;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x-ba.playerX()<closeDistance && totaldistance>=0 && ba.isVisible()){
			transform.Translate(0f, moveYSpeed*Time.deltaTime, 0f);
			totaldistance-=Mathf.Abs(moveYSpeed*Time.deltaTime);
		}
	}
	
	void OnCollisionEnter(Collision collison){
	if(collison.gameObject.tag=="Player"&& !isHit){
		isHit=true;
		collison.gameObject.SendMessage("setBirdDead",5);
		}
	}
}
