using UnityEngine;

public class Lamp : MonoBehaviour {
	public GameObject myHint;
	public GhostGamePlay ghost;
	public GameObject black;
	public AudioClip au;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Works once: darkens the scene, hides the hint, starts the ghost game, then removes this
	/// component.
	/// </summary>
	void OnMouseDown(){
		if (!black.activeSelf) {
			AudioSource.PlayClipAtPoint(au,Vector3.zero);
			black.SetActive (true);
			myHint.SetActive (false);
			ghost.gameObject.SetActive (true);
			Destroy (this);
		}
	}
}
