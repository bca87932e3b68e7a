// The start: plays the part of Unity's player. It holds the level table in build order, loads
// level 0 and then reads one command a line, each followed by one frame (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Numbers in commands are read with a dot as the decimal mark whatever the machine's culture,
	/// so "0.5" means half a second everywhere.
	/// </summary>
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static int Main(string[] args)
	{
		// With no argument the save folder is "save", relative to the working directory.
		Begin(args.Length > 0 ? args[0] : "save");
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null) Run(line);
		return 0;
	}

	/// <summary>A launch: no objects, time 0, the game's singletons new, level 0 loaded.</summary>
	public static void Begin(string saveFolder)
	{
		Engine.Reset(saveFolder);
		// Every static field of these five classes that is neither const nor readonly goes back to
		// its default (0, false or null), so a second Begin in the same process starts without the
		// singletons of the first.
		foreach (Type t in new[] { typeof(GameManager), typeof(AdsHandler), typeof(BgSoundController), typeof(FSCMainScript), typeof(DressupDialogScene) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// The table must be in place before LoadLevel(0), which indexes Engine.Levels by build
		// number.
		Engine.Levels = Levels;
		Engine.LoadLevel(0);
	}

	/// <summary>
	/// The list order is the build order: Splash is level 0 and Store is level 6, so
	/// Application.LoadLevel(n) builds entry n.
	/// </summary>
	static readonly List<KeyValuePair<string, Action>> Levels = new List<KeyValuePair<string, Action>>
	{
		Level("Splash", () => Obj("Splash", typeof(SplashScene))),
		Level("MainMenu", () =>
		{
			Obj("MainMenu", typeof(MainMenuScene));
			Obj("RatingDialog", typeof(Rating));
			Obj("Promo", typeof(AdsScript));
		}),
		Level("CharacterSelection", () =>
		{
			Obj("CharacterSelection", typeof(CharacterSelectionScript));
			// The audio property adds a blank AudioSource to the object, and Play marks it
			// playing, so show reports its sound.
			Obj("in_game_sound", typeof(BgSoundController)).audio.Play();
		}),
		Level("SceneSelection", () => Obj("SceneSelection", typeof(SceneSelection))),
		Level("Spa", () =>
		{
			// A field set after Obj comes too late for Awake, which AddComponent runs at once, but
			// is in place for Start, which runs at the next frame.
			Obj("SpaScene", typeof(SpaSceneScript)).GetComponent<SpaSceneScript>().collection = tk2dSpriteCollectionData.Shared;
			// Each tool starts at world x -10, which the camera maps to screen x -760, left of the
			// 480-pixel screen; towel and shower get no DragSpa.
			foreach (string tool in new[] { "cutter", "knife", "blower", "tweezer", "soap", "towel", "shower" })
				Obj(tool, tool == "towel" || tool == "shower" ? new Type[0] : new[] { typeof(DragSpa) }).transform.position = new Vector3(-10, 0, 0);
		}),
		Level("Dressup", () =>
		{
			string[] items = { "bracelet", "ring", "nail", "glasses", "hats", "stick", "wing", "tie" };
			DressupScene scene = Obj("Dressup", typeof(DressupScene)).GetComponent<DressupScene>();
			// The objects keep the order of items, so made[0] is the bracelet and made[7] the tie;
			// only glasses, hats, ring and tie get DragTool.
			GameObject[] made = items.Select(n => Obj(n, n == "glasses" || n == "hats" || n == "ring" || n == "tie" ? new[] { typeof(DragTool) } : new Type[0])).ToArray();
			scene.bracelet = made[0]; scene.ring = made[1]; scene.nail = made[2]; scene.glasses = made[3];
			scene.hat = made[4]; scene.stick = made[5]; scene.wing = made[6]; scene.tie = made[7];
			Obj("Content", typeof(DressupDialogScene)).GetComponent<DressupDialogScene>().collection = tk2dSpriteCollectionData.Shared;
			Obj("FSC", typeof(FSCMainScript));
		}),
		Level("Store", () => Obj("Store", typeof(StoreSound), typeof(SSTouchScript))),
	};

	/// <summary>Every level begins with the analytics object and the Ads object that the scenes share.</summary>
	static KeyValuePair<string, Action> Level(string name, Action build)
	{
		// GAv3 and Ads are built before the level's own objects, so their Awake runs first and Ads
		// already holds its analytics and scene names when the scene scripts start.
		return new KeyValuePair<string, Action>(name, () =>
		{
			GoogleAnalyticsV3 analytics = Obj("GAv3", typeof(GoogleAnalyticsV3)).GetComponent<GoogleAnalyticsV3>();
			AdsController ads = Obj("Ads", typeof(AdsController)).GetComponent<AdsController>();
			ads.GoogleAnalytics = analytics;
			ads.CbAndLBIntstlScene = "MainMenu";
			ads.HeyzapAndAdmobScene = "Dressup";
			ads.LeadboltAlertScene = "CharacterSelection";
			build();
		});
	}

	static GameObject Obj(string name, params Type[] scripts)
	{
		// Each script's Awake, and OnEnable while the object is active, runs as it is added, in
		// the order given.
		GameObject go = new GameObject(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	/// <summary>Runs one command and the frames that follow it.</summary>
	public static void Run(string line)
	{
		// Only send, drag and add take the object name from a single word; tap and show use rest,
		// the whole text after the command, so their names may hold spaces.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		GameObject target;
		switch (w[0])
		{
			case "wait":
				// Seconds become frames at 60 a second and are rounded: "wait 0.5" runs 30 frames,
				// "wait 0.01" one; returning skips the extra frame at the end.
				int frames = (int)Math.Round(float.Parse(w[1], Invariant) * 60);
				for (int i = 0; i < frames && !Engine.Quitting; i++) Engine.Frame();
				return;
			case "send":
				// Any words after the method name are joined into one string argument; with none
				// the argument is null.
				if ((target = Find(w[1])) != null) target.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				break;
			case "tap":
				tk2dUIItem item = (target = Find(rest)) == null ? null : target.GetExisting<tk2dUIItem>();
				if (target != null && item == null) Engine.Log("tap: " + rest + " has no tk2dUIItem");
				// The click runs inside that frame after every Update, and returning skips the
				// extra frame; a missing target or item falls through to one plain frame.
				if (item != null) { Engine.Frame(item.Click); return; }
				break;
			case "drag":
				if ((target = Find(w[1])) == null) break;
				// World to screen is 100 pixels a unit from the screen's centre: "drag x 1 2" aims
				// at (340, 600).
				Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(float.Parse(w[2], Invariant), float.Parse(w[3], Invariant), 0));
				// A drag is one press frame, then at least one OnMouseDrag frame at 60 a second,
				// then OnMouseUp in the command's closing frame: with no time given it runs three
				// frames.
				Engine.Mouse(target, "OnMouseDown", Camera.main.WorldToScreenPoint(target.transform.position));
				Engine.Frame();
				int hold = w.Length > 4 ? Math.Max(1, (int)Math.Round(float.Parse(w[4], Invariant) * 60)) : 1;
				for (int i = 0; i < hold; i++) { Engine.Mouse(target, "OnMouseDrag", to); Engine.Frame(); }
				Engine.Mouse(target, "OnMouseUp", to);
				break;
			case "key":
				if (w.Length < 2 || w[1] != "escape") break;
				int held = w.Length > 2 ? Math.Max(1, (int)Math.Round(float.Parse(w[2], Invariant) * 60)) : 1;
				// For "key escape 0.05" (3 frames) the first frame has Escape down and held and
				// the next two held only; with no time the single closing frame has it both down
				// and held.
				Engine.KeysDown.Add(KeyCode.Escape);
				for (int i = 1; i < held && !Engine.Quitting; i++) { Engine.KeysHeld.Add(KeyCode.Escape); Engine.Frame(); }
				Engine.KeysHeld.Add(KeyCode.Escape);
				break;
			case "add":
				// If two MonoBehaviour types share the name, the first one GetTypes returns is
				// added.
				Type script = typeof(Player).Assembly.GetTypes().FirstOrDefault(t => t.Name == w[2] && typeof(MonoBehaviour).IsAssignableFrom(t));
				if (script == null) { Engine.Log("add: no script " + w[2]); break; }
				(Engine.FindActive(w[1]) ?? new GameObject(w[1])).AddComponent(script);
				break;
			case "show":
				Engine.Log(Show(rest));
				break;
			default:
				// An unknown command runs no frame.
				Engine.Log("unknown command: " + line);
				return;
		}
		// Every command that leaves the switch by break, a failed lookup included, ends with one
		// frame.
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.FindActive(name);
		if (go == null) Engine.Log("no active object has the name " + name);
		return go;
	}

	/// <summary>What the screen shows of an object.</summary>
	public static string Show(string name)
	{
		GameObject go = Engine.FindActive(name);
		if (go == null) return "show: no active object has the name " + name;
		Transform t = go.transform;
		// Only active objects are found, so the word active is fixed, as in "show X: active,
		// position (0, 0, 0), rotation z 0, scale (1, 1, 1)".
		string s = "show " + name + ": active, position " + t.position + ", rotation z " + F(t.rotationZ) + ", scale " + t.localScale;
		tk2dSprite sprite = go.GetExisting<tk2dSprite>();
		Renderer renderer = go.GetExisting<Renderer>();
		// A sprite with a negative spriteId shows its alpha only; a renderer without a sprite
		// lists each material's alpha, separated by spaces.
		if (sprite != null) s += (sprite.spriteId < 0 ? "" : ", sprite \"" + sprite.Collection.NameOf(sprite.spriteId) + "\"") + ", alpha " + F(sprite.color.a);
		else if (renderer != null) s += ", alpha " + string.Join(" ", renderer.materials.Select(m => F(m.color.a)));
		tk2dTextMesh text = go.GetExisting<tk2dTextMesh>();
		if (text != null) s += ", text \"" + text.text + "\"";
		List<string> plays = new List<string>();
		AudioSource audio = go.GetExisting<AudioSource>();
		if (audio != null && audio.isPlaying) plays.Add("sound");
		ParticleSystem particles = go.GetExisting<ParticleSystem>();
		if (particles != null && particles.isPlaying) plays.Add("particles");
		tk2dSpriteAnimator animator = go.GetExisting<tk2dSpriteAnimator>();
		// An animator is always listed: its clip, or "default" when the clip has no name, while it
		// plays, else the frame it stopped on.
		if (animator != null) plays.Add(animator.Playing ? "animation " + (animator.ClipName ?? "default") : "animation stopped at frame " + animator.Frame);
		if (plays.Count > 0) s += ", plays " + string.Join(" and ", plays);
		if (t.childCount > 0) s += ", children " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name));
		return s;
	}

	static string F(float v)
	{
		// Rounds to three places and drops trailing zeros: 0.12345 gives "0.123" and 1 gives "1";
		// adding 0.0 turns a rounded -0 into 0, so "-0" never prints.
		return (Math.Round(v, 3) + 0.0).ToString("0.###", Invariant);
	}
}
