/*
 * Drives the store scene. On start it logs the screen and plays the "sound" object when
 * GameManager.i_SceneNo is 1. The close button loads the scene numbered by i_SceneNo, and after()
 * re-activates GameManager's buttons and, when the list isn't null, every listed item.
 */
using UnityEngine;

public class StoreSound : MonoBehaviour {
	GameObject BgSound;

	void Start () {
		AdsHandler.Instance.LogScreenGoogleAnalytic("Store Scene");
		BgSound = GameObject.Find ("sound");
		if (GameManager.Instance.i_SceneNo == 1) {
			Debug.Log ("HERE");
			BgSound.audio.Play ();
		}
	}

	public void CrossButtonUp() {
		Debug.Log ("Back button called ..! ");
		Application.LoadLevel(GameManager.Instance.i_SceneNo);
	}

	void after()
	{
		GameManager.Instance.buttons.SetActive (true);

		if (GameManager.Instance.ItemsList != null) {
			for (int index = 0; index < GameManager.Instance.ItemsList.Count; index++) {
				GameManager.Instance.ItemsList [index].SetActive (true);
			}
		}		
	}

	// Update is called once per frame
	void Update () {
	}
}
