/*
 * Drives the end-screen share and capture buttons. The share path runs CallFBInit, OnInitComplete,
 * CallFBLogin, LoginCallback, TakeScreenshot and Callback. It posts a screenshot to the user's
 * photos and then logs out. Each successful post lowers the stored "fb_dialog" count, and nail
 * colours unlock when it reaches 0. The capture path hides the buttons, saves a screenshot through
 * Application.CaptureScreenshot and expects screenShotCapture to run afterwards to pass the file
 * to native code and show the buttons again. Start caches the button group on GameManager, which
 * disableButtons and enableButtons rely on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FSCMainScript : MonoBehaviour {
		private static FSCMainScript instance;
		
		private GameObject BtnReplay;
		private GameObject BtnCapture;
		private GameObject BtnFacebook;
		
		private Vector3 screenPoint;
		private Vector3 offset;
    public string ApiQuery = string.Empty;

    public static FSCMainScript Instance
	{
		get
		{
			if (instance == null)
				instance = new FSCMainScript();
			
			return instance;
		}
	}
	
	void Start () {
		GameManager.Instance.finalbtns = GameObject.Find ("fb_btns");
	}
	
	void Update () {
			
	}
	public void FacebookButtonUp()
	{
		Debug.Log("hello");
		if(GameManager.Instance.i_SceneNo==5)
		{
			// Only in scene 5 is the button group moved, to y 1.57.
			iTween.MoveTo(GameObject.Find ("fb_btns"),iTween.Hash("y",1.57,"speed",5f));
			
		}

		iTween.MoveTo(GameObject.Find("fb_dialog"),iTween.Hash("x",-8.94f,"speed",5.5f,"time",0.5f));
		// loadAndroidNative runs before calls through AdsHandler.Instance.obj; here native code is
		// asked whether the network is online.
		AdsHandler.Instance.loadAndroidNative ();
		AdsHandler.Instance.obj.Call ("isNetworkOnline");
		FlurryAgent.Instance.logEvent("facebook");
		AdsHandler.Instance.LogEventGoogleAnalytic("facebook");
		
				
	}
	
	
	public void CaptureButtonUp()
	{
		Debug.Log("hello");		
		CaptureScreen();
		FlurryAgent.Instance.logEvent("Capture");
	}
	
	
	void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
        CallFBLogin();
        disableButtons();
	}
	
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	void CallFBLogin()
	{
        FB.Login("email,publish_actions", LoginCallback);
	}
	
	/// <summary>
	/// On success it starts the upload and shows a native wait dialog that Callback later hides; on
	/// either outcome the buttons hidden in OnInitComplete are shown again.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			StartCoroutine(TakeScreenshot());
			
			AdsHandler.Instance.obj.Call("showWaitDialog");
			enableButtons ();
		}
		else
		{
			enableButtons ();
			Debug.Log("The use is not logged in properly **");
		}
		Debug.Log("LoginCallback****** Called****");

	}
	
	IEnumerator TakeScreenshot()
	{		
		// ReadPixels copies the frame buffer, so the coroutine waits until the frame has finished
		// rendering.
		yield return new WaitForEndOfFrame();
		
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		// The PNG bytes are already encoded, so the texture can be destroyed before the upload.
		Destroy(tex);
			
		var wwwForm = new WWWForm ();
		wwwForm.AddBinaryData ("image", screenshot, "InteractiveConsole.png");
		wwwForm.AddField ("message", "Hey kids! You all must have seen dragons before but this time, find them in a completely different style. Welcome to the “Dragon Salon Game”. Dress up the dragons and make them look modern and stylish.\nhttps://play.google.com/store/apps/details?id=com.zalvozo.dragon.salon");
		FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm  );
						
	}
	void Callback(FBResult result)
	{
		AdsHandler.Instance.loadAndroidNative();
		AdsHandler.Instance.obj.Call("hideWaitDialog");
        // The wait dialog is hidden and the user logged out before the result is checked, so both
        // happen on error as well as on success.
        CallFBLogout();
		if (result.Error != null)
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			Debug.Log("Success Response:\n" + result.Text);
			AdsHandler.Instance.loadAndroidNative();
			AdsHandler.Instance.obj.Call("showToast", "Photo posted successfully !");
			// A stored value of 2 becomes 1 after one post and 0 after the second, which unlocks
			// nail colours; with no stored value the first post stores -1 and nothing unlocks.
			PlayerPrefs.SetInt("fb_dialog",PlayerPrefs.GetInt("fb_dialog",0)-1);
			if(PlayerPrefs.GetInt("fb_dialog",0)==0 ){
				Utils.unlockNailcolor();

				AdsHandler.Instance.obj.Call("showToast", "Nail Colors Unlocked Successfully !");
			}
		}
		else
		{
			Debug.Log("Success Response:\n");
		}
	}
	
	
	void CallFBLogout() 
	{
		FB.Logout();
	}

    public void disableButtons() {
        GameManager.Instance.finalbtns.SetActive(false);
    }
    public void enableButtons() {
        GameManager.Instance.finalbtns.SetActive(true);
    }
	
	
	public void CaptureScreen(){
		Debug.Log("hello");		
        // The buttons are hidden before capture so they are not drawn into the captured frame.
        disableButtons();
        AdsHandler.Instance.loadAndroidNative();
        AdsHandler.Instance.obj.Call("showProgressDialog");
		FlurryAgent.Instance.logEvent("Capture");
		string mFileName = "screenshot.png";
		// On mobile platforms a relative file name is saved under Application.persistentDataPath,
		// the same path screenShotCapture passes to savePhoto.
		Application.CaptureScreenshot(mFileName);
		
		Debug.Log("Application Data-->"+Application.persistentDataPath);	
	}
	public void screenShotCapture(){
		Debug.Log("call back  of capture screenshot");
        AdsHandler.Instance.loadAndroidNative();
        AdsHandler.Instance.obj.Call("savePhoto",Application.persistentDataPath);

       enableButtons();
       AdsHandler.Instance.loadAndroidNative();
       AdsHandler.Instance.obj.Call("showToast","Wallpaper personalized successfully !");
	}
	void ResetAccScene(){
		 
		GameObject.Find("ParticleFirst").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("ParticleSecond").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("ParticleThird").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("ParticleFourth").GetComponent<ParticleSystem>().Stop();

	}
}
