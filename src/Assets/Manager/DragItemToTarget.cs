/*
 * Handles a successful drop: when the object's trigger meets the target collider, it flies the
 * object onto the target, parents it there, and removes the Drag so it can no longer be moved. The
 * landing point is the target's bounds centre plus an optional random spread and a fixed offset,
 * each either scaled by the target's size or taken as manual values; EndMoveNewPos overrides both.
 * After the tween ends, OnTargetAction applies the final scale, sprite and rotation, or destroys
 * the object.
 */
using UnityEngine;

public class DragItemToTarget : MonoBehaviour {
	public Collider2D target;
	Vector3 startPoint;
	Vector3 onTargetPos;

	public AudioClip soundPlay;
	public float DelayTimeSoundPlay;

	public GameObject winffect;

	public bool scaleOnTarget;
	public Vector3 onTargetScale = Vector3.one; 

	public bool useMoveEffect = true;
	public bool useScaleEffect = true;
	public bool useNewRotation = false;
	public Vector3 newRotation = Vector3.zero;
	public bool useRange = true;
	public bool useRangeByTargetSize = true;
	public Vector3 onTargetRangeByManual = Vector3.zero;
	/// <summary>
	/// Fractions of the target's bounds size; the default 0.25 on x spreads landings up to a
	/// quarter of the target's width either side of centre.
	/// </summary>
	public Vector3 onTargetRangeByTargetSize = new Vector3(0.25f,0,0); 
	public bool useOffset = true;
	public bool useOffsetByTargetSize = true;
	public Vector3 onTargetOffsetByManual = Vector3.zero;
	public Vector3 onTargetOffsetByTargetSize = Vector3.zero; 
	public bool useEndMovoNewPos;
	public Transform EndMoveNewPos;

	public enum SPRITECHANGEMODE{changeOnTriggerEnter,changeOnDoneMove};
	public SPRITECHANGEMODE SpriteChangeMode = SPRITECHANGEMODE.changeOnDoneMove;

	public bool useNewSprite;
	public Sprite newSprite;
	public bool DestroyOnDone;

	Drag drag;

	bool isDone;
	// Use this for initialization
	void Start () {
		drag = GetComponent<Drag>();
		startPoint = transform.localPosition;
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(!enabled){
			return;	
		}

		// isDone makes the landing run once, even if the trigger fires again while the object is
		// being tweened or after it is parented.
		if(isDone){
			return;
		}
		
		if(other.Equals(target)){
			// Set before Drag is destroyed so it cannot pull the object back toward its start
			// point during the same frame.
			drag.onGoal = true;
			Vector3 targetPos = other.collider2D.bounds.center;
			float mySizeX = other.collider2D.bounds.size.x;
			float mySizeY = other.collider2D.bounds.size.y;
			float mySizeZ = other.collider2D.bounds.size.z;
			Vector3 rnR = Vector3.zero;
			if(useRange){
				if(useRangeByTargetSize){
					// Example: a target 2 units wide with x factor 0.25 gives a random x shift
					// between -0.5 and 0.5.
					rnR.x = Random.Range(-mySizeX * onTargetRangeByTargetSize.x, mySizeX*onTargetRangeByTargetSize.x);
					rnR.y = Random.Range(-mySizeY * onTargetRangeByTargetSize.y, mySizeY*onTargetRangeByTargetSize.y);
					rnR.z = Random.Range(-mySizeZ * onTargetRangeByTargetSize.z, mySizeZ*onTargetRangeByTargetSize.z);
				} else {
					rnR.x = Random.Range(-onTargetRangeByManual.x, onTargetRangeByManual.x);
					rnR.y = Random.Range(-onTargetRangeByManual.y, onTargetRangeByManual.y);
					rnR.z = Random.Range(-onTargetRangeByManual.z, onTargetRangeByManual.z);
				}
			}
			Vector3 rnAdd = Vector3.zero;
			if(useOffset){
				if(useOffsetByTargetSize){
					rnAdd.x = mySizeX * onTargetOffsetByTargetSize.x;
					rnAdd.y = mySizeY * onTargetOffsetByTargetSize.y;
					rnAdd.z = mySizeZ * onTargetOffsetByTargetSize.z;
				} else {
					rnAdd.x = onTargetOffsetByManual.x;
					rnAdd.y = onTargetOffsetByManual.y;
					rnAdd.z = onTargetOffsetByManual.z;					
				}
			}
			if(!useEndMovoNewPos){
				onTargetPos = targetPos + rnR + rnAdd;
			} else {
				onTargetPos = EndMoveNewPos.position;	
			}

			if(useMoveEffect){
				// The int overload of Random.Range yields 1080 to 1109 degrees, three full turns
				// plus up to 29 degrees, finishing over 2 s.
				iTween.RotateTo(gameObject, new Vector3(0,0,Random.Range(1080,1110)),2);

				// Two-step flight: the object rises to 2 units above the target's pivot during the
				// first second, then the delayed tween carries it to the landing point during the
				// next second.
				iTween.MoveTo(gameObject,iTween.Hash("position",other.transform.position + Vector3.up*2,
				                                     "time",1
				                                     )
				              );

				iTween.MoveTo(gameObject,iTween.Hash("position",onTargetPos,
				                                     "time",1,
				                                     "delay",1,
				                                     "oncomplete","OnTargetAction"
				                                     )
				              );

			} else {
				iTween.MoveTo(gameObject,iTween.Hash("position",onTargetPos,
				                                     "time",1,
				                                     "oncomplete","OnTargetAction"
				                                     )
				              );
			}
			// With useScaleEffect the scale tweens alongside the second move; otherwise
			// OnTargetAction sets it at once on arrival.
			if(scaleOnTarget && useScaleEffect){
				iTween.ScaleTo(gameObject,iTween.Hash("scale",onTargetScale,
				                                    "time",1,
				                                    "delay",1
				                                    )
				              );
			}
			// Parenting makes the object follow the target from now on.
			gameObject.transform.parent = other.transform; 
			if(useNewSprite && SpriteChangeMode == SPRITECHANGEMODE.changeOnTriggerEnter){
				GetComponent<SpriteRenderer>().sprite = newSprite;
			}
			if(soundPlay != null){
				Invoke("PlaySound",DelayTimeSoundPlay);
			}
			// Removing Drag ends all dragging and return motion for this object.
			Destroy(drag);
			isDone = true;
		}
	}
	
	/// <summary>
	/// iTween calls this by name as the oncomplete message, so the name must match the strings
	/// above.
	/// </summary>
	public void OnTargetAction(){
		if(scaleOnTarget && !useScaleEffect){
			transform.localScale = onTargetScale;
		}
		if(useNewSprite && SpriteChangeMode == SPRITECHANGEMODE.changeOnDoneMove){
			GetComponent<SpriteRenderer>().sprite = newSprite;
		}
		if(useNewRotation){
			transform.localRotation = Quaternion.Euler(newRotation);
		}
		if(DestroyOnDone){
			Destroy(gameObject);
		}
	}
	
	public bool checkDone(){
		return isDone;
	}

	void PlaySound(){
		if(soundPlay != null){
			// Played at the world origin rather than at the object.
			AudioSource.PlayClipAtPoint(soundPlay,Vector3.zero);
		}
		if(winffect != null){
			Instantiate(winffect,transform.position,Quaternion.identity);
		}
	}
}
