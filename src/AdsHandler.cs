using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// A plain singleton rather than a MonoBehaviour, so its Start and Update are never called by
/// Unity. Its state lasts for the whole process across scene loads.
/// </summary>
public class AdsHandler {

	// You Have to Create a new Ads Object in each level
	// For making answer single object in script and assign it to all ad scripts
	// For that Ads Object script and AdsHandler script async to each other

	public int ShowAdCounter = 0;
	/// <summary>
	/// Read and set by AdsController so that SDK initialisation happens only once per process.
	/// </summary>
	public bool FirstTimeFlag = false;
	
	public string lcHeyzapAndAdmobScene = null;
	public string lcCbAndLBIntstlScene = null;
	public string lcLeadboltAlertScene = null;
	
	public string lcIPAdmobBanner = null;
	public string lcIPAdmobIntstl = null;
	
	public string lcIPCbAppId = null;
	public string lcIPCbSigId = null;
	public string lcIPLbAlert = null;
	public string lcIPLbIntstl = null;
	public string lcIPFlurry = null;
	
	public string lcGPAdmobBanner = null;
	public string lcGPAdmobIntstl = null;
	public string lcGPCbAppId = null;
	public string lcGPCbAppSig = null;
	public string lcGPLbAlert = null;
	public string lcGPLbIntstl = null;
	public string lcGPFlurry = null;
	public string lcHeyzapPubId= null;
	
	public GoogleAnalyticsV3 lcGoogleAnalytics = null;
	public bool FirstSceneAdsShuffle 	= false;
	public bool FirstSceneAdsFlag 		= false;
	public bool LastSceneAdsShuffle 	= false;
	public bool LastSceneAdsFlag 		= false;
	public bool HeyzapAdsFlag 			= false;
	/// <summary>
	/// Starts true, unlike the other flags, so the first manual Admob press shows instead of
	/// loading.
	/// </summary>
	public bool AdmobAdsFlag 			= true;
	BannerView banner;
	
	public InterstitialAd interstitial;

	public AndroidJavaClass adTest = null;
	public AndroidJavaObject _adTestObj = null;
	public AndroidJavaObject obj = null;
	
    private static AdsHandler instance = null;
    public static AdsHandler Instance
    {
        get
        {
            // The lazy creation is not locked. It is only reached from Unity's main thread in the
            // shown code.
            if (instance == null)
            {
                instance = new AdsHandler();
            }
            return instance;
        }
    }
	
	AdsHandler() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void InitializeAds() {
		/*---------------------------------------
		Initialize heyzap
		---------------------------------------*/
		if(!lcHeyzapPubId.Equals(null))
			InitialzieHeyzap();
		
		/*---------------------------------------
		Initialize Chartboost
		---------------------------------------*/
		InitializeChartboost();
		
		/*---------------------------------------
		Initialize Admob
		---------------------------------------*/
		if(!lcGPAdmobBanner.Equals(null))
			InitializeAdmobBanner();
		
		// Equals(null) on a string is false for any non-null value and throws on null, so this
		// only guards against nothing. An empty id from the inspector still goes through.
		if(!lcGPAdmobIntstl.Equals(null))
			InitializeAdmobInterstitial();
		
		/*---------------------------------------
		Load Android native plugin
		---------------------------------------*/
		loadAndroidNative();
		
		/*---------------------------------------
		Google Analytic code
		---------------------------------------*/
		StartGoogleAnalyticSession();
		// Flurry starts with the Google Play key only. The IP Flurry key is stored but never read
		// here.
		if(!lcGPFlurry.Equals(null))
			InitializeFlurry();
		
	}
	
	/*--------------------------------------
	Function required to initialize heyzap 
	--------------------------------------*/	
	void InitialzieHeyzap() {
		HeyzapAds.start(lcHeyzapPubId, HeyzapAds.FLAG_NO_OPTIONS); 		// Initialize HeyZap ads
	}
	
	/*--------------------------------------
	Function to show heyzap interstitial
	--------------------------------------*/	
	public void ShowHeyzApp() {
		HZInterstitialAd.show("default"); 									// Show HeyZap Ads
	}
	
	/*--------------------------------------
	Function to initialize chartboost 
	--------------------------------------*/	
	void InitializeChartboost() {
		// Only caches a Chartboost interstitial. ShowChartboost never re-caches, so later shows
		// depend on the SDK's own reloading.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);	// Initilize Chartboost
	}
	
