using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Tilts 5 degrees first so the ping-pong rotation to -5 swings evenly around the rest
		// angle.
		gameObject.transform.Rotate(new Vector3(0, 0, 5));
		iTween.RotateTo(gameObject, iTween.Hash("z", -5f, "loopType", iTween.LoopType.pingPong,
            "speed", 45f, "easeType", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update()
	{
	}

}
