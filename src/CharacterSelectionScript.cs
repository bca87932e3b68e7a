/*
 * Runs the character selection screen. On start it defaults the choice to character 1, sets the
 * moon and sun pulsing and shows the ad banner; each frame it watches the Android back key to
 * return to scene 1. The char1 and char2 coroutines store the choice in the shared GameManager,
 * show that character waking, and load scene 3 after two seconds. moon and sun swap the background
 * art and slide the two icons past each other, with every object found by its exact scene name.
 */
using UnityEngine;
using System.Collections;

public class CharacterSelectionScript : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// Holds character 1 unless char1 or char2 later overwrites it.
		GameManager.Instance.i_SelectedCharacter = 1;
		// Scales to 1.1 on each axis over 0.5 s and back, looping until stopped.
		Utils.ZoomInOutModifier(GameObject.Find("moon"),0.5f,1.1f,1.1f,1.1f);
		Utils.ZoomInOutModifier(GameObject.Find("sun"),0.5f,1.1f,1.1f,1.1f);
        AdsController.ShowAdmobManullay();
        AdsHandler.Instance.VisibleAdmob();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Handles back on Android only, once per press. LoadLevel does not end this method, so
		// HideAdmob still runs.
		if(Application.platform == RuntimePlatform.Android){
			if(Input.GetKeyDown(KeyCode.Escape)){
				Destroy(GameObject.Find("in_game_sound"));
				Application.LoadLevel(1);
				AdsHandler.Instance.HideAdmob();
			}
		}
	}
	
	
	IEnumerator char1()
	{		
		GameObject.Find("btnpress").audio.Play();
		// The sprite id is looked up by name in the sprite's own collection, so that name must
		// exist there.
		GameObject.Find("char1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("char1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_1_open_eyes"));
		GameObject.Find("zzz1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("zzz1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("empty"));
		// The animator is stopped after blanking the sprite, since a running clip could set its
		// own frames again over the empty one.
		GameObject.Find("zzz1").GetComponent<tk2dSpriteAnimator>().Stop();
		// The choice is stored before the two-second wait, so it is already set when scene 3
		// loads.
		GameManager.Instance.i_SelectedCharacter = 1;
		yield return new WaitForSeconds(2);
		Application.LoadLevel(3);
	}
	
	IEnumerator char2()
	{
		GameObject.Find("btnpress").audio.Play();
		GameObject.Find("char2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("char2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_2_open_eyes"));
		GameObject.Find("zzz2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("zzz2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("empty"));
		GameObject.Find("zzz2").GetComponent<tk2dSpriteAnimator>().Stop();
		GameManager.Instance.i_SelectedCharacter = 2;
		yield return new WaitForSeconds(2);
		Application.LoadLevel(3);
	}
	
	/// <summary>
	/// Swaps three sprites to the moon variant and moves the moon down to y -0.72 while the sun
	/// rises to 1.52902.
	/// </summary>
	void moon(){
		GameObject.Find("btnpress").audio.Play();
		GameObject.Find("bg").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("bg").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_Selection_bg2"));
        GameObject.Find("bg_day").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("bg_day").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_Selection_bg1"));
		GameObject.Find("light").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("light").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_Selection_Shine_Light (2)"));
		iTween.MoveTo(GameObject.Find("moon"),iTween.Hash("y",-0.72f,"speed",2f,"time",0.5f,"oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("sun"),iTween.Hash("y",1.52902f,"speed",1f,"time",0.5f,"oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Mirrors moon, but the raised moon stops at 1.143836, not the sun's 1.52902.
	/// </summary>
	void sun(){
		GameObject.Find("btnpress").audio.Play();
		GameObject.Find("bg").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("bg").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_Selection_BG2 (2)"));
        GameObject.Find("bg_day").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("bg_day").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_Selection_BG3"));
		GameObject.Find("light").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("light").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Character_Selection_Shine_Light"));
				
		iTween.MoveTo(GameObject.Find("moon"),iTween.Hash("y",1.143836f,"speed",2f,"time",0.5f,"oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("sun"),iTween.Hash("y",-0.72f,"speed",1f,"time",0.5f,"oncompletetarget",gameObject));
	}
}
