/*
 * Runs the main menu. Start may show a rating dialog, sets the scene number to 1, and caches menu
 * objects by name. It then slides the title pieces in with iTween. When the "moving" tween ends,
 * OnAnimationComplete pulses the buttons and slides them in. The handlers rely on the fields Start
 * caches, play the click sound, and then load a level, open a dialog or call the ad and analytics
 * helpers.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {

	GameObject play;
	GameObject morefun;
	GameObject store;
	GameObject title;
	GameObject stars;
	GameObject sparkles;
	GameObject Btnclick;
	void Start () 
	{
		if (GameManager.Instance.rateusOnce) 
		{
			// The flag is cleared first, so later visits to this scene skip the check unless it is
			// set true again.
			GameManager.Instance.rateusOnce=false;
			// The dialog shows only when the stored count is a multiple of 3. For example, 0, 3
			// and 6 show it, while 1, 2 and 4 do not. A missing key defaults to 0, so it shows.
			if ((PlayerPrefs.GetInt("rating_dialog",0)%3) == 0) 
			{
				ShowRateUsDialog();
			}
		}
		GameManager.Instance.i_SceneNo=1;
		stars = GameObject.Find("tacos");
		Btnclick=GameObject.Find("btnpress");

		play= GameObject.Find("play");
	   morefun = GameObject.Find("morefun");
		store=GameObject.Find("store");
		// Sorting order 11 draws the particles above sprites with a lower order.
		stars.particleSystem.renderer.sortingOrder=11;
		iTween.MoveTo(GameObject.Find("dragon"),iTween.Hash("x",2.33f,"speed",8.0f,"time",0.5f));
		// Because oncompletetarget is this object, OnAnimationComplete runs on this script once
		// the movement ends. This chains the button entrance after the title animation.
		iTween.MoveTo(GameObject.Find("moving"),iTween.Hash("y",4.75,"speed",8.0f,"time",0.5f,"oncomplete","OnAnimationComplete","oncompletetarget",gameObject));
		iTween.RotateTo(morefun,iTween.Hash("z",10,"speed",10.0f,"time",1.0f,"loopType",iTween.LoopType.loop));
		iTween.RotateTo(store,iTween.Hash("z",10,"speed",10.0f,"time",1.0f,"loopType",iTween.LoopType.loop));
		AdsController.ShowHeyzapManually();
		AdsHandler.Instance.HideAdmob();
	}
	void OnAnimationComplete()
	{
		Utils.ZoomInOutModifier(play,0.5f,1.1f,1.1f,1.1f);
		Utils.ZoomInOutModifier(GameObject.Find("gift"),0.5f,1.1f,1.1f,1.1f);
		GameObject.Find("dragon").GetComponent<tk2dSpriteAnimator>().Play();
		iTween.MoveTo(play,iTween.Hash("x",-3.27f,"speed",8.0f,"time",0.5f,"oncompletetarget",gameObject));
		iTween.MoveTo(store,iTween.Hash("x",-2.29f,"speed",8.0f,"time",0.5f,"oncompletetarget",gameObject));
		iTween.MoveTo(morefun,iTween.Hash("x",-1.35f,"speed",8.0f,"time",0.5f,"oncompletetarget",gameObject));
	}
	void OnDragon()
	{
	}
	// Update is called once per frame
	void Update () 
	{
	
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) 
		{
			AdsHandler.Instance.loadAndroidNative();
			// Passes the names exitGame and MainMenu. exitGame below is public and takes a string,
			// so it can be invoked by name.
			AdsHandler.Instance.obj.Call("showAlert", new object[]{"exitGame","MainMenu","Are you sure you want to exit ?"});
			AdsHandler.Instance.EndGoogleAnalyticSession();
		}
	}
	void onGift()
	{
		Btnclick.audio.Play();
		GameObject.Find("fb_share").GetComponent<tk2dTextMesh>().text=""+PlayerPrefs.GetInt("fb_dialog",0);
		// The counter text is set every time, but the dialog slides in only when the stored count
		// is above zero.
		if (PlayerPrefs.GetInt ("fb_dialog", 0) > 0) 
		{
			iTween.MoveTo (GameObject.Find ("fb_dialog"), iTween.Hash ("x", 0.02f, "speed", 5.5f, "time", 0.5f));
		}
	}
	void onTitle()
	{
		stars.particleSystem.Play();
	
	}
	void OnPlay()
	{
		Btnclick.audio.Play();
	
		Application.LoadLevel(2);
		AdsHandler.Instance.LogEventGoogleAnalytic ("Play");
	}
	void OnStore()
	{
		Btnclick.audio.Play();
		Application.LoadLevel(6);
		FlurryAgent.Instance.logEvent("Store");
		AdsHandler.Instance.LogEventGoogleAnalytic("Store");
	}
	void OnMorefun()
	{
		Btnclick.audio.Play();
		AdsHandler.Instance.loadAndroidNative();
		AdsHandler.Instance.LoadZalvozoMoreFun();
		FlurryAgent.Instance.logEvent("MoreFun");
		AdsHandler.Instance.LogEventGoogleAnalytic ("MoreFun");
	}
	public void exitGame(string message)
	{
		Debug.Log("inside the exitGame");
		Application.Quit(); 
	}
	void cross()
	{
		GameObject.Find("btnpress").audio.Play();
		// Moves the dialog back to x -8.94, which reverses the slide to 0.02 in onGift.
		iTween.MoveTo (GameObject.Find ("fb_dialog"), iTween.Hash ("x", -8.94f, "speed", 5.5f, "time", 0.5f));
	}
	public void ShowRateUsDialog()
	{
		iTween.MoveTo (GameObject.Find ("RatingDialog"), iTween.Hash ("position", new Vector3(-0.1140528f,-0.72f,0f), "easeType",iTween.EaseType.easeOutBounce,"time", 1.0f,"oncompletetarget",gameObject));
	}
}
