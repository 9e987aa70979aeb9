/*
 * At start, sets Connected to whether a request to url succeeds; when the device reports no
 * network, it makes no request and leaves Connected false.
 */
using UnityEngine;
using System.Collections;

public class TestConnect : MonoBehaviour {
	public string url = "http://www.google.com";

	[HideInInspector]
	public bool Connected = false;

	// Use this for initialization
	void Start () {
		StartCoroutine(CheckConnect());
	}

	IEnumerator CheckConnect(){
		if(!InternetConnect()){
			yield break;
		}
		WWW www = new WWW(url);
		yield return www;
		Connected = www.error == null;
	}

	public bool InternetConnect(){
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
