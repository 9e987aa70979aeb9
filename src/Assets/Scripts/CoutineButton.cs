using UnityEngine;

public class CoutineButton : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}

	void Start () {

	}

	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys the whole parent, not just this button, so this object must have a parent.
	/// </summary>
	void OnMouseDown(){
		GameObject go = transform.parent.gameObject;
		Debug.Log("AAAAAAAAA" + go.name);
		Destroy(go);
	}
}
