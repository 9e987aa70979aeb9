/*
 * Steps through dresses on each click. Awake builds a hidden helper sprite under this object. A
 * click shows the next dress on the helper with an effect and moves the helper onto dressTarget.
 * On completion the target takes that sprite, the listed renderers are shown or hidden, and the
 * helper is hidden and returned.
 */
using UnityEngine;

public class DressUp5 : MonoBehaviour {
	public SpriteRenderer dressTarget;
	public Sprite[] dresses;
	/// <summary>
	/// Starts at -1 so the first click shows dresses[0].
	/// </summary>
	private int index=-1;

	private GameObject effect;
	public GameObject effecttemp;
	
	public AudioClip sound;

	private GameObject temp;
	private SpriteRenderer tempsr;
	
	public SpriteRenderer[] thing2Show;
	public SpriteRenderer[] thing2Hide;

	private Vector3 startPos;

	// Use this for initialization
	void Awake () {
		temp = new GameObject ("temp");
		tempsr = temp.AddComponent<SpriteRenderer> ();
		tempsr.enabled = false;
		tempsr.sortingLayerName = "OverEffect";
		temp.transform.position = transform.position;
		temp.transform.parent = transform;
		startPos = temp.transform.localPosition;
	}
	
	void Start () {
		
	}
	void Update () {
	
	}

	void OnMouseDown(){
		Debug.Log ("BKM");

		temp.transform.localPosition = startPos;

		// Wraps around, so with 3 dresses the index runs 0, 1, 2, 0.
		index++;
		if (index >= dresses.Length)
						index = 0;
		tempsr.sprite = dresses [index];
		effect = (GameObject)Instantiate (effecttemp, temp.transform.position, effecttemp.transform.rotation);
		effect.transform.parent = temp.transform;
		tempsr.enabled = true;
		// Time 0 makes the move end at once, and iTween then calls ChangeSprite on this object.
		iTween.MoveTo (temp, iTween.Hash ("position", dressTarget.transform.position, "time", 0, "oncomplete", "ChangeSprite", "oncompletetarget", gameObject));
	}

	public void ChangeSprite(){
		showThings();
		hideThings();
		if(sound!=null){
			AudioSource.PlayClipAtPoint(sound,transform.position);
		}
		// Detaches the effect so it stays where the dress landed when the helper snaps back to
		// startPos.
		effect.transform.parent = null;
		tempsr.enabled = false;
		dressTarget.sprite = dresses [index];
		temp.transform.localPosition = startPos;
	}

	private void showThings(){
		foreach(SpriteRenderer item in thing2Show){
			item.enabled=true;
		}
	}
	
	private void hideThings(){
		foreach(SpriteRenderer item in thing2Hide){
			item.enabled=false;
		}
	}
}
