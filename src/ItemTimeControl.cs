using UnityEngine;

/// <summary>
/// Counts a power-up's time down on game time, then tells the registered reaction once.
/// </summary>
public class ItemTimeControl : MonoBehaviour {

	private ItemReaction itemReaction;
	private float timeLeft;
	private bool isCounting;
	
	public void registerItemReaction(ItemReaction reaction){
		itemReaction=reaction;
	}
	
	public void startCount(float seconds){
		timeLeft=seconds;
		isCounting=true;
	}
	
	void Update(){
		if(isCounting){
			timeLeft-=Time.deltaTime;
			if(timeLeft<=0){
				isCounting=false;
				itemReaction.helpItemEnds();
			}
		}
	}
}
