/*
 * Saves the pixels of the SpriteRenderer's sprite as a numbered PNG in a DCIM/Snapshots folder
 * four levels above persistentDataPath, and loads such a file back into the sprite. Setting my
 * triggers one action on the next frame: LoadPic(pic) when other is set, otherwise TakeScreenshot.
 * File numbers come from the PlayerPrefs counters DesignNum and DesignNumMagic, which are raised
 * and saved after each write.
 */
using System.IO;
using UnityEngine;


public class TestColor : MonoBehaviour {

	public static Texture2D maskedSpriteTexture;
	public static Texture2D originalSprite;
	public Color[] pix;

	public string path = string.Empty; // path of save image

	public Color[] pixels;
	Rect photoRect;

	public bool resizePhotos = false;

	public bool my = false;
	public bool other = false;
	public int pic = 0;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () {
		// my is cleared before the action runs, so each set of the flag gives exactly one load or
		// save, even if that action throws.
		if (my)
		{
			my = false;
			Debug.Log("b4");
			if (other)
			{
				LoadPic(pic);
			}
			else
			{
				TakeScreenshot();
			}
			Debug.Log("after");
		}
	}
	/// <summary>
	/// Both branches return the same path with a trailing slash, so callers can append a file name
	/// directly; CreateDirectory runs only when the folder is missing.
	/// </summary>
	private string CreateFolder()
	{
		string filePath = string.Empty;
		if (Directory.Exists(Application.persistentDataPath + "/../../../../DCIM/Snapshots/"))
		{
			filePath = Application.persistentDataPath + "/../../../../DCIM/Snapshots/";
			return filePath;
		}
		else
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/../../../../DCIM/Snapshots/");
			filePath = Application.persistentDataPath + "/../../../../DCIM/Snapshots/";
			return filePath;
		}
	}
	public void TakeScreenshot()
	{
		
		// The new texture takes the sprite rect's size, and pixels are read from the sprite
		// texture's origin (0,0) at that size.
		Texture2D tx = new Texture2D((int)GetComponent<SpriteRenderer>().sprite.rect.width, (int)GetComponent<SpriteRenderer>().sprite.rect.height);
		int width = tx.width;
		int height = tx.height;

		pixels = GetComponent<SpriteRenderer>().sprite.texture.GetPixels(0, 0, width, height);

		tx.SetPixels(pixels);
		tx.Apply();

		byte[] bytes = tx.EncodeToPNG();
		// The name is "mandala" plus the current counter, e.g. mandala3, with no extension; the
		// counter is raised only after WriteAllBytes succeeds, so a failed write leaves it
		// unchanged.
		string screenShotName = "mandala" + PlayerPrefs.GetInt("DesignNum");
		path = CreateFolder() + screenShotName;
		File.WriteAllBytes(path, bytes);
		PlayerPrefs.SetInt("DesignNum", PlayerPrefs.GetInt("DesignNum") + 1);
		PlayerPrefs.Save();

		Debug.Log("done");
	}


	/// <summary>
	/// Same steps as TakeScreenshot, but with the mandalaMagic prefix and its own DesignNumMagic
	/// counter, so the two series never share a file name.
	/// </summary>
	public void TakeMagicScreenshot()
	{
		
		Texture2D tx = new Texture2D((int)GetComponent<SpriteRenderer>().sprite.rect.width, (int)GetComponent<SpriteRenderer>().sprite.rect.height);
		int width = tx.width;
		int height = tx.height;

		pixels = GetComponent<SpriteRenderer>().sprite.texture.GetPixels(0, 0, width, height);

		tx.SetPixels(pixels);
		tx.Apply();

		byte[] bytes = tx.EncodeToPNG();
		string screenShotName = "mandalaMagic" + PlayerPrefs.GetInt("DesignNumMagic");
		path = CreateFolder() + screenShotName;
		File.WriteAllBytes(path, bytes);
		PlayerPrefs.SetInt("DesignNumMagic", PlayerPrefs.GetInt("DesignNumMagic") + 1);
		PlayerPrefs.Save();
        Debug.Log(string.Format("Took screenshot to: {0}", path));
		Debug.Log("done");
	}

	/// <summary>
	/// Looks for the name TakeScreenshot writes, mandala plus imageNo; a missing folder or file
	/// only logs a message and leaves the sprite as it is.
	/// </summary>
	private void LoadPic(int imageNo)
	{
		if (Directory.Exists(Application.persistentDataPath + "/../../../../DCIM/Snapshots/"))
		{
			string imageName = "mandala" + imageNo;
			string picPath = Application.persistentDataPath + "/../../../../DCIM/Snapshots/" + imageName;
			if (File.Exists(picPath))
			{
				byte[] filedata = File.ReadAllBytes(picPath);
				// LoadImage resizes the texture to the decoded image, so the screen-sized start is
				// replaced; the new sprite reuses the current sprite's rect, which must fit inside
				// the loaded image.
				Texture2D texture2D = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
				texture2D.LoadImage(filedata);
				GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture2D, GetComponent<SpriteRenderer>().sprite.rect, new Vector2(0.5f, 0.5f));

			}
			else
			{
				Debug.Log("image not exit");
				return;
			}
		}
		else
		{
			Debug.Log("directory not exit");
		}
	}
}
