/*
 * Hands the values set on this component in the Unity inspector to the shared AdsHandler singleton
 * whenever a scene containing it starts, then decides which ad, if any, to show for that scene. Ad
 * SDK and analytics setup goes through the handler once per run, guarded by its FirstTimeFlag. The
 * rotation state lives in AdsHandler's flags rather than here, so it carries over between scenes.
 * The static methods let buttons step the same rotations that scene loads do.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

	public GoogleAnalyticsV3 GoogleAnalytics;
	public string HeyzapAndAdmobScene = string.Empty;
	public string CbAndLBIntstlScene = string.Empty;
	public string LeadboltAlertScene = string.Empty;
	
	public string IPAdmobBanner = string.Empty;
	public string IPAdmobIntstl = string.Empty;
	
	public string IPCbAppId = "Assets/Chartboost/Resources/ChartboostSetting";
	public string IPCbSigId = "Assets/Chartboost/Resources/ChartboostSetting";
	public string IPLbAlert = string.Empty;
	public string IPLbIntstl = string.Empty;
	public string IPFlurry = string.Empty;
	
	public string GPAdmobBanner = string.Empty;
	public string GPAdmobIntstl = string.Empty;
	public string GPCbAppId = "Assets/Chartboost/Resources/ChartboostSetting";
	public string GPCbAppSig = "Assets/Chartboost/Resources/ChartboostSetting";
	public string GPLbAlert = string.Empty;
	public string GPLbIntstl = string.Empty;
	public string GPFlurry = string.Empty;
	public string HeyzapPubId = "YOUR_HEYZAP_PUBLISHER_ID";
	
	void Start () {
		// Missing scene names only produce a log message; Start carries on and copies the empty
		// values anyway.
		if(CbAndLBIntstlScene == string.Empty || HeyzapAndAdmobScene == string.Empty || LeadboltAlertScene == string.Empty)
			Debug.LogError("Please add scene names in ads object inspecter view ******");
		
		// These copies run on every Start, so whichever AdsController started last decides the ids
		// and scene names the handler uses.
		AdsHandler.Instance.lcHeyzapAndAdmobScene 	= HeyzapAndAdmobScene;
		AdsHandler.Instance.lcCbAndLBIntstlScene 	= CbAndLBIntstlScene;
		AdsHandler.Instance.lcLeadboltAlertScene	= LeadboltAlertScene;
		
		AdsHandler.Instance.lcIPAdmobBanner 		= this.IPAdmobBanner;
		AdsHandler.Instance.lcIPAdmobIntstl 		= this.IPAdmobIntstl;
		
		AdsHandler.Instance.lcIPCbAppId 			= this.IPCbAppId;
		AdsHandler.Instance.lcIPCbSigId 			= this.IPCbSigId;
		AdsHandler.Instance.lcIPLbAlert 			= this.IPLbAlert;
		AdsHandler.Instance.lcIPLbIntstl 			= this.IPLbIntstl;
		AdsHandler.Instance.lcIPFlurry				= this.IPFlurry;
		
		AdsHandler.Instance.lcGPAdmobBanner 		= this.GPAdmobBanner;
		AdsHandler.Instance.lcGPAdmobIntstl 		= this.GPAdmobIntstl;
		AdsHandler.Instance.lcGPCbAppId 			= this.GPCbAppId;
		AdsHandler.Instance.lcGPCbAppSig 			= this.GPCbAppSig;
		AdsHandler.Instance.lcGPLbAlert 			= this.GPLbAlert;
		AdsHandler.Instance.lcGPLbIntstl 			= this.GPLbIntstl;
		AdsHandler.Instance.lcGPFlurry				= this.GPFlurry;
		
		AdsHandler.Instance.lcHeyzapPubId			= this.HeyzapPubId;
		
		
		/*---------------------------------------
		Show Appropriate ads when game lauch
		---------------------------------------*/
		if(!AdsHandler.Instance.FirstTimeFlag) {
			// Only the first AdsController to start hands over its analytics object and triggers
			// InitializeAds; the GoogleAnalytics fields of later scenes are never passed on.
			AdsHandler.Instance.lcGoogleAnalytics = this.GoogleAnalytics;
			AdsHandler.Instance.InitializeAds();
			// Set only after InitializeAds returns, so later scenes skip setup once it has
			// completed.
			AdsHandler.Instance.FirstTimeFlag = true;
		}
		
		/*--------------------------------------
		Show both chartboost and leadbolt ads 
		Show chartboost for first time, then leadbolt for second and different
		--------------------------------------*/
		if(Application.loadedLevelName == CbAndLBIntstlScene) {
			// Function for FIRST Scene Chartboost and Leadbolt Ads
			if(AdsHandler.Instance.FirstSceneAdsFlag) {
				// With both flags false, successive visits run as follows. The first visit flips
				// FirstSceneAdsFlag to true and shows nothing. The second shows a Leadbolt
				// interstitial and sets the shuffle. The third shows Chartboost and clears both
				// flags. The cycle of nothing, Leadbolt, Chartboost then repeats, shared with the
				// button method below.
				if(!AdsHandler.Instance.FirstSceneAdsShuffle) {
					AdsHandler.Instance.ShowLeadboltInterstitial();
					AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
				} else {
					AdsHandler.Instance.ShowChartboost();
					AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
					AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
				}
			} else {
				AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
			}
		}
		
		/*--------------------------------------
		Show both admob and heyzap ads 
		Show heyZap for first time, then admob for second and different
		--------------------------------------*/
		else if(Application.loadedLevelName == HeyzapAndAdmobScene) {
			// Reached only when the scene is not the Chartboost/Leadbolt one, so if two inspector
			// scene names are equal only the earlier branch ever runs. The same three-step cycle
			// applies here: nothing, then Heyzap, then Admob.
			if(AdsHandler.Instance.LastSceneAdsFlag) {
				if(!AdsHandler.Instance.LastSceneAdsShuffle) {
					// The Admob interstitial is requested one step before it is shown, so it is
					// already loading when the next step calls ShowAdmobInterstitial.
					AdsHandler.Instance.InitializeAdmobInterstitial();
					AdsHandler.Instance.ShowHeyzApp();
					AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
				} else {
					AdsHandler.Instance.ShowAdmobInterstitial();
					AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
					AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
				}
			} else {
				AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
			}
		}
		
		/*--------------------------------------
		Show leadbolt alert ad 
		--------------------------------------*/
		else if(Application.loadedLevelName == LeadboltAlertScene) {
			// This scene shows the Leadbolt alert on every visit, with no rotation.
			AdsHandler.Instance.ShowLeadboltAlert();
		}
	
	}
	
	/*--------------------------------------
	Function to shuffle between chartboost and leadbolt ads on button click
	--------------------------------------*/		
	public static void showChartboostAndLeadboltManually() {
		// Uses the same FirstSceneAdsFlag and FirstSceneAdsShuffle as Start, so button presses and
		// scene loads advance one shared cycle of nothing, Leadbolt, Chartboost.
		if(AdsHandler.Instance.FirstSceneAdsFlag) {
			if(!AdsHandler.Instance.FirstSceneAdsShuffle) {
				AdsHandler.Instance.ShowLeadboltInterstitial();
				AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
			} else {
				AdsHandler.Instance.ShowChartboost();
				AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
				AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
			}
		} else {
			AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
		}
	}
	
	/*--------------------------------------
	Show heyzap interstitial on button click
	--------------------------------------*/	
	public static void ShowHeyzapManually() {
		
		/*--------------------------------------
		Show HeyZap Interstitial
		--------------------------------------*/		
		if(AdsHandler.Instance.HeyzapAdsFlag) {
			// HeyzapAdsFlag starts false, so the first press only flips it and the second shows
			// Heyzap; presses alternate between doing nothing and showing. Each show also requests
			// a fresh Admob interstitial.
			Debug.Log("SHOW HEYZAP ********");
			AdsHandler.Instance.ShowHeyzApp();
			AdsHandler.Instance.InitializeAdmobInterstitial();
			AdsHandler.Instance.HeyzapAdsFlag = !AdsHandler.Instance.HeyzapAdsFlag;
		} else { 
			AdsHandler.Instance.HeyzapAdsFlag = !AdsHandler.Instance.HeyzapAdsFlag;
		}
	}
	
	/*--------------------------------------
	Show admob interstitial on button click
	--------------------------------------*/
	public static void ShowAdmobManullay() {
		
		/*--------------------------------------
		Show Admob Interstitial
		--------------------------------------*/
		if(AdsHandler.Instance.AdmobAdsFlag) {
			// AdmobAdsFlag starts true, so the first press shows the interstitial already
			// requested, and the next press only requests a new one. Presses keep alternating
			// between showing and loading.
			Debug.Log("SHOW ADMOB INTERSTITIAL ********");
			AdsHandler.Instance.ShowAdmobInterstitial();
			AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
		} else {
			AdsHandler.Instance.InitializeAdmobInterstitial();
			AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
		}
	}
	
	/// <summary>
	/// Shows Chartboost directly, without touching any rotation flag.
	/// </summary>
	public static void ShowChartboostManually() {
		Debug.Log("SHOW CHARTBOOST INTERSTITIAL ********");
			AdsHandler.Instance.ShowChartboost();
	}
	
	/*--------------------------------------
	Function to shuffle between admob and heyzap interstitial
	--------------------------------------*/		
	public static void showAdmobAndHeyzapManually() {
		// Shares LastSceneAdsFlag and LastSceneAdsShuffle with Start, so presses and scene loads
		// step the same cycle of nothing, Heyzap, Admob.
		if(AdsHandler.Instance.LastSceneAdsFlag) {
			if(!AdsHandler.Instance.LastSceneAdsShuffle) {
				AdsHandler.Instance.InitializeAdmobInterstitial();
				AdsHandler.Instance.ShowHeyzApp();
				AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
			} else {
				AdsHandler.Instance.ShowAdmobInterstitial();
				AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
				AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
			}
		} else {
			AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
		}
	}
	
	/// <summary>
	/// No flag is involved; AdsHandler reloads its Android plugin object before each alert.
	/// </summary>
	public static void showLeadboltAlertManually() {
		AdsHandler.Instance.ShowLeadboltAlert();
	}
}
