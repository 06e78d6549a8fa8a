/*
 * Drives the app's screen components through the host's frame steps, taps and touches, then checks
 * what they leave behind: AppController's tool flags, snapshot files and PlayerPrefs counters,
 * interstitial counts on AdMob and Chartboost, the level asked of Application, and the gallery
 * background's sprite, angle and aspect. Objects come from the base class's helpers, and effects
 * are asserted only after the step or tap that should produce them. Saved pictures are compared
 * through LineArt, so only which pixels are pure black must match.
 */
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
	/// <summary>
	/// The black pixels lie where x == y, so LineArt of this picture is true at indices 0, 5, 10
	/// and 15 only.
	/// </summary>
	static Texture2D Diagonal()
	{
		return Picture(4, 4, (x, y) => x == y ? Color.black : Color.white);
	}

	/// <summary>
	/// One flag per pixel in GetPixels order, true only for an exact black.
	/// </summary>
	static bool[] LineArt(Texture2D tex)
	{
		return tex.GetPixels().Select(c => c == Color.black).ToArray();
	}

	/// <summary>
	/// LoadImage takes its size from the decoded file, so the 1x1 starting size does not matter.
	/// </summary>
	static Texture2D Saved(string name)
	{
		var tex = new Texture2D(1, 1);
		tex.LoadImage(File.ReadAllBytes(Path.Combine(Snapshots, name)));
		return tex;
	}

	[Fact]
	public void ToolButtonsSetOneToolFlagAndClick()
	{
		var floodFill = Make<setvariableFloodFill>();
		var paint = Make<setvariablePaint>();
		// Both components get one frame before their buttons are pressed.
		Host.Step();

		floodFill.FloodFill();
		Assert.True(AppController.isFloodFill);
		Assert.False(AppController.isReadyToPaint || AppController.isRemover);
		var click = floodFill.GetComponent<AudioSource>();
		Assert.True(click.isPlaying);
		// A second press lands 0.06 s after the first, and the click must have stopped 0.06 s
		// after that.
		Host.Step(0.06f);
		floodFill.FloodFill();
		Host.Step(0.06f);
		Assert.False(click.isPlaying);

		paint.paintDrag();
		Assert.True(AppController.isReadyToPaint);
		Assert.False(AppController.isFloodFill || AppController.isRemover);
		Assert.True(paint.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SaveButtonSavesTheDesignThenShowsAnAdAndAsksForLevel2()
	{
		var design = Design(Diagonal());
		var adMob = AdMob();
		// The save button points at the design object, and saveImage makes the tap write it to a
		// file.
		var save = Make<LoadBack>(loadBack => { loadBack.saveImage = true; loadBack.image = design.gameObject; });

		Host.Tap(save.gameObject);

		// The first plain save is written as mandala0 and counted in DesignNum.
		Assert.Equal(LineArt(design.maskedSpriteTexture), LineArt(Saved("mandala0")));
		Assert.Equal(1, PlayerPrefs.GetInt("DesignNum"));
		Assert.Equal(1, adMob.interstitialsShown);
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
		Assert.Equal(2, Application.levelAsked);
	}

	[Fact]
	public void MagicSavesCountOnTheirOwnAndWithoutSaveImageNothingIsWritten()
	{
		var design = Design(Diagonal());
		AdMob();
		var save = Make<LoadBack>(loadBack => { loadBack.saveImage = loadBack.magicSave = true; loadBack.image = design.gameObject; });

		Host.Tap(save.gameObject);
		Host.Tap(save.gameObject);
		save.saveImage = false;
		// Reset so the final assert proves the third tap, with saveImage off, still asks for level
		// 2.
		Application.levelAsked = -1;
		Host.Tap(save.gameObject);

		// Magic saves are numbered from 0 under their own file prefix and counter, leaving
		// DesignNum at 0.
		Assert.Equal(new[] { "mandalaMagic0", "mandalaMagic1" }, Directory.GetFiles(Snapshots).Select(Path.GetFileName).OrderBy(n => n));
		Assert.Equal(2, PlayerPrefs.GetInt("DesignNumMagic"));
		Assert.Equal(0, PlayerPrefs.GetInt("DesignNum"));
		Assert.Equal(2, Application.levelAsked);
	}

	[Fact]
	public void ACachedChartboostInterstitialIsShownAndUsedUp()
	{
		var adMob = AdMob();
		var save = Make<LoadBack>();
		// With a Chartboost interstitial already cached, the tap shows that one and AdMob shows
		// none.
		Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);

		Host.Tap(save.gameObject);

		Assert.Equal(1, Chartboost.interstitialsShown);
		Assert.False(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
		Assert.Equal(0, adMob.interstitialsShown);
	}

	[Fact]
	public void TestColorQuickSavesAndReloadsASavedPicture()
	{
		var design = Design(Diagonal());
		var testColor = design.GetComponent<TestColor>();
		var renderer = design.GetComponent<SpriteRenderer>();
		testColor.my = true;
		Host.Step();
		var shown = renderer.sprite;

		// No picture 7 was saved, so the renderer must keep the very same sprite object.
		testColor.other = testColor.my = true;
		testColor.pic = 7;
		Host.Step();
		Assert.Same(shown, renderer.sprite);

		// Picture 0 is the mandala0 written by the first step, so a new sprite with its line art
		// replaces the shown one.
		testColor.pic = 0;
		testColor.my = true;
		Host.Step();
		Assert.NotSame(shown, renderer.sprite);
		Assert.Equal(LineArt(Saved("mandala0")), LineArt(renderer.sprite.texture));
	}

	static GalleryDemo GalleryButton(newColoring design, bool isMagic = false)
	{
		var go = design.gameObject;
		go.AddComponent<Coloring>();
		go.AddComponent<newPinchZoom>();
		// Tester starts disabled so the tap can be seen turning it on.
		go.AddComponent<Tester>().enabled = false;
		go.AddComponent<MagicDragColoring>();
		go.AddComponent<MagicFillColor>();
		return Make<GalleryDemo>(gallery =>
		{
			gallery.isMagic = isMagic;
			gallery.bg = new GameObject("bg");
			gallery.bg.AddComponent<Image>();
			// A starting aspect of 0.5 and angle of 45 degrees let the asserts tell whether a
			// picked photo rewrote them.
			gallery.bg.AddComponent<AspectRatioFitter>().aspectRatio = 0.5f;
			gallery.bg.transform.localEulerAngles = new Vector3(0, 0, 45);
			gallery.allIn = new GameObject("allIn");
			gallery.done = new GameObject("done");
			gallery.done.SetActive(false);
			gallery.Dialog = new GameObject("Dialog");
			gallery.terminate = new GameObject("terminate");
			gallery.design = design.gameObject;
		});
	}

	/// <summary>Plays the phone's gallery: a photo of this size is picked.</summary>
	static void PickPhoto(GalleryDemo gallery, int width, int height)
	{
		string photo = Path.Combine(Application.storagePath, "photo.png");
		File.WriteAllBytes(photo, new Texture2D(width, height).EncodeToPNG());
		gallery.gameObject.SendMessage("OnPhotoPick", photo);
		Host.Step();
		Host.Step();
	}

	[Fact]
	public void AGalleryPhotoIsShownBehindTheFrozenDesign()
	{
		var design = Design(Diagonal());
		var gallery = GalleryButton(design);
		var image = gallery.bg.GetComponent<Image>();
		// A pick that comes before the button is tapped leaves the background without a sprite.
		PickPhoto(gallery, 3, 2);
		Assert.Null(image.sprite);

		Host.Tap(gallery.gameObject);
		Assert.False(gallery.allIn.activeSelf || gallery.Dialog.activeSelf || gallery.terminate.activeSelf);
		Assert.True(gallery.done.activeSelf);
		Assert.False(design.enabled || design.GetComponent<Coloring>().enabled || design.GetComponent<newPinchZoom>().enabled);
		Assert.True(design.GetComponent<Tester>().enabled);
		// The gallery is opened through AndroidJavaClass, which records the class and method it
		// was asked to call.
		Assert.Equal("com.ils.gallery.UnityBinder", AndroidJavaClass.calledClass);
		Assert.Equal("OpenGallery", AndroidJavaClass.calledMethod);

		// Once the button has been tapped, the same pick fills the background and turns the
		// gallery component off.
		PickPhoto(gallery, 3, 2);
		Assert.Equal(3, image.sprite.texture.width);
		Assert.False(gallery.enabled);
	}

	[Fact]
	public void WidePhotosTurnAndFitByWidthAndMagicDesignsFreezeTheirOwnTools()
	{
		// Each tuple is photo width, height, expected angle and expected aspect: 1500 wide stays
		// at 0 with 0.5, 2000 turns to 90 with 1, 2001 turns to -90 with 0.75, and 1501 by 1502
		// stays at 0 with 0.5.
		foreach (var (width, height, angle, aspect) in new[] { (1500, 1, 0f, 0.5f), (2000, 1, 90f, 1f), (2001, 1, -90f, 0.75f), (1501, 1502, 0f, 0.5f) })
		{
			var gallery = GalleryButton(Design(Diagonal()));
			Host.Tap(gallery.gameObject);
			PickPhoto(gallery, width, height);
			Assert.Equal(angle, gallery.bg.transform.localEulerAngles.z);
			Assert.Equal(aspect, gallery.bg.GetComponent<AspectRatioFitter>().aspectRatio);
		}

		// A magic design has its magic tools frozen while newColoring and Coloring stay enabled.
		var magic = Design(Diagonal());
		Host.Tap(GalleryButton(magic, true).gameObject);
		Assert.False(magic.GetComponent<MagicDragColoring>().enabled || magic.GetComponent<MagicFillColor>().enabled);
		Assert.True(magic.enabled && magic.GetComponent<Coloring>().enabled);
	}

	[Fact]
	public void HomeGrowsWhilePressedThenAsksForItsLevel()
	{
		AdMob();
		var home = Make<Home>(button => button.LevelNumber = 3);
		// The touch is placed at the screen point of the button's position, on its box collider.
		var at = Camera.main.WorldToScreenPoint(home.transform.position);
		Host.GiveTouch(at, TouchPhase.Began);
		Host.Step();
		// Scale is compared to 4 decimal places.
		Assert.Equal(1.3f, home.transform.localScale.x, 4);
		Host.GiveTouch(at, TouchPhase.Ended);
		Host.Step();
		Assert.Equal(1f, home.transform.localScale.y, 4);
		Host.Step();
		Assert.Equal(3, Application.levelAsked);

		Application.levelAsked = -1;
		// An Ended touch with no Began before it must not change the scale or ask for a level.
		Host.GiveTouch(at, TouchPhase.Ended);
		Host.Step();
		Host.Step();
		Assert.Equal(1f, home.transform.localScale.y, 4);
		Assert.Equal(-1, Application.levelAsked);
	}

	[Fact]
	public void HomeShowsAnAdUnlessSelectWithoutNoAd()
	{
		var adMob = AdMob();
		var home = Make<Home>();

		home.changeLevel();
		Assert.Equal(1, adMob.interstitialsShown);
		// With select on and noAd off, no interstitial is shown; turning noAd on as well shows a
		// Chartboost one instead.
		home.select = true;
		home.changeLevel();
		Assert.Equal(1, adMob.interstitialsShown);
		Assert.Equal(0, Chartboost.interstitialsShown);
		home.noAd = true;
		home.changeLevel();
		Assert.Equal(1, Chartboost.interstitialsShown);
	}
}
