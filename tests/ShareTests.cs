/*
 * Drives a new game to the dressup finale and tests the screenshot and Facebook share buttons
 * through script commands, judging each step by the printed log, object state and saved prefs.
 * Each test's ToFinale builds a new Play with its own save folder, so the fb_dialog share counter
 * starts fresh. Share sends the button-up and init messages, then waits, and returns the same
 * play, so calls can nest.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShareTests
{
	static Play ToFinale()
	{
		return new Play().ToDressup().Do("wait 3", "send Dressup next", "wait 2");
	}

	static Play Share(Play p)
	{
		return p.Do("send FSC FacebookButtonUp", "send FSC CallFBInit", "wait 0.5");
	}

	[Fact]
	public void CaptureFlashesSavesAPngAndBringsTheButtonsBack()
	{
		Play p = ToFinale().Do("send Dressup White");
		Assert.Equal(1f, p.Alpha("white"), 3);
		p.Do("wait 0.6");
		Assert.Equal(0f, p.Alpha("white"), 3);
		Assert.Contains("no active object", p.Show("fb_btns"));
		Assert.Contains("android: showProgressDialog()", p.Output);
		byte[] png = File.ReadAllBytes(Path.Combine(p.Save, "screenshot.png"));
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8).ToArray());
		p.Do("send FSC screenShotCapture");
		Assert.Contains("android: savePhoto(" + Path.GetFullPath(p.Save) + ")", p.Output);
		Assert.Contains("android: showToast(Wallpaper personalized successfully !)", p.Output);
		Assert.Contains("active", p.Show("fb_btns"));
		p.NoException();
	}

	[Fact]
	public void ASharePostsThePhotoCountsDownAndLogsOut()
	{
		Play p = ToFinale();
		p.Clear();
		Share(p);
		Assert.Contains("android: isNetworkOnline()", p.Output);
		Assert.Contains("position (-8.94, 0, 0)", p.Show("fb_dialog"));
		Assert.Contains("facebook: POST me/photos, message \"Hey kids!", p.Output);
		Assert.Contains("image InteractiveConsole.png", p.Output);
		// Keeps only Facebook and wait-dialog lines and takes each line's second word, so
		// "facebook: POST me/photos..." becomes POST. The expected string puts the login before
		// the wait dialog and the post inside it.
		string order = string.Join("|", p.Output.Split('\n').Where(l => l.StartsWith("facebook:") || l.StartsWith("android: showWaitDialog") || l.StartsWith("android: hideWaitDialog")).Select(l => l.Split(' ')[1]));
		Assert.Equal("init|login|logged|showWaitDialog()|POST|hideWaitDialog()|logged", order);
		Assert.Contains("android: showToast(Photo posted successfully !)", p.Output);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("2", p.Pref("fb_dialog"));
		Assert.Contains("active", p.Show("fb_btns"));
		Assert.Equal("1", p.Pref("NAILCOLOR_3_LOCKED"));
		p.NoException();
	}

	[Fact]
	public void TheThirdShareUnlocksTheNailColoursAndAFailedPostCountsNothing()
	{
		Play p = ToFinale();
		// A callback carrying an error must leave the counter at 3. Two good shares then bring it
		// to 1, and the third brings it to 0, which unlocks the listed nail colours but not
		// RING_3.
		Engine.FindActive("FSC").SendMessage("Callback", new FBResult("", "the post failed"));
		p.Do("wait 0.1");
		Assert.Equal("3", p.Pref("fb_dialog"));
		Share(Share(p));
		Assert.Equal("1", p.Pref("fb_dialog"));
		Assert.DoesNotContain("Nail Colors Unlocked", p.Output);
		Share(p);
		Assert.Equal("0", p.Pref("fb_dialog"));
		Assert.Contains("android: showToast(Nail Colors Unlocked Successfully !)", p.Output);
		foreach (int i in new[] { 3, 4, 6, 7, 9, 10, 14, 15 }) Assert.Equal("0", p.Pref("NAILCOLOR_" + i + "_LOCKED"));
		Assert.Equal("1", p.Pref("RING_3_LOCKED"));
		p.NoException();
	}
}
