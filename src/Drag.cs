/*
 * Lets the player slide an object sideways with the pointer while y and z stay fixed. It flags the
 * drag on the shared GameManager and raises optional down, move and up events to listeners.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour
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
	
	void OnMouseDown() {
		// The offset from the pointer's world point to the object keeps the grabbed spot under the
		// finger instead of jumping the object's centre to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		Screen.showCursor = false;
		if( ActionDownEvent != null ) {
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag() {
		GameManager.Instance.isdrag = true;
		GameManager.Instance.isDraged = true;
		Vector3 pointerScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 newPosition = Camera.main.ScreenToWorldPoint(pointerScreenPoint) + offset;
		// Out-of-range moves are dropped, not clamped. If pointer plus offset gives x = -13, the
		// object keeps its previous x for that frame.
		if(newPosition.x >= -12.18736 && newPosition.x <= -0.7123593)
		{
			transform.position = new Vector3(newPosition.x, transform.position.y, transform.position.z);
		}
		if( ActionMoveEvent != null ) {
			ActionMoveEvent();
		}
		
	}
	
	void OnMouseUp() {
		// Only isdrag is cleared, so isDraged stays true once any drag has happened.
		GameManager.Instance.isdrag = false;
		Screen.showCursor = true;
			
		if( ActionUpEvent != null ) {
			ActionUpEvent();
		}
	}
}
