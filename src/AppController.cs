using UnityEngine;

/// <summary>
/// Shared state of the colouring screens, and conversions between the 1080 x 1920 reference
/// screen and this one.
/// </summary>
public class AppController {

	public static bool _isDialog;
	public static bool isReadyToPaint;
	public static bool isFloodFill;
	public static bool isRemover;
	public static bool isSound = true;
	public static bool isSameColor;
	public static bool allow;

	// Together the Resources path of the design to colour.
	public static string selectMod = "Mandala coloring book/";
	public static string spriteToLoad = "design";

	public static Sprite saveDesignLoad;

	// Reference length to screen pixels.
	public static float getMWidth(float w)
	{
		return w * Screen.width / 1080f;
	}

	public static float getMHeight(float h)
	{
		return h * Screen.height / 1920f;
	}

	// Screen pixels back to reference length.
	public static float getRWidth(float w)
	{
		return w * 1080f / Screen.width;
	}

	public static float getRHeight(float h)
	{
		return h * 1920f / Screen.height;
	}
}
