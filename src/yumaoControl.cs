/*
 * Plays feather particles from two effectControl slots. The small one fires on trigger contact
 * with anything but the player or pickups.
 */
using UnityEngine;

public class yumaoControl : MonoBehaviour
{
	
public effectControl[] yumaoEffects; //0 is the Big yumao, 1 is the small yumao

void OnTriggerEnter(Collider other)
{
	if (other.gameObject.tag != "Player"&& other.gameObject.tag != "star" && other.gameObject.tag != "cherry" && other.gameObject.tag !="helpItem")
	{
		showSmall();
	}
}

public void showSmall()
{
	// This needs at least two entries in yumaoEffects, or the index throws.
	yumaoEffects[1].showParticleAtItsOriginalPosition();
}

public void showBig()
{
	yumaoEffects[0].showParticleAtItsOriginalPosition();
}
}
