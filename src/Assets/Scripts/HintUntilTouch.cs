using UnityEngine;

public class HintUntilTouch : MonoBehaviour {
	public GameObject MyHint;
	
	// Use this for initialization
	void Start () {
		if(MyHint == null){
			MyHint = gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Any left click or tap anywhere hides the hint, not only one on this object.
		if(Input.GetMouseButtonDown(0)){
			MyHint.SetActive(false);
			Destroy(this);
		}
	}

	void OnMouseDown(){

	}
}
