/*
 * Plays sound effects through one shared AudioSource and keeps a running total of the values
 * passed in by eaten stars, which getStarCollect returns.
 */
using UnityEngine;

public class gameSoundEffect : MonoBehaviour
{
public AudioClip eatStar;
public AudioClip eatCherry;
public AudioClip birdDead;
public AudioClip birdSing;
public AudioSource audioSource;

private int starInt;

	// Use this for initialization
	void Start ()
	{
		starInt = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void playEatStarSound(int type)
	{ 
		playClip(eatStar);
		// Adds the star's value rather than one per star, so a star with value 2 raises the total
		// by 2.
		starInt+= type;
	}
	
	public void playEatCherrySound()
	{
		playClip(eatCherry);
	}

	public void playBirdSingSound()
	{
		playClip(birdSing);
	}

	public void playBirdDeadSound()
	{
		playClip(birdDead);
	}

	public void playClip(AudioClip clip)
	{
		audioSource.clip = clip;
		// Play restarts the single source with the new clip, so a new effect cuts off any sound
		// still playing.
		audioSource.Play();
	} 

	public int getStarCollect(){
		return starInt;
	} 
	
}
