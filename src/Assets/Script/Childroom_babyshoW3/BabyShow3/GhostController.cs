/*
 * Drifts the object 0.01 to 0.03 units a frame along DN and DU, and plays its audio only while
 * visible. Leaving the screen points both directions back toward the origin.
 */
using UnityEngine;

public class GhostController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Both start at 0, so the object stays still until it first leaves the screen.
	/// </summary>
	int DN,DU;

	// Update is called once per frame
	void Update () {

		transform.position+=new Vector3(DN*Random.Range(0.01f,0.03f),DU*Random.Range(0.01f,0.03f),0);
	}

	void OnBecameVisible(){
		if (audio != null) {
			audio.Play ();
		}
	}

	void OnBecameInvisible(){
		Debug.Log ("invisible");
		if (transform.position.y > 0) {
			DU=-1;
		}else{
			DU=1;
		}
		if (transform.position.x < 0) {
			DN = 1;
		} else {
			DN=-1;
		}
		if (audio != null) {
			audio.Stop ();
		}
	}
}
