// The start: plays the host's part (Unity and the colouring scene) on the stand-ins of stubs/.
// Usage: dotnet run --project example -- [design.png [photo.png]]
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

// The scene's objects: fields are set while an object is inactive, then it is activated.
new GameObject("Main Camera").AddComponent<Camera>();
// The camera made on the line above is the first one, so the stub makes it Camera.main, which
// Host.Tap and Utility.isClicked_2D need to map between screen and world.
var adMob = new GameObject("AdMob").AddComponent<GoogleMobileAdsDemoScript>();

var design = Inactive("Design");
var spriteRenderer = design.AddComponent<SpriteRenderer>();
design.AddComponent<AudioSource>();
// Refresh calls no Awake or OnEnable while the object is inactive, so brushTexture, blankPage and
// the other fields below are in place before any of these scripts wakes at design.SetActive(true).
var coloring = design.AddComponent<newColoring>();
coloring.brushTexture = new Texture2D(16, 16);
if (args.Length > 0)
{
	// LoadImage resizes this 1 x 1 texture to the PNG's size, so the sprite's rect covers the
	// whole picture.
	var picture = new Texture2D(1, 1);
	picture.LoadImage(File.ReadAllBytes(args[0]));
	spriteRenderer.sprite = Sprite.Create(picture, new Rect(0, 0, picture.width, picture.height), new Vector2(0.5f, 0.5f));
	coloring.blankPage = true;
}
var testColor = design.AddComponent<TestColor>();
design.AddComponent<Coloring>();
design.AddComponent<newPinchZoom>();
design.AddComponent<Tester>();

var floodFillButton = new GameObject("FloodFill").AddComponent<setvariableFloodFill>();
new GameObject("Paint").AddComponent<setvariablePaint>();

// With the camera at the origin, orthographic size 5 and a 1920-pixel-high screen, one unit is 192
// pixels, so the Save button at (-2, -4) is tapped at screen (156, 192) and the Gallery button at
// (2, -4) at (924, 192).
var saveButton = Button("Save", -2);
var loadBack = saveButton.AddComponent<LoadBack>();
loadBack.saveImage = true;
loadBack.image = design;

var galleryButton = Button("Gallery", 2);
var gallery = galleryButton.AddComponent<GalleryDemo>();
gallery.bg = new GameObject("bg");
gallery.bg.AddComponent<Image>();
gallery.bg.AddComponent<AspectRatioFitter>();
gallery.allIn = new GameObject("allIn");
gallery.done = new GameObject("done");
gallery.Dialog = new GameObject("Dialog");
gallery.terminate = new GameObject("terminate");
gallery.design = design;

design.SetActive(true);
saveButton.SetActive(true);
galleryButton.SetActive(true);
// Activation has already run Awake and OnEnable, so this first frame runs Start and then Update of
// every active script.
Host.Step();

var masked = coloring.maskedSpriteTexture;
// Counts only pixels exactly equal to black, since the stub's Color == compares each channel
// exactly.
Console.WriteLine("1. design opened: {0} x {1}, {2} pixels of line art", masked.width, masked.height, masked.GetPixels().Count(c => c == Color.black));

floodFillButton.FloodFill();
coloring.FirstTimeUpdate();
Console.WriteLine("2. flood-fill tool chosen (paint {0}, flood fill {1}, remover {2}); background cleared",
	AppController.isReadyToPaint, AppController.isFloodFill, AppController.isRemover);

// GetPixels returns a copy, so before keeps the pixels as they were ahead of the fill.
var before = masked.GetPixels();
// The fill starts at the texture's centre, for example (32, 32) on a 64 x 64 design.
masked.FloodFillArea(masked.width / 2, masked.height / 2, new Color(0.9f, 0.2f, 0.2f, 1));
masked.Apply();
Console.WriteLine("3. region filled at the centre: {0} pixels changed", masked.GetPixels().Where((c, i) => c != before[i]).Count());

// A tap spans two frames: the touch begins in the first and ends in the second.
Host.Tap(saveButton);
Console.WriteLine("4. saved to {0}; interstitials shown: Chartboost {1}, AdMob {2}; level asked for: {3}",
	Path.GetFullPath(testColor.path), Chartboost.interstitialsShown, adMob.interstitialsShown, Application.levelAsked);

Host.Tap(galleryButton);
Console.WriteLine("5. gallery button tapped: {0}.{1} called", AndroidJavaClass.calledClass, AndroidJavaClass.calledMethod);
// The Android call only records its class and method, so the gallery's answer is played here by
// sending OnPhotoPick the chosen photo, by default the file just saved.
galleryButton.SendMessage("OnPhotoPick", Path.GetFullPath(args.Length > 1 ? args[1] : testColor.path));
// Frames run until gallery is no longer enabled, capped at 10 so the loop ends even if it stays
// enabled.
for (int frame = 0; frame < 10 && gallery.enabled; frame++)
	Host.Step();
var photo = gallery.bg.GetComponent<Image>().sprite;
Console.WriteLine("   photo shown on bg: {0} x {1}, turned {2} degrees, aspect ratio {3}",
	photo.rect.width, photo.rect.height, gallery.bg.transform.localEulerAngles.z, gallery.bg.GetComponent<AspectRatioFitter>().aspectRatio);

// Deactivates the object before any component is added, so AddComponent wakes nothing.
static GameObject Inactive(string name)
{
	var go = new GameObject(name);
	go.SetActive(false);
	return go;
}

// Each button gets a box collider centred on its position, four units below the origin.
static GameObject Button(string name, float x)
{
	var go = Inactive(name);
	go.transform.position = new Vector3(x, -4, 0);
	go.AddComponent<BoxCollider2D>();
	return go;
}
