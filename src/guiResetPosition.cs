/*
 * Moves a GUITexture once in Awake, either anchoring its pixel inset to the top or right screen
 * edge by the y and x offsets, or centring it.
 */
using UnityEngine;

public class guiResetPosition : MonoBehaviour
{


private GUITexture backgui;
public float y;
public float x;
//settings
public bool isUp;//the y axis
public bool isLeft;// the x axis
public bool isCenter;
	
	void Awake ()
	{

		backgui = this.GetComponent("GUITexture") as GUITexture;
		Rect temppos = backgui.pixelInset;
		if (isUp == true)
		{
			// Screen pixel y counts up from the bottom, so this puts the inset's bottom edge y
			// pixels below the top.
			temppos.y = Screen.height - y;
		}
		if (isLeft == false)
		{
			temppos.x = Screen.width - temppos.width -x;
		}
		if (isCenter == true)
		{
			// Centring runs last and overrides both edge settings; for example, width 100 on an
			// 800-pixel screen gives x = 350.
			temppos.x = Screen.width /2 - temppos.width/2;
			temppos.y = Screen.height /2 - temppos.height/2;
		}

			backgui.pixelInset = temppos;
		
	}


}
