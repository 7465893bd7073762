using UnityEngine;

/// <summary>
/// The background music on the main camera, and the clip that ends a level.
/// </summary>
public class AudioControl : MonoBehaviour {

	public AudioSource backMusic;
	public AudioClip winClip;
	public AudioClip loseClip;
	
	public void startGame(){
		backMusic.Play();
	}
	
	//false pauses the music, true goes on with it
	public void switchBackMusic(bool isOn){
		if(isOn){
			backMusic.Play();
		}else{
			backMusic.Pause();
		}
	}
	
	public void setGameEnd(bool isWin){
		backMusic.Stop();
		backMusic.PlayOneShot(isWin?winClip:loseClip);
	}
}
