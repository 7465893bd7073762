using UnityEngine;

public class touchToContinue : MonoBehaviour
{

public Animation touchScale;


	// Use this for initialization
	void Start ()
	{
		// Loops the scale pulse of the touch prompt for as long as it exists.
		touchScale.wrapMode = WrapMode.Loop;
		touchScale.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
