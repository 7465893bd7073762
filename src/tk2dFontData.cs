using UnityEngine;
	
[System.Serializable]
/// <summary>
/// Data class to store character properties for the tk2dFont class
/// </summary>
public class tk2dFontChar
{
	/// <summary>
	/// p0 and p1 are the corners of the glyph quad. uv0 and uv1 are its texture coordinates.
	/// </summary>
	public Vector3 p0, p1;
	public Vector3 uv0, uv1;
	/// <summary>
	/// Holds one UV set per gradient, used when the font has gradients.
	/// </summary>
	public Vector2[] gradientUv;
	public float advance;
	
	public tk2dFontChar() {}
}

[System.Serializable]
/// <summary>
/// Kerning list item. Unused currently.
/// </summary>
public class tk2dFontKerning
{
	/// <summary>
	/// The pair of character codes this kerning amount applies to.
	/// </summary>
	public int c0, c1;
	public float amount;
}
	
[AddComponentMenu("2D Toolkit/Backend/tk2dFontData")]
public class tk2dFontData : MonoBehaviour
{
	public float lineHeight;
	
	/// <summary>
	/// List of font characters contained in this font. Directly maps to charInfos.
	/// </summary>
	public tk2dFontChar[] chars;
	
	/// <summary>
	/// List of kerning pairs (signed distances specifying the amount of space that should be
	/// added (could be negative) for each matching pair. Set up in the tk2dFontImporter
	/// window.
	/// </summary>
	public tk2dFontKerning[] kerning;
	
	/// <summary>
	/// Largest width across all characters
	/// </summary>
	public float largestWidth;
	
	public Material material;
	public Texture2D gradientTexture;
	public bool textureGradients;
	/// <summary>
	/// The number of gradient bands in gradientTexture. It must be at least 1.
	/// </summary>
	public int gradientCount = 1;
}
