using UnityEngine;

public class DragSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sound plays only while the object is held, and releasing it stops the sound.
	/// </summary>
	void OnMouseDown () {
		if (this.audio != null) {
			audio.Play ();
		}
	}
	
	void OnMouseDrag () {
		
	}
	
	void OnMouseUp(){
		if (this.audio != null) {
			audio.Stop ();
		}
	}
}
