/*
 * Drives the bedtime round. From 5 seconds in, and every 8 seconds after, UpdateThinker shows a
 * random thinker sprite in the bubble if none is showing. A toy that reports that sprite through
 * CheckThink clears the bubble, and any other sprite makes the baby cry. After seven thoughts
 * EndThink starts sleep, moves chuonggio and the toys away and enables the chan step. Raising chan
 * to y -1.9 enables the lamp. Once DarkSile is active, callSleep sets stage -1 and activates
 * ghostGame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThinkingManager2 : MonoBehaviour {
	[HideInInspector]
	public static bool isSleep = false;

	/// <summary>
	/// Counted in frames, not seconds: Update lowers it once per frame, so 100 is about 1.7 seconds
	/// at 60 fps.
	/// </summary>
	public int BabyWaitTime=100;

	private SpriteRenderer mysr;
	private SpriteRenderer myThinkItem;

	public Sprite[] thinker;

	public Animator baby;

	public GameObject chan;
	public GameObject chuonggio;

	public Transform chanPosEnd;
	public Transform chuongPosEnd;
	public Transform ToyPosEnd;
	public GameObject DarkSile;


	public Drag[] toys;

	public GameObject hintChan;
	public GameObject hintLamp;

	public Collider2D colChan;
	public Collider2D colLamp;

	public GhostGamePlay ghostGame;

	/// <summary>
	/// Thoughts shown equal thinkTime + 1: the bubble appears at values 6 down to 0, and the round
	/// ends at -1.
	/// </summary>
	private int thinkTime=6;

	// Use this for initialization
	void Start () {
		hintChan.SetActive (false);
		hintLamp.SetActive (false);
		colChan.enabled=false;
		colLamp.enabled=false;
		ghostGame.gameObject.SetActive(false);
		isSleep = false;
		Debug.Log ("BMN");
		DarkSile.SetActive(false);
		doneThink = false;
		wait4cryTime = BabyWaitTime;
		spawned = new List<int> ();
		temp1 = -1;
		temp2 = -1;
		mysr=GetComponent<SpriteRenderer>();
		myThinkItem=transform.GetChild (0).GetComponent<SpriteRenderer>();
		mysr.enabled = false;
		myThinkItem.enabled = false;
		InvokeRepeating ("UpdateThinker", 5, 8);
	}
	
	// Update is called once per frame
	void Update () {
		if (colChan.enabled) {
			// Reaching y -1.9 ends the chan step and hands over to the lamp.
			if(chan.transform.position.y>=-1.9f){
				colChan.enabled=false;
				hintChan.SetActive(false);
				hintLamp.SetActive(true);
				colLamp.enabled=true;
			}
		}
		// colLamp guards this, so DarkSile counts only after the chan step.
		if (colLamp.enabled && DarkSile.activeSelf) {
			hintLamp.SetActive(false);
			colLamp.enabled=false;
			callSleep ();
		}
		// During sleep, every frame keeps the bubble hidden, stage -1 and baby audio off, and
		// skips the cry countdown.
		if (isSleep) {
						if (mysr.renderer.enabled) {
								mysr.renderer.enabled = false;
						}
						if (myThinkItem.renderer.enabled) {
								myThinkItem.renderer.enabled = false;
						}
						if (baby.GetInteger ("stage") != -1) {
								baby.SetInteger ("stage", -1);
						}
						if (baby.audio.isPlaying) {
								baby.audio.Stop ();
						}
						return;
				}
		wait4cryTime--;
		// Below zero the baby stays at stage 1 until a thought or a match resets the counter;
		// otherwise it is held at stage 0.
		if (wait4cryTime < 0) {
				if (baby.GetInteger ("stage") != 1) {
						baby.SetInteger ("stage", 1);
				}
		} else {
				if (baby.GetInteger ("stage") != 0) {
						baby.SetInteger ("stage", 0);
				}
		}
	}

	private int wait4cryTime=0;
	private bool doneThink;
	private int temp1,temp2;
	public void UpdateThinker(){
		if (thinkTime < 0) {
			print("thinkTime<0");
			if(!doneThink){
			doneThink=true;
			EndThink();
			}
			return;
		}
		if (mysr.renderer.enabled) {
						return;
				}
		  
		mysr.renderer.enabled = true;
		myThinkItem.renderer.enabled = true;
		// nextRandom avoids both of the last two sprites shown.
		myThinkItem.sprite = thinker [nextRandom()];
		thinkTime--;
		wait4cryTime = BabyWaitTime;
	}

	public void CheckThink(Sprite sr){
		if (sr == myThinkItem.sprite) {
			Debug.Log("SMILE");
			wait4cryTime=BabyWaitTime;
			myThinkItem.renderer.enabled=false;
			mysr.renderer.enabled=false;
			if(baby.GetInteger("stage")!=0){
				baby.SetInteger("stage",0);
			}
		} else {
			Debug.Log("CRY");
			// Zero means the next Update drops below 0, so crying continues until a match or a new
			// thought.
			wait4cryTime=0;
			if(baby.GetInteger("stage")!=1){
				baby.SetInteger("stage",1);
			}
		}
	}

	private List<int> spawned;
	/// <summary>
	/// Draws again until rd differs from the last one or two entries in spawned, and records each
	/// accepted pick. Example: with 4 sprites and spawned ending [2,5], only 0 or 3 is accepted.
	/// </summary>
	private int nextRandom(){
		int rd = Random.Range (0, thinker.Length);
		if (spawned.Count == 1) {
			if(rd!=spawned[0]){
				spawned.Add(rd);
				return rd;
			}else{
				return nextRandom();
			}
		}
		if (spawned.Count >= 2) {
			int index=spawned.Count-1;
			if(rd!=spawned[index] && rd!=spawned[index-1]){
				spawned.Add(rd);
				return rd;
			}else{
				return nextRandom();
			}
		}
		spawned.Add (rd);
		return rd;
	}

	void EndThink(){
		isSleep = true;
		
		iTween.MoveTo (chuonggio, chuongPosEnd.position, 3);
		foreach(Drag d in toys){
			// Marks each toy onGoal and tweens it to ToyPosEnd over 2 seconds.
			d.onGoal=true;
			iTween.MoveTo (d.gameObject, ToyPosEnd.position, 2);
		}
		colChan.enabled = true;
		hintChan.SetActive (true);
	}

	void callSleep(){
		baby.SetInteger("stage",-1);
		isSleep = true;
		ghostGame.gameObject.SetActive (true);
	}
}
