using UnityEngine;

public class PlayOnVision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Audio plays only while this renderer is seen by some camera.
	/// </summary>
	void OnBecameVisible(){
		if (audio != null) {
			audio.Play ();
		}
	}

	void OnBecameInvisible(){
		if (audio != null) {
			audio.Stop ();
		}
	}
}
