/*
 * Checks newColoring and the flood-fill extension methods of Texture2D on small textures built by
 * Picture and Columns, mostly by comparing the middle row of a three-row texture. Each fill starts
 * in the left column, so the expected row shows which colour stops it and which it paints over.
 * AppController's static flags isSameColor, allow and isSound are set by one call and read after
 * it, so tests set the ones they check before use.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ColoringTests : SceneTest
{
	/// <summary>
	/// Colour the tests expect where opening a design clears a pixel that isn't pure black:
	/// near-white with alpha 0.
	/// </summary>
	static readonly Color Blank = new Color(0.996f, 0.996f, 0.996f, 0);
	static readonly Color Blue = new Color(0, 0, 1, 1);

	/// <summary>Three rows, each column in one colour.</summary>
	static Texture2D Columns(params Color[] colors)
	{
		// Width is the number of colours and height is 3, so Columns(Red, Blue) is 2 x 3 with
		// column 0 red.
		return Picture(colors.Length, 3, (x, y) => colors[x]);
	}

	static Color[] MiddleRow(Texture2D tex)
	{
		// Row 1 is the middle of the three rows, read across the whole width.
		return tex.GetPixels(0, 1, tex.width, 1);
	}

	[Fact]
	public void OpeningADesignKeepsBlackLinesAndClearsTheRest()
	{
		var grey = new Color(0.5f, 0.5f, 0.5f, 1);
		// White, grey and red all become Blank; only the pure black column survives.
		var coloring = Design(Columns(Color.black, Color.white, grey, Red));

		Assert.Same(coloring.maskedSpriteTexture, coloring.GetComponent<SpriteRenderer>().sprite.texture);
		Assert.Equal(new[] { Color.black, Blank, Blank, Blank }, MiddleRow(coloring.maskedSpriteTexture));
	}

	[Fact]
	public void DesignsComeFromResourcesOrASavedDesignCopiedAsItIs()
	{
		// Null asks for the design from Resources, which the test expects to be 64 pixels wide and
		// entirely Blank.
		var fromResources = Design(null);
		Assert.Equal(64, fromResources.maskedSpriteTexture.width);
		Assert.All(fromResources.maskedSpriteTexture.GetPixels(), c => Assert.Equal(Blank, c));

		var saved = Columns(Red, Color.clear, Color.black, Color.white);
		AppController.saveDesignLoad = SpriteOf(saved);
		// With updateDesign set, saveDesignLoad is used instead and its pixels come through
		// unchanged, red and clear included.
		var reloaded = Design(null, coloring => coloring.updateDesign = true);
		Assert.Equal(saved.GetPixels(), reloaded.maskedSpriteTexture.GetPixels());
	}

	[Fact]
	public void FirstTimeUpdateClearsTheBackgroundUpToTheLines()
	{
		// A 64 x 64 white picture with one black line at x = 60.
		var coloring = Design(Picture(64, 64, (x, y) => x == 60 ? Color.black : Color.white));

		coloring.FirstTimeUpdate();

		var background = new Color(0.96862745f, 0.972549f, 0.98039216f, 0f);
		// Row 63 is the top row, since row 0 is at the bottom: 60 background pixels left of the
		// line, the black line, then 3 Blank pixels on its right left as opening made them.
		var row = Enumerable.Repeat(background, 60).Append(Color.black).Concat(Enumerable.Repeat(Blank, 3));
		Assert.Equal(row, coloring.maskedSpriteTexture.GetPixels(0, 63, 64, 1));
	}

	[Fact]
	public void PaintItChecksTheBrushUnderTheTouch()
	{
		var appear = Design(Picture(64, 64, (x, y) => Color.white), coloring => coloring.action = newColoring.ACTION.APPEAR);

		// (5000, 5000) is off the picture, which leaves allow false yet starts the sound; (540,
		// 960) is the centre of the 1080 x 1920 screen and so over the middle of the design.
		appear.PaintIt(new Vector2(5000, 5000));
		Assert.False(AppController.allow);
		Assert.True(appear.GetComponent<AudioSource>().isPlaying);
		appear.PaintIt(new Vector2(540, 960));
		Assert.True(AppController.allow);
		appear.PaintIt(new Vector2(-5000, -5000));
		Assert.True(AppController.allow);
		// Filling the whole picture with a near-white, alpha-0 colour makes the next centre touch
		// fail.
		appear.maskedSpriteTexture.FloodFillArea(0, 0, new Color(0.98039216f, 0.98039216f, 0.98039216f, 0f));
		appear.PaintIt(new Vector2(540, 960));
		Assert.False(AppController.allow);

		// Both flags are static, so they are reset before the second design, which keeps its
		// default action instead of APPEAR.
		AppController.allow = false;
		AppController.isSound = false;
		var disappear = Design(Picture(64, 64, (x, y) => Color.white));
		disappear.PaintIt(new Vector2(540, 960));
		Assert.False(AppController.allow);
		Assert.False(disappear.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void FloodFillAreaFillsTheRegionUpToBlackLines()
	{
		var tex = Columns(Blank, Blank, Color.black, Blank);

		// The fill starts in column 0 of the middle row and spreads over columns 0 and 1, stopping
		// at the black column 2.
		tex.FloodFillArea(0, 1, Red);
		Assert.Equal(new[] { Red, Red, Color.black, Blank }, MiddleRow(tex));

		var before = tex.GetPixels();
		AppController.isSameColor = false;
		// Filling again with the colour already there changes nothing and sets isSameColor,
		// cleared just before.
		tex.FloodFillArea(0, 1, Red);
		Assert.Equal(before, tex.GetPixels());
		Assert.True(AppController.isSameColor);
	}

	[Fact]
	public void EachFillStopsAtItsOwnBoundary()
	{
		// Each entry pairs a texture, a fill from (0, 1) and the middle row expected: the first
		// two stop at black and paint over white, the MagicWork pair stop at white and paint over
		// black, FloodFillBorder stops at the given border colour, blue, and paints over black,
		// and DragFloodFillArea paints white and stops at blue.
		var fills = new (Texture2D tex, Action<Texture2D> fill, Color[] row)[]
		{
			(Columns(Blank, Color.white, Color.black, Blank), t => t.FloodFillArea(0, 1, Red), new[] { Red, Red, Color.black, Blank }),
			(Columns(Blank, Color.white, Color.black, Blank), t => t.FloodFillArea1(0, 1, Red), new[] { Red, Red, Color.black, Blank }),
			(Columns(Blank, Color.black, Color.white, Blank), t => t.FloodFillAreaForMagicWork(0, 1, Red), new[] { Red, Red, Color.white, Blank }),
			(Columns(Blank, Color.black, Color.white, Blank), t => t.FloodFillAreaForMagicWork1(0, 1, Red), new[] { Red, Red, Color.white, Blank }),
			(Columns(Blank, Color.black, Blue, Blank), t => t.FloodFillBorder(0, 1, Red, Blue), new[] { Red, Red, Blue, Blank }),
			(Columns(Color.white, Color.white, Blue, Color.white), t => t.DragFloodFillArea(0, 1, Red), new[] { Red, Red, Blue, Color.white }),
		};
		foreach (var (tex, fill, row) in fills)
		{
			fill(tex);
			Assert.Equal(row, MiddleRow(tex));
		}
	}

	[Fact]
	public void IsSameColorIsTrueOnlyForTheFirstStopHits()
	{
		// One column to fill beside a boundary column: one stop hit a row.
		var fills = new (Color bound, Action<Texture2D> fill, int hitsReportedSame)[]
		{
			(Color.black, t => t.FloodFillArea(0, 0, Red), 5),
			(Color.black, t => t.FloodFillArea1(0, 0, Red), 5),
			(Color.white, t => t.FloodFillAreaForMagicWork(0, 0, Red), 1),
			(Color.white, t => t.FloodFillAreaForMagicWork1(0, 0, Red), 5),
		};
		foreach (var (bound, fill, hitsReportedSame) in fills)
		{
			// A 2-wide picture N rows tall, column 0 to fill and column 1 the bound, gives N stop
			// hits; isSameColor is true for N and false for N + 1, e.g. 1 and 2 rows for
			// FloodFillAreaForMagicWork.
			fill(Picture(2, hitsReportedSame, (x, y) => x == 0 ? Blank : bound));
			Assert.True(AppController.isSameColor);
			fill(Picture(2, hitsReportedSame + 1, (x, y) => x == 0 ? Blank : bound));
			Assert.False(AppController.isSameColor);
		}
	}
}
