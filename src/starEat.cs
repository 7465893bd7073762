/*
 * Collects a star when the player touches it: it plays the star sound, adds num to the sound
 * controller's tally, shows the particle effect and destroys the star.
 */
using UnityEngine;

public class starEat : MonoBehaviour
{

private gameSoundEffect soundEffect;
private bool isEat;
public int num;
private effectControl effectCol;
	// Use this for initialization
	void Start ()
	{
		soundEffect = GameObject.FindGameObjectWithTag("SoundControl").GetComponent("gameSoundEffect") as gameSoundEffect;
		isEat = false;
		effectCol  = GameObject.FindGameObjectWithTag("starEatEffect").GetComponent("effectControl") as effectControl;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// isEat stops a repeat trigger before the end-of-frame Destroy, so num is counted only
			// once.
			if (isEat == false)
			{
			soundEffect.playEatStarSound(num);
			isEat = true;
			effectCol.showParticleUp(transform);
			Destroy(gameObject);
			}
		}
	}
}
