/*
 * Runs once at launch as a coroutine. It adds the LockInApps component, caches an interstitial,
 * starts analytics and adds one to the RATING_DIALOG launch count, and it sets FB_DIALOG to 3
 * while isFirstTime is false. It then moves the dragon object into place and, after five seconds,
 * plays the crash sound and loads build index 1.
 */
using UnityEngine;
using System.Collections;

public class SplashScene : MonoBehaviour {

	IEnumerator Start () {
		gameObject.AddComponent<LockInApps>();
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		AdsHandler.Instance.StartGoogleAnalyticSession ();
		AdsHandler.Instance.LogScreenGoogleAnalytic("Splash Scene");

		int ratingValue = PlayerPrefs.GetInt (AppConstants.RATING_DIALOG, 0);
		int fbsharing = PlayerPrefs.GetInt (AppConstants.FB_DIALOG, 0);

		ratingValue++;
		PlayerPrefs.SetInt (AppConstants.RATING_DIALOG, ratingValue);
		if (!PlayerPrefsX.GetBool("isFirstTime",false)) {
			PlayerPrefs.SetInt (AppConstants.FB_DIALOG, 3);
		}

		GameObject gObj = GameObject.Find("dragon");
		iTween.MoveTo(gObj,iTween.Hash("x" , -5.800461 , "y" , -2.31601 , "speed" , 1.0f , "time" , 0.5f , "oncomplete" , "OnComplete" , "oncompletetarget" , gameObject.transform.gameObject));
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		yield return new WaitForSeconds(5.0f);
		GameObject.Find ("crash").audio.Play ();
		Application.LoadLevel(1);
	}


	void OnComplete(){
	
	}

	void Update () {
	
	}
}
