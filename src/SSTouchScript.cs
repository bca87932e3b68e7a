/*
 * Runs the in-app store screen: buy buttons start a Google Play billing purchase and log an
 * analytics event, and billing callbacks turn owned or newly bought products into unlocked item
 * groups through Utils. OnEnable initialises billing with AppConstants.KEY and subscribes nine
 * handlers to static GoogleIABManager events, and OnDisable removes the same nine. Once billing
 * reports support, the script queries inventory for all nine store ids and unlocks every owned
 * product again, so earlier purchases are applied each time the store is enabled. A completed
 * purchase runs the same id-to-unlock mapping straight away.
 */
using UnityEngine;
using System;

public class SSTouchScript : MonoBehaviour {
	GameObject BgSound;
	GameObject bgSoundObject;
	float speed = 10.0f;
	bool isDragble = true;
	
	void Start ()
	{	
		 Debug.Log("Store Touch script ..!");       	
	}
	
	/// <summary>
	/// Each buy method does three things: it asks billing to start the purchase for one product id,
	/// then logs the matching FLURRY_STORE_UNLOCK_ event twice, through logFlurryEvent and
	/// LogEventGoogleAnalytic. The outcome does not come back here but later through
	/// purchaseSucceededEvent or purchaseFailedEvent, so the events are logged on every press, even
	/// for purchases that fail or are cancelled.
	/// </summary>
	public void Buy_All() {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_ALL);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_ALL});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_ALL);
	}
	
	public void Buy_bracelet_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_BRACELET);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_BRACELET});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_BRACELET);
	}
	
	public void Buy_glasses_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_GLASSES);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_GLASSES});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_GLASSES);
	}
	
	public void Buy_hat_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_HAT);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_HAT});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_HAT);
	}
	
	public void Buy_stick_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_STICK);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_STICK});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_STICK);
	}
	
	/// <summary>
	/// STORE_UNLOCK_NAIL leads to Utils.unlockNailcolor; this is the one product whose id word and
	/// unlock method name differ.
	/// </summary>
	public void Buy_nail_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_NAIL);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_NAIL});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_NAIL);
	}
	
	public void Buy_ring_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_RING);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_RING});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_RING);
	}
	
	public void Buy_wing_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_WING);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_WING});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_WING);
	}
	
	public void Buy_tie_ButtonClick () {
		GoogleIAB.purchaseProduct (AppConstants.STORE_UNLOCK_TIE);
		AdsHandler.Instance.obj.Call("logFlurryEvent",new object[] {AppConstants.FLURRY_STORE_UNLOCK_TIE});
		AdsHandler.Instance.LogEventGoogleAnalytic(AppConstants.FLURRY_STORE_UNLOCK_TIE);
	}
	
	/// <summary>
	/// Runs on every enable, so billing is initialised each time this object becomes active, not
	/// once per app run. Each += here has a matching -= in OnDisable. Because the events are
	/// static, a handler left subscribed would still be called after the object is disabled, and
	/// subscribing twice would run each handler twice per event.
	/// </summary>
	void OnEnable(){
		Debug.Log("OnEnable called..!");
		GoogleIAB.init (AppConstants.KEY);	
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable(){
		Debug.Log("OnDisable called..!");
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	
	/// <summary>
	/// Asks for ownership of all nine store ids in one request; the answer arrives in
	/// queryInventorySucceededEvent or queryInventoryFailedEvent. Billing support is the only
	/// trigger, so no query runs after billingNotSupportedEvent.
	/// </summary>
	void billingSupportedEvent(){
		Debug.Log( "**** billingSupportedEvent******");
		GoogleIAB.queryInventory (new string[] {AppConstants.STORE_UNLOCK_ALL, AppConstants.STORE_UNLOCK_BRACELET, AppConstants.STORE_UNLOCK_GLASSES, AppConstants.STORE_UNLOCK_HAT, AppConstants.STORE_UNLOCK_STICK, AppConstants.STORE_UNLOCK_NAIL, AppConstants.STORE_UNLOCK_RING, AppConstants.STORE_UNLOCK_WING, AppConstants.STORE_UNLOCK_TIE});
	}

	/// <summary>
	/// Only logs the error; since no inventory query follows, earlier purchases are not unlocked
	/// again in this session.
	/// </summary>
	void billingNotSupportedEvent( string error ){
		Debug.Log( "**** billingNotSupportedEvent**** " + error );
	}

	/// <summary>
	/// Goes through every owned purchase and unlocks the group whose id matches, using an else-if
	/// chain. Ids match exactly, so at most one branch runs per purchase and the order of checks
	/// does not change the result; an id outside the nine gets no unlock. For example, an inventory
	/// holding dds_unlock_hat and dds_unlock_ring calls Utils.unlockHat, then Utils.unlockRing. The
	/// skus list is used only for its count in the log line.
	/// </summary>
	void queryInventorySucceededEvent( System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus){
		Debug.Log( string.Format("**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		for (int index = 0; index < purchases.Count; index++) {
			Debug.Log("Sku name-->" + purchases[index].productId);
			if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_ALL)) {
				Utils.unlockAll ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_STICK)) {
				Utils.unlockStick ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_WING)) {
				Utils.unlockWing ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_GLASSES)) {
				Utils.unlockGlasses ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_NAIL)) {
				Utils.unlockNailcolor ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_RING)) {
				Utils.unlockRing ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_BRACELET)) {
				Utils.unlockBracelet ();
			}
			else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_HAT)) {
				Utils.unlockHat ();
			}else if (purchases[index].productId.Equals(AppConstants.STORE_UNLOCK_TIE)) {
				Utils.unlockTie ();
			}
			GoogleIAB.consumeProduct("android.test.purchased");
		}
	}

	void queryInventoryFailedEvent( string error ){
		Debug.Log("**** queryInventoryFailedEvent: " + error );
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ){
		Debug.Log( "**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}

	/// <summary>
	/// Uses the same id-to-unlock mapping as the inventory handler, for one purchase as soon as it
	/// completes. An unknown productId is ignored, and a later inventory query repeats the same
	/// Utils call for the product.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ){
		Debug.Log( "**** purchaseSucceededEvent: " + purchase );
		Debug.Log("Sku name-->" + purchase.productId);
		
		if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_ALL)) {
			Utils.unlockAll ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_BRACELET)) {
			Utils.unlockBracelet ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_GLASSES)) {
			Utils.unlockGlasses ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_HAT)) {
			Utils.unlockHat ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_STICK)) {
			Utils.unlockStick ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_NAIL)) {
			Utils.unlockNailcolor ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_RING)) {
			Utils.unlockRing ();
		} else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_WING)) {
			Utils.unlockWing ();
		}else if (purchase.productId.Equals(AppConstants.STORE_UNLOCK_TIE)) {
			Utils.unlockTie ();
		}
	}

	/// <summary>
	/// Purchase and consume failures and successes below are only logged; none of them changes any
	/// unlock state.
	/// </summary>
	void purchaseFailedEvent( string error ){
		Debug.Log( "**** purchaseFailedEvent: " + error );
	}

	void consumePurchaseSucceededEvent( GooglePurchase purchase ){
		Debug.Log( "**** consumePurchaseSucceededEvent: " + purchase );
	}

	void consumePurchaseFailedEvent( string error ){
		Debug.Log( "**** consumePurchaseFailedEvent: " + error );
	}
}
