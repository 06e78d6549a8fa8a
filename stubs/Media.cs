// Stand-in for the Unity engine (not Unity itself): textures that hold their pixels (row 0 at the
// bottom), sprites, sounds that only keep time, Resources, files and the application.
// PNG reading and writing hand on to BigGustave, whose row 0 is the top.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
	public class Texture
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) { Resize(width, height); }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		void Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
		}

		/// <summary>
		/// Empty: Unity uploads the pixels to the GPU here, but in this stub the pixel array is all
		/// there is, so changes show without it.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var builder = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					var c = pixels[y * width + x];
					builder.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, height - 1 - y);
				}
			return builder.Save();
		}

		static byte ToByte(float f) { return (byte)Math.Round(Math.Clamp(f, 0, 1) * 255); }

		internal void LoadPng(byte[] data)
		{
			var png = Png.Open(data);
			Resize(png.Width, png.Height);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					var p = png.GetPixel(x, height - 1 - y);
					pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
		}
	}

	public static class ImageConversion
	{
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			tex.LoadPng(data);
			// Only PNG is read and true is always returned; Unity's LoadImage also reads JPG and
			// returns false for data it cannot load.
			return true;
		}
	}

	public class Sprite
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
		{
			// The pivot and the rect's position are ignored and bounds gets only a size; Unity
			// also gives the bounds a centre that follows the pivot.
			return new Sprite { texture = texture, rect = rect, bounds = new Bounds { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) } };
		}
	}

	public class AudioClip
	{
		public float length { get; private set; }

		/// <summary>Reads the length of a PCM WAV file: its data size over the bytes per second.</summary>
		internal static AudioClip FromWav(byte[] wav)
		{
			int bytesPerSecond = BitConverter.ToInt32(wav, 28);
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
				if (wav[at] == 'd' && wav[at + 1] == 'a' && wav[at + 2] == 't' && wav[at + 3] == 'a')
					return new AudioClip { length = BitConverter.ToInt32(wav, at + 4) / (float)bytesPerSecond };
			return new AudioClip();
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// playOnAwake and loop are only stored: nothing plays on awake, and isPlaying turns false
		/// one clip length after Play even with loop set, unlike Unity.
		/// </summary>
		public bool playOnAwake = true;
		public bool loop;
		double playedAt = double.NegativeInfinity;

		public bool isPlaying { get { return clip != null && Host.clock < playedAt + clip.length; } }

		public void Play() { if (clip != null) playedAt = Host.clock; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : class
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (typeof(T) == typeof(AudioClip) && File.Exists(file + ".wav"))
				return AudioClip.FromWav(File.ReadAllBytes(file + ".wav")) as T;
			if (typeof(T) == typeof(Sprite) && File.Exists(file + ".png"))
			{
				var tex = new Texture2D(1, 1);
				tex.LoadPng(File.ReadAllBytes(file + ".png"));
				return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) as T;
			}
			return null;
		}
	}

	public class WWW
	{
		readonly string file;

		public WWW(string url) { file = new Uri(url).LocalPath; }

		/// <summary>
		/// Always done, and the file is read when texture is first asked for; Unity's WWW loads in
		/// the background, and here only a file URL names a readable file.
		/// </summary>
		public bool isDone { get { return true; } }

		Texture2D decoded;

		public Texture2D texture
		{
			get
			{
				if (decoded == null)
				{
					decoded = new Texture2D(1, 1);
					LoadImageIntoTexture(decoded);
				}
				return decoded;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadPng(File.ReadAllBytes(file)); }
	}

	public static class Application
	{
		// Host-side: the storage folder (the phone's shared storage), the level last asked for and
		// the URL last opened.
		public static string storagePath = Path.Combine(Directory.GetCurrentDirectory(), "storage");
		public static int levelAsked = -1;
		public static string urlOpened;

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(storagePath, "Android", "data", "app", "files")).FullName; }
		}

		public static void LoadLevel(int index)
		{
			// Loads no scene, unlike Unity: the index is only recorded, and OpenURL below likewise
			// opens nothing.
			levelAsked = index;
			Debug.Log("level asked for: " + index);
		}

		public static void OpenURL(string url)
		{
			urlOpened = url;
			Debug.Log("URL opened: " + url);
		}
	}

	/// <summary>Kept as key=value lines in a file under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, int> Values()
		{
			if (loadedFrom != FilePath)
			{
				loadedFrom = FilePath;
				values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
			return values;
		}

		public static int GetInt(string key) { return Values().TryGetValue(key, out int v) ? v : 0; }

		public static void SetInt(string key, int value) { Values()[key] = value; }

		public static void Save() { File.WriteAllLines(FilePath, Values().Select(p => p.Key + "=" + p.Value)); }
	}
}
