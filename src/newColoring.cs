/*
 * Prepares a colouring-page sprite and maps touches onto it. Awake picks the sprite (loaded from
 * Resources by AppController's mode and name, taken from AppController.saveDesignLoad for a saved
 * design, or left as set for a blank page), caches the brush pixels, then CreateDummySprite makes
 * a writable RGBA32 copy that becomes the displayed sprite and FirstTime clears every non-black
 * pixel of it so only line art shows. PaintIt turns a screen touch into texel coordinates and, in
 * APPEAR mode, sets AppController.allow from the texture under the brush. TextureExtension holds
 * queue-based scanline flood fills; each ends with SetPixels only, so callers must call Apply, as
 * FirstTimeUpdate does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class newColoring : MonoBehaviour {
	
	/// <summary>
	/// Chooses the PaintIt branch and the newAlphaValue set in Awake: 1 for APPEAR, 0 for
	/// DISAPPEAR.
	/// </summary>
	public enum ACTION {APPEAR, DISAPPEAR}

	public Color[] pixels;
	public Texture2D brushTexture;
	
	public string path;

	public ACTION action = ACTION.DISAPPEAR;
	
	public int stepSize = 1;	
	
	
	Color color = Color.clear;

	int count;
	public Texture2D originalSpriteTexture;
	public bool thisItemSelected;

	Color colorPixel;


	Vector2 targetRectPosition_BottomLeft;
	Vector2 touchPos;
	Color spritecolor;
	float newAlphaValue;
	/// <summary>
	/// CreateDummySprite's recoloured copy of the original pixels; FirstTime then overwrites the
	/// texture, so this array is the only place that version stays.
	/// </summary>
	[HideInInspector]
	public Color[] pix;

	public enum WORK_ON { CLICK, DRAG }

	public WORK_ON workOn;

	public GameObject partical;

	Texture2D nugTexture;
	public bool blankPage;
	public bool updateDesign;
	public bool isColor;
	public bool isshine;
	public Color[] colorValue;
	Sprite tempSprite;

	int t;

	/// <summary>
	/// Order matters: the sprite must be set before tempSprite and originalSpriteTexture are read,
	/// brushWork needs brushTexture assigned, and FirstTime writes into the texture
	/// CreateDummySprite creates.
	/// </summary>
	void Awake()
	{
		AppController.isFloodFill = true;

		// For a blank page neither branch assigns a sprite, so the renderer's existing sprite is
		// used.
		if (!updateDesign)
		{
			
			if (!blankPage)
			{
				GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(AppController.selectMod + AppController.spriteToLoad);
			}
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = AppController.saveDesignLoad;
		}
		tempSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = tempSprite.texture;
		brushWork ();
		CreateDummySprite ();
		FirstTime ();
		switch (action) {

		case ACTION.APPEAR:
			newAlphaValue = 1;
			break;
		case ACTION.DISAPPEAR:
			newAlphaValue = 0;
			break;
		}

	}



	float myTime;


	public static bool matchingDone;

	Vector3 lastTouchMovePosition;
	bool started;

	public GameObject DesignMatch;
	Color[] brushTextureColor1D;
	Color[,] brushTextureColor;
	bool detected;

	[HideInInspector]
	public Texture2D maskedSpriteTexture;
	public Sprite originalSprite;

	Vector2 transformPixelPosition;

	/// <summary>
	/// originalSpriteTexture is read before the renderer's sprite is swapped at the end, so it
	/// still points at the loaded artwork, not at maskedSpriteTexture; FirstTime depends on that.
	/// </summary>
	public void CreateDummySprite()
	{
		originalSprite = GetComponent<SpriteRenderer>().sprite;

		originalSpriteTexture = GetComponent<SpriteRenderer> ().sprite.texture;

		int EndX = originalSpriteTexture.width;
		int EndY = originalSpriteTexture.height;
	
		// Sized to the whole source texture, not the sprite rect; Sprite.Create below cuts
		// originalSprite.rect out of it, so that rect must lie within these bounds.
		maskedSpriteTexture = new Texture2D (EndX, EndY, TextureFormat.RGBA32, false);

		pix = originalSprite.texture.GetPixels (0, 0, EndX, EndY);

		if (!updateDesign)
		{
			for (int i = 0; i < pix.Length; i++)
			{
				// On a fresh page only pure black line pixels survive; every other pixel, grey
				// edges included, becomes opaque 0.996 white. For a saved design only alpha-0
				// pixels are reset.
				if (pix[i] != Color.black)
				{
					pix[i] = new Color(0.996f, 0.996f, 0.996f, 1f);
				}
			}
		}
		else
		{
			for (int i = 0; i < pix.Length; i++)
			{
				if (pix[i].a == 0)
				{
					pix[i] = new Color(0.996f, 0.996f, 0.996f, 1f);
				}
			}
		}
		maskedSpriteTexture.SetPixels (pix);

		maskedSpriteTexture.Apply ();

		// Centred pivot and 100 pixels per unit; from here the renderer draws maskedSpriteTexture,
		// so later SetPixels and Apply on it show on screen.
		GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5f, 0.5f), 100);
	}


	/// <summary>
	/// Needs Camera.main and an AudioSource on this object; the click plays only when sound is on
	/// and nothing is already playing, so rapid taps do not restart it.
	/// </summary>
	public void PaintIt(Vector2 touchPos)
	{
		
		
		if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
		
		Vector3 newPos = Camera.main.WorldToScreenPoint (transform.localPosition);
		transformPixelPosition = new Vector2 (newPos.x, newPos.y);
		// Screen-space bottom-left of the sprite: its centre minus half the texture size as
		// converted by AppController.getMWidth and getMHeight.
		targetRectPosition_BottomLeft = new Vector2 (transformPixelPosition.x - AppController.getMWidth(maskedSpriteTexture.width) / 2f, transformPixelPosition.y - AppController.getMHeight(maskedSpriteTexture.height) / 2f);
		

		switch (action)
		{

		case ACTION.APPEAR:

			// Undoes scaling about the sprite's screen centre, dividing both axes by localScale.y;
			// e.g. centre x 500, scale 2, touch x 600 gives an unscaled x of 550.
			Vector2 unscaledTouchPos = new Vector2 ((touchPos.x - transformPixelPosition.x) / transform.localScale.y + transformPixelPosition.x, (touchPos.y - transformPixelPosition.y) / transform.localScale.y + transformPixelPosition.y);

			Vector2 inStartPos = new Vector2 (unscaledTouchPos.x - targetRectPosition_BottomLeft.x, unscaledTouchPos.y - targetRectPosition_BottomLeft.y);

			// A brush-sized square centred on the converted point: if getRWidth(inStartPos.x / 2)
			// gives 10 and the brush is 32 wide, startPos.x is -6 and endPos.x is 26.
			Vector2 startPos = new Vector2(AppController.getRWidth(inStartPos.x / 2f) - brushTexture.width / 2, AppController.getRHeight(inStartPos.y / 2f) - brushTexture.height / 2);
			Vector2 endPos = new Vector2(AppController.getRWidth(inStartPos.x / 2f) + brushTexture.width / 2, AppController.getRHeight(inStartPos.y / 2f) + brushTexture.height / 2);

			// These clamps work as max(0, start) and min(end, texture size): start -6 and end 26
			// give startX 0 and widthTotal 26.
			int startX = Mathf.RoundToInt(Mathf.Clamp(startPos.x, 0, startPos.x));
			int startY = Mathf.RoundToInt(Mathf.Clamp(startPos.y, 0, startPos.y));
			int endX = Mathf.RoundToInt(Mathf.Clamp(endPos.x, endPos.x, originalSpriteTexture.width));
			int endY = Mathf.RoundToInt(Mathf.Clamp(endPos.y, endPos.y, originalSpriteTexture.height));

			int widthTotal = endX - startX;
			int heightTotal = endY - startY;

			if (widthTotal >= 0 && heightTotal >= 0)
			{


				int actualTotalSize = widthTotal * heightTotal;

				Color[] AfterMixing = new Color[actualTotalSize];
				// GetPixels returns the block row by row from the bottom, so index 0 is its
				// bottom-left texel.
				Color[] BeforeMixing = maskedSpriteTexture.GetPixels(startX, startY, widthTotal, heightTotal);

				
				for (int i = 0; i < AfterMixing.Length; i++) {
					{
						// The compared colour has alpha 0; a matching texel sets allow to false,
						// any other texel sets it true.
						if (BeforeMixing [i] == new Color (0.98039216f, 0.98039216f, 0.98039216f, 0f)) {
							Debug.Log (BeforeMixing [i] + "  If");
							AppController.allow = false;


							break;
						} else {
							Debug.Log (BeforeMixing [i] + " else");
							AppController.allow = true;
							// Only the first texture pixel under the brush square is ever tested,
							// because both branches break, so each call sets AppController.allow
							// from that one pixel.
							break;
						}


					}
				}

			}
				
			break;

		case ACTION.DISAPPEAR:
			break;
		}

	}


	/// <summary>
	/// Rebuilds all of maskedSpriteTexture from the original artwork, replacing what
	/// CreateDummySprite wrote: on a fresh page each non-black pixel becomes 0.996 white with alpha
	/// 0, leaving only the black outline visible.
	/// </summary>
	public void FirstTime ()
	{



		Color transparentWhite = new Color (0.996f, 0.996f, 0.996f, 0f);
		// For a saved design no recolouring follows, so the saved colours are copied straight
		// across.
		Color[] colors = originalSpriteTexture.GetPixels (0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);
		
		if (!updateDesign)
		{
			for (int i = 0; i < colors.Length; i++)
			{
				if (colors[i] != Color.black)
				{
					colors[i] = transparentWhite;
				}
			}
		}

		maskedSpriteTexture.SetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, colors);
		maskedSpriteTexture.Apply();
	}


	/// <summary>
	/// Seeds a transparent flood fill at the rounded results of AppController.getRWidth(2) and
	/// getRWidth(-0.1); FloodFillArea changes only the pixel data, so the following Apply is what
	/// makes the fill show.
	/// </summary>
	public void FirstTimeUpdate()
	{
		Debug.Log ("check");

		maskedSpriteTexture.FloodFillArea (Mathf.RoundToInt (AppController.getRWidth (2f)), Mathf.RoundToInt (AppController.getRWidth (-0.1f)), new Color(0.96862745f, 0.972549f, 0.98039216f, 0f));

		maskedSpriteTexture.Apply ();
	}


	/// <summary>
	/// The outer loop walks rows and the inner loop columns, whatever the names say: the texel at
	/// row r, column c sits at r * width + c and is stored at [c, r]. With width 4, column 1 of row
	/// 2 comes from index 9.
	/// </summary>
	public void brushWork()
	{

		brushTextureColor1D = brushTexture.GetPixels ();

		brushTextureColor = new Color[brushTexture.width, brushTexture.height];

		for (int x = 0; x < brushTexture.height; x++)
		{
			for (int y = 0; y < brushTexture.width; y++)
			{
				brushTextureColor [y, x] = brushTextureColor1D[x * brushTexture.width + y];
			}
		}
	}

}


/// <summary>
/// Each fill reads all pixels, changes the array, and writes it back with SetPixels without Apply.
/// The seed is indexed unchecked, so it must lie inside the texture.
/// </summary>
public static class TextureExtension {
	
	
	/// <summary>
	/// Fills outward from the seed: each dequeued point is scanned right including itself, then
	/// left from the pixel before it, and for each filled pixel the pixels above and below are
	/// queued if they match the seed's colour or have alpha 0. A pixel can be queued twice; when
	/// dequeued again it already holds the fill colour, so its right scan stops at once.
	/// </summary>
	public static void FloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		// Right-scan stops drive AppController.isSameColor: stops one to five set it true, the
		// sixth sets it false and maxCheck freezes it. Three stops leave true, eight leave false,
		// none leave it untouched.
		int conditionCheck = 0;
		bool maxCheck = false;
		Point point;
		int w = aTex.width;
		int h = aTex.height;
		Color[] pixels = aTex.GetPixels();
		Color mainColor = pixels[aX + aY * w];
		Queue<Point> queue = new Queue<Point>();
		queue.Enqueue(new Point(aX, aY));
		while (queue.Count > 0)
		{
			point = queue.Dequeue();
			for (int x = point.x; x < w; x++)
			{
				Color c = pixels[x + point.y * w];
				// A pixel stops the scan when it is solid black line art or already holds the
				// fill colour at any alpha, so a span painted once is not scanned again and a
				// transparent fill does not requeue its rows without end.
				if (c == aFillColor || c == Color.black)
				{
					if (!maxCheck)
					{
						if (conditionCheck < 5)
						{
							conditionCheck++;
							AppController.isSameColor = true;

						}
						else
						{
							conditionCheck++;
							maxCheck = true;
							AppController.isSameColor = false;

						}
					}
					break;
				}
					pixels[x + point.y * w] = aFillColor;
					if (point.y + 1 < h)
					{
						c = pixels[x + point.y * w + w];
						if (c == mainColor || c.a == 0f)
							if (c != aFillColor)
								queue.Enqueue(new Point(x, point.y + 1));
					}
					if (point.y - 1 >= 0)
					{
						c = pixels[x + point.y * w - w];
						if (c == mainColor || c.a == 0f)
							if (c != aFillColor)
								queue.Enqueue(new Point(x, point.y - 1));
					}
			}

			for (int x = point.x - 1; x >= 0; x--)
			{
				Color c = pixels[x + point.y * w];
				if (c == aFillColor || c == Color.black)
					break;
				
					pixels[x + point.y * w] = aFillColor;
					if (point.y + 1 < h)
					{
						c = pixels[x + point.y * w + w];
						if (c == mainColor || c.a == 0f)
							if (c != aFillColor)
								queue.Enqueue(new Point(x, point.y + 1));
					}
					if (point.y - 1 >= 0)
					{
						c = pixels[x + point.y * w - w];
						if (c == mainColor || c.a == 0f)
							if (c != aFillColor)
								queue.Enqueue(new Point(x, point.y - 1));
					}
			}
		}
		aTex.SetPixels(pixels);
	}


	/// <summary>
	/// Same traversal and isSameColor counting as FloodFillArea.
	/// </summary>
	public static void FloodFillArea1(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		int conditionCheck = 0;
		bool maxCheck = false;
		Point point;
		int w = aTex.width;
		int h = aTex.height;
		Color[] pixels = aTex.GetPixels();
		Color mainColor = pixels[aX + aY * w];
		Queue<Point> queue = new Queue<Point>();
		queue.Enqueue(new Point(aX, aY));
		while (queue.Count > 0)
		{
			point = queue.Dequeue();
			for (int x = point.x; x < w; x++)
			{
				Color c = pixels[x + point.y * w];
				// This condition also stops on the fill colour at any alpha, so a transparent fill
				// colour ends a span here, as in FloodFillArea.
				if ((c == aFillColor && c.a != 0f) || c == aFillColor || c == Color.black)
				{
					if (!maxCheck)
					{
						if (conditionCheck < 5)
						{
							conditionCheck++;
							AppController.isSameColor = true;

						}
						else
						{
							conditionCheck++;
							maxCheck = true;
							AppController.isSameColor = false;

						}
					}
					break;
				}

					pixels[x + point.y * w] = aFillColor;
					if (point.y + 1 < h)
					{
						c = pixels[x + point.y * w + w];
						if (c == mainColor || c.a == 0f)
							if (c != aFillColor)
								queue.Enqueue(new Point(x, point.y + 1));
					}
					if (point.y - 1 >= 0)
					{
						c = pixels[x + point.y * w - w];
						if (c == mainColor || c.a == 0f)
							if (c != aFillColor)
								queue.Enqueue(new Point(x, point.y - 1));
					}
			}

			for (int x = point.x - 1; x >= 0; x--)
			{
				Color c = pixels[x + point.y * w];
				if ((c == aFillColor && c.a != 0f) || c == aFillColor || c == Color.black)
					break;

				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}

			}
		}
		aTex.SetPixels(pixels);
	}

	/// <summary>
	/// White, not black, bounds each span, and isSameColor flips sooner: the first right-scan stop
	/// sets it true, the second sets it false.
	/// </summary>
	public static void FloodFillAreaForMagicWork(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		
		int conditionCheck = 0;
		bool maxCheck = false;
		int w = aTex.width;
		int h = aTex.height;
		Color[] pixels = aTex.GetPixels();
		Color mainColor = pixels[aX + aY * w];
		Queue<Point> queue = new Queue<Point>();
		queue.Enqueue(new Point(aX, aY));
		while (queue.Count > 0)
		{
			Point point = queue.Dequeue ();
			for (int x = point.x; x < w; x++)
			{
				Color c = pixels[x + point.y * w];
				if ((c == aFillColor && c.a != 0f) || c == aFillColor || c == Color.white)
				{
					if (!maxCheck)
					{
						if (conditionCheck < 1)
						{
							conditionCheck++;
							AppController.isSameColor = true;

						}
						else
						{
							conditionCheck++;
							maxCheck = true;
							AppController.isSameColor = false;

						}
					}
					break;
				}
				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}
			}

			for (int x = point.x - 1; x >= 0; x--)
			{
				Color c = pixels[x + point.y * w];
				if ((c == aFillColor && c.a != 0f) || c == aFillColor || c == Color.white)
					break;

				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}
			}
		}
		aTex.SetPixels(pixels);
	}

	/// <summary>
	/// White-bounded like FloodFillAreaForMagicWork, but with FloodFillArea's limit of five stops
	/// before isSameColor turns false.
	/// </summary>
	public static void FloodFillAreaForMagicWork1(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		int conditionCheck = 0;
		bool maxCheck = false;
		Point point;
		int w = aTex.width;
		int h = aTex.height;
		Color[] pixels = aTex.GetPixels();
		Color mainColor = pixels[aX + aY * w];
		Queue<Point> queue = new Queue<Point>();
		queue.Enqueue(new Point(aX, aY));
		while (queue.Count > 0)
		{
			point = queue.Dequeue();
			for (int x = point.x; x < w; x++)
			{
				Color c = pixels[x + point.y * w];
				if ((c == aFillColor && c.a != 0f) || c == aFillColor || c == Color.white)
				{
					if (!maxCheck)
					{
						if (conditionCheck < 5)
						{
							conditionCheck++;
							AppController.isSameColor = true;

						}
						else
						{
							conditionCheck++;
							maxCheck = true;
							AppController.isSameColor = false;

						}
					}
					break;
				}

				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}
			}

			for (int x = point.x - 1; x >= 0; x--)
			{
				Color c = pixels[x + point.y * w];
				if ((c == aFillColor && c.a != 0f) || c == aFillColor || c == Color.white)
					break;

				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}

			}
		}
		aTex.SetPixels(pixels);
	}

	/// <summary>
	/// Fills every pixel reachable from the seed that is not aBorderColor, whatever its colour. The
	/// mask marks filled pixels, so each is written at most once; no AppController flag is touched.
	/// </summary>
	public static void FloodFillBorder(this Texture2D aTex, int aX, int aY, Color aFillColor, Color aBorderColor)
	{
		int w = aTex.width;
		int h = aTex.height;
		Color[] pixels = aTex.GetPixels();
		byte[] mask = new byte[pixels.Length];
		Color borderColor = aBorderColor;
		Queue<Point> queue = new Queue<Point>();
		queue.Enqueue(new Point(aX, aY));
		Point p;
		while (queue.Count > 0)
		{
			p = queue.Dequeue();
			for (int x = p.x; x < w; x++)
			{
				if (mask[x + p.y * w] > 0 || pixels[x + p.y * w] == borderColor)
					break;
				pixels[x + p.y * w] = aFillColor;
				mask[x + p.y * w] = 1;
				if (p.y + 1 < h && mask[x + p.y * w + w] == 0 && pixels[x + p.y * w + w] != borderColor)
					queue.Enqueue(new Point(x, p.y + 1));
				if (p.y - 1 >= 0 && mask[x + p.y * w - w] == 0 && pixels[x + p.y * w - w] != borderColor)
					queue.Enqueue(new Point(x, p.y - 1));
			}
			for (int x = p.x - 1; x >= 0; x--)
			{
				if (mask[x + p.y * w] > 0 || pixels[x + p.y * w] == borderColor)
					break;
				pixels[x + p.y * w] = aFillColor;
				mask[x + p.y * w] = 1;
				if (p.y + 1 < h && mask[x + p.y * w + w] == 0 && pixels[x + p.y * w + w] != borderColor)
					queue.Enqueue(new Point(x, p.y + 1));
				if (p.y - 1 >= 0 && mask[x + p.y * w - w] == 0 && pixels[x + p.y * w - w] != borderColor)
					queue.Enqueue(new Point(x, p.y - 1));
			}

		}
		aTex.SetPixels(pixels);
	}

	/// <summary>
	/// Spans run only over the seed's colour or alpha-0 pixels and stop at any other
	/// non-transparent colour or at the fill colour. Black has no special role and isSameColor is
	/// left alone.
	/// </summary>
	public static void DragFloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{

		Point point;
		int w = aTex.width;
		int h = aTex.height;
		Color[] pixels = aTex.GetPixels();
		Color mainColor = pixels[aX + aY * w];
		Queue<Point> queue = new Queue<Point>();
		queue.Enqueue(new Point(aX, aY));
		while (queue.Count > 0)
		{
			point = queue.Dequeue();
			for (int x = point.x; x < w; x++)
			{
				Color c = pixels[x + point.y * w];
				// Example: seed white, fill red; white and alpha-0 pixels turn red, while an
				// opaque grey or red pixel ends the span.
				if ((c != mainColor && c.a != 0f) || c == aFillColor)
					break;


				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}
			}

			for (int x = point.x - 1; x >= 0; x--)
			{
				Color c = pixels[x + point.y * w];
				if ((c != mainColor && c.a != 0f) || c == aFillColor)
					break;
		
				pixels[x + point.y * w] = aFillColor;
				if (point.y + 1 < h)
				{
					c = pixels[x + point.y * w + w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0)
				{
					c = pixels[x + point.y * w - w];
					if (c == mainColor || c.a == 0f)
						if (c != aFillColor)
							queue.Enqueue(new Point(x, point.y - 1));
				}
				
			}
		}
		aTex.SetPixels(pixels);
	}
	/// <summary>
	/// Fields are shorts, so the int constructor narrows; coordinates past 32767 wrap.
	/// </summary>
	public struct Point {
		public short x, y;
		public Point(short aX, short aY) { x = aX; y = aY; }
		public Point(int aX, int aY): this((short)aX, (short)aY){}
	}
}
