using UnityEngine;

public class RandomSpawn : MonoBehaviour {
	public Sprite[] s;
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the maximum. s must not be empty.
		GetComponent<SpriteRenderer> ().sprite = s [Random.Range (0, s.Length)];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
