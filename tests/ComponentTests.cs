/*
 * Tests single components and helpers, mostly by adding a component to a named object through Play
 * commands and then checking its transform, alpha or GameManager flags. Waits of set lengths
 * sample the animations at known points. The Utils and PlayerPrefsX checks call the static helpers
 * directly after a bare launch, and the last test sets GameManager fields by hand with no launch
 * at all.
 */
using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void FadeMaterialsFadesOutAndIn()
	{
		// Half alpha after 1.5 s and zero after 3.1 s fit a fade of about three seconds; the fade
		// in is given the same time.
		Play p = new Play().Launch("wait 5.5", "add panel FadeMaterials", "send panel FadeOut", "wait 1.5");
		Assert.InRange(p.Alpha("panel"), 0.45f, 0.55f);
		p.Do("wait 1.6");
		Assert.Equal(0f, p.Alpha("panel"), 3);
		p.Do("send panel FadeIn", "wait 3.1");
		Assert.Equal(1f, p.Alpha("panel"), 3);
		p.NoException();
	}

	[Fact]
	public void ButtonEffectSwingsBetweenFiveAndMinusFiveDegrees()
	{
		Play p = new Play().Launch("add btn ButtonEffect");
		Transform t = Engine.FindActive("btn").transform;
		float low = 5, high = -5;
		// Sixty steps of about one frame cover one second; low starts high and high starts low, so
		// the first sample replaces both, and the asserts need both ends of ±5 degrees reached
		// within 0.1 and passed by no more than 0.01.
		for (int i = 0; i < 60; i++) { p.Do("wait 0.0167"); low = System.Math.Min(low, t.rotationZ); high = System.Math.Max(high, t.rotationZ); }
		Assert.InRange(low, -5.01f, -4.9f);
		Assert.InRange(high, 4.9f, 5.01f);
		p.NoException();
	}

	[Fact]
	public void DragMovesOnlyAlongXInsideItsRange()
	{
		// The drag asks for y 0.5 but only x moves.
		Play p = new Play().Launch("add strip Drag", "drag strip -3 0.5");
		Assert.Contains("position (-3, 0, 0)", p.Show("strip"));
		Assert.True(GameManager.Instance.isDraged);
		Assert.False(GameManager.Instance.isdrag);
		// Drags to x 2 and to x -12.5 are both refused and leave the strip at -3, so both lie
		// outside the allowed range.
		p.Do("drag strip 2 0");
		Assert.Contains("position (-3, 0, 0)", p.Show("strip"));
		p.Do("drag strip -12.5 0");
		Assert.Contains("position (-3, 0, 0)", p.Show("strip"));
		p.NoException();
	}

	[Fact]
	public void UtilsScalesToTheScreenAndColoursSprites()
	{
		new Play().Launch();
		// getX and getY return their argument here, so their scale is 1 for this launch's screen,
		// and percX and percY match them.
		Assert.Equal(240f, Utils.getX(240));
		Assert.Equal(400f, Utils.getY(400));
		Assert.Equal(Utils.getX(120), Utils.percX(120));
		Assert.Equal(Utils.getY(200), Utils.percY(200));
		tk2dSprite sprite = new GameObject("s").AddComponent<tk2dSprite>();
		sprite.color = new Color(0.1f, 0.2f, 0.3f, 0.4f);
		// Indexes 0 and 16 leave the colour untouched, alpha included; 3 sets an opaque colour
		// from byte values and 1 sets opaque white.
		Utils.setSpriteColor(sprite, 0);
		Utils.setSpriteColor(sprite, 16);
		Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.4f), sprite.color);
		Utils.setSpriteColor(sprite, 3);
		Assert.Equal(new Color(218 / 255f, 6 / 255f, 19 / 255f, 1), sprite.color);
		Utils.setSpriteColor(sprite, 1);
		Assert.Equal(new Color(1, 1, 1, 1), sprite.color);
	}

	[Fact]
	public void UnlockAllLeavesBackgroundsLockedAndUnlockBgOpensThem()
	{
		Play p = new Play().Launch("wait 0.1");
		// unlockAll leaves BG_8 locked; only unlockBg clears the background locks.
		Utils.unlockAll();
		Assert.Equal("0", p.Pref("GLASSES_14_LOCKED"));
		Assert.Equal("0", p.Pref("STICK_3_LOCKED"));
		Assert.Equal("1", p.Pref("BG_8_LOCKED"));
		Utils.unlockBg();
		Assert.Equal("0", p.Pref("BG_8_LOCKED"));
		Assert.Equal("0", p.Pref("BG_9_LOCKED"));
	}

	[Fact]
	public void PlayerPrefsXReadsOnlyOneAsTrueAndDefaultsOnlyForAMissingKey()
	{
		new Play().Launch();
		PlayerPrefs.SetInt("a", 1);
		PlayerPrefs.SetInt("b", 2);
		PlayerPrefs.SetInt("c", 0);
		// GetBool is true only for 1: a stored 2 reads false, and a stored 0 wins over the default
		// true, which is used only for a missing key.
		Assert.True(PlayerPrefsX.GetBool("a"));
		Assert.False(PlayerPrefsX.GetBool("b"));
		Assert.False(PlayerPrefsX.GetBool("missing"));
		Assert.False(PlayerPrefsX.GetBool("c", true));
		Assert.True(PlayerPrefsX.GetBool("missing", true));
		PlayerPrefsX.SetBool("d", true);
		Assert.Equal(1, PlayerPrefs.GetInt("d"));
	}

	[Fact]
	public void LoadDefaultObjPutsTheRoundBack()
	{
		// No Play is launched here; the singleton is changed and reset directly, so loadDefaultObj
		// must put these fields back to 1, false and 0.
		GameManager.Instance.i_Selectedbg = 7;
		GameManager.Instance.isToolMoveDone = true;
		GameManager.Instance.f_MixingAlpha = 0.5f;
		GameManager.Instance.loadDefaultObj();
		Assert.Equal(1, GameManager.Instance.i_Selectedbg);
		Assert.False(GameManager.Instance.isToolMoveDone);
		Assert.Equal(0f, GameManager.Instance.f_MixingAlpha);
	}
}
