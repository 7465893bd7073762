/*
 * Puts the tips texture on the first GUITexture at start; destroyTip removes every GUITexture
 * component in the array.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {
	
	public GUITexture[] tutorialTip;
	public Texture2D tips;
	
	void Start () {
		tutorialTip[0].texture=tips;
	}
	
	public void destroyTip(){
		for(int temp=0;temp<tutorialTip.Length;temp++){
			Destroy(tutorialTip[temp]);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
