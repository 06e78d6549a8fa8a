/*
 * Drives the small scene scripts one at a time: each is made with Make, optionally given fields,
 * then played with Host.Step, Host.Tap or SendMessage, while the test reads the effects on game
 * objects, the stub Animator, AppController's static flags and the host-side records of ads, URLs
 * and levels. Step's argument sets the frame length, so Invoke delays are checked by stepping to
 * just before and just after them.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class SceneObjectTests : SceneTest
{
	/// <summary>
	/// Deactivated at once, so only the scripts under test can make these objects active.
	/// </summary>
	static GameObject Inactive(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	[Fact]
	public void ChussShowsAChartboostInterstitialWhenCachedElseAdMobs()
	{
		// With nothing cached the first Chuss shows AdMob's interstitial and caches Chartboost's;
		// the second finds that cache, shows it, removing it, and leaves AdMob's count at 1.
		var adMob = AdMob();
		Make<Chuss>();
		Host.Step();
		Assert.Equal(1, adMob.interstitialsShown);
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));

		Make<Chuss>();
		Host.Step();
		Assert.Equal(1, Chartboost.interstitialsShown);
		Assert.False(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
		Assert.Equal(1, adMob.interstitialsShown);
	}

	[Fact]
	public void MenuBarSlidesInAndOut()
	{
		var menu = new GameObject("menu").AddComponent<Animator>();
		var barIn = Make<MenuBar>(bar => bar.menuBar = menu.gameObject);
		// barOut sits two units to the right so the two bars don't share a tap position.
		var barOut = Make<MenuBarOff>(bar => { bar.menuBar = menu.gameObject; bar.transform.position = new Vector3(2, 0, 0); });
		Host.Step();
		// After the first frame the menu's Animator is disabled until a bar is tapped.
		Assert.False(menu.enabled);

		Host.Tap(barIn.gameObject);
		Assert.True(menu.enabled && AppController._isDialog);
		Assert.Equal("MenuBarIn", menu.playedState);

		Host.Tap(barOut.gameObject);
		Assert.False(AppController._isDialog);
		Assert.Equal("MenuBarOut", menu.playedState);
	}

	[Fact]
	public void DialogsMirrorTheirStateAndShowTheGallery()
	{
		// Enabling DialHandler sets _isDialog and disabling its object clears it.
		var dial = Make<DialHandler>();
		Assert.True(AppController._isDialog);
		dial.gameObject.SetActive(false);
		Assert.False(AppController._isDialog);

		var gallery = Make<SpriteRenderer>();
		var child = new GameObject("child").AddComponent<SpriteRenderer>();
		child.transform.parent = gallery.transform;
		// The gallery's renderer, its child's renderer and its collider start disabled; a
		// DialogAppear without gal sets _isDialog but leaves them off.
		gallery.enabled = child.enabled = gallery.GetComponent<Collider2D>().enabled = false;
		Make<DialogAppear>(dialog => dialog.gallery = gallery.gameObject);
		Assert.True(AppController._isDialog);
		Assert.False(gallery.enabled);

		// With gal set they all come on, and deactivating that DialogAppear's object turns them
		// off again and clears _isDialog.
		var appear = Make<DialogAppear>(dialog => { dialog.gal = true; dialog.gallery = gallery.gameObject; });
		Assert.True(gallery.enabled && child.enabled && gallery.GetComponent<Collider2D>().enabled);
		appear.gameObject.SetActive(false);
		Assert.False(gallery.enabled || child.enabled || gallery.GetComponent<Collider2D>().enabled || AppController._isDialog);
	}

	[Fact]
	public void EnableCanvasHidesThePictureAndShowsThePanel()
	{
		var panel = Inactive("panel");
		var animator = panel.AddComponent<Animator>();
		// The canvas is parented to a picture object so OffImage can deactivate that parent while
		// activating the panel.
		var canvas = Make<EnableCanvas>(c => { c.panel = panel; c.transform.parent = new GameObject("picture").transform; });

		canvas.OffImage();
		Assert.False(canvas.transform.parent.gameObject.activeSelf);
		Assert.True(panel.activeSelf);
		// SendMessage calls a parameterless method without passing the value, so null here is
		// never used.
		canvas.gameObject.SendMessage("IntractAble", null);
		Assert.False(animator.enabled);
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		Host.Tap(Make<MoreGames>().gameObject);
		Assert.Equal("market://search?q=pub:Example+Games+Studio", Application.urlOpened);
	}

	[Fact]
	public void ParticlesHideTheirObjectAfterEachEnable()
	{
		var flash = Make<ParicalActive>().gameObject;
		// After 0.3 s the object is still shown and after 0.5 s it has hidden itself; the delay
		// starts again on each enable, as the last step shows.
		Host.Step(0.3f);
		Assert.True(flash.activeSelf);
		Host.Step(0.2f);
		Assert.False(flash.activeSelf);
		flash.SetActive(true);
		Host.Step(0.3f);
		Assert.True(flash.activeSelf);
	}

	[Fact]
	public void ParticlesArePlacedAtRandomAndComeBackAfterFourSeconds()
	{
		// Starts far outside the range, so the asserts show that placement moved it on enable.
		var placed = Make<particalPlacement>(p => p.transform.position = new Vector3(9, 9, 0));
		Assert.InRange(placed.transform.position.x, -3.61f, 3.57f);
		Assert.InRange(placed.transform.position.y, -2.98f, 5.52f);

		placed.gameObject.SendMessage("falseMe", null);
		placed.transform.position = new Vector3(9, 9, 0);
		// falseMe hides the object and brings it back 4 s later: still hidden at 3.9 s, shown and
		// placed again at 4.1 s.
		Host.Step(3.9f);
		Assert.False(placed.gameObject.activeSelf);
		Host.Step(0.2f);
		Assert.True(placed.gameObject.activeSelf);
		Assert.InRange(placed.transform.position.x, -3.61f, 3.57f);

		// The click sound from Resources plays with notPlacement, and not when santa is also set.
		var click = Resources.Load<AudioClip>("Mandala coloring book/click");
		var sound = Make<particalPlacement>(p => { p.notPlacement = true; p.gameObject.AddComponent<AudioSource>().clip = click; });
		var santa = Make<particalPlacement>(p => { p.notPlacement = p.santa = true; p.gameObject.AddComponent<AudioSource>().clip = click; });
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		Assert.False(santa.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ParticleRenderersGetTheirSortingLayer()
	{
		// ParticleSortingLayer sets the fixed layer fg with order 8, while SetparticleEmitter
		// copies its own fields, here bg and 3.
		var fixedLayer = Make<ParticleSortingLayer>(p => { p.gameObject.AddComponent<ParticleSystem>(); p.gameObject.AddComponent<Renderer>(); });
		var emitter = Make<SetparticleEmitter>(p =>
		{
			p.gameObject.AddComponent<ParticleEmitter>();
			p.gameObject.AddComponent<Renderer>();
			p.sortingLayerName = "bg";
			p.sortOrder = 3;
		});
		Host.Step();

		Assert.Equal(("fg", 8), (fixedLayer.GetComponent<Renderer>().sortingLayerName, fixedLayer.GetComponent<Renderer>().sortingOrder));
		Assert.Equal(("bg", 3), (emitter.GetComponent<Renderer>().sortingLayerName, emitter.GetComponent<Renderer>().sortingOrder));
	}

	[Fact]
	public void SplashEventsShowTheLogoAndAskForLevel1()
	{
		var logo = Inactive("Logo");
		var fish = Inactive("fish");
		var part = new GameObject("part");
		var splash = Make<function1>(f => { f.Logo = logo; f.fish = fish; f.part = part; });

		// eye hides the splash and part at once; the logo returns at a random position between 1.9
		// and 2.1 s, together with part.
		splash.gameObject.SendMessage("eye", null);
		Assert.False(splash.gameObject.activeSelf || part.activeSelf);
		Host.Step(1.9f);
		Assert.False(logo.activeSelf);
		Host.Step(0.2f);
		Assert.True(logo.activeSelf && part.activeSelf);
		Assert.InRange(logo.transform.position.x, -2.98f, 2.98f);
		Assert.InRange(logo.transform.position.y, -4.5f, 5.68f);

		logo.SetActive(false);
		splash.gameObject.SetActive(true);
		// LogoOn shows logo and fish, Load1 asks for level 1, and AnchorOff hides the splash
		// object.
		splash.gameObject.SendMessage("LogoOn", null);
		Assert.True(logo.activeSelf && fish.activeSelf);
		splash.gameObject.SendMessage("Load1", null);
		Assert.Equal(1, Application.levelAsked);
		splash.gameObject.SendMessage("AnchorOff", null);
		Assert.False(splash.gameObject.activeSelf);
	}
}
