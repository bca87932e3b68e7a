/*
 * Plays the spa scene for character 2. The Tools script clears thorns, twigs, ropes and leaves
 * with the tweezer, cutter, knife and blower. After that, soap, shower and towel must be used in
 * that order before the next button shows. Each test starts from ToSpa with its own save folder
 * and checks the positions, alpha values and active objects that Show prints.
 */
using Xunit;

public class SpaTests
{
	/// <summary>
	/// Each drag moves a tool to a scene point. The waits after the knife group and the blower
	/// group let the scene's timed changes finish before the next step or check.
	/// </summary>
	static readonly string[] Tools =
	{
		"drag tweezer -0.9 -0.82", "drag tweezer -0.18 -0.52", "drag tweezer -0.58 0.2",
		"drag cutter -0.3 -1.4", "drag cutter 0.1 -2", "drag cutter -1.2 -2",
		"drag knife 0.3 -1.3", "drag knife 0 -0.6", "wait 1.2",
		"drag blower 0.249 -0.973", "drag blower -1.054 -1.588", "drag blower 0.379 -1.588", "drag blower -0.872 -0.489",
		"drag blower -1.063 -0.195", "drag blower 0.713 -0.005", "drag blower 0.866 -0.263", "drag blower -1.475 -0.549",
		"drag blower -0.209 -1.645", "drag blower 0.419 -2.305", "drag blower -1.139 -2.118", "wait 1.5",
	};

	static Play ToSpa()
	{
		return new Play().Launch("wait 5.5", "send MainMenu OnPlay", "wait 0.5", "send CharacterSelection char2", "wait 2", "send SceneSelection spa", "wait 1", "wait 2.2");
	}

	[Fact]
	public void ToolsThenSoapShowerAndTowelFinishTheSpa()
	{
		Play p = ToSpa();
		Assert.Contains("position (-3.23, 0, 0)", p.Show("tweezer"));
		Assert.Contains("no active object", p.Show("nxtbtn"));
		Assert.Contains("no active object", p.Show("pointer_soap"));
		Assert.Equal(0f, p.Alpha("water1"), 3);
		p.Do(Tools);
		// After the tools, the tray holds all six removed pieces. The tweezer has left for x
		// -10.23, and the soap now sits at the tweezer's old x of -3.23.
		Assert.Contains("children thorn1, thorn2, thorn3, twig1, twig2, twig3", p.Show("tray"));
		Assert.Equal(0f, p.Alpha("thorn1"), 3);
		Assert.Contains("position (0, -8.23, 0)", p.Show("rope1"));
		Assert.Contains("position (8.23, 0, 0)", p.Show("leaf11"));
		Assert.Contains("position (-10.23, 0, 0)", p.Show("tweezer"));
		Assert.Contains("position (-3.23, 0, 0)", p.Show("soap"));
		Assert.Contains("position (-4.15, 0, 0)", p.Show("shower"));
		Assert.Contains("active", p.Show("pointer_soap"));
		// Soap leaves two soap children under soaps. The shower then clears dirt1, brings water1
		// to full alpha and removes those children, and the towel takes water1 back to 0.
		p.Do("drag soap 0 -1 0.5");
		Assert.Contains("children soap, soap", p.Show("soaps"));
		p.Do("drag shower 0 -1 2.5");
		Assert.Equal(0f, p.Alpha("dirt1"), 3);
		Assert.Equal(1f, p.Alpha("water1"), 3);
		Assert.DoesNotContain("children", p.Show("soaps"));
		p.Do("drag towel 0 -1 2.5");
		Assert.Equal(0f, p.Alpha("water1"), 3);
		p.Do("wait 1.2");
		Assert.Contains("position (0, 0.9, 0)", p.Show("tray3"));
		Assert.Contains("active", p.Show("nxtbtn"));
		p.NoException();
		p.Do("send SpaScene next");
		Assert.Equal("level 5 Dressup", p.Level());
	}

	[Fact]
	public void AToolLetGoOutsideEveryBoxChangesNothing()
	{
		Play p = ToSpa();
		p.Do("drag tweezer 2 2", "drag blower 2 2", "drag knife 2 2", "drag cutter 2 2", "wait 1.5");
		foreach (string touched in new[] { "thorn1", "twig1", "rope1", "rope3", "leaf1" })
			Assert.Contains("no active object", p.Show(touched));
		Assert.Contains("position (-3.23, 0, 0)", p.Show("tweezer"));
		p.NoException();
	}

	[Fact]
	public void TheWashNeedsSoapShowerAndTowelInTurn()
	{
		Play p = ToSpa().Do(Tools);
		// Towel and shower used before any soap change nothing: the towel is back at x -3.23 and
		// water1 stays clear. A towel right after soap, or a shower with no towel after it, still
		// keeps nxtbtn hidden.
		p.Do("drag towel 0 -1 1", "drag shower 0 -1 1");
		Assert.Contains("position (-3.23, 0, 0)", p.Show("towel"));
		Assert.Equal(0f, p.Alpha("water1"), 3);
		p.Do("drag soap 0 -1 0.2", "drag towel 0 -1 2.5", "wait 1.2");
		Assert.Equal(0f, p.Alpha("water1"), 3);
		Assert.Contains("no active object", p.Show("nxtbtn"));
		p.Do("drag shower 0 -1 1", "wait 1.2");
		Assert.Contains("no active object", p.Show("nxtbtn"));
		p.Do("drag towel 0 -1 2.5", "wait 1.2");
		Assert.Contains("active", p.Show("nxtbtn"));
		p.NoException();
	}

	[Fact]
	public void SpaButtonsLoadTheirLevels()
	{
		Play p = ToSpa().Do("send SpaScene restore");
		Assert.Equal("level 4 Spa", p.Level());
		p.Do("wait 0.1", "send SpaScene home");
		Assert.Equal("level 2 CharacterSelection", p.Level());
		p.NoException();
	}
}
