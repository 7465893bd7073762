using UnityEngine;

/// <summary>
/// A gear, cross, bar, the ground or the ceiling: the bird dies on it in the direction set here.
/// </summary>
public class obstacleHit : MonoBehaviour {
	
	private bool isHit;
	//1 up, 2 down, 3 left, 4 right
	public int direction;
	
	void OnCollisionEnter(Collision collison){
	if(collison.gameObject.tag=="Player"&& !isHit){
		isHit=true;
		collison.gameObject.SendMessage("setBirdDead",direction);
		}
	}
}
