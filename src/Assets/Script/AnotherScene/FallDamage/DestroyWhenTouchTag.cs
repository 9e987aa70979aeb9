/*
 * Fades this sprite while an object tagged targetTag keeps moving inside its trigger. With oneKill
 * set, the first contact destroys it instead. Each move of more than 0.1 units between physics
 * steps lowers alpha by 0.03.
 */
using UnityEngine;

public class DestroyWhenTouchTag : MonoBehaviour {
	public string targetTag="WaterKill";
	public GameObject wineffect;
	public bool oneKill;
	private Vector3 prePos;

	private SpriteRenderer sr;
	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == targetTag) {
			if(oneKill){
				Destroy(gameObject);
			}
			Debug.Log("I'm active:"+Vector3.Distance(other.transform.position,prePos));
			if(Vector3.Distance(other.transform.position,prePos)>0.1f){
				Debug.Log("Im OKE");
			UpdateMi();
			}
			prePos=other.transform.position;
		}
	}

	private void UpdateMi(){
		Color c=sr.color;
		c.a-=0.03f;
		// Starting at alpha 1, the 27th moving step gives 0.19, below 0.2, so the optional
		// wineffect spawns and the object is destroyed.
		if(c.a>=0.2f){
			sr.color=c;
		}else{
			if(wineffect!=null){
				Instantiate(wineffect,transform.position,Quaternion.identity);
			}
			Destroy(gameObject);
		}
	}
}
