/*
 * Plays a toy when it enters a trigger tagged "Baby" and passes its child's sprite to
 * ThinkingManager2.CheckThink. Its collider is on only while the think object is active and sleep
 * has not begun. At its start position the toy's audio stops and its animator stage returns to 0.
 */
using UnityEngine;



public class Item_Toy_Drag : MonoBehaviour {

	public ThinkingManager2 think;
	private Vector3 startPos;
	private Animator ani;
	private Sprite sr;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		ani = transform.GetChild (0).GetComponent<Animator>();
		// CheckThink compares this Sprite by reference, so a match needs this same Sprite to be in
		// thinker.
		sr = transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite;
	}
	
	// Update is called once per frame
	void Update () {
		if (!think.gameObject.activeSelf) {
			if(collider2D.enabled){
			collider2D.enabled=false;
			}
		} else if (!collider2D.enabled) {
			collider2D.enabled=true;
		}
		if (ThinkingManager2.isSleep) {
						if (audio != null && audio.isPlaying) {
								audio.Stop ();
						}
			if(collider2D.enabled){
			collider2D.enabled=false;
				}
						return;
				} 


				
		// Unity's Vector3 equality allows a tiny tolerance, so this holds once the toy is back at
		// startPos.
		if(transform.position==startPos){
			if(audio!=null && audio.isPlaying){
				audio.Stop();
			}
			if(ani.GetInteger("stage")!=0){
				ani.SetInteger("stage",0);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (ThinkingManager2.isSleep) {
			return;
		}
		if (other.tag.Equals ("Baby")) {
			Debug.Log(gameObject.name+ "RUN");
			if(audio!=null && !audio.isPlaying){
				audio.Play();
			}
			if(ani.GetInteger("stage")==0){
				ani.SetInteger("stage",1);
			}
			think.CheckThink(sr);
		}

	}

}
