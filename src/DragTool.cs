/*
 * Lets wardrobe accessories be dragged freely, mirroring the position into GameManager.position on
 * each drag frame. On release, it copies that value into the slot for the tie, hat, ring or
 * glasses, whichever of those scene objects this one is.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(BoxCollider))]

public class DragTool : MonoBehaviour
{
	bool oprationdone = true;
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
	
	/// <summary>
	/// Free-moving drag for wardrobe accessories; on release its last position is kept for the named
	/// item.
	/// </summary>
	void OnMouseDown() {
		// The offset keeps the grabbed spot under the pointer rather than snapping the object's
		// centre to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		Screen.showCursor = false;
		// The position is recorded on press, so a click without any movement still stores a valid
		// position on release.
		GameManager.Instance.position = gameObject.transform.position;
		
		if( ActionDownEvent != null ) {
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag() {
		Vector3 pointerScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 newPosition = Camera.main.ScreenToWorldPoint(pointerScreenPoint) + offset;
		GameManager.Instance.position =  newPosition;
		transform.position = newPosition;
		if( ActionMoveEvent != null ) {
			ActionMoveEvent();
		}
        
	}
	
	void OnMouseUp() {
	   GameManager.Instance.isdrag = false;
		Screen.showCursor = true;
        	
		if( ActionUpEvent != null ) {
			ActionUpEvent();
		}
        // The up event has already fired by this point, so listeners still see the previous slot
        // value, not the position just dropped.
        if (gameObject == GameObject.Find ("tie")){
            GameManager.Instance.position_tie = GameManager.Instance.position;
        }
        if (gameObject == GameObject.Find ("hats")){
            GameManager.Instance.position_hat = GameManager.Instance.position;
        }
        if (gameObject == GameObject.Find ("ring")){
            GameManager.Instance.position_ring = GameManager.Instance.position;
        }
        if (gameObject == GameObject.Find ("glasses")){
            GameManager.Instance.position_glasses = GameManager.Instance.position;
        }
	}
}
