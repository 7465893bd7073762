/*
 * Handles a pickup item touched by the player: it plays the cherry sound, shows the particle
 * effect, passes its type to ItemReaction and destroys itself. The scene objects it needs are
 * found by tag in Start.
 */
using UnityEngine;

public class helpItemEat : MonoBehaviour
{

private gameSoundEffect soundEffect;
private bool isEat;
private effectControl effectCol;
public int helpItemType;
public ItemReaction itemReaction;
	// Use this for initialization
	void Start ()
	{
		soundEffect = GameObject.FindGameObjectWithTag("SoundControl").GetComponent("gameSoundEffect") as gameSoundEffect;
		isEat = false;
		effectCol  = GameObject.FindGameObjectWithTag("starEatEffect").GetComponent("effectControl") as effectControl;
		itemReaction = GameObject.FindGameObjectWithTag("gameControl").GetComponent("ItemReaction") as ItemReaction;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Destroy takes effect only at the end of the frame, so isEat stops a second trigger
			// in that frame from applying the item twice.
			if (isEat == false)
			{
			soundEffect.playEatCherrySound();
			isEat = true;
			effectCol.showParticleUp(transform);
			itemReaction.eatHelpItem(helpItemType);
			Destroy(gameObject);
			}
		}
	}
}
