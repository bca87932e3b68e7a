/*
 * Runs the dress-up screen. On load it restores each accessory sprite from the selection indices
 * held by GameManager, raises the particle layers and starts looping wobble tweens on the buttons.
 * Each accessory handler records in GameManager which item was picked and passes the matching
 * inspector object to DressupDialogScene.itemPosition. Start reads those same GameManager indices
 * when it builds the sprites, and GameManager.isdialog_open decides whether it keeps them or
 * resets them all to 1. The next method switches to the finished view by sliding the editing
 * panels away, while Bg cycles backgrounds and White flashes the screen before a capture.
 */
using System;
using System.Collections;
using UnityEngine;

public class DressupScene : MonoBehaviour
{
	/// <summary>
	/// Inspector-assigned objects that the matching handler passes to
	/// DressupDialogScene.itemPosition. Start does not use these fields; it finds the scene objects
	/// by name instead.
	/// </summary>
	public GameObject bracelet;

	public GameObject ring;

	public GameObject nail;

	public GameObject glasses;

	public GameObject hat;

	public GameObject stick;

	public GameObject wing;

	public GameObject tie;

	/// <summary>
	/// Sprite components cached by Start so each one can be set by name without another search. The
	/// background sprite _Sbg is the exception: it is looked up again on every Bg call.
	/// </summary>
	private tk2dSprite _Sbracelet;

	private tk2dSprite _Sring;

	private tk2dSprite _Snail;

	private tk2dSprite _Sglasses;

	private tk2dSprite _Sstick;

	private tk2dSprite _Swing;

	private tk2dSprite _Stie;

	private tk2dSprite _Shat;

	private tk2dSprite _Sbg;

	private GameObject itemObj;

	/// <summary>
	/// Current background number, kept in the range 1 to 9 by Bg. Start resets it to 1 on every
	/// load.
	/// </summary>
	public int bg;

