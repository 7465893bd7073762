/*
 * When the player touches this cherry, it tells the player to eat it, plays the shared particle
 * effect at its position and destroys itself.
 */
using UnityEngine;

public class cherryEat : MonoBehaviour {

	private bool isEat;
	private effectControl effectCol;
	public float powerAdd;

	// Use this for initialization
	void Start () 
{
		effectCol = GameObject.FindGameObjectWithTag("cherryEatEffect").GetComponent("effectControl") as effectControl;
		isEat = false;
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			if(isEat==false)
			{
				// Set before Destroy, which takes effect only at the end of the frame, so a second
				// trigger cannot count the cherry twice.
				isEat = true;
				other.gameObject.SendMessage("eatCherry");
				effectCol.showParticleUp(this.transform);
				Destroy(this.gameObject);
			}
		}
	}
}
