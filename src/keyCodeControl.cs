using UnityEngine;

public class keyCodeControl : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKey fires every frame while Escape is held, so the load can be requested more than
		// once.
		if (Input.GetKey(KeyCode.Escape))
		{
			MenuControl.isLevelToGame = false;
			Application.LoadLevel("Loading");
		}
	}
}
