/*
 * Builds a vertical list of dress-up items for the category named by
 * GameManager.Instance.s_DialogObjectName and applies the item the player taps. Other code sets
 * GameManager.Instance.b_IsDialogClicked. Update then clears it, slides the "Content" object into
 * view and rebuilds the list through destroyChilds and loadDialog. Each generated entry stores its
 * number in its tag and sends clicks through onReleaseItem to clickOnItem. clickOnItem either
 * loads scene index 6 for a locked item or calls addSelectedItem. addSelectedItem records the
 * choice on GameManager and swaps the sprite on the static itemObj, which itemPosition or
 * itemPosition2 must have set first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DressupDialogScene : MonoBehaviour
{
	/// <summary>
	/// Sprite collection used by every generated list entry and lock overlay; each name that
	/// loadDialog looks up must exist in it.
	/// </summary>
	public tk2dSpriteCollectionData collection;
	private string gameObjName;
	private GameObject sparkles;
	private GameObject sparklesSound;
	/// <summary>
	/// Sorting order for the list entries; lock overlays use 101 so they draw above any entry whose
	/// order is lower.
	/// </summary>
	public int sortOrder;
	/// <summary>
	/// Grid origin and spacing used by loadDialog's layout pass; startY is decremented row by row,
	/// so it holds the origin only until layout begins.
	/// </summary>
	private float startX, startY, horPad, verPad;
	/// <summary>
	/// Grid size; every category sets 15 rows by 1 column, so each list gets 15 entries.
	/// </summary>
	private int rows, cols;
	/// <summary>
	/// Holds the tk2dSprite of each generated entry in creation order, so index r * cols + c maps
	/// to its grid cell.
	/// </summary>
	private ArrayList ItemList;
	/// <summary>
	/// Count of entries created by loadDialog; the layout loop positions only indices below it.
	/// </summary>
	private int numberofElements;
	/// <summary>
	/// Set when the layout loop runs out of entries, which ends both layout loops early.
	/// </summary>
	private bool itemsFinished = false;
	/// <summary>
	/// Running x position of the next cell in the current row.
	/// </summary>
	private	float xIncrement = 0f;
	private GameObject mParentGm;
	public static Vector2 itemPos;
	/// <summary>
	/// Target object whose tk2dSprite addSelectedItem changes; assigned through itemPosition or
	/// itemPosition2.
	/// </summary>
	public static GameObject itemObj;
	public static GameObject itemObj2;
	private GameObject buttonClickSoundObject;
	private GameObject BtnNext;
	 
	private tk2dSprite _SBanadage;

	
	void Start()
	{
		// Stores the "buttons" object on the shared GameManager so other scripts can reach it
		// without another search by name.
		GameManager.Instance.buttons = GameObject.Find("buttons");

	}

	/// <summary>
	/// Called with the number parsed from an entry's tag. For the current category it reads the
	/// saved flag CATEGORY_n_LOCKED with a default of false, so an item with no saved flag is
	/// equipped rather than blocked. A locked item sets isdialog_open and loads scene index 6. For
	/// example, tapping hat 4 while HAT_4_LOCKED is true leaves the hat unchanged and switches
	/// scenes.
	/// </summary>
	void clickOnItem (int num)
	{
		Debug.Log (":P" + num);
		if (GameManager.Instance.s_DialogObjectName.Equals ("bracelet")) {
			if (PlayerPrefsX.GetBool ("BRACELET_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
				
				
			} else {
				addSelectedItem (num);
			}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals ("ring")) {
				if (PlayerPrefsX.GetBool ("RING_" + num + "_LOCKED", false)) {
					DestroyMainObject ();
					destroyChilds ();
					GameManager.Instance.isdialog_open = true;
					Application.LoadLevel (6);
				} else {
					addSelectedItem (num);
				}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals ("glasses")) {
			if (PlayerPrefsX.GetBool ("GLASSES_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
				
				
			} else {
				addSelectedItem (num);
			}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals ("nailcolor")) {
			if (PlayerPrefsX.GetBool ("NAILCOLOR_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
			
				
			} else {
				addSelectedItem (num);
			}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals
		    ("hat")) {
			if (PlayerPrefsX.GetBool ("HAT_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
			} else {
					addSelectedItem (num);
			}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals
		    ("stick")) {
			if (PlayerPrefsX.GetBool ("STICK_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
				
			} else {
				addSelectedItem (num);
			}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals
		    ("wing")) {
			if (PlayerPrefsX.GetBool ("WING_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
				
				
			} else {
				addSelectedItem (num);
			}
		} 

		if (GameManager.Instance.s_DialogObjectName.Equals
		    ("tie")) {
			if (PlayerPrefsX.GetBool ("TIE_" + num + "_LOCKED", false)) {
				DestroyMainObject ();
				destroyChilds ();
				GameManager.Instance.isdialog_open = true;
				Application.LoadLevel (6);
				
				
			} else {
				addSelectedItem (num);
			}
		} 


		 
	}
	void disAbleBtns(){
	}
	/// <summary>
	/// Polls the shared flag every frame; the flag is cleared first, so one request rebuilds the
	/// list only once.
	/// </summary>
	void Update()
	{ 
		if (GameManager.Instance.b_IsDialogClicked) {			 
			GameManager.Instance.b_IsDialogClicked=false;
			// Snaps Content to y 13.53436 and tweens it to y 0.3 over 1.5 seconds with
			// ease-in-out, so the list slides in from the same start every time it opens.
			GameObject.Find("Content").transform.position=new Vector2(GameObject.Find("Content").transform.position.x,13.53436f);
			iTween.MoveTo (GameObject.Find ("Content"), iTween.Hash ("y", 0.3f, "time", 1.5f, "easeType", iTween.EaseType.easeInOutSine));
			 
			
			 
			GameManager.Instance.b_IsDialogClicked = false;
			disAbleBtns();
			// Removes the current children and clears ItemList before loadDialog fills it again.
			destroyChilds ();
			loadDialog ();

		}
	}
	/// <summary>
	/// Each completed tween calls this method again through onComplete on this object, so once
	/// started it keeps issuing a 1.5-second move of Content to y 0.
	/// </summary>
	void onPostComplete(){
		iTween.MoveTo(GameObject.Find ("Content"),iTween.Hash("y",0f,"time",1.5f,"easeType",iTween.EaseType.easeInOutSine,"onComplete", "onPostComplete", "onCompleteTarget", this.gameObject));

	}
	/// <summary>
	/// Saves pItemNumber as the generic selection and in the category's own GameManager field, and
	/// sets b_isBackgroundSelected. It then shows sprite "category (n)" on itemObj, plays the
	/// sparkle sound and starts the category's particle system. Names here use a space, so hat 3
	/// becomes "hat (3)", while loadDialog names most list entries with a hyphen, as in "hat-(3)".
	/// </summary>
	public void addSelectedItem ( int pItemNumber)
	{
		GameManager.Instance.i_SelectedItem = pItemNumber;
		Debug.Log ("item NUmber" + pItemNumber);
		GameManager.Instance.b_isBackgroundSelected = true;
		if (GameManager.Instance.s_DialogObjectName.Equals ("bracelet")) {
			GameManager.Instance.i_Selectedbracelet = pItemNumber;
			// The name is looked up in itemObj's own collection, not in the collection field, so
			// the target's collection must contain every "bracelet (n)" the list offers.
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("bracelet (" + GameManager.Instance.i_Selectedbracelet + ")"));
			playSparkles ();
			GameObject.Find ("particle_bracelet").GetComponent<ParticleSystem> ().Play ();
		}
		if (GameManager.Instance.s_DialogObjectName.Equals ("ring")) {
			GameManager.Instance.i_Selectedring = pItemNumber;
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("ring (" + GameManager.Instance.i_Selectedring + ")"));
			playSparkles ();
			GameObject.Find ("particle_ring").GetComponent<ParticleSystem> ().Play ();
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("hat")) {
			GameManager.Instance.i_Selectedhat = pItemNumber;
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("hat (" + GameManager.Instance.i_Selectedhat + ")"));
			playSparkles ();
			GameObject.Find ("particle_hat").GetComponent<ParticleSystem> ().Play ();
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("glasses")) {
			GameManager.Instance.i_Selectedglasses = pItemNumber;
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("glasses (" + GameManager.Instance.i_Selectedglasses + ")"));
			playSparkles ();
			GameObject.Find ("particle_glasses").GetComponent<ParticleSystem> ().Play ();
		}
		if (GameManager.Instance.s_DialogObjectName.Equals ("nailcolor")) {
			GameManager.Instance.i_Selectednail = pItemNumber;
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("nails (" + GameManager.Instance.i_Selectednail + ")"));
			playSparkles ();
			GameObject.Find ("particle_nail").GetComponent<ParticleSystem> ().Play ();
		}
		if (GameManager.Instance.s_DialogObjectName.Equals ("wing")) {
			GameManager.Instance.i_Selectedwing = pItemNumber;
			
			// Wing 1 is replaced by sprite "wing (0)" when i_SelectedCharacter is 2; every other
			// case uses "wing (n)", so wing 1 with character 3 gives "wing (1)".
			if (GameManager.Instance.i_Selectedwing == 1) {
				if (GameManager.Instance.i_SelectedCharacter == 2) {
					itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("wing (0)"));
					
				} else {
					itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("wing (" + GameManager.Instance.i_Selectedwing + ")"));
				}
			} else {
				itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("wing (" + GameManager.Instance.i_Selectedwing + ")"));
			}
			playSparkles ();
			GameObject.Find ("particle_wing").GetComponent<ParticleSystem> ().Play ();
		}
		if (GameManager.Instance.s_DialogObjectName.Equals ("stick")) {
			GameManager.Instance.i_Selectedstick = pItemNumber;
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("stick (" + GameManager.Instance.i_Selectedstick + ")"));
			playSparkles ();
			GameObject.Find ("particle_stick").GetComponent<ParticleSystem> ().Play ();
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("tie")) {
			GameManager.Instance.i_Selectedtie = pItemNumber;
			itemObj.GetComponent<tk2dSprite> ().SetSprite (itemObj.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("tie (" + GameManager.Instance.i_Selectedtie + ")"));
			playSparkles ();
			GameObject.Find ("particle_tie").GetComponent<ParticleSystem> ().Play ();
		}



	}




	/// <summary>
	/// Configures the grid for the current category and creates rows * cols clickable entries under
	/// Content. It adds a lock overlay to each locked entry, then lays the entries out from the top
	/// down. A category not matched below leaves gameObjName, rows and cols at whatever values they
	/// already hold.
	/// </summary>
	public void loadDialog ()
	{
		if (GameManager.Instance.b_IsDialogClicked) { 
		} 
		if (GameManager.Instance.s_DialogObjectName.Equals ("bracelet")) {
			Debug.Log ("1");

			// Prefix for both the GameObject name and the sprite looked up in collection; the
			// entry number and ")" are appended, giving "bracelet (2)" for entry 2.
			gameObjName = "bracelet (";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

				
		if (GameManager.Instance.s_DialogObjectName.Equals ("ring")) {
			Debug.Log ("1");
			gameObjName = "ring (";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("hat")) {
			Debug.Log ("1");
			
			// From this category on the prefix uses a hyphen, so entry 2 is named and drawn as
			// "hat-(2)".
			gameObjName = "hat-(";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("glasses")) {
			Debug.Log ("1");
			gameObjName = "glasses-(";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("nailcolor")) {
			Debug.Log ("1");
			gameObjName = "nails-(";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("stick")) {
			Debug.Log ("1");
			gameObjName = "stick-(";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("wing")) {
			Debug.Log ("1");
			gameObjName = "wing-(";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}

		if (GameManager.Instance.s_DialogObjectName.Equals ("tie")) {
			Debug.Log ("1");
			gameObjName = "tie-(";
			startX = -1.270733f;
			startY = 2.033227f;			
			horPad = 1;
			verPad = 0.5f;
			rows = 15;
			cols = 1;
		}


		// These overwrite the per-category values set above, so every list starts its grid at
		// local position (0.3, 1.55).
		startX = 0.3f;
		startY = 1.55f;

		 

		if (true) {
			
			ItemList = new ArrayList ();
			for (int i = 1; i<=(rows*cols); i++) {
				// Entries are numbered from 1, which matches the "_n_LOCKED" keys and the number
				// clickOnItem receives.
				GameObject dynamicItem = new GameObject (gameObjName + i + ")");
			
				// tk2dUIItem detects touches through a collider, so every entry gets a
				// BoxCollider.
				dynamicItem.AddComponent<BoxCollider> ();
				dynamicItem.transform.parent = GameObject.Find ("Content").transform;
				tk2dSprite dynamicSprite = dynamicItem.AddComponent<tk2dSprite> ();
				tk2dUIItem uiItem = dynamicItem.AddComponent<tk2dUIItem> ();
				
				uiItem.isHoverEnabled = true;
				uiItem.InternalSetIsChildOfAnotherUIItem (true);
				uiItem.sendMessageTarget = GameObject.Find ("Content");
				// The tag carries the entry number as text; onReleaseItem parses it back, so tag
				// "7" selects item 7.
				uiItem.tag = "" + i;
				// Every entry reports its click to onReleaseItem on this component.
				uiItem.OnClickUIItem += onReleaseItem;
				
				dynamicSprite.Collection = collection;
				dynamicSprite.spriteId = (i);
				dynamicSprite.SetSprite (dynamicSprite.Collection.GetSpriteIdByName (gameObjName + i + ")"));
				dynamicSprite.SortingOrder = sortOrder;
				ItemList.Add (dynamicSprite);
				
				if (GameManager.Instance.s_DialogObjectName.Equals ("nailcolor")) {
				
					// Here the flag defaults to true, so an entry with no saved NAILCOLOR_n_LOCKED
					// key gets a lock overlay.
					if ((PlayerPrefsX.GetBool ("NAILCOLOR_" + i + "_LOCKED", true))) {
					
						// The overlay is a child object named "lock" that shows sprite "lock" at
						// quarter scale with sorting order 101, so it draws over the entry.
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;
				
					}
				}
				if (GameManager.Instance.s_DialogObjectName.Equals ("bracelet")) {
				
					if ((PlayerPrefsX.GetBool ("BRACELET_" + i + "_LOCKED", true))) {
					
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;
					}
				}
		
				if (GameManager.Instance.s_DialogObjectName.Equals ("glasses")) {
				
					if ((PlayerPrefsX.GetBool ("GLASSES_" + i + "_LOCKED", true))) {					
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;			
					}
				}
		
				if (GameManager.Instance.s_DialogObjectName.Equals ("hat")) {
				
					if ((PlayerPrefsX.GetBool ("HAT_" + i + "_LOCKED", true))) {				
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;					
					}
				}
		
				if (GameManager.Instance.s_DialogObjectName.Equals ("stick")) {				
					if ((PlayerPrefsX.GetBool ("STICK_" + i + "_LOCKED", true))) {				
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;		
					}
				}
		
				if (GameManager.Instance.s_DialogObjectName.Equals ("wing")) {					
					if ((PlayerPrefsX.GetBool ("WING_" + i + "_LOCKED", true))) {					
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;						
					}
				}
		
				if (GameManager.Instance.s_DialogObjectName.Equals ("tie")) {					
					if ((PlayerPrefsX.GetBool ("TIE_" + i + "_LOCKED", true))) {					
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;					
					}
				}
		
				if (GameManager.Instance.s_DialogObjectName.Equals ("ring")) {					
					if ((PlayerPrefsX.GetBool ("RING_" + i + "_LOCKED", true))) {					
						GameObject dynamicItemLock = new GameObject ("lock");
						dynamicItemLock.transform.parent = dynamicItem.transform;
						tk2dSprite dynamicSpriteLock = dynamicItemLock.AddComponent<tk2dSprite> ();
						dynamicSpriteLock.Collection = collection;
						dynamicSpriteLock.spriteId = (1);
						dynamicSpriteLock.SetSprite (dynamicSpriteLock.Collection.GetSpriteIdByName ("lock"));
						dynamicSpriteLock.transform.position=new Vector3(0,0,0);
						dynamicSpriteLock.transform.localScale=new Vector3(0.25f,0.25f,0.25f);
						dynamicSpriteLock.SortingOrder = 101;					
					}
				}
		
				// Counts each created entry; the layout loop below stops at this count.
				numberofElements++;
			}
		
			// Cell size comes from the first entry's bounds, so every entry is laid out as if it
			// shared that size, and ItemList must not be empty here.
			float oneItemWidth = ((tk2dSprite)ItemList[0]).GetBounds ().size.x;
			float oneItemHeight = ((tk2dSprite)ItemList[0]).GetBounds ().size.y;
			// Example with 15 rows, 1 column and an entry height of 1.0: row 0 sits at (0.3,
			// 1.55), row 1 at (0.3, 0.05) and row 2 at (0.3, -1.45), each row moving down by the
			// height plus verPad 0.5.
			for (int r = 0; r < rows; r++) {
				xIncrement = startX;
				for (int c = 0; c < cols; c++) {
					if (r * cols + c < numberofElements) {
						((tk2dSprite)ItemList[r * cols + c]).transform.localPosition = new Vector3 (xIncrement, startY);
						// Advances by one cell width plus horPad; with a single column this has no
						// effect until cols is raised.
						xIncrement += oneItemWidth + horPad;
					} else {
						itemsFinished = true;
						break;
					}
				}
				if (itemsFinished)
					break;
			
				startY -= oneItemHeight + verPad;
			}
			
			this.gameObject.transform.Translate (new Vector3 (0f, 0f, 0f));
		}
	}

	/// <summary>
	/// Destroys every child of this object, clears ItemList and then starts EnableButtons. Destroy
	/// takes effect only at the end of the frame, so GetChild(j) still finds each child at its
	/// original index while the loop runs.
	/// </summary>
	public void destroyChilds ()
	{

		int i = this.gameObject.transform.childCount;	
		if (i != 0) {
			for (int j = 0; j < i; j++) {
				Destroy (this.transform.GetChild (j).gameObject);				
				if (ItemList != null) {
					Debug.Log ("hello");
					ItemList.Clear ();
				}
			}
		} 
		StartCoroutine (EnableButtons ());
	}


 
	/// <summary>
	/// Registers obj as the target whose sprite addSelectedItem changes.
	/// </summary>
	public static void itemPosition (GameObject obj)
	{
		
		itemObj = obj;
	}
	/// <summary>
	/// Also stores a second object in itemObj2; addSelectedItem uses only itemObj.
	/// </summary>
	public static void itemPosition2 (GameObject obj,GameObject obj2)
	{
		
		itemObj = obj;
		itemObj2 = obj2;
	}

	/// <summary>
	/// Coroutine started by destroyChilds; it waits 0.5 seconds and then ends.
	/// </summary>
	IEnumerator EnableButtons ()
	{
		yield return new WaitForSeconds (0.5f);
		 

	}

	/// <summary>
	/// Handler attached to every entry's OnClickUIItem; int.Parse throws FormatException when the
	/// tag is not a number.
	/// </summary>
	public void onReleaseItem (tk2dUIItem item){
		int itemNum = int.Parse (item.tag);
		clickOnItem (itemNum);
		
	}
	private void DestroyMainObject(){
		 
	}

	/// <summary>
	/// Static so other scripts can trigger the sparkle sound; each call looks up "sound_sparkles"
	/// by name and plays its AudioSource.
	/// </summary>
	public static void playSparkles(){
		GameObject.Find ("sound_sparkles").audio.Play ();
	}
}
