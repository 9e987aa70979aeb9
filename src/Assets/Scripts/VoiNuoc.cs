/*
 * A tap that on click hides myHint, plays sound, activates thing2active and rotates to -90 degrees
 * over 2 seconds. When the turn ends, onC sets thing2Ani's stage to nextAniStage and activates
 * endThingActive. onC then either schedules delThing or at once shows nextHint and enables
 * nextObject's collider. delThing hides thing2active, shows the hint, enables nextObject and
 * slides changePosThing from posInvision to posVision, where Start parked it.
 */
using UnityEngine;

public class VoiNuoc : MonoBehaviour {
	
	public AudioClip sound;
	public GameObject thing2active;
	public GameObject endThingActive;
	
	public Animator thing2Ani;
	public int nextAniStage;
	
	public GameObject myHint;
	public GameObject nextHint;
	
	public GameObject nextObject;
	
	public GameObject changePosThing;
	public Transform posVision;
	public Transform posInvision;
	
	private bool isDone;
	
	public bool destroyOntime=true;
	public float time2Del=1;
	
	public bool onetimeUse=true;
	
	// Use this for initialization
	void Start () {
		if(nextHint!=null)
		nextHint.SetActive(false);
		if(nextObject!=null)
		nextObject.collider2D.enabled=false;
		if(changePosThing!=null)
		changePosThing.transform.position=posInvision.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown ()
	{
		// With onetimeUse off, isDone is never checked, so every click replays sound and rotation.
		if(onetimeUse)
		{
		if(!isDone)
			isDone=true;
		else return;
		}
		if(myHint!=null)
		myHint.SetActive(false);
		AudioSource.PlayClipAtPoint(sound,transform.position);
		// oncompletetarget sends the onC callback to this object when the rotation finishes.
		iTween.RotateTo(gameObject, iTween.Hash("rotation" , new Vector3(0,0,-90), "time" , 2, "oncomplete" , "onC", "oncompletetarget" ,gameObject));
		if(thing2active!=null)
		thing2active.SetActive(true);
	}
	
	void onC()
	{
		// Only this delayed path moves changePosThing into view.
		if(destroyOntime)
			Invoke("delThing",time2Del);
		else
		{
			if(nextHint!=null)
			nextHint.SetActive(true);
			if(nextObject!=null)
			nextObject.collider2D.enabled=true;
		}
		thing2Ani.SetInteger("stage",nextAniStage);
		
		if(endThingActive!=null)
			endThingActive.SetActive(true);
	}
	
	void delThing()
	{
		if(thing2active!=null)
		thing2active.SetActive(false);
		
		if(nextHint!=null)
			nextHint.SetActive(true);
		
		if(nextObject!=null)
		nextObject.collider2D.enabled=true;
		
		if(changePosThing!=null)
		iTween.MoveTo(changePosThing ,posVision.position, 2f);
	}
}
