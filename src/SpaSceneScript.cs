/*
 * Runs a staged cleanup scene in which the player drags tools over a character, and fixed hit
 * boxes around the character trigger effects. Start resets the flags, hides the pointers and the
 * next button, and slides tray1 in; when that tween finishes, OnAnimationComplete slides in the
 * four first-stage tools. Update polls each tool's world position every frame against fixed
 * rectangles, and each rectangle is guarded by its own bool. The Flag* and All* helpers set shared
 * GameManager tool flags and the per-stage "all" flags. Once the blower, rope, twig and thorn
 * stages are all set, those tools leave and the soap, towel and shower arrive; when the shower,
 * towel and soap flags are all true, trays 2 and 3 drop and OnComplete reveals the next button.
 */
using UnityEngine;
using System.Collections;

public class SpaSceneScript : MonoBehaviour
{
	/// <summary>
	/// Sprite collection given to every bubble sprite that is spawned while the soap sits in its
	/// zone.
	/// </summary>
	public tk2dSpriteCollectionData collection;
	/// <summary>
	/// Opacity of the bubbles and the two dirt sprites. It starts at 1, the shower and towel steps
	/// lower it by 0.008 per frame, and each of those steps resets it to 1 when it ends. From 1.0
	/// it takes about 125 frames to reach 0.
	/// </summary>
	float alpha_soap;
	/// <summary>
	/// Opacity of the water1 to water6 overlays. It starts at 0, rises by 0.008 on each showered
	/// frame and falls by 0.008 on each towelled frame.
	/// </summary>
	float alpha_shower;
	/// <summary>
	/// Guards the shower zone. It is set when the shower or towel step ends and cleared whenever
	/// the soap or towel zone is entered. It is also one of the three flags the final check in
	/// Update needs.
	/// </summary>
	bool isshower;
	/// <summary>
	/// Set on the first frame the soap is in its zone and never cleared here. It decides whether
	/// the dirt sprites fade and slide away.
	/// </summary>
	bool issoap;
	/// <summary>
	/// One flag per leaf hit box. Each is set the first time the blower enters its box and is never
	/// cleared here, so each leaf reacts only once.
	/// </summary>
	bool isblower1;
	bool isblower2;
	bool isblower3;
	bool isblower4;
	bool isblower5;
	bool isblower6;
	bool isblower7;
	bool isblower8;
	bool isblower9;
	bool isblower10;
	bool isblower11;
	/// <summary>
	/// One flag per rope pair. It is set in Update before the cut tween starts, not in the tween
	/// callback.
	/// </summary>
	bool isrope1;
	bool isrope2;
	bool istwig1;
	bool istwig2;
	bool istwig3;
	bool isthorn1;
	bool isthorn2;
	bool isthorn3;
	/// <summary>
	/// Stage-complete flags set by AllBlower, AllRope, AllTwig and AllThorn. The first block in
	/// Update needs all four of them.
	/// </summary>
	bool isallblower;
	bool isallrope;
	bool isalltwig;
	bool isallthorn;
	/// <summary>
	/// Locks the towel zone while true. Soap sets it, the shower step clears it while fading, and
	/// the towel step sets it again when done.
	/// </summary>
	bool istowel;
	/// <summary>
	/// Holds each bubble sprite spawned by the soap zone. It is cleared whenever the bubbles are
	/// faded or destroyed.
	/// </summary>
	ArrayList ItemList;
	/// <summary>
	/// Child count of "soaps". It is re-read before each loop because bubbles are added and
	/// destroyed between frames.
	/// </summary>
	int childs;
	void Start ()
	{
			ItemList = new ArrayList ();
			
			// Clears the shared tool flags that FlagRope, FlagTwig and FlagThorn later set to
			// true.
			GameManager.Instance.isknife = false;
			GameManager.Instance.istweezer = false;
			GameManager.Instance.iscutter = false;
			//Flag init
			isrope1 = false;
			isrope2 = false;
			isblower1 = false;
			isblower2 = false;
			isblower3 = false;
			isblower4 = false;
			isblower5 = false;
			isblower6 = false;
			isblower7 = false;
			isblower8 = false;
			isblower9 = false;
			isblower10 = false;
			isblower11 = false;
			istowel = false;
			isshower = false;
			istwig1 = false;
			istwig2 = false;
			istwig3 = false;
			isthorn1 = false;
			isthorn2 = false;
			isthorn3 = false;
			issoap = false;
			isallblower = false;
			isallrope = false;
			isalltwig = false;
			alpha_soap = 1.0f;
			alpha_shower = 0.0f;
	
			// For character 2, the same "char1" object gets that character's first sprite and its
			// "char2" animation clip instead of building a second object.
			if (GameManager.Instance.i_SelectedCharacter == 2) {
					GameObject.Find ("char1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("char1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("char2 (1)"));
					GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ("char2");
			}
	
			// References are stored while the pointers are still active, because GameObject.Find
			// does not return inactive objects; the later SetActive(true) calls go through these
			// stored references.
			GameManager.Instance.pointer_soap = GameObject.Find ("pointer_soap");
			GameManager.Instance.pointer_knife = GameObject.Find ("pointer_knife");
			GameManager.Instance.pointer_cutter = GameObject.Find ("pointer_cutter");
			GameManager.Instance.pointer_tweezer = GameObject.Find ("pointer_tweezer");
			GameManager.Instance.pointer_soap.SetActive (false);
			GameManager.Instance.pointer_knife.SetActive (false);
			GameManager.Instance.pointer_cutter.SetActive (false);
			GameManager.Instance.pointer_tweezer.SetActive (false);
	
			// Same pattern as the pointers: OnComplete re-enables the next button through this
			// stored reference.
			GameManager.Instance.forward = GameObject.Find ("nxtbtn");
			GameManager.Instance.forward.SetActive (false);
	
			
			// Tray1 bounces in to x -3.23. When the tween ends, iTween calls OnAnimationComplete
			// on this object, which brings in the first-stage tools.
			iTween.MoveTo (GameObject.Find ("tray1"), iTween.Hash ("x", -3.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f, "oncomplete", "OnAnimationComplete", "oncompletetarget", this.gameObject));
			
			GameObject go = GameObject.Find ("water");
			// Sorting order 29 draws the water particles above the bubble sprites, which use 22.
			go.renderer.sortingOrder = 29;
			
			// The water overlays start fully transparent, matching alpha_shower = 0.
			GameObject.Find ("water1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("water2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("water3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("water4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("water5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("water6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			// Asks AdsController to show its alert as the scene opens.
			AdsController.showLeadboltAlertManually ();
	}
	
	/// <summary>
	/// Slides the cutter, knife, blower and tweezer in, so they only start moving after tray1 has
	/// landed.
	/// </summary>
	void OnAnimationComplete ()
	{
			iTween.MoveTo (GameObject.Find ("cutter"), iTween.Hash ("x", -3.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
			iTween.MoveTo (GameObject.Find ("knife"), iTween.Hash ("x", -3.17f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
			iTween.MoveTo (GameObject.Find ("blower"), iTween.Hash ("x", -2.122406f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
			iTween.MoveTo (GameObject.Find ("tweezer"), iTween.Hash ("x", -3.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
			
			
	}
	
	
	/// <summary>
	/// The stage-finish checks run before the hit-box checks, so a stage that completes inside a
	/// hit box is acted on in the next frame.
	/// </summary>
	void Update ()
	{
		
			// First-stage finish: removing DragSpa stops the tools from being dragged before they
			// are tweened off-screen to x about -10, and tray4 leaves with them.
			if (isallblower && isallrope && isalltwig && isallthorn) {
					Destroy (GameObject.Find ("cutter").GetComponent<DragSpa> ());
					Destroy (GameObject.Find ("knife").GetComponent<DragSpa> ());
					Destroy (GameObject.Find ("blower").GetComponent<DragSpa> ());
					Destroy (GameObject.Find ("tweezer").GetComponent<DragSpa> ());
					iTween.MoveTo (GameObject.Find ("blower"), iTween.Hash ("x", -10.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("knife"), iTween.Hash ("x", -10.16f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("cutter"), iTween.Hash ("x", -10.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("tweezer"), iTween.Hash ("x", -10.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("tray4"), iTween.Hash ("x", -9.0f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					
					// Clearing only isallblower keeps this block from running again; the rope,
					// twig and thorn flags stay true.
					isallblower = false;
					// Shows and pulses the soap pointer. The towel and shower get DragSpa only
					// when the soap first reaches its zone, so the soap has to come first.
					GameManager.Instance.pointer_soap.SetActive (true);
					Utils.ZoomInOutModifier (GameManager.Instance.pointer_soap, 0.5f, 1.1f, 1.1f, 1.1f);
					iTween.MoveTo (GameObject.Find ("soap"), iTween.Hash ("x", -3.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("towel"), iTween.Hash ("x", -3.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", -4.15f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
			}

			// Second-stage finish. Clearing isshower first stops this block from repeating next
			// frame.
			if (isshower && istowel && issoap) {
					isshower = false;
					Destroy (GameObject.Find ("soap").GetComponent<DragSpa> ());
					Destroy (GameObject.Find ("shower").GetComponent<DragSpa> ());
					Destroy (GameObject.Find ("towel").GetComponent<DragSpa> ());
					iTween.MoveTo (GameObject.Find ("soap"), iTween.Hash ("x", -10.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));								
					iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", -10.16f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("towel"), iTween.Hash ("x", -10.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					// Both trays drop to y 0.9; tray3's completion callback is OnComplete.
					iTween.MoveTo (GameObject.Find ("tray2"), iTween.Hash ("y", 0.9f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));
					iTween.MoveTo (GameObject.Find ("tray3"), iTween.Hash ("y", 0.9f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f, "oncomplete", "OnComplete", "oncompletetarget", this.gameObject));
					
			}
		

			// On Android the Escape key (the back button) leaves for build index 3, on the
			// first frame the key is down only.
			if (Application.platform == RuntimePlatform.Android) {
					if (Input.GetKeyDown (KeyCode.Escape)) {
							Application.LoadLevel (3);
					}
			}
			
			// Thorn hit boxes are 0.6 wide in x, with inclusive bounds, and 0.8 tall in y, with
			// exclusive bounds. Here x runs from -1.198 to -0.598 and y from -1.221 to -0.421.
			if (GameObject.Find ("tweezer").transform.position.x >= -1.1977526) {
					if (GameObject.Find ("tweezer").transform.position.x <= -0.5977526) {
							if (GameObject.Find ("tweezer").transform.position.y > -1.2210065) {
									if (GameObject.Find ("tweezer").transform.position.y < -0.4210065 && !isthorn1) {
											GameObject.Find ("sound_cut").audio.Play ();
				
											GameObject.Find ("tweezer").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											// The flag is set before FlagThorn and AllThorn run,
											// so both of them see this thorn as removed.
											isthorn1 = true;
					
											// The thorn falls to y -1.99; Onthorn1Complete then
											// parents it under "tray".
											iTween.MoveTo (GameObject.Find ("thorn1"), iTween.Hash ("y", -1.99f, "time", 0.5f, "speed", 4.0f, "oncomplete", "Onthorn1Complete", "oncompletetarget", this.gameObject));
											FlagThorn ();
											AllThorn ();
									}
							}
					}
			}

			// Second thorn box: x from -0.483 to 0.117, y from -0.920 to -0.120.
			if (GameObject.Find ("tweezer").transform.position.x >= -0.4829191) {
					if (GameObject.Find ("tweezer").transform.position.x <= 0.1170809) {
							if (GameObject.Find ("tweezer").transform.position.y > -0.9203756) {
									if (GameObject.Find ("tweezer").transform.position.y < -0.1203756 && !isthorn2) {
											GameObject.Find ("sound_cut").audio.Play ();
				
											GameObject.Find ("tweezer").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											isthorn2 = true;
					
											iTween.MoveTo (GameObject.Find ("thorn2"), iTween.Hash ("y", -1.99f, "time", 0.5f, "speed", 4.0f, "oncomplete", "Onthorn2Complete", "oncompletetarget", this.gameObject));
											FlagThorn ();
											AllThorn ();
									}
							}
					}
			}

			// Third thorn box: x from -0.884 to -0.284, y from -0.199 to 0.601.
			if (GameObject.Find ("tweezer").transform.position.x >= -0.8837604) {
					if (GameObject.Find ("tweezer").transform.position.x <= -0.2837604) {
							if (GameObject.Find ("tweezer").transform.position.y > -0.1988613) {
									if (GameObject.Find ("tweezer").transform.position.y < 0.6011387 && !isthorn3) {
											GameObject.Find ("sound_cut").audio.Play ();
				
											GameObject.Find ("tweezer").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											isthorn3 = true;
					
											iTween.MoveTo (GameObject.Find ("thorn3"), iTween.Hash ("y", -1.99f, "time", 0.5f, "speed", 4.0f, "oncomplete", "Onthorn3Complete", "oncompletetarget", this.gameObject));
											FlagThorn ();
											AllThorn ();
									}
							}
					}
			}
			
						
			// Twig 1 box: x from -0.916 to 0.384 (1.3 wide), y from -1.826 to -1.026. It overlaps
			// the twig 2 box for y between -1.826 and -1.689 and x between -0.174 and 0.384, so
			// one cutter position can remove both twigs in the same frame.
			if (GameObject.Find ("cutter").transform.position.x >= -0.9162166) {
					if (GameObject.Find ("cutter").transform.position.x <= 0.3837834) {
							if (GameObject.Find ("cutter").transform.position.y > -1.825775) {
									if (GameObject.Find ("cutter").transform.position.y < -1.025775 && !istwig1) {
											Debug.Log ("twig");
											GameObject.Find ("sound_cut").audio.Play ();
				
											GameObject.Find ("cutter").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											istwig1 = true;
					
											iTween.MoveTo (GameObject.Find ("twig1"), iTween.Hash ("y", -1.99f, "easeType", iTween.EaseType.spring, "time", 0.5f, "speed", 4.0f, "oncomplete", "Ontwig1Complete", "oncompletetarget", this.gameObject));
											FlagTwig ();
											AllTwig ();
									}
							}
					}
			}
		
			
			
			
			
			// Twig 2 box: x from -0.174 to 0.436, y from -2.289 to -1.689. Twig 3 shares this y
			// band, but their x ranges do not meet.
			if (GameObject.Find ("cutter").transform.position.x >= -0.1741516) {
					if (GameObject.Find ("cutter").transform.position.x <= 0.4358484) {
							if (GameObject.Find ("cutter").transform.position.y > -2.289149) {
									if (GameObject.Find ("cutter").transform.position.y < -1.689149 && !istwig2) {
											Debug.Log ("twig");
											GameObject.Find ("sound_cut").audio.Play ();
				
											GameObject.Find ("cutter").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											istwig2 = true;
					
											iTween.MoveTo (GameObject.Find ("twig2"), iTween.Hash ("y", -1.99f, "time", 0.5f, "speed", 4.0f, "oncomplete", "Ontwig2Complete", "oncompletetarget", this.gameObject));
											FlagTwig ();
											AllTwig ();
									}
							}
					}
			}
			
			
			
			
			// Twig 3 box: x from -1.531 to -0.931, in the same y band as twig 2.
			if (GameObject.Find ("cutter").transform.position.x >= -1.531175) {
					if (GameObject.Find ("cutter").transform.position.x <= -0.931175) {
							if (GameObject.Find ("cutter").transform.position.y > -2.289149) {
									if (GameObject.Find ("cutter").transform.position.y < -1.689149 && !istwig3) {
											Debug.Log ("twig");
											GameObject.Find ("sound_cut").audio.Play ();
				
											GameObject.Find ("cutter").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											istwig3 = true;
					
											iTween.MoveTo (GameObject.Find ("twig3"), iTween.Hash ("y", -1.99f, "easeType", iTween.EaseType.spring, "time", 0.5f, "speed", 4.0f, "oncomplete", "Ontwig3Complete", "oncompletetarget", this.gameObject));
											FlagTwig ();
											AllTwig ();
									}
							}
					}
			}










			// Rope 1 box: x from -0.216 to 0.884, y from -1.582 to -0.982. The rope flags and the
			// "all" flag are only acted on in onRope1 after the rotation finishes, so isallrope
			// waits for the tween.
			if (GameObject.Find ("knife").transform.position.x >= -0.2162166) {
					if (GameObject.Find ("knife").transform.position.x <= 0.8837834) {
							if (GameObject.Find ("knife").transform.position.y > -1.582297) {
									if (GameObject.Find ("knife").transform.position.y < -0.982297 && !isrope1) {
											isrope1 = true;
											GameObject.Find ("sound_knife").audio.Play ();
					
											// Rope1 and rope2 swing to +38 and -38 degrees on z.
											// The completion of rope2 calls onRope1, which drops
											// both ropes.
											iTween.RotateTo (GameObject.Find ("rope1"), iTween.Hash ("z", 38, "speed", 20.0f, "time", 1.0f));
											iTween.RotateTo (GameObject.Find ("rope2"), iTween.Hash ("z", -38, "speed", 20.0f, "time", 1.0f, "oncomplete", "onRope1", "oncompletetarget", this.gameObject));
									}
							}
					}
			}
			// Rope 2 box: x from -0.916 to 0.884, y from -1.160 to -0.160. It overlaps the rope 1
			// box for y between -1.160 and -0.982, so both ropes can be cut in one frame.
			if (GameObject.Find ("knife").transform.position.x >= -0.9162166) {
					if (GameObject.Find ("knife").transform.position.x <= 0.8837834) {
							if (GameObject.Find ("knife").transform.position.y > -1.1599859) {
									if (GameObject.Find ("knife").transform.position.y < -0.1599859 && !isrope2) {
											isrope2 = true;
											GameObject.Find ("sound_knife").audio.Play ();
					
											iTween.RotateTo (GameObject.Find ("rope3"), iTween.Hash ("z", 38, "speed", 20.0f, "time", 1.0f));
											iTween.RotateTo (GameObject.Find ("rope4"), iTween.Hash ("z", -38, "speed", 20.0f, "time", 1.0f, "oncomplete", "onRope2", "oncompletetarget", this.gameObject));
									}
							}
					}
			}


			// Every blower box is 2.0 wide and 1.0 tall. This one covers x from -0.751 to 1.249
			// and y from -1.473 to -0.473. The boxes overlap a lot, so one blower position can
			// trigger several leaves at once.
			if (GameObject.Find ("blower").transform.position.x >= -0.7510543) {
					if (GameObject.Find ("blower").transform.position.x <= 1.2489457) {
							if (GameObject.Find ("blower").transform.position.y > -1.4734468) {
									if (GameObject.Find ("blower").transform.position.y < -0.4734468 && !isblower1) {
											Debug.Log ("inside blower 1 ");
											GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
					
											isblower1 = true;
					
											// RotateFrom with a ping-pong loop keeps the leaf
											// wobbling while MoveTo pushes it off to x 8.23.
											iTween.RotateFrom (GameObject.Find ("leaf1"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
											iTween.MoveTo (GameObject.Find ("leaf1"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
											iTween.MoveTo (GameObject.Find ("leaf1"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
											AllBlower ();
									}
							}
					}
			}
			// Leaf 2 box: x from -2.054 to -0.054, y from -2.088 to -1.088. Leaf 3 shares this y
			// band and overlaps it in x from -0.621 to -0.054.
			if (GameObject.Find ("blower").transform.position.x >= -2.05448) {
					if (GameObject.Find ("blower").transform.position.x <= -0.05448) {
							if (GameObject.Find ("blower").transform.position.y > -2.088353) {
									if (GameObject.Find ("blower").transform.position.y < -1.088353 && !isblower2) {
											Debug.Log ("inside blower 2 ");
											GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
				
											isblower2 = true;
					
											iTween.RotateFrom (GameObject.Find ("leaf2"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
											iTween.MoveTo (GameObject.Find ("leaf2"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
											iTween.MoveTo (GameObject.Find ("leaf2"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
											AllBlower ();
									}
							}
					}
			}
			if (GameObject.Find ("blower").transform.position.x >= -0.6210768) {
			if (GameObject.Find ("blower").transform.position.x <= 1.3789232) {
			if (GameObject.Find ("blower").transform.position.y > -2.088353) {
			if (GameObject.Find ("blower").transform.position.y < -1.088353 && !isblower3) {
			
			Debug.Log ("inside blower 3 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
			
			isblower3 = true;
			
			iTween.RotateFrom (GameObject.Find ("leaf3"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf3"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf3"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			AllBlower ();
			}
			}
			}
			}
			// Leaf 4 box: x from -1.872 to 0.128, y from -0.989 to 0.011.
			if (GameObject.Find ("blower").transform.position.x >= -1.8718047) {
			if (GameObject.Find ("blower").transform.position.x <= 0.1281953) {
			if (GameObject.Find ("blower").transform.position.y > -0.9890048) {
			if (GameObject.Find ("blower").transform.position.y < 0.0109952 && !isblower4) {
			Debug.Log ("inside blower4");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
			
			isblower4 = true;
					
			
			iTween.RotateFrom (GameObject.Find ("leaf4"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf4"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
					
			AllBlower ();
			}
			}
			}
			}
			// Leaf 5 box: x from -2.063 to -0.063, y from -0.695 to 0.305.
			if (GameObject.Find ("blower").transform.position.x >= -2.062533) {
			if (GameObject.Find ("blower").transform.position.x <= -0.062533) {
			if (GameObject.Find ("blower").transform.position.y > -0.6952143) {
			if (GameObject.Find ("blower").transform.position.y < 0.3047857 && !isblower5) {
			Debug.Log ("inside blower 5 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
			
			isblower5 = true;
			
			iTween.RotateFrom (GameObject.Find ("leaf5"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf5"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			
			AllBlower ();
			}
			}
			}
			}

			if (GameObject.Find ("blower").transform.position.x >= -0.2866863) {
			if (GameObject.Find ("blower").transform.position.x <= 1.7133137) {
			// Same test as the other leaves: both y bounds are in one condition and the once-only
			// flag check sits in the next if.
			if (GameObject.Find ("blower").transform.position.y > -0.504900888 && GameObject.Find ("blower").transform.position.y < 0.495099112) {
			if (!isblower6) {
			Debug.Log ("inside blower 6 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
			
			isblower6 = true;
					
			iTween.RotateFrom (GameObject.Find ("leaf6"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf6"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf6"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
					AllBlower ();
			}
			}
			}
			}

			// Leaf 7 box: x from -0.134 to 1.866, y from -0.763 to 0.237.
			if (GameObject.Find ("blower").transform.position.x >= -0.1344779) {
			
			if (GameObject.Find ("blower").transform.position.x <= 1.8655221) {
			if (GameObject.Find ("blower").transform.position.y > -0.7625768) {
			if (GameObject.Find ("blower").transform.position.y < 0.2374232 && !isblower7) {
			Debug.Log ("inside blower 7 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();		
			isblower7 = true;
					

			iTween.RotateFrom (GameObject.Find ("leaf7"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf7"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf7"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			
			AllBlower ();
			}
			}
			}
			}
			// Leaf 8 box: x from -2.475 to -0.475, y from -1.049 to -0.049.
			if (GameObject.Find ("blower").transform.position.x >= -2.475096) {
			if (GameObject.Find ("blower").transform.position.x <= -0.475096) {
			if (GameObject.Find ("blower").transform.position.y > -1.0485767) {
			if (GameObject.Find ("blower").transform.position.y < -0.0485767 && !isblower8) {
			Debug.Log ("inside blower 8 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
					
			isblower8 = true;
			iTween.RotateFrom (GameObject.Find ("leaf8"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf8"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf8"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			
			AllBlower ();
			}
			}
			}
			}
			// Leaf 9 box: x from -1.209 to 0.791, y from -2.145 to -1.145.
			if (GameObject.Find ("blower").transform.position.x >= -1.2089332) {
			if (GameObject.Find ("blower").transform.position.x <= 0.7910668) {
			if (GameObject.Find ("blower").transform.position.y > -2.144723) {
			if (GameObject.Find ("blower").transform.position.y < -1.144723 && !isblower9) {
			Debug.Log ("inside blower 9 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
			
			isblower9 = true;
			
			iTween.RotateFrom (GameObject.Find ("leaf9"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf9"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf9"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			AllBlower ();
			}
			}
			}
			}
			// Leaf 10 box: x from -0.581 to 1.419, y from -2.805 to -1.805.
			if (GameObject.Find ("blower").transform.position.x >= -0.5808127) {
			if (GameObject.Find ("blower").transform.position.x <= 1.4191873) {
			if (GameObject.Find ("blower").transform.position.y > -2.805055) {
			if (GameObject.Find ("blower").transform.position.y < -1.805055 && !isblower10) {
			Debug.Log ("inside blower 10 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
				
			isblower10 = true;
				
			iTween.RotateFrom (GameObject.Find ("leaf10"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf10"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf10"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
				
			AllBlower ();
			}
			}
			}
			}
			// Leaf 11 box: x from -2.139 to -0.139, y from -2.618 to -1.618.
			if (GameObject.Find ("blower").transform.position.x >= -2.139153) {
			if (GameObject.Find ("blower").transform.position.x <= -0.139153) {
			if (GameObject.Find ("blower").transform.position.y > -2.618363) {
			if (GameObject.Find ("blower").transform.position.y < -1.618363 && !isblower11) {
			Debug.Log ("inside blower 11 ");
			GameObject.Find ("blower").GetComponent<tk2dSpriteAnimator> ().Play ();
			isblower11 = true;
					
			iTween.RotateFrom (GameObject.Find ("leaf11"), iTween.Hash ("z", 30, "speed", 50.0f, "time", 0.05f, "loopType", iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("leaf11"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("leaf11"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			AllBlower ();
			}
			}
			}
			}

			// Soap zone: x from -1.143 to 0.957, y from -4.176 to 0.324. Nothing gates the body
			// after the first frame, so a new bubble is spawned on every frame the soap stays
			// inside.
			if (GameObject.Find ("soap").transform.position.x >= -1.143388) {
					if (GameObject.Find ("soap").transform.position.x <= 0.956612) {
							if (GameObject.Find ("soap").transform.position.y > -4.175765) {
									if (GameObject.Find ("soap").transform.position.y < 0.324235) {
											// First entry only: hides the soap pointer and makes
											// the towel and shower draggable.
											if (!issoap) {
												GameManager.Instance.pointer_soap.SetActive (false);
												GameObject.Find ("towel").AddComponent<DragSpa> ();
												GameObject.Find ("shower").AddComponent<DragSpa> ();
											}
											// Starting the sound only when it is idle stops it
											// from restarting on every frame.
											if (!GameObject.Find ("sound_soap").audio.isPlaying) {
												GameObject.Find ("sound_soap").audio.Play ();
											}
											issoap = true;
											
											GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
											isshower = false;
											// Setting istowel locks the towel zone until the
											// shower step clears it, and clearing isshower opens
											// the shower zone.
											istowel = true;
											GameObject game_obj = new GameObject ("soap");
											game_obj.transform.parent = this.gameObject.transform;
											// Each bubble is placed at
											// GameManager.Instance.position and ends up as a child
											// of "soaps", which the shower and towel loops fade
											// and destroy.
											game_obj.transform.position = GameManager.Instance.position;
											tk2dSprite obj_spriteanimation = game_obj.AddComponent <tk2dSprite> ();
											obj_spriteanimation.transform.parent = GameObject.Find("soaps").transform;			
											obj_spriteanimation.Collection = collection;		
											obj_spriteanimation.spriteId = 3;
											// The sprite shown is the one looked up by name, which
											// replaces the id set on the line before.
											obj_spriteanimation.SetSprite (obj_spriteanimation.Collection.GetSpriteIdByName ("Salon_Bubble2"));
											// Order 22 draws the bubble below the water particles,
											// which use 29.
											obj_spriteanimation.SortingOrder = 22;
											obj_spriteanimation.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
											ItemList.Add (obj_spriteanimation);
									}
							}
					}
			}
			
			// Shower zone: x from -4.143 to 0.957, the same y band as the soap. It is guarded by
			// isshower, which the soap and towel zones clear.
			if (GameObject.Find ("shower").transform.position.x >= -4.143388) {
			if (GameObject.Find ("shower").transform.position.x <= 0.956612) {
			if (GameObject.Find ("shower").transform.position.y > -4.175765) {
			if (GameObject.Find ("shower").transform.position.y < 0.324235 && !isshower) {
			
			
			GameObject go1 = GameObject.Find ("water");
			ParticleSystem particles = go1.GetComponent <ParticleSystem> ();
			particles.Play ();
			
			if (!GameObject.Find ("sound_shower").audio.isPlaying) {
				GameObject.Find ("sound_shower").audio.Play ();
			}
			
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			// Each showered frame moves 0.008 of opacity from the soap to the water. From 1.0 and
			// 0.0, ten frames give 0.92 and 0.08; after about 125 frames alpha_soap reaches 0 and
			// alpha_shower is near 1.
			if (alpha_soap > 0f) {
							// Clearing istowel here opens the towel zone as soon as showering
							// starts.
							istowel = false;
							alpha_soap -= 0.008f;
							alpha_shower += 0.008f;
							childs = GameObject.Find ("soaps").transform.childCount;
							if (childs != 0) {
									for (int i = 0; i < childs; i++) {
											GameObject.Find ("soaps").transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_soap);
											if (ItemList != null) {
													ItemList.Clear ();
											}
									}
							}

							// The dirt only fades when the soap has been applied.
							if (issoap) {
									//dirt1 and dirt2
									GameObject.Find ("dirt1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_soap);
									GameObject.Find ("dirt2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_soap);
							}
			
							GameObject.Find ("water1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
				
							if (!GameObject.Find ("sound_shower").audio.isPlaying) {
									GameObject.Find ("sound_shower").audio.Play ();
							}
							// End of the shower step: the dirt slides off, sparkles play, and the
							// bubbles and particles stop.
							if (alpha_soap <= 0f) {
									if (issoap) {
											//move dirt1 and dirt 2
											iTween.MoveTo (GameObject.Find ("dirt1"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 6.0f));
											iTween.MoveTo (GameObject.Find ("dirt2"), iTween.Hash ("x", 8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 6.0f));	
									}
				
									playSparkles ();
									childs = GameObject.Find ("soaps").transform.childCount;
									if (childs != 0) {
											for (int i = 0; i < childs; i++) {
													// Destroy takes effect at the end of the frame, so
													// GetChild(i) still finds every child while the loop
													// runs with the count read before it.
													Destroy (GameObject.Find ("soaps").transform.GetChild (i).gameObject);	
													if (ItemList != null) {
															ItemList.Clear ();
													}
											}
									}
									particles.Stop ();
				
									GameObject.Find ("sound_towel").audio.Stop ();
				
									// alpha_soap goes back to 1, but alpha_shower is left near 1,
									// so the towel step starts with the water fully visible.
									alpha_soap = 1.0f;
									GameObject.Find ("water1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									// Stops this block on later frames and supplies one of the
									// three flags for the second-stage finish.
									isshower = true;
			
							}
					}
			}
			}
			}
			}
			// Towel zone: x from -1.132 to 0.868, y from -4.093 to 1.907. It is gated by istowel,
			// which only the shower step clears.
			if (GameObject.Find ("towel").transform.position.x >= -1.1322346) {
			if (GameObject.Find ("towel").transform.position.x <= 0.8677654) {
			if (GameObject.Find ("towel").transform.position.y > -4.09252614) {
			if (GameObject.Find ("towel").transform.position.y < 1.90747386 && !istowel) {
			Debug.Log ("inside towel conditon");
			// Clearing isshower reopens the shower zone until the towel step ends.
			isshower = false;
			// The towel only works while there is water to dry. From alpha_shower 1.0 it takes
			// about 125 frames at 0.008 per frame to reach 0.
			if (alpha_shower > 0f) {
			
							GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
							if (!GameObject.Find ("sound_towel").audio.isPlaying) {
								GameObject.Find ("sound_towel").audio.Play ();
							}
							alpha_shower -= 0.008f;
							alpha_soap -= 0.008f;
				
							GameObject.Find ("water1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
							GameObject.Find ("water6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
				
							childs = GameObject.Find ("soaps").transform.childCount;
				
							if (issoap) {
									GameObject.Find ("dirt1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_soap);
									GameObject.Find ("dirt2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_soap);
							}
				
							if (childs != 0) {
									for (int i = 0; i < childs; i++) {
											GameObject.Find ("soaps").transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_soap);
											if (ItemList != null) {
													ItemList.Clear ();
											}
									}
							}
				
							// End of the towel step: both opacities return to their starting
							// values, the bubbles are destroyed, and istowel and isshower become
							// true. Because issoap is still set, the finish block runs next frame.
							if (alpha_shower <= 0f) {
									playSparkles ();
				
									GameObject.Find ("sound_towel").audio.Stop ();
				
									alpha_shower = 0.0f;
									alpha_soap = 1.0f;
									GameObject.Find ("water1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
									GameObject.Find ("water6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, alpha_shower);
				
									childs = GameObject.Find ("soaps").transform.childCount;
									if (childs != 0) {
											for (int i = 0; i < childs; i++) {
													Destroy (GameObject.Find ("soaps").transform.GetChild (i).gameObject);
													if (ItemList != null) {
															ItemList.Clear ();
													}
											}
									}
									istowel = true;
									isshower = true;
							}
			}
			}
			}
			}
			}
	}

	/// <summary>
	/// Empty overload with the tk2dSpriteAnimator completion-callback signature; it does nothing
	/// when called.
	/// </summary>
	void OnAnimationComplete (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
	}

	/// <summary>
	/// Runs when the thorn1 fall ends. Parenting the thorn under "tray" makes it move with the tray
	/// when AllThorn or AllTwig moves the tray.
	/// </summary>
	void Onthorn1Complete ()
	{
			GameObject.Find ("thorn1").transform.parent = GameObject.Find ("tray").transform;
	}

	void Onthorn2Complete ()
	{
			GameObject.Find ("thorn2").transform.parent = GameObject.Find ("tray").transform;
	}

	void Onthorn3Complete ()
	{
			GameObject.Find ("thorn3").transform.parent = GameObject.Find ("tray").transform;
	}

	/// <summary>
	/// Same reparenting for twig1 after its fall.
	/// </summary>
	void Ontwig1Complete ()
	{
			GameObject.Find ("twig1").transform.parent = GameObject.Find ("tray").transform;
	}

	void Ontwig2Complete ()
	{
			GameObject.Find ("twig2").transform.parent = GameObject.Find ("tray").transform;
	}

	void Ontwig3Complete ()
	{
			GameObject.Find ("twig3").transform.parent = GameObject.Find ("tray").transform;
	}

	/// <summary>
	/// Called when the rope2 swing ends. Both ropes drop to y -8.23, and then the knife and
	/// rope-stage flags are updated.
	/// </summary>
	void onRope1 ()
	{
			iTween.MoveTo (GameObject.Find ("rope1"), iTween.Hash ("y", -8.23f, "easeType", iTween.EaseType.spring, "time", 1.0f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("rope2"), iTween.Hash ("y", -8.23f, "easeType", iTween.EaseType.spring, "time", 0.1f, "speed", 1.0f));
			FlagRope ();
			AllRope ();
	}

	/// <summary>
	/// Counterpart of onRope1 for rope3 and rope4, which fall with different tween times.
	/// </summary>
	void onRope2 ()
	{
			iTween.MoveTo (GameObject.Find ("rope3"), iTween.Hash ("y", -8.23f, "easeType", iTween.EaseType.spring, "time", 0.5f, "speed", 1.0f));
			iTween.MoveTo (GameObject.Find ("rope4"), iTween.Hash ("y", -8.23f, "easeType", iTween.EaseType.spring, "time", 2.0f, "speed", 1.0f));
			FlagRope ();
			AllRope ();
	}

	/// <summary>
	/// Plays the character animation on every call. Both rope flags are set in Update before any
	/// callback, so if both ropes were cut close together, either callback can be the one that
	/// completes the stage.
	/// </summary>
	void AllRope ()
	{
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			if (isrope1 && isrope2 == true) {
					isallrope = true;
			
					playSparkles ();
			}
	}

	/// <summary>
	/// Hides the knife pointer and marks the knife as used once any rope is cut.
	/// </summary>
	void FlagRope ()
	{
			if (isrope1 || isrope2) {
					GameManager.Instance.pointer_knife.SetActive (false);
					GameManager.Instance.isknife = true;
			}
	}

	/// <summary>
	/// When all three twigs are removed, it moves the tray to y -4.29, hides the twigs by zero
	/// alpha, and marks the twig stage done.
	/// </summary>
	void AllTwig ()
	{
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			if (istwig1 && istwig2 && istwig3) {
					iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("y", -4.29f, "easeType", iTween.EaseType.spring, "time", 0.001f, "speed", 8.0f));
					GameObject.Find ("twig1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					GameObject.Find ("twig2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					GameObject.Find ("twig3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					isalltwig = true;
					playSparkles ();
			}
	}

	/// <summary>
	/// The first removed twig marks the cutter as used and hides its pointer.
	/// </summary>
	void FlagTwig ()
	{
			if (istwig1 || istwig2 || istwig3) {
					GameManager.Instance.iscutter = true;
					GameManager.Instance.pointer_cutter.SetActive (false);
			}
	}

	/// <summary>
	/// The first removed thorn marks the tweezer as used and hides its pointer.
	/// </summary>
	void FlagThorn ()
	{
			if (isthorn1 || isthorn2 || isthorn3) {
					GameManager.Instance.istweezer = true;
					GameManager.Instance.pointer_tweezer.SetActive (false);
			}
	}

	/// <summary>
	/// Mirrors AllTwig for the thorns and sets isallthorn, which the first-stage finish check
	/// reads.
	/// </summary>
	void AllThorn ()
	{
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			if (isthorn1 && isthorn2 && isthorn3) {
					isallthorn = true;
					iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("y", -4.29f, "easeType", iTween.EaseType.spring, "time", 0.001f, "speed", 8.0f));
					GameObject.Find ("thorn1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					GameObject.Find ("thorn2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					GameObject.Find ("thorn3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					playSparkles ();
			}
	}

	/// <summary>
	/// Called when tray3 lands. It slides tray1 away and shows and pulses the next button.
	/// </summary>
	void OnComplete ()
	{
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			iTween.MoveTo (GameObject.Find ("tray1"), iTween.Hash ("x", -10.23f, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f));		
			GameManager.Instance.forward.SetActive (true);
			Utils.ZoomInOutModifier (GameManager.Instance.forward, 0.5f, 1.1f, 1.1f, 1.1f);
	}

	/// <summary>
	/// Runs after every leaf hit. When all eleven leaf flags are set, it marks the blower stage
	/// done, stops the dryer sound and hides the knife pointer.
	/// </summary>
	void AllBlower ()
	{
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			if (isblower1 && isblower1 && isblower2 && isblower3 && isblower4 && isblower5 && isblower6 && isblower7 && isblower8 && isblower9 && isblower10 && isblower11) {
					isallblower = true;
					GameObject.Find ("sound_dryer").audio.Stop ();
					GameManager.Instance.pointer_knife.SetActive (false);
					playSparkles ();
			}
	}

	/// <summary>
	/// Sorting order 100 puts the sparkle particles in front of the scene's sprites.
	/// </summary>
	void playSparkles ()
	{
			GameObject.Find ("char1").GetComponent<tk2dSpriteAnimator> ().Play ();
			GameObject.Find ("sound_sparkles").audio.Play ();
			GameObject go1 = GameObject.Find ("sparkles1");
			ParticleSystem particles = go1.GetComponent <ParticleSystem> ();
			go1.renderer.sortingOrder = 100;
			particles.Play ();
	}
	
	/// <summary>
	/// Plays the button sound and then loads build index 4.
	/// </summary>
	void restore ()
	{
		GameObject.Find("btnpress").audio.Play();
			Application.LoadLevel (4);
	}
	/// <summary>
	/// Plays the button sound and then loads build index 2.
	/// </summary>
	void home ()
	{
		GameObject.Find("btnpress").audio.Play();
			Application.LoadLevel (2);
	}
	
	/// <summary>
	/// Clears the shared dialog flag before loading build index 5.
	/// </summary>
	void next ()
	{
		GameManager.Instance.isdialog_open = false;
		GameObject.Find("btnpress").audio.Play();
			Application.LoadLevel (5);
	}

}	
