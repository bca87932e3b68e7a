/*
 * Promotes three other apps one at a time. Through AdsHandler.CheckInstalledApp it asks the native
 * Android plugin whether a package is installed, cycling through the list with AdsHandler's shared
 * ShowAdCounter. ShowAd advances the counter and starts a check; a call with status "eclipse"
 * first records the package at the current counter as installed. AppInstalledTest slides the
 * matching promo object into view and logs an impression. AdClicked logs a click, slides the
 * object away and opens that app's store page.
 */
using UnityEngine;
using System.Collections;

public class AdsScript : MonoBehaviour {
	
		/*----------------------------------------------------------
		Script Start here to check the list for installed Apps
		----------------------------------------------------------*/
	
		ArrayList myList = new ArrayList();
		/// <summary>
		/// myStatus holds one installed flag per myList entry, matched by index, so both lists must
		/// keep the same length and order.
		/// </summary>
		ArrayList myStatus = new ArrayList();
	    void Start () {
			myList.Add("com.zalvozo.fat.girl.dressup");
			myList.Add("com.zalvozo.fries.maker");
			myList.Add("com.zalvozo.office.clean.up");
			myStatus.Add(false);
			myStatus.Add(false);
			myStatus.Add(false);
			
			// Starts the first check; "unity" marks nothing as installed.
			ShowAd("unity");
		}
		/*--------------------------------------
		Check for the Ad State  Install / Uninstall
		--------------------------------------*/
		public void ShowAd(string status) {
			
			if(status.Equals("eclipse")) {
				// The counter still points at the package just checked, so its 1-based value minus
				// one is that package's index; a counter of 2 marks the second package.
				myStatus[AdsHandler.Instance.ShowAdCounter - 1] = true;
			}
			
			if(!allAppsInstalled()) {
				// The counter runs 1, 2, 3, 1 and so on: at 3 it is reset to 0 and then
				// incremented to 1. It lives in the singleton, so the cycle continues across
				// scenes. Once every status is true, no more checks are made.
				if(AdsHandler.Instance.ShowAdCounter == 3) {
					AdsHandler.Instance.ShowAdCounter = 0;
				}
				AdsHandler.Instance.ShowAdCounter++;
				// The check receives the package at index counter minus one, so counter 1 checks
				// the first entry.
				if(AdsHandler.Instance.ShowAdCounter <= myList.Count) {
					AdsHandler.Instance.CheckInstalledApp(myList[AdsHandler.Instance.ShowAdCounter-1].ToString());
				} 
			}
		}
		
		/// <summary>
		/// Returns false at the first uninstalled entry; an empty status list counts as all
		/// installed.
		/// </summary>
		public bool allAppsInstalled() {
			bool bStatus = true;
			for(int i = 0; i < myStatus.Count ; i++) {
				if(!((bool)myStatus[i])) {
					bStatus = false;
					break;
				}
			}
			return bStatus;
		}
	
		void Update () {
		}
		/*--------------------------------------
		OnClick of the Various Ad
		--------------------------------------*/
		void AdClicked(int pNum) {
			// Numbers 1 to 3 follow the order of myList. Each logs the click to Flurry and Google
			// Analytics, tweens the object to y -22 over one second, and opens the store page.
			// Other numbers do nothing.
			switch(pNum) {
				case 1 :
					FlurryAgent.Instance.logEvent("Promo Fat Girl Dressup");
					AdsHandler.Instance.LogEventGoogleAnalytic("Promo Fat Girl Dressup");
					Hashtable param = new Hashtable();
					param.Add("position",new Vector3(0,-22,0));
					param.Add("easeType",iTween.EaseType.easeOutQuad);
					param.Add("time",1f);
					iTween.MoveTo(GameObject.Find("AdFirst"),param);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalvozo.fat.girl.dressup");
					break;
				
				case 2 :
                    AdsHandler.Instance.LogEventGoogleAnalytic("Promotion Fries Maker");
					FlurryAgent.Instance.logEvent("Promo Fries Maker");
					Hashtable paramTwo = new Hashtable();
					paramTwo.Add("position",new Vector3(0,-22,0));
					paramTwo.Add("easeType",iTween.EaseType.easeOutQuad);
					paramTwo.Add("time",1f);
					iTween.MoveTo(GameObject.Find("AdSecond"),paramTwo);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalvozo.fries.maker");
					break;
					
				case 3 :
                    AdsHandler.Instance.LogEventGoogleAnalytic("Promotion Office Cleanup");
					FlurryAgent.Instance.logEvent("Promo Office Cleanup");
					Hashtable paramThree = new Hashtable();
					paramThree.Add("position",new Vector3(0,-22,0));
					paramThree.Add("easeType",iTween.EaseType.easeOutQuad);
					paramThree.Add("time",1f);
					iTween.MoveTo(GameObject.Find("AdThird"),paramThree);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalvozo.office.clean.up");
					break;
			}
			
		}
		
		public void AppInstalledTest(string pStatus) {
		    // Chooses by ShowAdCounter, which ShowAd set before calling CheckInstalledApp, so the
		    // object moved and the impression logged belong to the package last checked. A counter
		    // outside 1 to 3 does nothing.
		    switch(AdsHandler.Instance.ShowAdCounter) {
				case 1 : 
					Hashtable param = new Hashtable();
					param.Add("position",new Vector3(0.007243156f,-1.7f,0));
					param.Add("easeType",iTween.EaseType.easeOutQuad);
					param.Add("time",1f);
					iTween.MoveTo(GameObject.Find("AdFirst"),param);
					AdsHandler.Instance.LogEventGoogleAnalytic("Impr Fat Girl Dressup");
					FlurryAgent.Instance.logEvent("Impr Fat Girl Dressup");
					break;
				case 2 :
					Hashtable paramTwo = new Hashtable();
					paramTwo.Add("position",new Vector3(0.007243156f,-1.65f,0));
					paramTwo.Add("easeType",iTween.EaseType.easeOutQuad);
					paramTwo.Add("time",1f);
					iTween.MoveTo(GameObject.Find("AdSecond"),paramTwo);
					AdsHandler.Instance.LogEventGoogleAnalytic("Impr Fries Maker");
					FlurryAgent.Instance.logEvent("Impr Fries Maker");
					break;
				case 3 :
					Hashtable paramThree = new Hashtable();
					paramThree.Add("position",new Vector3(0.007243156f,-1.65f,0));
					paramThree.Add("easeType",iTween.EaseType.easeOutQuad);
					paramThree.Add("time",1f);
					iTween.MoveTo(GameObject.Find("AdThird"),paramThree);
				    AdsHandler.Instance.LogEventGoogleAnalytic("Impr Office Cleanup");
					FlurryAgent.Instance.logEvent("Impr Office Cleanup");
					break;
			}
		}
}
