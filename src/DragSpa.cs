/*
 * Drives dragging of spa tools: each tool follows the pointer on every axis and, when released,
 * returns to the spot where it was first pressed. While a tool is dragged, it triggers effects
 * picked by comparing itself with scene objects found by name: looping sounds, sprite swaps, an
 * animation, pointer hints and moving the tray. The latest drag position is published to
 * GameManager.position on each frame.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]

public class DragSpa : MonoBehaviour
{
	bool oprationdone = true;
	bool isarrowBrush = true;
	public event Action ActionDownEvent = null;
	
	public event Action ActionMoveEvent = null;
	
	public event Action ActionUpEvent = null;
	
	protected Vector3 screenPoint;
	protected Vector3 offset;
	
	protected GameObject teeth;
	protected GameObject teethdirt;
	protected GameObject toothbrush;
	protected tk2dSprite towel;
	protected GameObject Btnclick;
	
	public Vector3 setpositionup;
	float positionx;
	float positiony;
	bool positionSaved = false;

	
	void OnMouseDown() {
		Debug.Log("inside mouse down");
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		// Only the first press records the home position, so later presses cannot move home to
		// wherever the tool was last dropped.
		if(!positionSaved)
		{
			positionSaved = true;
			setpositionup = gameObject.transform.position;
		}

		if(gameObject.transform.name == "cutter"){
			// Cutter and tweezer lower the tray to y -2.22 on press, and OnMouseUp springs it back
			// to -4.29.
			iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("y",-2.22f,
			              "time",0.001f,"speed",8f));
		} 
		else if(gameObject.transform.name == "tweezer"){
			iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("y",-2.22f,
			              "time",0.001f,"speed",8f));
		}
	}
	
	void OnMouseDrag() {
		
		Vector3 pointerScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 newPosition = Camera.main.ScreenToWorldPoint(pointerScreenPoint) + offset;
		// This is shared with other scripts through the GameManager singleton.
		GameManager.Instance.position = newPosition;
			transform.position = newPosition;

		if( ActionMoveEvent != null ) {
			ActionMoveEvent();
		}


		if (gameObject == GameObject.Find ("soap")) {
			// Removing the soap's iTween component stops any tween running on it as soon as it is
			// dragged. This repeats on every drag frame.
			UnityEngine.Object.Destroy(GameObject.Find("soap").GetComponent<iTween>());

		}
        if(gameObject == GameObject.Find("nail_scrub")){
            // OnMouseDrag fires on every frame, so the isPlaying check keeps the sound from
            // restarting each frame. OnMouseUp stops it.
            if(!GameObject.Find("sound_scrub").audio.isPlaying)
            {
                GameObject.Find("sound_scrub").audio.Play();
            }
        } 
        else if (gameObject == GameObject.Find("blower")) {
            if(!GameObject.Find("sound_dryer").audio.isPlaying)
            {
                GameObject.Find("sound_dryer").audio.Play();
            }
  		        GameObject.Find("blower").GetComponent<tk2dSpriteAnimator>().Play();
   				   
   				   
        }
   		   else if (gameObject == GameObject.Find ("towel")) {
   		
   		        // The towel shows Towel2 while it is being dragged, and release restores Towel1.
   		        GameObject.Find("towel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("towel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Towel2"));
                   
   		  }  
		if(gameObject == GameObject.Find("cutter")){
			// The pointer hint appears only while the tool's GameManager flag is still false.
			// OnMouseUp hides it again.
			if(!(GameManager.Instance.iscutter)){
				GameManager.Instance.pointer_cutter.SetActive(true);
				
                Utils.ZoomInOutModifier(GameManager.Instance.pointer_cutter,.5f,1.1f,1.1f,1.1f);
				
			}
			
		} 
		else if(gameObject == GameObject.Find("knife")){
			if(!GameManager.Instance.isknife){
				GameManager.Instance.pointer_knife.SetActive(true);
				
                Utils.ZoomInOutModifier(GameManager.Instance.pointer_knife, .5f,1.1f,1.1f,1.1f);
			
        }
			
		} 
		else if(gameObject == GameObject.Find("tweezer")){
			if(!(GameManager.Instance.istweezer)){
				GameManager.Instance.pointer_tweezer.SetActive(true);

                Utils.ZoomInOutModifier(GameManager.Instance.pointer_tweezer, .5f,1.1f,1.1f,1.1f);
			}
			
		} 
	}
    void OnMouseUp() {
        
        if(gameObject == GameObject.Find("cutter")){
			iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("y",-4.29f,"easeType",iTween.EaseType.spring,
			              "time",0.001f,"speed",1f));
			GameManager.Instance.pointer_cutter.SetActive(false);
		} 
		else if(gameObject == GameObject.Find("knife")){
			GameManager.Instance.pointer_knife.SetActive(false);
		} 
		else if(gameObject == GameObject.Find("tweezer")){
			iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("y",-4.29f,"easeType",iTween.EaseType.spring,
			              "time",0.001f,"speed",1f));
			GameManager.Instance.pointer_tweezer.SetActive(false);
		} 
       
        if(gameObject == GameObject.Find ("blower")) {
           
           
    			 GameObject.Find("sound_dryer").audio.Stop();
                GameObject.Find("blower").GetComponent<tk2dSpriteAnimator>().Stop();
                 // Frame 1 is set after stopping, so the blower rests on a fixed frame rather than
                 // wherever the animation stopped.
                 GameObject.Find("blower").GetComponent<tk2dSpriteAnimator>().SetFrame(1);
               }
                else if (gameObject == GameObject.Find ("nail_scrub")) {
                 GameObject.Find("sound_scrub").audio.Stop();
    		}   
                else if (gameObject == GameObject.Find ("soap")) {
                 // The soap, shower and towel branches only stop sounds. None of those sounds is
                 // started in this class.
                 GameObject.Find("sound_soap").audio.Stop();
	           
 
    		}   
                else if(gameObject == GameObject.Find("shower")){
                    GameObject.Find("sound_shower").audio.Stop();
                    GameObject.Find("water").GetComponent<ParticleSystem>().Stop();
                    
                } 
             else if (gameObject == GameObject.Find ("towel")) {
                 GameObject.Find("sound_towel").audio.Stop();
			
	             GameObject.Find("towel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("towel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Towel1"));
   		}    
        // Every tool snaps back to the home position saved on its first press, whatever branch ran
        // above.
        gameObject.transform.position = setpositionup;
		Screen.showCursor = true;
          
		if( ActionUpEvent != null ) {
			ActionUpEvent();
		}
	}
}
