using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene with a main camera, storage in a temporary folder and
/// AppController's flags at their defaults.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected static readonly Color Red = new Color(1, 0, 0, 1);

	protected SceneTest()
	{
		Host.NewScene();
		Application.storagePath = Directory.CreateTempSubdirectory().FullName;
		AppController._isDialog = AppController.allow = AppController.isSameColor = false;
		AppController.isReadyToPaint = AppController.isFloodFill = AppController.isRemover = false;
		AppController.isSound = true;
		AppController.saveDesignLoad = null;
		Application.levelAsked = -1;
		new GameObject("Main Camera").AddComponent<Camera>();
	}

	public void Dispose()
	{
		Directory.Delete(Application.storagePath, true);
	}

	protected static string Snapshots
	{
		get { return Path.Combine(Application.storagePath, "DCIM", "Snapshots"); }
	}

	/// <summary>An object with a box collider and T, set up while inactive, then activated.</summary>
	protected static T Make<T>(Action<T> setUp = null) where T : Component, new()
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.AddComponent<BoxCollider2D>();
		var component = go.AddComponent<T>();
		setUp?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	protected static GoogleMobileAdsDemoScript AdMob()
	{
		return Make<GoogleMobileAdsDemoScript>(adMob => adMob.gameObject.name = "AdMob");
	}

	protected static Texture2D Picture(int width, int height, Func<int, int, Color> colorAt)
	{
		var tex = new Texture2D(width, height);
		var pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++)
			pixels[i] = colorAt(i % width, i / width);
		tex.SetPixels(pixels);
		return tex;
	}

	protected static Sprite SpriteOf(Texture2D tex)
	{
		return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
	}

	/// <summary>The design object as the colouring scene holds it, with the scene's own sprite.</summary>
	protected static newColoring Design(Texture2D picture, Action<newColoring> setUp = null)
	{
		return Make<newColoring>(coloring =>
		{
			coloring.gameObject.AddComponent<SpriteRenderer>().sprite = picture == null ? null : SpriteOf(picture);
			coloring.gameObject.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Mandala coloring book/click");
			coloring.gameObject.AddComponent<TestColor>();
			coloring.brushTexture = new Texture2D(8, 8);
			coloring.blankPage = picture != null;
			setUp?.Invoke(coloring);
		});
	}
}
