/*
 * Drives the scene selection screen. Start sets the spa and dressup buttons swinging, pulses the
 * back button and logs the screen. The spa and dressup coroutines play an effect for one second
 * before loading level 4 or 5. The back button and the Android escape key load level 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneSelection : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		iTween.RotateTo(GameObject.Find("spa"),iTween.Hash("z",2,"speed",20.0f,"time",1.5f,"loopType",iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("dressup"),iTween.Hash("z",-2,"speed",20.0f,"time",1.5f,"loopType",iTween.LoopType.pingPong));
		Utils.ZoomInOutModifier (GameObject.Find ("back"), 1.0f, 0.8f, 0.8f, 0.8f); 
		AdsHandler.Instance.LogScreenGoogleAnalytic ("Scene Selection");
		AdsController.showLeadboltAlertManually ();
	}
	// Update is called once per frame
	void Update () 
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel(2);
		}
	}

	IEnumerator spa()
	{
		GameObject.Find ("btnpress").audio.Play ();
	    GameObject.Find("sound_shower").audio.Play();
		// Order 100 draws the water above the other sprites during the one-second wait.
		GameObject.Find("water").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("water").particleSystem.Play();
		yield return new WaitForSeconds( 1 );
		// The shower sound is stopped before the level load.
		GameObject.Find("sound_shower").audio.Stop();
		Application.LoadLevel(4);
	}
	IEnumerator dressup()
	{
		GameObject.Find ("btnpress").audio.Play ();
		GameManager.Instance.isdialog_open  = false;
		GameObject.Find("dressup").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds( 1 );
		Application.LoadLevel(5);
	}

	void back()
	{
		GameObject.Find ("btnpress").audio.Play ();
		Application.LoadLevel(2);

	}
}
