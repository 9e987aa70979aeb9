/*
 * Waits until this object has no children left, then spawns the effect and, three seconds later,
 * advances the story. If an Animator is assigned, its "stage" is set to 1. Otherwise myO is
 * activated and tweened to newPos, and iTween's completion message "ReUpdate" goes to myO, where a
 * Drag would adopt the new spot as its start point.
 */
using UnityEngine;

public class CheckNPlay : MonoBehaviour {
	public Animator myAni;
	public GameObject myO;
	public Transform newPos;

	public GameObject effect;

	bool isDone;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isDone){
			return;	
		}
		// isDone makes this trigger fire once, so the effect spawns and NextSt is scheduled only a
		// single time.
		if(transform.childCount <= 0){
			if(myAni != null){
				if(effect != null){
					Instantiate(effect,myAni.transform.position,Quaternion.identity);
				}
			}  else {
				if(effect != null){
					Instantiate(effect,myO.transform.position,Quaternion.identity);
				}
			}
			Invoke("NextSt",3f);
			isDone = true;
		}
	}

	/// <summary>
	/// With an Animator the component removes itself at once; on the move branch it stays.
	/// </summary>
	void NextSt(){
		if(myAni != null){
			myAni.SetInteger("stage",1);
			Destroy(this);
		}  else {
			Debug.Log ("Move" + myO.name);
			if(!myO.activeSelf){
				myO.SetActive(true);
			}
			iTween.MoveTo(myO,iTween.Hash("position",newPos.position,
			                              "time",1,
			                              "oncomplete","ReUpdate"
			                              )) ;
		}
	}

	void OnE(){
		Drag d = myO.GetComponent<Drag>();
		if( d!= null){
			d.setStartPoint(myO.transform.localPosition);
		}
		Destroy(this);
	}
}
