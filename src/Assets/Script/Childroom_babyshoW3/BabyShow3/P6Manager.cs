using UnityEngine;

public class P6Manager : MonoBehaviour {
	public GameObject nextBtn;

	// Use this for initialization
	void Start () {
		// Starts hidden, and nothing in this class shows it again.
		nextBtn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
