/*
 * Makes a sprite with an enabled collider pulse as a hint: every 0.5 s ScaleDo flips the target
 * scale between 1 and 1.1, and Update eases toward it each frame. The static fields are shared by
 * every instance, so moving any hinted object away from its start position turns the hint off for
 * all of them until it returns.
 */
using UnityEngine;

public class ColliderHint : MonoBehaviour {
	enum HINTMODE{color,scale};
	static HINTMODE hintMode = HINTMODE.scale;

	static bool useStartPosRule = true;
	static float timeUpdate = 0.5f;

	bool canShow ;
	[HideInInspector]
	public static bool globalShow = true;

	public bool controlOther;
	public GameObject otherThing;

	Vector3 targetScale;
	Vector3 tempScale;
	SpriteRenderer sr;
	Vector3 startPos;
	
	void Start () {
		targetScale = Vector3.one;
		tempScale = Vector3.one;
		sr = GetComponent<SpriteRenderer>();

		startPos = transform.localPosition;
		InvokeRepeating("ScaleDo",0,timeUpdate);
	}
	
	void Update () {
		if(!collider2D.enabled){
			if(canShow){
				canShow = false ;
			}
		} else {
			if(!canShow){
				canShow = true;
			}
		}

		if(useStartPosRule){
			if(transform.localPosition != startPos){
				globalShow = false;
			}
			if(!globalShow && transform.localPosition == startPos){
				globalShow = true;
			}
		}

		if(!globalShow){
			canShow = false;
		}

		if(!canShow || !globalShow){
			if(transform.localScale != Vector3.one){
				transform.localScale = Vector3.one;
			}
			if(sr.color != Color.white){
				sr.color = Color.white;
			}
		} else if (hintMode == HINTMODE.scale){
			// Moves 10% of the remaining gap per frame; from 1.0 toward 1.1 the first frame gives
			// 1.01, so the pulse eases rather than jumps.
			tempScale = Vector3.Lerp(transform.localScale,targetScale,0.1f);
			transform.localScale = tempScale;
			if(controlOther){
				otherThing.transform.localScale = tempScale;
			}
		}
	}

	void ScaleDo(){
		if(!canShow){
			return;
		}
		if(hintMode == HINTMODE.scale){
			if(targetScale == Vector3.one){
				targetScale = new Vector3(1.1f,1.1f,1);
			} else {
				targetScale = Vector3.one;
			}
		}
		if(hintMode == HINTMODE.color){
			if(sr.color == Color.white){
				sr.color = Color.gray;
			} else {
				sr.color = Color.white;
			}
		}
	}
}
