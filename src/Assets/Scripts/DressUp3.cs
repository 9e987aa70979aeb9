/*
 * Each click picks the next sprite in dresses and shows it on a hidden helper renderer. That
 * helper either flies to dressTarget with iTween or applies the sprite at once. ChangeSprite then
 * gives dressTarget that sprite, turns the two renderer lists on or off, plays the sound and
 * detaches the spawned effect. The helper object is built in Awake as a child of this object, so
 * its stored local start position moves along with this object.
 */
using UnityEngine;

public class DressUp3 : MonoBehaviour {
	
	public SpriteRenderer dressTarget;
	public Sprite[] dresses;
	private GameObject effect;
	public GameObject effecttemp;
	public AudioClip sound;
	
	public SpriteRenderer[] thing2Show;
	public SpriteRenderer[] thing2Hide;
	
	/// <summary>
	/// Starts at -1 so the first click moves to 0; after the last dress it wraps to 0, e.g. with 3
	/// dresses the clicks give 0, 1, 2, 0.
	/// </summary>
	private int index=-1;
	private Vector3 startPos;
	public float timeFly=1;
	
	private GameObject temp;
	private SpriteRenderer tempsr;
	
	public bool useFly=true;
	void Awake()
	{
		temp=new GameObject("temp");
		
		tempsr=temp.AddComponent<SpriteRenderer>();
		tempsr.enabled=false;
		
		// Puts the flying copy on its own sorting layer, separate from the target's drawing order.
		tempsr.sortingLayerName="OverEffect";
		
		
		temp.transform.position=transform.position;
		temp.transform.parent=transform;
		
		// Kept in local space, so the resets in OnMouseDown and ChangeSprite bring the helper back
		// to this object even after it has moved.
		startPos=temp.transform.localPosition;
		
		
		
	}
	// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		Debug.Log("BKM");
		
		temp.transform.localPosition=startPos;
		index++;
		if(index>=dresses.Length)
			index=0;
		tempsr.sprite=dresses[index];
		effect=(GameObject) Instantiate(effecttemp,temp.transform.position,effecttemp.transform.rotation);
		// Parenting the effect to the helper makes it travel with the flying sprite until
		// ChangeSprite sets its parent back to null.
		effect.transform.parent=temp.transform;
		tempsr.enabled=true;
		if(useFly)
		iTween.MoveTo(temp,iTween.Hash("position",dressTarget.transform.position,"time",timeFly,"oncomplete","ChangeSprite", "oncompletetarget" , gameObject));
		else ChangeSprite();
	}
	
	public void ChangeSprite()
	{
		showThings();
		hideThings();
		if(sound!=null)
			AudioSource.PlayClipAtPoint(sound,transform.position);
		effect.transform.parent=null;
		tempsr.enabled=false;
		dressTarget.sprite=dresses[index];
		temp.transform.localPosition=startPos;
	}
	
	void showThings()
	{
		foreach(SpriteRenderer sr in thing2Show)
		{
			sr.enabled=true;
		}
	}
	
	void hideThings()
	{
		foreach(SpriteRenderer sr in thing2Hide)
		{
			sr.enabled=false;
		}
	}
}
