using UnityEngine;

public class intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	AudioSource aud=GetComponent<AudioSource>();
	// Starts the clip 1.5 seconds after Start; needs an AudioSource on this object.
	aud.PlayDelayed(1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
