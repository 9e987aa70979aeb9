/*
 * Swims the object inside x -4..4 and y -2..0.7, reversing at the edges. A coroutine picks a
 * random left or right heading and a vertical drift every 5 to 9 seconds. A click spawns
 * DiePrefab, adds one to GhostGamePlay.num and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class FishController : MonoBehaviour {

	public enum WAY {L,R};
	public WAY defautWay=WAY.R;
	private WAY way=WAY.R;
	/// <summary>
	/// The step per frame is range*speed, so the default speed 10 moves 0.01 units a frame
	/// horizontally.
	/// </summary>
	private float range = 0.001f;
	private float forward=1f;

	public GameObject DiePrefab;

	// Use this for initialization
	void Start () {
		StartCoroutine(RandomNextStep());
	}
	
	// Update is called once per frame
	void Update () {
		if(!canMove)return;
		
		if (transform.position.y >= 0.7f) {
			up = -1f;
		} else if (transform.position.y <= -2f) {
			up=1f;	
		}

		if(transform.position.x>=4f){
			way=WAY.L;
		}else if(transform.position.x<=-4f){
			way=WAY.R;
		}

		if(way==WAY.R){
			forward=1f;
		}else{
			forward=-1f;
		}

		if (way == defautWay) {
			transform.rotation=Quaternion.identity;
		}else{
			transform.rotation=Quaternion.Euler(new Vector3(0,180,0));
		}

		// With canRandomSpeed, speed is redrawn between speedMin and speedMax on every frame.
		if (canRandomSpeed) {
			speed=Random.Range(speedMin,speedMax);
		}

		// These checks set the rotation left for the frame: identity when heading right, a 180°
		// turn about y when heading left.
		if(way==WAY.R){
			transform.rotation=Quaternion.identity;
		}
		if(way==WAY.L){
			transform.rotation=Quaternion.Euler(0,180,0);
		}
		transform.position+=new Vector3(forward*range*speed,up*range*speed,0);
	}

	IEnumerator RandomNextStep(){
		while (true) {
			if(Random.Range(0,2)==0){
				way=WAY.R;
			}else{
				way=WAY.L;
			}
			up=Random.Range(-1f,1f);
			// The int overload returns 5 to 9, so the wait is a whole number of seconds.
			yield return new WaitForSeconds(Random.Range(5,10));
		}
	}

	public float speed=10;
	public bool canRandomSpeed;
	public float speedMin;
	public float speedMax;

	private GameObject fish;

	private float up;

	private bool canMove=true;

	void OnMouseDown(){
		canMove=false;
		Instantiate (DiePrefab,transform.position,Quaternion.identity);
		// Static counter that GhostGamePlay reads to detect the win.
		GhostGamePlay.num++;
		Destroy (gameObject);
	}

	/// <summary>
	/// Once off screen, the object turns back toward the centre: from the left half it heads right,
	/// from the right half it heads left.
	/// </summary>
	void OnBecameInvisible(){
		if(transform.position.x <0 ){
			way=WAY.R;
		}else{
			way=WAY.L;
		}
	}
}
