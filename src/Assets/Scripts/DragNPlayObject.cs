/*
 * Plays an action when the dragged object reaches its target, matched by collider or by tag: the
 * object hides its sprite and children and disables its collider. It then either activates
 * onTargetAction or sets onTargetAnimator's "stage". Optionally every collider tagged buttonsTab
 * is switched off while the action runs. After time2enableBack seconds the object returns to its
 * start and reappears unless delOnTarget is set, and the button colliders come back.
 */
using UnityEngine;

public class DragNPlayObject : MonoBehaviour {

	public Collider2D target;
	public string targetTag;

	public enum TargetMode{BYCOL,BYTAG};
	public TargetMode targetmode;

	//事件觸發
	bool isStaging;
	public float time2enableBack = 3;
	public enum ActionMode{ActiveObject,ChangeAnimaionStage}
	public ActionMode actionMode;
	public GameObject onTargetAction;
	public Animator onTargetAnimator;
	public int onTargetAnimatorStage;
	public bool delOnTarget;

	public bool disableButtonsOnAction;
	public string buttonsTab = "ButtonItem";

	Drag drag;
	
	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		// Starts hidden so that only a successful drop reveals it.
		if(onTargetAction != null) onTargetAction.SetActive(false);
		drag = GetComponent<Drag>();
		sr = GetComponent<SpriteRenderer>();
	}

	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(targetmode == TargetMode.BYCOL && other == target){
			OnTriggerEnter2DEvent(other);
		}
        // Both modes are checked separately; a collider matching in both would run the event
        // twice.
        if (targetmode == TargetMode.BYTAG && other.tag.Equals(targetTag))
        {

            OnTriggerEnter2DEvent(other);
        }

	}

	void OnTriggerEnter2DEvent(Collider2D other){
          Debug.Log(gameObject.name + " drag N Play " +other.gameObject);
            if (drag != null)
            {
                // Stops Drag's move-back while the action plays.
                drag.onGoal = true;
            }

            // Stops further triggers until ComeBack re-enables it.
            collider2D.enabled = false;

            if (disableButtonsOnAction)
            {
                GameObject[] buttons = GameObject.FindGameObjectsWithTag(buttonsTab);
                foreach (GameObject b in buttons)
                {
                    if (b.collider2D != null) b.collider2D.enabled = false;
                }
            }


            if (sr != null) sr.enabled = false;
            if (gameObject.transform.childCount > 0)
            {
                foreach (Transform t in transform)
                {
                    t.gameObject.SetActive(false);
                }
            }
            if (actionMode == ActionMode.ActiveObject)
            {
                onTargetAction.SetActive(true);
            }
            if (actionMode == ActionMode.ChangeAnimaionStage)
            {
                onTargetAnimator.SetInteger("stage", onTargetAnimatorStage);
            }

            // With delOnTarget the object stays hidden and inactive for good.
            if (!delOnTarget)
            {
                Invoke("ComeBack", time2enableBack);
            }

            if (disableButtonsOnAction)
            {
                Invoke("ActiveButtonBack", time2enableBack);
            }
	}

	void ComeBack(){
		if(actionMode == ActionMode.ActiveObject){
			onTargetAction.SetActive(false);
		}
		if(drag != null){
			// Returns the object to its start position and clears Drag's flags, so it can be
			// dragged again.
			drag.Reset();
		}

		collider2D.enabled = true;
		if(sr != null) sr.enabled = true;
		if(gameObject.transform.childCount > 0){
			foreach(Transform t in transform){
				t.gameObject.SetActive(true);
			}
		}
	}

	void ActiveButtonBack(){
		if(disableButtonsOnAction){
			GameObject[] buttons = GameObject.FindGameObjectsWithTag(buttonsTab);
			foreach(GameObject b in buttons){
				
				// Buttons whose sprite is hidden are left without a collider so invisible buttons
				// stay unclickable.
				if(b.GetComponent<SpriteRenderer>() != null && !b.GetComponent<SpriteRenderer>().enabled){
					continue;
				} 
				if(b.collider2D != null){
					b.collider2D.enabled = true;
				}
			}
		}
	}

}
