/*
 * Checks the ad code by driving a Play session with text commands and then reading the lines it
 * printed. Loads cuts that output into one piece per level load and Count tallies lines by how
 * they start, so a test can ask which network showed on which load of a screen. The expected
 * patterns repeat, so the loops make enough loads to show each pattern twice. Manual show calls
 * are captured one at a time after clearing the output, so each result belongs to a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class AdsTests
{
	/// <summary>What each load of a level printed, up to the next load.</summary>
	static List<string> Loads(Play p, string level)
	{
		// The lookahead splits just before each "level N " header without consuming it, so every
		// piece starts with its header and can be picked by prefix; for output "level 1 MainMenu …
		// level 6 Store … level 1 MainMenu …" the filter for "level 1 MainMenu" keeps two pieces.
		// The pattern takes a single digit followed by a space.
		return Regex.Split(p.Output, "(?=level \\d )").Where(s => s.StartsWith(level)).ToList();
	}

	static int Count(string text, string line)
	{
		// A line counts only if it starts with the given text, so the same words later in a line
		// are not counted.
		return text.Split('\n').Count(l => l.StartsWith(line));
	}

	[Fact]
	public void AdsAreSetUpOnceAndMainMenuLoadsCycleThroughNothingLeadboltAndChartboost()
	{
		// The launch load plus five store round trips gives six MainMenu loads, two full turns of
		// the three-step cycle asserted below.
		Play p = new Play().Launch("wait 5.5");
		for (int i = 0; i < 5; i++) p.Do("wait 0.2", "send MainMenu OnStore", "wait 0.2", "send Store CrossButtonUp");
		p.Do("wait 0.2");
		// Six menu loads but one session start and one banner request: the setup must not run
		// again on each return to the menu.
		Assert.Equal(1, Count(p.Output, "flurry: start session"));
		Assert.Equal(1, Count(p.Output, "admob: banner load requested"));
		// Leadbolt is tested first, so a load that printed both would count as leadbolt.
		string[] shown = Loads(p, "level 1 MainMenu").Select(s => s.Contains("android: showLeadBoltInterstitial()") ? "leadbolt" : s.Contains("chartboost: show interstitial") ? "chartboost" : "nothing").ToArray();
		Assert.Equal(new[] { "nothing", "leadbolt", "chartboost", "nothing", "leadbolt", "chartboost" }, shown);
		string[] heyzap = Loads(p, "level 1 MainMenu").Select(s => s.Contains("heyzap: show interstitial") ? "heyzap" : "-").ToArray();
		// Heyzap keeps its own count beside this cycle and shows on every second menu load.
		Assert.Equal(new[] { "-", "heyzap", "-", "heyzap", "-", "heyzap" }, heyzap);
		p.NoException();
	}

	[Fact]
	public void DressupLoadsCycleThroughNothingHeyzapAndAdmob()
	{
		// The load ToDressup makes plus five restores gives six Dressup loads.
		Play p = new Play().ToDressup();
		for (int i = 0; i < 5; i++) p.Do("wait 0.2", "send Dressup restore");
		p.Do("wait 0.2");
		string[] shown = Loads(p, "level 5 Dressup").Select(s =>
			s.Contains("heyzap: show interstitial") && s.Contains("admob: interstitial load requested") ? "heyzap" : s.Contains("admob: interstitial shown") ? "admob" : "nothing").ToArray();
		Assert.Equal(new[] { "nothing", "heyzap", "admob", "nothing", "heyzap", "admob" }, shown);
		// Each pass through CharacterSelection on the way there is expected to raise an alert.
		Assert.All(Loads(p, "level 2 CharacterSelection"), s => Assert.Contains("android: showAlert()", s));
		p.NoException();
	}

	[Fact]
	public void ManualHeyzapShowsEverySecondCallAndManualAdmobShowsThenLoads()
	{
		Play p = new Play().Launch("wait 0.5");
		string heyzap = "";
		// Clearing before each call leaves only that call's output, so "-H-H" means the first call
		// shows nothing, the second shows, and so on.
		for (int i = 0; i < 4; i++) { p.Clear(); p.Capture(AdsController.ShowHeyzapManually); heyzap += p.Output.Contains("heyzap: show") ? "H" : "-"; }
		Assert.Equal("-H-H", heyzap);
		p.Do("wait 0.1");
		string admob = "";
		// The wait after each call lets the result print before the check; "SLSL" means a shown ad
		// is followed by a load request on the next call and then shown again.
		for (int i = 0; i < 4; i++) { p.Clear(); p.Capture(AdsController.ShowAdmobManullay); p.Do("wait 0.1"); admob += p.Output.Contains("admob: interstitial shown") ? "S" : p.Output.Contains("load requested") ? "L" : "?"; }
		Assert.Equal("SLSL", admob);
		p.Clear();
		p.Capture(AdsController.ShowChartboostManually);
		p.Capture(AdsController.ShowChartboostManually);
		// Unlike the other two, chartboost shows on both back-to-back calls.
		Assert.Equal(2, Count(p.Output, "chartboost: show interstitial"));
		p.NoException();
	}

	[Fact]
	public void PromoChecksEachAppInTurnShowsItsBannerAndStopsOnceAllAreInstalled()
	{
		Play p = new Play().Launch("wait 5.5");
		Assert.Contains("android: CheckInstalledApp(com.zalvozo.fat.girl.dressup)", p.Output);
		p.Clear();
		p.Do("send Promo ShowAd eclipse");
		// EndsWith on the trimmed output makes the install check the last thing this send printed.
		Assert.EndsWith("android: CheckInstalledApp(com.zalvozo.fries.maker)", p.Output.Trim());
		// Reporting the app as not installed and waiting slides the banner to y -1.65 and logs an
		// impression.
		p.Do("send Promo AppInstalledTest no", "wait 1.1");
		Assert.Contains("position (0.007, -1.65, 0)", p.Show("AdSecond"));
		Assert.Contains("flurry: event Impr Fries Maker", p.Output);
		// Clicking hides the banner far below at y -22, opens the app's store page and logs a
		// promo event.
		p.Do("send Promo AdClicked 2", "wait 1.1");
		Assert.Contains("position (0, -22, 0)", p.Show("AdSecond"));
		Assert.Contains("url: https://play.google.com/store/apps/details?id=com.zalvozo.fries.maker", p.Output);
		Assert.Contains("flurry: event Promo Fries Maker", p.Output);
		// These sends step through the apps in a loop of three (second, third, first, second)
		// whether the argument is eclipse or unity.
		p.Do("send Promo ShowAd unity");
		Assert.EndsWith("android: CheckInstalledApp(com.zalvozo.office.clean.up)", p.Output.Trim());
		p.Do("send Promo ShowAd eclipse");
		Assert.EndsWith("android: CheckInstalledApp(com.zalvozo.fat.girl.dressup)", p.Output.Trim());
		p.Do("send Promo ShowAd eclipse");
		Assert.EndsWith("android: CheckInstalledApp(com.zalvozo.fries.maker)", p.Output.Trim());
		p.Clear();
		p.Do("send Promo ShowAd eclipse", "send Promo ShowAd unity");
		// After this round the test expects no further install check from either kind of send.
		Assert.DoesNotContain("CheckInstalledApp", p.Output);
		p.NoException();
	}
}
