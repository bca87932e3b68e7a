/*
 * Tests what a fresh launch prints and stores, and how the launch counter behaves when the same
 * Play is launched again with its preferences kept.
 */
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstLaunchWritesDefaultsAndReachesTheMainMenu()
	{
		Play p = new Play().Launch("wait 5.5");
		Assert.Contains("level 0 Splash", p.Output);
		Assert.Contains("analytics: screen Splash Scene", p.Output);
		Assert.Contains("chartboost: cache interstitial Default", p.Output);
		Assert.Contains("heyzap: start", p.Output);
		Assert.EndsWith("level 1 MainMenu", p.Since("level ").Split('\n')[0].Trim());
		// Defaults written on first launch: three shares, rating counter 1, STICK_1 open, and
		// later items such as GIRLSHOES_8 and BG_7 locked.
		Assert.Equal("1", p.Pref("isFirstTime"));
		Assert.Equal("3", p.Pref("fb_dialog"));
		Assert.Equal("1", p.Pref("rating_dialog"));
		Assert.Equal("0", p.Pref("STICK_1_LOCKED"));
		Assert.Equal("1", p.Pref("GIRLSHOES_8_LOCKED"));
		Assert.Equal("1", p.Pref("BG_7_LOCKED"));
		p.NoException();
	}

	[Fact]
	public void TheRatingDialogSlidesInOnEveryThirdLaunch()
	{
		Play p = new Play();
		// Relaunching keeps preferences, so rating_dialog counts launches, 2 then 3, and fb_dialog
		// stays 3 despite the gift panel opened first.
		p.Launch("wait 5.5", "send MainMenu onGift");
		p.Launch("wait 7");
		Assert.Equal("2", p.Pref("rating_dialog"));
		Assert.Contains("position (0, 0, 0)", p.Show("RatingDialog"));
		p.Launch("wait 7");
		Assert.Equal("3", p.Pref("rating_dialog"));
		Assert.Equal("3", p.Pref("fb_dialog"));
		Assert.Contains("position (-0.114, -0.72, 0)", p.Show("RatingDialog"));
		p.NoException();
	}
}
