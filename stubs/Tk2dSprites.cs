// Stand-in for 2D Toolkit's sprite components: nothing is drawn; an animated sprite keeps the
// clip it was told to play and its colour. A sprite's bounds come from its object's renderer.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public Color color = new Color(1, 1, 1, 1);
	public string playing;

	public void Play(string name)
	{
		playing = name;
	}
}
