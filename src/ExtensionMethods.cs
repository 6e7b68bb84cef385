using UnityEngine;
using UnityEngine.UI;

public static class ExtensionMethods
{
	/// <summary>
	/// Color the this image with opacity 1
	/// </summary>
	public static void ColorNonTransparent(this Image img)
	{
		Color newColor = img.color;
		// Color is a struct copied out of the property, so the copy is rebuilt with alpha 1 and
		// assigned back. Changing a field of the copy alone would not reach the image.
		newColor = new Color(newColor.r, newColor.g, newColor.b, 1f);
		img.color = newColor;
	}

	/// <summary>
	/// Color the this text with opacity 1
	/// </summary>
	public static void ColorNonTransparent(this Text txt)
	{
		Color newColor = txt.color;
		newColor = new Color(newColor.r, newColor.g, newColor.b, 1f);
		txt.color = newColor;
	}
	
	/// <summary>
	/// Color the this sprite renderer with opacity 1
	/// </summary>
	public static void ColorNonTransparent(this SpriteRenderer spriteRen)
	{
		Color newColor = spriteRen.color;
		newColor = new Color(newColor.r, newColor.g, newColor.b, 1f);
		spriteRen.color = newColor;
	}
	
	/// <summary>
	/// Set the 2D pos of the transform
	/// </summary>
	public static void SetPos2D(this Transform trans, Vector3 posNew)
	{
		// Only x and y come from posNew. The current z is kept, so depth ordering is unchanged.
		trans.position = new Vector3(posNew.x, posNew.y, trans.position.z);
	}
	
	/// <summary>
	/// Make the sprite renderer Transparent
	/// </summary>
	public static void ColorTransparent(this SpriteRenderer spriteRen)
	{
		Color newColor = spriteRen.color;
		// Same copy-and-assign pattern as above, with alpha 0.
		newColor = new Color(newColor.r, newColor.g, newColor.b, 0f);
		spriteRen.color = newColor;
	}

	/// <summary>
	/// Color the this image with opacity 0
	/// </summary>
	public static void ColorTransparent(this Image img)
	{
		Color newColor = img.color;
		newColor = new Color(newColor.r, newColor.g, newColor.b, 0f);
		img.color = newColor;
	}

	/// <summary>
	/// Color the this text with opacity 0
	/// </summary>
	public static void ColorTransparent(this Text txt)
	{
		Color newColor = txt.color;
		newColor = new Color(newColor.r, newColor.g, newColor.b, 0f);
		txt.color = newColor;
	}
}