	private void Start()
	{
		// Drops content2 to its resting y with a bouncing ease over three seconds.
		iTween.MoveTo(GameObject.Find("content2"), iTween.Hash(new object[]
		{
			"y",
			0.01949668f,
			"easeType",
			iTween.EaseType.easeOutBounce,
			"time",
			3f
		}));
		// Hides the white overlay by setting its alpha to zero. White raises it to full alpha for
		// half a second during a capture.
		GameObject.Find("white").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		this.bg = 1;
		// Records this screen as scene 5, the same level index that restore reloads.
		GameManager.Instance.i_SceneNo = 5;
		// When no dialog is marked open, every accessory selection is reset to 1, so the screen
		// starts from the first variant of each item. While the flag is set, the earlier picks are
		// kept.
		if (!GameManager.Instance.isdialog_open)
		{
			UnityEngine.Debug.Log(" inside dialog condition");
			GameManager.Instance.i_Selectedbracelet = 1;
			GameManager.Instance.i_Selectedwing = 1;
			GameManager.Instance.i_Selectedglasses = 1;
			GameManager.Instance.i_Selectedhat = 1;
			GameManager.Instance.i_Selectedring = 1;
			GameManager.Instance.i_Selectednail = 1;
			GameManager.Instance.i_Selectedtie = 1;
			GameManager.Instance.i_Selectedstick = 1;
		}
		// The second character needs the glasses moved and the tie lowered to y -0.85, with the
		// tie keeping its current x.
		if (GameManager.Instance.i_SelectedCharacter == 2)
		{
			GameObject.Find("glasses").transform.position = new Vector2(0.1f, 0.4f);
			GameObject.Find("tie").transform.position = new Vector2(GameObject.Find("tie").transform.position.x, -0.85f);
		}
		// Each sprite name is built from a prefix and the stored index, so a bracelet index of 3
		// selects "bracelet (3)". The nail prefix is "nails" and the hat object is named "hats",
		// so these strings must match the sprite collection and the scene exactly.
		this._Sbracelet = GameObject.Find("bracelet").GetComponent<tk2dSprite>();
		this._Sbracelet.SetSprite(this._Sbracelet.Collection.GetSpriteIdByName("bracelet (" + GameManager.Instance.i_Selectedbracelet + ")"));
		this._Sring = GameObject.Find("ring").GetComponent<tk2dSprite>();
		this._Sring.SetSprite(this._Sring.Collection.GetSpriteIdByName("ring (" + GameManager.Instance.i_Selectedring + ")"));
		this._Snail = GameObject.Find("nail").GetComponent<tk2dSprite>();
		this._Snail.SetSprite(this._Snail.Collection.GetSpriteIdByName("nails (" + GameManager.Instance.i_Selectednail + ")"));
		this._Sglasses = GameObject.Find("glasses").GetComponent<tk2dSprite>();
		this._Sglasses.SetSprite(this._Sglasses.Collection.GetSpriteIdByName("glasses (" + GameManager.Instance.i_Selectedglasses + ")"));
		this._Sstick = GameObject.Find("stick").GetComponent<tk2dSprite>();
		this._Sstick.SetSprite(this._Sstick.Collection.GetSpriteIdByName("stick (" + GameManager.Instance.i_Selectedstick + ")"));
		this._Stie = GameObject.Find("tie").GetComponent<tk2dSprite>();
		this._Stie.SetSprite(this._Stie.Collection.GetSpriteIdByName("tie (" + GameManager.Instance.i_Selectedtie + ")"));
		this._Shat = GameObject.Find("hats").GetComponent<tk2dSprite>();
		this._Shat.SetSprite(this._Shat.Collection.GetSpriteIdByName("hat (" + GameManager.Instance.i_Selectedhat + ")"));
		// Sorting order 51 puts these particle renderers in a high layer. Only the wing particles
		// get 1, and the final particles in playSparkles go higher still at 200.
		GameObject.Find("sparkles").GetComponent<ParticleSystem>();
		GameObject.Find("sparkles").renderer.sortingOrder = 51;
		GameObject.Find("sparkles2").GetComponent<ParticleSystem>();
		GameObject.Find("sparkles2").renderer.sortingOrder = 51;
		GameObject.Find("particle_tie").GetComponent<ParticleSystem>();
		GameObject.Find("particle_tie").renderer.sortingOrder = 51;
		GameObject.Find("particle_glasses").GetComponent<ParticleSystem>();
		GameObject.Find("particle_glasses").renderer.sortingOrder = 51;
		GameObject.Find("particle_wing").GetComponent<ParticleSystem>();
		GameObject.Find("particle_wing").renderer.sortingOrder = 1;
		GameObject.Find("particle_stick").GetComponent<ParticleSystem>();
		GameObject.Find("particle_stick").renderer.sortingOrder = 51;
		GameObject.Find("particle_bracelet").GetComponent<ParticleSystem>();
		GameObject.Find("particle_bracelet").renderer.sortingOrder = 51;
		GameObject.Find("particle_hat").GetComponent<ParticleSystem>();
		GameObject.Find("particle_hat").renderer.sortingOrder = 51;
		GameObject.Find("particle_ring").GetComponent<ParticleSystem>();
		GameObject.Find("particle_ring").renderer.sortingOrder = 51;
		GameObject.Find("particle_nail").GetComponent<ParticleSystem>();
		GameObject.Find("particle_nail").renderer.sortingOrder = 51;
		Utils.ZoomInOutModifier(GameObject.Find("wing"), 0.5f, 0.8f, 1f, 1f);
		if (GameManager.Instance.i_SelectedCharacter == 2)
		{
			// Swaps the base character art for the second character.
			GameObject.Find("char1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("char1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("character22"));
		}
		// Every button below gets the same endless ping-pong rotation toward 10 on z, using the
		// same speed and time values.
		iTween.RotateTo(GameObject.Find("btn_bracelet"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_glasses"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_nail"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_ring"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_hat"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_stick"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_wing"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_tie"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_home"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_fb"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_restore"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_capture"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		iTween.RotateTo(GameObject.Find("btn_bg"), iTween.Hash(new object[]
		{
			"z",
			10,
			"speed",
			35f,
			"time",
			2f,
			"loopType",
			iTween.LoopType.pingPong
		}));
		// The second character has its own default wing: with wing index 1 it shows "wing (0)".
		// Any other index uses the shared "wing (n)" name.
		this._Swing = GameObject.Find("wing").GetComponent<tk2dSprite>();
		if (GameManager.Instance.i_SelectedCharacter == 2 && GameManager.Instance.i_Selectedwing == 1)
		{
			this._Swing.GetComponent<tk2dSprite>().SetSprite(this._Swing.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("wing (0)"));
		}
		else
		{
			this._Swing.GetComponent<tk2dSprite>().SetSprite(this._Swing.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("wing (" + GameManager.Instance.i_Selectedwing + ")"));
		}
		AdsHandler.Instance.LogScreenGoogleAnalytic("Dressup Scene");
	}

