/*
 * Sets the main camera's aspect ratio to myAspect once, at start.
 */
using UnityEngine;

public class CamareAutoFull : MonoBehaviour {
	public float myAspect =  1.6666666f;
	
	void Start () {
		Camera.main.aspect = myAspect;
	}
	
	void Update () {
	
	}
}
