/*
 * Slides the object from startPoint to the spot where it was placed, using iTween with the
 * configured ease, loop, time and delay. Awake records the placed position before moving away, so
 * Start has a target to tween to.
 */
using UnityEngine;

public class MoveToMeEffect2 : MonoBehaviour {
	public Transform startPoint;
	public iTween.EaseType easetype;
	public iTween.LoopType loopType;
	public float time;
	public float delay;
	private Vector3 endPoint;

	// Use this for initialization
	void Awake () {
		endPoint = transform.position;
		transform.position = startPoint.position;

	}

	void Start(){
		iTween.MoveTo (gameObject, iTween.Hash ("position", endPoint,"easetype",easetype,"time",time,"delay",delay,"oncomplete","onC","looptype",loopType));
	}

	/// <summary>
	/// When the tween ends, hands the new local position to an attached Drag as its start point.
	/// </summary>
	private void onC(){
		Drag tempDrag = GetComponent<Drag> ();
		if(tempDrag!=null){
			tempDrag.setStartPoint(transform.localPosition);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
