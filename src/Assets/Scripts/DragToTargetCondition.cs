/*
 * Gates a drop target every frame: the collider (its own or the target's) and its ColliderHint are
 * enabled only when all thingMustShow renderers are enabled, all thingMustHide renderers are
 * disabled, and Animator2Check's "stage" equals checkStage. The show and hide checks latch once
 * met, and the component removes itself once the object touches the target.
 */
using UnityEngine;

public class DragToTargetCondition : MonoBehaviour {
	public bool getFromDrag;
	public Collider2D manualTarget;
	public GameObject HintSample;
	public SpriteRenderer[] thingMustShow;
	public SpriteRenderer[] thingMustHide;
	public Animator Animator2Check;
	public int checkStage;
	public enum DISABLEMODE{targetCol,myCol};
	public DISABLEMODE disableMode;

	Collider2D targetTemp;

	bool allHide;
	bool allShow;
	
	ColliderHint showHint;
	// Use this for initialization
	void Start () {
		allHide = false;
		allShow = false;
		showHint = GetComponent<ColliderHint>();

		// If both target scripts are present, DragNPlayObject's target wins because it is read
		// last.
		if(getFromDrag){
			DragItemToTarget di = GetComponent<DragItemToTarget>();
			if(di != null){
				targetTemp = di.target;
			}
			
			DragNPlayObject dNp = GetComponent<DragNPlayObject>();
			if(dNp != null){
				targetTemp = dNp.target;	
			}
		} else {
			targetTemp = manualTarget;
		}

	}
	
	// Update is called once per frame
	void Update () {
		checkThingsMustHide();
		checkThingsMustShow();
		// The animator check is not latched, so a later stage change can disable the collider
		// again.
		if(allHide && allShow && checkAni()){
			UpdateCol(true);
		} else {
			UpdateCol(false);
		}
	}

	void UpdateCol(bool a){
		if(disableMode == DISABLEMODE.myCol){
			if(collider2D.enabled != a){
				collider2D.enabled = a;
			}
		} else {
			if(targetTemp.enabled != a){
				targetTemp.enabled = a;
			}
		}
		if(showHint != null && showHint.enabled != a){
			showHint.enabled = a;
		}

	}

	void checkThingsMustShow(){
		if(allShow){
			return;
		}
		// An empty array passes on the first frame, so the condition holds at once.
		for(int i = 0 ; i<thingMustShow.Length;i++){
			if(!thingMustShow[i].enabled){
				return;
			}
		}
		allShow = true;
	}

	bool checkAni(){
		if(Animator2Check == null){
			return true;
		}
		if(Animator2Check.GetInteger("stage") == checkStage){
			return true;
		}
		return false;
	}

	void checkThingsMustHide(){
		if(allHide){
			return;
		}
		for(int i = 0 ; i<thingMustHide.Length;i++){
			if(thingMustHide[i].enabled){
				return;
			}
		}
		allHide = true;
	}

	/// <summary>
	/// Once touched the gate is gone, leaving the collider and hint in whatever state they last
	/// had.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if(other == targetTemp){
			Destroy(this);
		}
	}
}
