/*
 * Opens the store from the main menu, or from a locked dressup item, and checks the billing calls,
 * analytics logs and which LOCKED prefs change. GoogleIAB.TestPaid decides whether purchases
 * succeed. It is static, so the paid test sets it and resets it in finally, and the assembly
 * setting runs tests one at a time.
 */
using System;
using Xunit;

public class StoreTests
{
	static Play ToStore()
	{
		return new Play().Launch("wait 5.5", "send MainMenu OnStore", "wait 0.2");
	}

	[Fact]
	public void AnUnpaidBuyFailsAndUnlocksNothing()
	{
		Play p = ToStore();
		Assert.Contains("analytics: screen Store Scene", p.Output);
		Assert.Contains("plays sound", p.Show("sound"));
		Assert.Contains("billing: init with key YOUR_GOOGLE_PLAY_LICENSE_KEY", p.Output);
		Assert.Contains("billing: query inventory dds_unlock_all, dds_unlock_bracelet, dds_unlock_glasses, dds_unlock_hat, dds_unlock_stick, dds_unlock_nail, dds_unlock_ring, dds_unlock_wing, dds_unlock_tie", p.Output);
		foreach (string item in new[] { "bracelet", "glasses", "hat", "stick", "nail", "ring", "wing", "tie" })
		{
			p.Do("send Store Buy_" + item + "_ButtonClick");
			Assert.Contains("android: logFlurryEvent(flurry_dds_unlock_" + item + ")", p.Output);
		}
		p.Do("send Store Buy_All", "wait 0.1");
		Assert.Contains("billing: purchase dds_unlock_all", p.Output);
		Assert.Contains("analytics: event ButtonTap/flurry_dds_unlock_all", p.Output);
		Assert.Contains("purchaseFailedEvent", p.Output);
		Assert.DoesNotContain("purchaseSucceededEvent", p.Output);
		Assert.Equal("1", p.Pref("BRACELET_3_LOCKED"));
		Assert.Equal("1", p.Pref("NAILCOLOR_15_LOCKED"));
		p.Do("send Store CrossButtonUp");
		Assert.Equal("level 1 MainMenu", p.Level());
		p.NoException();
	}

	[Fact]
	public void PaidPurchasesUnlockAndAreRestoredOnTheNextVisit()
	{
		GoogleIAB.TestPaid = true;
		try
		{
			Play p = ToStore().Do("send Store Buy_bracelet_ButtonClick", "wait 0.1");
			foreach (int i in new[] { 3, 4, 6, 7, 9, 10, 14, 15 }) Assert.Equal("0", p.Pref("BRACELET_" + i + "_LOCKED"));
			Assert.Equal("1", p.Pref("RING_3_LOCKED"));

			// Relaunching with the same save folder keeps the prefs. After BRACELET_3 is locked
			// again and the store reopens, the store reports the one purchase and unlocks
			// BRACELET_3 again.
			p.Launch("wait 5.5");
			PlayerPrefsX.SetBool("BRACELET_3_LOCKED", true);
			p.Do("send MainMenu OnStore", "wait 0.2");
			Assert.Contains("total purchases: 1", p.Output);
			Assert.Equal("0", p.Pref("BRACELET_3_LOCKED"));

			p.Do("send Store Buy_All", "wait 0.1");
			// Buy_All unlocks index 7 in eight categories but leaves BG_7 locked.
			foreach (string c in new[] { "TIE", "HAT", "GLASSES", "BRACELET", "NAILCOLOR", "RING", "WING", "STICK" }) Assert.Equal("0", p.Pref(c + "_7_LOCKED"));
			Assert.Equal("1", p.Pref("BG_7_LOCKED"));
			p.NoException();
		}
		finally { GoogleIAB.TestPaid = false; }
	}

	[Fact]
	public void TheCrossGoesBackToTheDressupThatOpenedTheStore()
	{
		Play p = new Play().ToDressup().Do("send Dressup Ring", "tap ring (3)", "wait 0.2");
		// Tapping a locked ring on the dressup opens the store without the sound it plays when
		// opened from the menu, and the cross then returns to the dressup instead of the main
		// menu.
		Assert.Equal("level 6 Store", p.Level());
		Assert.DoesNotContain("plays sound", p.Show("sound"));
		p.Do("send Store CrossButtonUp");
		Assert.Equal("level 5 Dressup", p.Level());
		p.NoException();
	}
}
