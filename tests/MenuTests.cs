/*
 * Tests the menu screens and the moves between them: MainMenu with its gift panel, store, more-fun
 * link and exit prompt, the rating dialog, character selection with its day and night swap, scene
 * selection, and the music object kept across levels. Each test launches, waits past the splash,
 * sends messages to screen objects and checks positions once the slides have run. Level changes
 * are read from Play.Level, and side effects such as links and ads from the printed output.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuSlidesInAndItsButtonsLeadOn()
	{
		// After the slide-in the dragon, play and morefun objects rest at these x positions.
		Play p = new Play().Launch("wait 5.5", "wait 1.5");
		Assert.Contains("position (2.33, 0, 0)", p.Show("dragon"));
		Assert.Contains("position (-3.27, 0, 0)", p.Show("play"));
		Assert.Contains("position (-1.35, 0, 0)", p.Show("morefun"));
		// onGift shows the share count 3 and slides the dialog in; cross slides it back out to x
		// -8.94.
		p.Do("send MainMenu onGift", "wait 1");
		Assert.Contains("text \"3\"", p.Show("fb_share"));
		Assert.Contains("position (0.02, 0, 0)", p.Show("fb_dialog"));
		p.Do("send MainMenu cross", "wait 2");
		Assert.Contains("position (-8.94, 0, 0)", p.Show("fb_dialog"));
		p.Do("send MainMenu OnMorefun");
		Assert.Contains("url: https://play.google.com/store/apps/developer?id=", p.Output);
		p.Do("send MainMenu OnStore");
		Assert.Equal("level 6 Store", p.Level());
		// Closing the Store returns to the menu it was opened from.
		p.Do("wait 0.2", "send Store CrossButtonUp");
		Assert.Equal("level 1 MainMenu", p.Level());
		p.Do("wait 0.2", "send MainMenu OnPlay");
		Assert.Equal("level 2 CharacterSelection", p.Level());
		Assert.Contains("analytics: event ButtonTap/Play", p.Output);
		p.NoException();
	}

	[Fact]
	public void TheBackKeyAsksToExitAndYesQuits()
	{
		// The first back key shows the exit alert and ends the analytics session but does not
		// quit.
		Play p = new Play().Launch("wait 5.5", "key escape");
		Assert.Contains("android: showAlert(exitGame, MainMenu, Are you sure you want to exit ?)", p.Output);
		Assert.Contains("analytics: session ended", p.Output);
		Assert.False(Engine.Quitting);
		p.Clear();
		// With the output cleared, the second back key must print the alert exactly once.
		p.Do("key escape 0.2");
		Assert.Single(p.Output.Split('\n'), l => l.Contains("showAlert(exitGame"));
		// Only the yes answer to exitGame quits.
		p.Do("send MainMenu exitGame yes");
		Assert.True(Engine.Quitting);
		p.NoException();
	}

	[Fact]
	public void TheGiftPanelStaysPutWithNoSharesLeft()
	{
		Play p = new Play().Launch("wait 5.5");
		PlayerPrefs.SetInt("fb_dialog", 0);
		// With no shares left the panel is not slid in.
		p.Do("send MainMenu onGift", "wait 1");
		Assert.Contains("text \"0\"", p.Show("fb_share"));
		Assert.DoesNotContain("position (0.02", p.Show("fb_dialog"));
	}

	[Fact]
	public void RatingDialogRatesMailsAndCloses()
	{
		// rateUs slides the dialog off to x -6, opens the store page and stores a RatingDate.
		Play p = new Play().Launch("wait 5.5", "send RatingDialog rateUs", "wait 1");
		Assert.Contains("position (-6, 0, 0)", p.Show("RatingDialog"));
		Assert.Contains("url: https://play.google.com/store/apps/details?id=", p.Output);
		Assert.NotNull(p.Pref("RatingDate"));
		p.Do("send RatingDialog SendEmail");
		Assert.Contains("url: mailto:feedback@studio.example?subject=Feeback&body=\n", p.Output);
		// destroyDialog leaves no active RatingDialog.
		p.Do("send RatingDialog destroyDialog");
		Assert.Contains("no active object", p.Show("RatingDialog"));
		p.NoException();
	}

	[Fact]
	public void CharacterSelectionWakesTheChosenDragonAndSwapsDayAndNight()
	{
		// Entering CharacterSelection shows an admob interstitial and a banner.
		Play p = new Play().Launch("wait 5.5", "send MainMenu OnPlay", "wait 0.5");
		Assert.Contains("admob: interstitial shown", p.Output);
		Assert.Contains("admob: banner shown", p.Output);
		// moon swaps the backgrounds and the light and moves the moon down to y -0.72 and the sun
		// up to 1.529; sun swaps them back.
		p.Do("send CharacterSelection moon", "wait 1");
		Assert.Contains("sprite \"Character_Selection_bg2\"", p.Show("bg"));
		Assert.Contains("sprite \"Character_Selection_bg1\"", p.Show("bg_day"));
		Assert.Contains("sprite \"Character_Selection_Shine_Light (2)\"", p.Show("light"));
		Assert.Contains("position (0, -0.72, 0)", p.Show("moon"));
		Assert.Contains("position (0, 1.529, 0)", p.Show("sun"));
		p.Do("send CharacterSelection sun", "wait 1");
		Assert.Contains("position (0, -0.72, 0)", p.Show("sun"));
		// Picking char2 opens its eyes and stops its sleep animation; two seconds later
		// SceneSelection loads.
		p.Do("send CharacterSelection char2");
		Assert.Contains("sprite \"Character_2_open_eyes\"", p.Show("char2"));
		Assert.Contains("sprite \"empty\", alpha 1, plays animation stopped", p.Show("zzz2"));
		p.Do("wait 2");
		Assert.Equal("level 3 SceneSelection", p.Level());
		p.Do("send SceneSelection spa", "wait 1.1");
		// The chosen dragon carries over: in the spa scene char1 shows char2's sprite and
		// animation.
		Assert.Contains("sprite \"char2 (1)\", alpha 1, plays animation char2", p.Show("char1"));
		p.NoException();
	}

	[Fact]
	public void SceneSelectionLeadsToSpaDressupAndBack()
	{
		Play p = new Play().Launch("wait 5.5", "send MainMenu OnPlay", "wait 0.5", "send CharacterSelection char1", "wait 2.1");
		Assert.Contains("analytics: screen Scene Selection", p.Output);
		p.Do("send SceneSelection spa");
		// spa starts the shower sound and water at once and loads Spa a second later.
		Assert.Contains("plays sound", p.Show("sound_shower"));
		Assert.Contains("plays particles", p.Show("water"));
		p.Do("wait 1");
		Assert.Equal("level 4 Spa", p.Level());
		p.Do("key escape", "send SceneSelection dressup", "wait 1");
		Assert.Equal("level 5 Dressup", p.Level());
		// Two back keys lead from Dressup through Spa to SceneSelection, and back goes on to
		// CharacterSelection.
		p.Do("key escape", "key escape", "send SceneSelection back");
		Assert.Equal("level 2 CharacterSelection", p.Level());
		// The back key on a SceneSelection reached this way also returns to CharacterSelection.
		p.Do("wait 0.5", "send CharacterSelection char1", "wait 2.1", "key escape");
		Assert.Equal("level 2 CharacterSelection", p.Level());
		p.NoException();
	}

	[Fact]
	public void BackgroundMusicLivesOnAndReturnsAfterTheBackKeyEndsIt()
	{
		Play p = new Play().Launch("wait 5.5", "send MainMenu OnPlay", "wait 0.5");
		GameObject music = Engine.FindActive("in_game_sound");
		p.Do("send CharacterSelection char1", "wait 2.1", "send SceneSelection back", "wait 0.5");
		// Going back to CharacterSelection keeps the same music object and makes no second copy.
		Assert.Same(music, Engine.FindActive("in_game_sound"));
		Assert.Single(Engine.Objects, o => o.name == "in_game_sound");
		// The back key to MainMenu destroys it, so the old reference compares equal to null.
		p.Do("key escape");
		Assert.Equal("level 1 MainMenu", p.Level());
		Assert.True(music == null);
		Assert.Contains("no active object", p.Show("in_game_sound"));
		// Playing again creates a new music object, and it becomes BgSoundController.Instance.
		p.Do("wait 0.2", "send MainMenu OnPlay", "wait 0.1");
		Assert.Contains("plays sound", p.Show("in_game_sound"));
		Assert.Same(Engine.FindActive("in_game_sound").GetComponent<BgSoundController>(), BgSoundController.Instance);
		p.NoException();
	}
}