	/// <summary>
	/// On Android the dialog flag is cleared every frame, so it can only stay set across a scene
	/// load on other platforms. The Escape check uses GetKeyDown, so a held key loads level 4 once.
	/// </summary>
	private void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			GameManager.Instance.isdialog_open = false;
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel(4);
			}
		}
	}

	/// <summary>
	/// Opens the accessory picker for bracelets. GameManager gets the click flag and the item name,
	/// then the inspector bracelet object is passed to DressupDialogScene. Each item handler below
	/// follows the same three steps with its own name and object.
	/// </summary>
	private void Bracelet()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "bracelet";
		DressupDialogScene.itemPosition(this.bracelet);
	}

	private void Ring()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "ring";
		DressupDialogScene.itemPosition(this.ring);
	}

	private void NailColor()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		// The dialog name here is "nailcolor", which differs from the "nail" object name and the
		// "nails" sprite prefix.
		GameManager.Instance.s_DialogObjectName = "nailcolor";
		DressupDialogScene.itemPosition(this.nail);
	}

	private void Hat()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "hat";
		DressupDialogScene.itemPosition(this.hat);
	}

	private void Glasses()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "glasses";
		DressupDialogScene.itemPosition(this.glasses);
	}

	private void Stick()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "stick";
		DressupDialogScene.itemPosition(this.stick);
	}

	private void Wing()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "wing";
		DressupDialogScene.itemPosition(this.wing);
	}

	private void Tie()
	{
		GameObject.Find("btnpress").audio.Play();
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "tie";
		DressupDialogScene.itemPosition(this.tie);
	}

	/// <summary>
	/// Clearing isdialog_open before reloading level 5 makes Start reset every selection to 1, so
	/// the screen reloads with default accessories.
	/// </summary>
	private void restore()
	{
		GameManager.Instance.isdialog_open = false;
		GameObject.Find("btnpress").audio.Play();
		Application.LoadLevel(5);
	}

	/// <summary>
	/// Also clears the dialog flag, so the next Start here resets the selections unless the flag is
	/// set again first.
	/// </summary>
	private void home()
	{
		GameManager.Instance.isdialog_open = false;
		GameObject.Find("btnpress").audio.Play();
		Application.LoadLevel(2);
	}

	/// <summary>
	/// Switches to the finished look. The DragTool components on glasses, hats, ring and tie are
	/// destroyed, and the four editing panels slide down to y -8 together over 1.5 seconds. The
	/// share prompt appears only when the stored "fb_dialog" count is above zero.
	/// </summary>
	private void next()
	{
		this.playSparkles();
		UnityEngine.Object.Destroy(GameObject.Find("glasses").GetComponent<DragTool>());
		UnityEngine.Object.Destroy(GameObject.Find("hats").GetComponent<DragTool>());
		UnityEngine.Object.Destroy(GameObject.Find("ring").GetComponent<DragTool>());
		UnityEngine.Object.Destroy(GameObject.Find("tie").GetComponent<DragTool>());
		GameObject.Find("btnpress").audio.Play();
		GameObject.Find("sparkles").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("sparkles2").GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("frame"), iTween.Hash(new object[]
		{
			"x",
			0f,
			"speed",
			8f,
			"time",
			0.5f
		}));
		// Shows the stored "fb_dialog" count as text, or 0 when the key is absent.
		GameObject.Find("fb_share").GetComponent<tk2dTextMesh>().text = string.Empty + PlayerPrefs.GetInt("fb_dialog", 0);
		iTween.MoveTo(GameObject.Find("scroll"), iTween.Hash(new object[]
		{
			"y",
			-8f,
			"time",
			1.5f,
			"easeType",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(GameObject.Find("Content"), iTween.Hash(new object[]
		{
			"y",
			-8f,
			"time",
			1.5f,
			"easeType",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(GameObject.Find("content2"), iTween.Hash(new object[]
		{
			"y",
			-8f,
			"time",
			1.5f,
			"easeType",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(GameObject.Find("btn"), iTween.Hash(new object[]
		{
			"y",
			-8f,
			"time",
			1.5f,
			"easeType",
			iTween.EaseType.linear
		}));
		// With a count of 2, for example, fb_btns moves to y -4 and the fb_dialog panel slides in
		// to x 0.02. With a count of 0, the buttons go to y 1.57, the same spot cross returns them
		// to.
		if (PlayerPrefs.GetInt("fb_dialog", 0) > 0)
		{
			iTween.MoveTo(GameObject.Find("fb_btns"), iTween.Hash(new object[]
			{
				"y",
				-4,
				"speed",
				5f
			}));
			iTween.MoveTo(GameObject.Find("fb_dialog"), iTween.Hash(new object[]
			{
				"x",
				0.02f,
				"speed",
				5.5f,
				"time",
				0.5f
			}));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("fb_btns"), iTween.Hash(new object[]
			{
				"y",
				1.57,
				"speed",
				5f
			}));
		}
		AdsHandler.Instance.LogScreenGoogleAnalytic("Final Scene");
		AdsController.ShowChartboostManually();
	}

	/// <summary>
	/// Dismisses the share prompt by sending fb_btns back to y 1.57 and the fb_dialog panel out to
	/// x -8.94.
	/// </summary>
	private void cross()
	{
		GameObject.Find("btnpress").audio.Play();
		iTween.MoveTo(GameObject.Find("fb_btns"), iTween.Hash(new object[]
		{
			"y",
			1.57,
			"speed",
			5f
		}));
		iTween.MoveTo(GameObject.Find("fb_dialog"), iTween.Hash(new object[]
		{
			"x",
			-8.94f,
			"speed",
			5.5f,
			"time",
			0.5f
		}));
	}

	/// <summary>
	/// Sorting order 200 puts the three final particle systems above the item particles, which sit
	/// at 51.
	/// </summary>
	public void playSparkles()
	{
		GameObject.Find("sound_nice").audio.Play();
		GameObject.Find("final1").GetComponent<ParticleSystem>();
		GameObject.Find("final1").renderer.sortingOrder = 200;
		GameObject.Find("final1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("final2").GetComponent<ParticleSystem>();
		GameObject.Find("final2").renderer.sortingOrder = 200;
		GameObject.Find("final2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("final3").GetComponent<ParticleSystem>();
		GameObject.Find("final3").renderer.sortingOrder = 200;
		GameObject.Find("final3").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Advances the background number and wraps after 9: bg 4 becomes 5, and bg 9 becomes 1. The
	/// sprite is then set to "bg (n)", so the collection needs bg (1) through bg (9).
	/// </summary>
	private void Bg()
	{
		GameObject.Find("btnpress").audio.Play();
		if (this.bg < 9)
		{
			this.bg++;
		}
		else
		{
			this.bg = 1;
		}
		this._Sbg = GameObject.Find("bg").GetComponent<tk2dSprite>();
		this._Sbg.SetSprite(this._Sbg.Collection.GetSpriteIdByName("bg (" + this.bg + ")"));
	}

	/// <summary>
	/// Coroutine for a capture flash. It plays the camera sound, shows the white overlay at full
	/// alpha for half a second and hides it again. Only after that does it call
	/// FSCMainScript.Instance.CaptureButtonUp, so the capture call comes once the overlay is
	/// transparent.
	/// </summary>
	private IEnumerator White()
	{
		GameObject.Find("camera").audio.Play();
		GameObject.Find("white").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("white").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		FSCMainScript.Instance.CaptureButtonUp();
		yield break;
	}
}
