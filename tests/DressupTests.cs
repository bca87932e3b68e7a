/*
 * Tests the dressup screen: picking items from each category list, the locked items that lead to
 * the Store, the background cycle, dragging worn items and the finale. Each test reaches the
 * screen with ToDressup and reads objects back through Play.Show or Engine.FindActive. Locks
 * counts list entries carrying a lock, an entry being a child of Content whose only child is named
 * lock. Entries are named with a hyphen or a space before the number, as hat-(4) or bracelet (2),
 * while worn sprites use a space.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressupTests
{
	static int Locks(string prefix)
	{
		GameObject content = Engine.FindActive("Content");
		// Only direct children of Content are scanned, and an entry with any other child, or more
		// than one, is not counted.
		return Enumerable.Range(0, content.transform.childCount).Select(i => content.transform.GetChild(i))
			.Count(t => t.name.StartsWith(prefix) && t.childCount == 1 && t.GetChild(0).name == "lock");
	}

	[Fact]
	public void PickerLocksPicksAndGoesToTheStoreAndBack()
	{
		// After three seconds the starting look is bracelet (1), wing (0) and glasses at (0.1,
		// 0.4).
		Play p = new Play().ToDressup().Do("wait 3");
		Assert.Contains("sprite \"bracelet (1)\"", p.Show("bracelet"));
		Assert.Contains("sprite \"wing (0)\"", p.Show("wing"));
		Assert.Contains("position (0.1, 0.4, 0)", p.Show("glasses"));
		p.Do("send Dressup Bracelet");
		string content = p.Show("Content");
		// The bracelet list holds fifteen entries, bracelet (1) to (15) in that order, and eight
		// of them are locked; entry 3 is, entry 2 is not.
		Assert.Contains("children " + string.Join(", ", Enumerable.Range(1, 15).Select(i => "bracelet (" + i + ")")), content);
		Assert.Equal(8, Locks("bracelet ("));
		Assert.Contains("children lock", p.Show("bracelet (3)"));
		Assert.DoesNotContain("children", p.Show("bracelet (2)"));
		Assert.Equal(new Vector3(0.3f, 1.55f), Engine.FindActive("bracelet (1)").transform.localPosition);
		// Tapping an unlocked entry wears it and starts the sparkle sound and the bracelet
		// particles.
		p.Do("tap bracelet (2)");
		Assert.Contains("sprite \"bracelet (2)\"", p.Show("bracelet"));
		Assert.Contains("plays sound", p.Show("sound_sparkles"));
		Assert.Contains("plays particles", p.Show("particle_bracelet"));
		// Tapping the locked hat-(4) opens the Store instead.
		p.Do("send Dressup Hat", "tap hat-(4)");
		Assert.Equal("level 6 Store", p.Level());
		// Closing the Store comes back to Dressup with bracelet (2) still worn, so the choice
		// outlives the reload.
		p.Do("wait 0.2", "send Store CrossButtonUp", "wait 0.2");
		Assert.Equal("level 5 Dressup", p.Level());
		Assert.Contains("sprite \"bracelet (2)\"", p.Show("bracelet"));
		// Picking hat-(5) fires only the hat particles; the list then switches to glasses and
		// holds fifteen entries again, so the old entries are removed.
		p.Do("send Dressup Hat", "tap hat-(5)", "send Dressup Glasses");
		Assert.Contains("sprite \"hat (5)\"", p.Show("hats"));
		Assert.Contains("plays particles", p.Show("particle_hat"));
		Assert.DoesNotContain("plays particles", p.Show("particle_ring"));
		Assert.Contains("children glasses-(1), glasses-(2)", p.Show("Content"));
		Assert.Equal(15, Engine.FindActive("Content").transform.childCount);
		p.NoException();
	}

	[Fact]
	public void EveryCategoryFillsTheListWithItsOwnItems()
	{
		Play p = new Play().ToDressup();
		// Each pair gives the Dressup message and the entry prefix of its list; nails use the
		// NailColor message.
		foreach (string[] c in new[] { new[] { "Ring", "ring (" }, new[] { "NailColor", "nails-(" }, new[] { "Glasses", "glasses-(" }, new[] { "Stick", "stick-(" }, new[] { "Wing", "wing-(" }, new[] { "Tie", "tie-(" } })
		{
			p.Do("send Dressup " + c[0]);
			Assert.Equal(15, Engine.FindActive("Content").transform.childCount);
			// The last entry, number 15, must be present, and each list has eight locked entries.
			Assert.Contains(c[1] + "15)", p.Show("Content"));
			Assert.Equal(8, Locks(c[1]));
		}
		p.NoException();
	}

	[Fact]
	public void TieSevenIsLockedUntilTheTiesAreUnlocked()
	{
		// tie-(7) starts locked, and tapping it opens the Store.
		Play p = new Play().ToDressup().Do("send Dressup Tie");
		Assert.Contains("children lock", p.Show("tie-(7)"));
		p.Do("tap tie-(7)");
		Assert.Equal("level 6 Store", p.Level());
		// Unlocking while the Store is open takes effect once the list is rebuilt on returning.
		Utils.unlockTie();
		p.Do("wait 0.2", "send Store CrossButtonUp", "wait 0.2", "send Dressup Tie");
		Assert.DoesNotContain("children", p.Show("tie-(7)"));
		p.Do("tap tie-(7)");
		Assert.Contains("sprite \"tie (7)\"", p.Show("tie"));
		p.NoException();
	}

	[Fact]
	public void DressupScreenBackgroundsDragsButtonsAndFinale()
	{
		Play p = new Play().ToDressup().Do("wait 3");
		// Eight Bg sends step through bg (2) to bg (9) and the ninth wraps back to bg (1), so
		// there are nine backgrounds.
		for (int i = 2; i <= 9; i++)
		{
			p.Do("send Dressup Bg");
			Assert.Contains("sprite \"bg (" + i + ")\"", p.Show("bg"));
		}
		p.Do("send Dressup Bg");
		Assert.Contains("sprite \"bg (1)\"", p.Show("bg"));
		// Dragging the tie moves it and stores its position in GameManager.position_tie.
		p.Do("drag tie 0.5 -1");
		Assert.Contains("position (0.5, -1, 0)", p.Show("tie"));
		Assert.Equal(new Vector3(0.5f, -1f), GameManager.Instance.position_tie);
		// next starts the finale: the share count 3 and the dialog slide in, the buttons and list
		// move down, particles play, an interstitial shows and the tie loses its DragTool.
		p.Do("send Dressup next", "wait 2");
		Assert.Contains("text \"3\"", p.Show("fb_share"));
		Assert.Contains("position (0.02, 0, 0)", p.Show("fb_dialog"));
		Assert.Contains("position (0, -4, 0)", p.Show("fb_btns"));
		Assert.Contains("position (0, -8, 0)", p.Show("Content"));
		Assert.Contains("plays particles", p.Show("final1"));
		Assert.Contains("chartboost: show interstitial", p.Output);
		Assert.Null(Engine.FindActive("tie").GetComponent<DragTool>());
		// cross slides the dialog back out and raises the buttons to y 1.57.
		p.Do("send Dressup cross", "wait 2");
		Assert.Contains("position (0, 1.57, 0)", p.Show("fb_btns"));
		Assert.Contains("position (-8.94, 0, 0)", p.Show("fb_dialog"));
		// restore reloads Dressup and puts back bracelet (1), undoing bracelet (5).
		p.Do("send Dressup Bracelet", "tap bracelet (5)", "send Dressup restore", "wait 0.2");
		Assert.Equal("level 5 Dressup", p.Level());
		Assert.Contains("sprite \"bracelet (1)\"", p.Show("bracelet"));
		// The back key leads to Spa, and a second back key from there to SceneSelection.
		p.Do("key escape");
		Assert.Equal("level 4 Spa", p.Level());
		p.Do("key escape 0.2");
		Assert.Equal("level 3 SceneSelection", p.Level());
		p.NoException();
	}

	[Fact]
	public void WithNoSharesLeftTheFinaleOnlyRaisesTheButtons()
	{
		Play p = new Play().ToDressup();
		// With no shares left, next shows a count of 0 and raises the buttons but leaves the
		// dialog where it is; home then goes to CharacterSelection.
		PlayerPrefs.SetInt("fb_dialog", 0);
		p.Do("send Dressup next", "wait 2");
		Assert.Contains("text \"0\"", p.Show("fb_share"));
		Assert.Contains("position (0, 1.57, 0)", p.Show("fb_btns"));
		Assert.DoesNotContain("position (0.02", p.Show("fb_dialog"));
		p.Do("send Dressup home");
		Assert.Equal("level 2 CharacterSelection", p.Level());
		p.NoException();
	}
}
