/*
 * Lets the object be dragged only vertically: x stays at its start value and y is clamped between
 * -2.83 and -1.83.
 */
using UnityEngine;

public class ChanDrag : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;

	private Vector3 startPos;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if(!enabled)return;
		
		// Stores the gap between object and pointer so the object doesn't jump to the cursor when
		// the drag starts.
		offset = transform.position -Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	
	void OnMouseDrag(){
		if(!enabled)return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		curPosition.x = startPos.x;
		// Example: dragging to y = -1 leaves the object at -1.83.
		curPosition.y = Mathf.Clamp (curPosition.y, -2.83f, -1.83f);
		
		
		transform.position = curPosition;
	}
	
	void OnMouseUp(){
		if(!enabled)return;
	}
}
