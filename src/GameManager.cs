/*
 * Holds game-wide state in one lazily created object that lives for the whole run: drag positions,
 * tool flags, selected items, scene references and Android ad handles. Scripts read and write the
 * public fields directly through Instance, so values persist across scenes until something
 * overwrites them. loadDefaultObj resets only a handful of fields.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameManager{
	/// <summary>
	/// This is a scratch position written by DragSpa and DragTool on each drag frame. DragTool
	/// copies it into one of the four slots below on release.
	/// </summary>
	public Vector3 position;
	public Vector3 position_glasses;
	public Vector3 position_tie;
	public Vector3 position_hat;
	public Vector3 position_ring;
	public GameObject pointer_soap;
	public GameObject pointer_knife;
	public GameObject pointer_cutter;
	public GameObject pointer_tweezer;
	/// <summary>
	/// While one of these flags is false, dragging the matching tool in DragSpa shows its pointer
	/// hint.
	/// </summary>
	public bool isknife = false;
	public bool iscutter = false;
	public bool istweezer = false;
	public GameObject pointer_nail;
	public GameObject tap_bandage;
	public bool onceLaterPressed = false;
	public bool isToolMoveDone = false;
	/// <summary>
	/// Drag sets both isDraged and isdrag, but its mouse-up clears only isdrag, so isDraged records
	/// that a drag ever happened.
	/// </summary>
	public bool isDraged = false;
	public bool isdrag = false;
	public bool isCotton = false;
	public bool iseyebag = false;
    public GameObject lipstick_upper;
    public GameObject blushon_brush;
    public GameObject eyeshade_brush;
    public GameObject lipstick;
    public AndroidJavaClass adTest;
    public AndroidJavaObject _adTestObj;
    public AndroidJavaObject obj;
    public AndroidJavaObject admobADObj;
   
    
  

    public int i_Selecteddress = 0;
    public int i_Selectednailcolor = 0;
    public bool b_isFrameSelected = false;
    public bool b_isBackgroundSelected = false;
    public bool Renew = false;
    public bool IsShave = false;
    GameObject gameSound;
    public bool b_isHairButtonClicked = false;
    public bool isdressupFirst = false;
    public bool b_isEyeshadeSelected = false;
    public bool b_isdressSelected = false;
    public bool b_isBagSelected = false;
    public bool b_isBlushonSelected = false;
    public bool b_isOtherstuffSelected = false;
    public bool b_isveilSelected = false;
    public bool b_isTextureSelected = false;
    public bool b_isBorderSelected = false;
    public bool b_istailSelected = false;
    public bool b_isshoeSelected = false;
	public bool b_iseyeshadeSelected = false;
    public bool isdialog_open = false;
	
	public int fb_share = 5;
	public bool sound = true;
    public bool rateusOnce = true;
	public float f_MixingAlpha = 0;
    public ParticleSystem BubbleParticalsystem;
    public ParticleSystem DropwaterParticalSystem;
    public bool Showercomplete = false;
    public bool Shavefoamcomplete = false;
	public int i_SelectedLevel = 1;
 
	public int i_SelectedCharacter = 2;
	public int i_SceneNo = 1;
    
    
    /* WARDROBE CHANGES (GIRL)*/
    
    public int i_Selectedbracelet = 1;
    public int i_Selectedglasses = 1;
    public int i_Selectedhat = 1;
    public int i_Selectedring = 1;
    public int i_Selectedstick = 1;
    public int i_Selectedwing = 1;
    public int i_Selectedtie = 1;
    public int i_Selectednail = 1;
    public int i_Selectedbg = 1;
    
	static GameManager instance = null;
	public int i_SelectedItem = -1;
	public int i_ItemCounter = 0;
	
	public bool towelcomplete = true;
	public float Toweltime = 1;

	public GameObject pointer;

    
	public GameObject buttons;
	public GameObject tap1;
	public GameObject tap2;
	public GameObject back;
    public GameObject forward;
    public GameObject finalbtns;
	public GameObject cotton_arrow;
    public GameObject eyebag_arrow;
    public GameObject cucumber1;
    public GameObject cucumber2;
	public List<GameObject> vegetableList;
    public List<GameObject> ItemsList = new List<GameObject>();

    public bool SelectionAdsFlag = false;
    public bool FinalAdsFlag = false;
    public bool final_scene_flag = false;
    public bool selection_scene_flag = false;
    public bool b_IsDialogClicked = false;
	public string s_DialogObjectName = string.Empty;
    public bool hairbrush = true;


    

	/// <summary>
	/// The constructor is private so that the only instance comes from Instance.
	/// </summary>
	private GameManager() {
	}
	
	public static GameManager Instance {
		get {
			// The instance is created on first access and is not replaced afterwards, since
			// nothing here assigns instance again.
			if(instance == null) {
				instance = new GameManager();
			}
			return instance;
		}
	}
	
	public void loadADObj()
	{
        // This uses Unity's Android Java bridge, so it works only in an Android player. It loads
        // the ads class, calls its static instance method with no arguments, then reads the static
        // _instance field into obj.
        adTest = new AndroidJavaClass ("com.plum.tacomaker.AdsClass");
        _adTestObj = adTest.CallStatic<AndroidJavaObject> ("instance", new object[0]);
        obj = adTest.GetStatic<AndroidJavaObject>("_instance");

	}
    /* Public function to inititalize the game variables to there default values.*/
    public void loadDefaultObj()
    {
        // Other fields, including item selections and most flags, keep their current values.
        isToolMoveDone = false;
        isCotton = false;
        iseyebag = false;
        i_SelectedLevel = 1;
        i_Selectedbg = 1;
        f_MixingAlpha = 0.0f;
    }
}
