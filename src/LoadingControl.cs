using UnityEngine;

/// <summary>
/// The Loading scene: it goes on to the selected level, or back to the menu.
/// </summary>
public class LoadingControl : MonoBehaviour {

	void Awake(){
		//a level left through its pause menu leaves the time frozen
		Time.timeScale=1;
		if(MenuControl.isLevelToGame){
			Application.LoadLevel("Level"+DataControl.selectedLevelNum);
		}else{
			Application.LoadLevel("Menu");
		}
	}
}
