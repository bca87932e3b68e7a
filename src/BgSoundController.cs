using UnityEngine;

public class BgSoundController : MonoBehaviour {

	// Static singleton property
	private static BgSoundController instance = null;
	
	// Static singleton instance
	public static BgSoundController Instance { get { return instance; } }
	
	// Use this for initialization
	void Awake() 
	{		
		//if the instance exists and it isnt this one,
		// we have a duplicate so destroy
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		// Survives scene loads, and any later copy from a reloaded scene destroys itself in the
		// check above.
		DontDestroyOnLoad(this.gameObject);
	}
}
