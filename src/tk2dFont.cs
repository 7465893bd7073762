using UnityEngine;
	
[AddComponentMenu("2D Toolkit/Backend/tk2dFont")]
/// <summary>
/// Primary font class. Attach this to a GameObject to make it a font.
/// </summary>
public class tk2dFont : MonoBehaviour
{
	/// <summary>
	/// The BMFont source file containing the definition of this font
	/// Set to null if you want to disable the Edit button in the inspector.
	/// </summary>
	public  Object bmFont;
	public Material material;
	public Texture texture;
	public Texture2D gradientTexture;
	/// <summary>
	/// When set, characters are duplicated across upper and lower case, so the count is not the
	/// same as numCharacters.
	/// </summary>
	public bool dupeCaps;
	public bool flipTextureY;
	public bool manageMaterial = false;
	
	// legacy height props deprecated, but reading to ensure upgradation from legacy format
	public int targetHeight = 640;
	public float targetOrthoSize = 1;
	
	public int gradientCount = 1;
	
	/// <summary>
	/// Concrete data in this font
	/// </summary>
	public tk2dFontData data;
	
	// num characters in the font (not dupecaps adjusted)
	[System.NonSerialized]
	[HideInInspector]
	public int numCharacters = 256;
}
