using UnityEngine;

public class GUIUtils
{
	/// <summary>
	/// Finds the named texture and scales its pixelInset from the 800 x 480 layout of the art to the screen.
	/// </summary>
	public static GUITexture FindAndFit(string name)
	{
		GUITexture tex = GameObject.Find(name).guiTexture;
		float sx = Screen.width / 800f;
		float sy = Screen.height / 480f;
		Rect r = tex.pixelInset;
		tex.pixelInset = new Rect(r.x * sx, r.y * sy, r.width * sx, r.height * sy);
		return tex;
	}
}
