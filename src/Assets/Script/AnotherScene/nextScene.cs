/*
 * Loads the scene named nameLever, either on Start when autoPlay is set or when the object is
 * clicked. LoadLever waits DelayTime and pulses the scale for a second. It then destroys every
 * object tagged "par" and each thing2Destroy entry. Finally it loads through GameManager.LoadLevel
 * when useLoad is set, or Application.LoadLevel otherwise.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	public string nameLever;
	public AudioClip soundOnClick;

	public bool useLoad;
	
	public float DelayTime;
	public GameObject[] thing2Destroy;
	public bool autoPlay=true;

	// Use this for initialization
	void Start () {
		if (nameLever!=null && autoPlay) {
			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			StartCoroutine(LoadLever());
		}else{
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if (nameLever != null) {

			SpriteRenderer sr=GetComponent<SpriteRenderer>();
			if(sr!=null){
			// Lifts the clicked sprite ten sorting steps so its pulse draws above neighbouring
			// sprites.
			sr.sortingOrder+=10;
			}

			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			StartCoroutine(LoadLever());
		}else{
			Debug.Log("NO NAME LEVER");
		}
		
	}

	/// <summary>
	/// Public entry to the same click path, for callers that are not mouse events.
	/// </summary>
	public void OnClick(){
		Debug.Log("On Click");
		OnMouseDown ();
	}

	public void TestClick(){
		Debug.Log("You're test");
	}

	IEnumerator LoadLever(){
		yield return new WaitForSeconds (DelayTime);
		// pingPong keeps the 1.2x pulse looping until the scene changes.
		iTween.ScaleTo(gameObject, iTween.Hash("scale",Vector3.one*1.2f, "time",1,"looptype", iTween.LoopType.pingPong));
		yield return new WaitForSeconds(1f);
		GameObject[] temp=GameObject.FindGameObjectsWithTag("par");
		foreach(GameObject g in temp){
			Destroy(g);
		}
		foreach(GameObject g in thing2Destroy){
			Destroy(g);
		}
		if (useLoad) {
			GameManager.LoadLevel (nameLever);
		} else {
			Application.LoadLevel (nameLever);
		}
	}
}
