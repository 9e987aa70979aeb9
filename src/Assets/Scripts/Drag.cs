/*
 * Lets the player drag an object with the mouse and glides it back to its start position when
 * released, unless onGoal is set by a target script. The offset captured on press keeps the grab
 * point under the cursor. On release the collider is switched off until the object is home; with
 * colJustInDrop it is on only for a 0.1 s window at the drop spot, so triggers there can fire
 * before the return starts. Reset and ReUpdate let other scripts return the object or adopt a new
 * start point.
 */
using UnityEngine;

public class Drag : MonoBehaviour {
	public float speedMoveBack = 10;
	public bool onGoal;
	public bool colJustInDrop;

	Vector3 screenPoint;
	Vector3 offset;
	Vector3 thingStartPosition;
	bool onMove;
	bool onTouch;
	Vector3 dropPotision;
	Bounds dropBounds;

	int tempSortLayer;

	// Use this for initialization
	void Start () {
		thingStartPosition = transform.localPosition;
		dropBounds = gameObject.collider2D.bounds;
		dropPotision = transform.position;
	}

	public void setStartPoint(Vector3 x){
		thingStartPosition = x;
	}

	public bool checkThingInAction(){
		// Reports whether the object sits more than 2 units from its start, i.e. is away from
		// home.
		if(Vector3.Distance(transform.localPosition,thingStartPosition)>2){
			return true;
		}
		return false;
	}

	bool checkDestroy(){
		// 0.2 units counts as arrived, so Update can snap exactly onto the start point.
		if(Vector3.Distance(transform.localPosition,thingStartPosition)<0.2f){
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		if(onMove){
			if(!onGoal){
				// Example: speedMoveBack 10 at 0.02 s per frame moves 0.2 units per frame.
				transform.localPosition = Vector3.MoveTowards (transform.localPosition,thingStartPosition,speedMoveBack * Time.deltaTime);
			} 
			if(checkDestroy()){
				transform.localPosition = thingStartPosition;
				if(collider2D != null){
					collider2D.enabled = true;
				}
				onMove = false;
			}
		}
	}

	public void SelfD(){
		onMove = false;
		onGoal = false;
		transform.position = thingStartPosition;
	}

	void OnMouseDown () {
		if(!enabled){
			return;
		}
		onTouch = true;
		onMove = false;
		// Offset between the object and the cursor's world point, so the object does not jump to
		// centre itself under the cursor.
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		if(colJustInDrop){
			// The collider stays off during the drag so triggers fire only at the drop.
			collider2D.enabled = false;
		}
	}
	
	void OnMouseDrag () {
		if(!enabled){
			return;
		}
		onTouch = true;
		if(!onGoal){
			onMove = false;
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position  = curPosition;
		} else {
			onMove = false;
		}
	}

	void OnMouseUp(){
		// Recorded even when the component is disabled, so getDropPotision always reflects the
		// last release.
		dropPotision = transform.position;
		if(!enabled){
			return;
		}
		dropBounds = gameObject.collider2D.bounds;
		if(collider2D != null){
			collider2D.enabled = false;
		}
		// The collider is on for 0.1 s here; EndWait then turns it off and starts the return.
		if(colJustInDrop){
			Invoke("EndWait",0.1f);
			if(collider2D != null){
				collider2D.enabled = true;
			}
		} else {
			onTouch = false ;
			onMove = true;
		}
	}

	void EndWait(){
		if(collider2D != null){
			collider2D.enabled = false;
		}
		onTouch = false ;
		onMove = true;
	}

	public bool isOnTouch(){
		return onTouch;
	}

	public Bounds getDropBounds(){
		return dropBounds;
	}
	
	public Vector3 getDropPotision(){
		return dropPotision;
	}

	public void Reset(){
		transform.localPosition = thingStartPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}

	/// <summary>
	/// Makes the current position the new home, clearing all motion flags; CheckNPlay sends this by
	/// name through iTween.
	/// </summary>
	public void ReUpdate(){
		thingStartPosition = transform.localPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}

	public Vector3 getStartPos(){
		return thingStartPosition;
	}
}
