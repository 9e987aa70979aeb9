using UnityEngine;

public class Ghost2Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every 3 seconds, starts a 3-second tween to a random x and y scale between 1 and 2.
		InvokeRepeating ("doScale", 0, 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void doScale(){
		iTween.ScaleTo (gameObject, new Vector3 (Random.Range (1f, 2f), Random.Range (1f, 2f), 1), 3);
	}
}
