/*
 * Moves a GUIText's pixel offset once at Start so that it sits y pixels below the top or x pixels
 * left of the right edge.
 */
using UnityEngine;

public class guiTextResetPosition : MonoBehaviour
{

	public GUIText text;
	public float y;
	public float x;
	//settings
	public bool isUp;//the y axis
	public bool isLeft;// the x axis
		
	void Awake ()
	{
		
		text = this.GetComponent("GUIText") as GUIText;

	}

	void Start()
	{
		Vector2 textPosition = text.pixelOffset;
		if (isUp == true)
		{
			textPosition.y = Screen.height - y;
		}
		if (isLeft == false)
		{
			// The text's width is not subtracted here, so x sets where the offset point lands.
			textPosition.x = Screen.width - x;
		}

		text.pixelOffset = textPosition;
	}
		
}
