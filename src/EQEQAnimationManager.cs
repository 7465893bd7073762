using UnityEngine;

/// <summary>
/// Plays a panel's clips by name.
/// </summary>
public class EQEQAnimationManager : MonoBehaviour {

	public Animation panelAnimation;
	
	public void PlayAnimation(string name){
		panelAnimation.Play(name);
	}
}
