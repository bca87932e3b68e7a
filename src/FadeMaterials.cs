/*
 * Fades every material on this object's renderer between opaque and transparent over three seconds
 * by tweening a value with iTween and writing it into each material's alpha.
 */
using UnityEngine;

class FadeMaterials : MonoBehaviour {


	public FadeMaterials ()
	{
	}
	public void FadeOut () {
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 3f, "easetype", "linear", "onupdate", "setAlpha"));
	}
	 
	
	public void FadeIn () {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 3f, "easetype", "linear", "onupdate", "setAlpha"));
	}

	public void setAlpha (float newAlpha) {
		foreach (Material mat in renderer.materials) {
			mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, newAlpha);
		}
	}
}
