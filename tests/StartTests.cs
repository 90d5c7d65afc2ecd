/*
 * Checks the bars the Letterbox camera effect draws on narrow and wide screens, and the arrow that
 * ArrowPointerTest creates and draws.
 */
using RenderFX;
using UnityEngine;
using Xunit;

public class StartTests
{
	private static Letterbox Bars(int width, int height, bool letterBox, bool columnBars)
	{
		Host.Reset();
		Screen.width = width;
		Screen.height = height;
		Letterbox box = new GameObject("Camera").AddComponent<Letterbox>();
		box.letterBox = letterBox;
		box.columnBars = columnBars;
		Host.Step();
		return box;
	}

	[Fact]
	public void LetterboxDrawsTopAndBottomBarsOnANarrowScreenAndColumnsOnAWideOne()
	{
		// The expected bars fit a 16:9 image: at 1440 wide it is 810 high, leaving 135 above and
		// below, so the lower bar starts at 945; at 1080 high it is 1920 wide, leaving 320
		// columns, with the right one starting at 2240.
		Letterbox box = Bars(1440, 1080, true, true);
		Assert.Equal(new Rect(0f, 945f, 1440f, 135f).ToString(), box.r2.ToString());
		Assert.Equal(2, Host.Drawn.FindAll(d => d.kind == "texture" && d.rect.height == 135f).Count);
		box = Bars(2560, 1080, true, true);
		Assert.Equal(new Rect(2240f, 0f, 320f, 1080f).ToString(), box.r2.ToString());
		Assert.Equal(2, Host.Drawn.FindAll(d => d.kind == "texture" && d.rect.width == 320f).Count);
	}

	[Fact]
	public void LetterboxDrawsNothingWhenTheNeededBarsAreOff()
	{
		// A narrow screen needs top and bottom bars, which are off here, and a wide one needs
		// columns, which are also off.
		Bars(1440, 1080, false, true);
		Assert.Empty(Host.Drawn);
		Bars(2560, 1080, true, false);
		Assert.Empty(Host.Drawn);
	}

	[Fact]
	public void ArrowPointerTestMakesAChildArrowThatDrawsItself()
	{
		Host.Reset();
		GameObject holder = new GameObject("Holder");
		holder.transform.position = new Vector3(1f, 2f, 3f);
		holder.AddComponent<ArrowPointerTest>();
		Host.Step();
		Host.Step();
		Assert.Equal(1, holder.transform.childCount);
		Drawn ray = Assert.Single(Host.Drawn);
		Assert.Equal(new Vector3(1f, 2f, 3f), ray.origin);
		Assert.Equal(Vector3.up, ray.direction);
		Assert.Equal(Color.red, ray.color);
	}
}