	/*--------------------------------------
	Function to show chartboost ads
	--------------------------------------*/	
	public void ShowChartboost() {
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default); 	// Show ChartBoost
	}
	
	/*--------------------------------------
	Function to initialize admob banners
	--------------------------------------*/
	public void InitializeAdmobBanner() {
		// The banner is loaded and then hidden right away. VisibleAdmob must be called to show it.
		banner = new BannerView(lcGPAdmobBanner, AdSize.Banner, AdPosition.Top);		// Create a 320x50 banner at the top of the screen.  
		AdRequest request = createAdRequest();
		banner.LoadAd(request);
		banner.Hide();
	}
	
	/*--------------------------------------
	Function to initialize admob interstitial
	--------------------------------------*/
	public void InitializeAdmobInterstitial() {
		// Destroys any earlier interstitial object, whether or not it was shown, and makes a new one.
		if (interstitial != null) interstitial.Destroy();
		interstitial = new InterstitialAd(lcGPAdmobIntstl);								// Create an interstitial.
    	AdRequest request = createAdRequest();
    	interstitial.LoadAd(request);											// Load the interstitial with the request.
	}
	
	/*--------------------------------------
	Function to show interstitials
	--------------------------------------*/
	public void ShowAdmobInterstitial() {
		interstitial.Show();
	}
	
	/*--------------------------------------
	Function to create admob ads request to show
	--------------------------------------*/
	AdRequest createAdRequest() {
        // An empty request with no targeting or test devices.
        return new AdRequest.Builder().Build();
    }
	
	/*--------------------------------------
	Function to Enable Admob Banner
	--------------------------------------*/
	public void VisibleAdmob() {
		banner.Show();
	}
	
	/*--------------------------------------
	Function to disable admob banner
	--------------------------------------*/
	public void HideAdmob() {
		banner.Hide();
	}
	
	void InitializeFlurry() {
		FlurryAgent.Instance.onStartSession(lcGPFlurry);
	}
	
	/*--------------------------------------
	Function to Show Leadbolt Alert
	--------------------------------------*/
	public void ShowLeadboltAlert() {
		// Recreates the Java bridge before each call, so obj is never stale or null here, even if
		// InitializeAds was skipped.
		loadAndroidNative();
		// Uses the Google Play Leadbolt ids only. The IP ids are stored but not used.
		obj.Call("showAlert",lcGPLbAlert);	
	}
	
	/*--------------------------------------
	Function to Show Leadbolt Interstitial
	--------------------------------------*/
	public void ShowLeadboltInterstitial() {
		loadAndroidNative();
		obj.Call("showLeadBoltInterstitial",lcGPLbIntstl);	
	}
	
	/*---------------------------------------
	Function to Check App Status
	---------------------------------------*/
	public void CheckInstalledApp(string AppPackage) {
		loadAndroidNative();
		// The result comes back from the Java side asynchronously. AdsScript handles it through
		// ShowAd and AppInstalledTest.
		obj.Call("CheckInstalledApp",AppPackage);	
	}
	
	/*-------------------------------------------
	Function to Load the Android native plugin
	-------------------------------------------*/
	public void loadAndroidNative() {
		Debug.Log("LOAD ECLIPSE JAR FILE");
		adTest = new AndroidJavaClass("com.plum.androidlib.AdsClass");
		// Calls the static instance() so that the static _instance field read on the next line is
		// populated first.
		_adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
		obj = adTest.GetStatic<AndroidJavaObject>("_instance");
	}
	
	/*-------------------------------------------------
	Function for Google Analytics to Start Session
	-------------------------------------------------*/
	public void StartGoogleAnalyticSession() {
		lcGoogleAnalytics.StartSession();
	}
	
	/*-------------------------------------------------
	Function for Google Analytics to End Session
	-------------------------------------------------*/
	public void EndGoogleAnalyticSession() {
		// Dispose ends the analytics session. After it, lcGoogleAnalytics stays assigned, but no
		// new session is started.
		lcGoogleAnalytics.Dispose();
	}
	
	/*-----------------------------------------------------------
	Function for Google Analytics to Log Current Screen Name
	-----------------------------------------------------------*/
	public void LogScreenGoogleAnalytic(string screenName) {
		lcGoogleAnalytics.LogScreen(screenName);
		lcGoogleAnalytics.SetOnTracker(Fields.SCREEN_NAME, screenName);
	}
	
	/*--------------------------------------------------
	Function for Google Analytics to Log Event
	--------------------------------------------------*/
	public void LogEventGoogleAnalytic(string eventName) {
		// Every event is logged under the ButtonTap category, and only the action carries the
		// name.
		lcGoogleAnalytics.LogEvent((
			new EventHitBuilder().SetEventCategory("ButtonTap")
			.SetEventAction(eventName)	
		));
	}
	
	/*--------------------------------------------------
	
	// Function for More Game Button on Various Scene
	
	--------------------------------------------------*/

	public void LoadPlumMoreFun() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
	}

	public void LoadZalvozoMoreFun() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Demo+Apps+Team");
	}
	
}
