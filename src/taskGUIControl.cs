using UnityEngine;

/// <summary>
/// Holds no behaviour at all.
/// </summary>
public class taskGUIControl : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
