using UnityEngine;

public class Hint1time : MonoBehaviour {
	public GameObject MyHint;

	// Use this for initialization
	void Start () {
		if(MyHint == null){
			MyHint = gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first tap on this object hides the hint, then this script removes itself.
	/// </summary>
	void OnMouseDown(){
		MyHint.SetActive(false);
		Destroy(this);
	}
}
