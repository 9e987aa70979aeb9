/*
 * A toy that answers the ThinkingManager's thought bubble. A click while the bubble shows this
 * toy's own sprite hides the bubble and moves the toy to a fixed point. It then starts the child
 * animation and sound, and three seconds later puts the toy back and asks the manager for the next
 * thought. Its collider follows whether the manager object is active, and stays off while
 * ThinkingManager.isSleep is set.
 */
using UnityEngine;



public class Play1_ItemToy_Remake : MonoBehaviour {

	public ThinkingManager think;
	public SpriteRenderer onThink;
		
	private Vector3 startPos;
	
	private Animator ani;
	
	private Sprite sr;
	
	// Use this for initialization
	void Start () {
		startPos=transform.position;
		ani=transform.GetChild(0).GetComponent<Animator>();
		// Keeps the child's starting sprite; OnMouseDown matches the bubble against it, so any
		// other sprite shown in the bubble ignores the click.
		sr=transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
	}
	
	void Update ()
	{
		if(!think.gameObject.activeSelf)
		{
			if(collider2D.enabled)
				collider2D.enabled=false;
		}
		else if(!collider2D.enabled)
			collider2D.enabled=true;
		if(ThinkingManager.isSleep)
		{
			if(audio!=null)
			if(audio.isPlaying)
				audio.Stop();
			if(collider2D.enabled)
				collider2D.enabled=false;
			return ;
		}
		// Whenever the toy rests at its start position, sound is stopped and the animator is held
		// at stage 0.
		if(transform.position==startPos)
		{
			if(audio!=null)
			if(audio.isPlaying)
				audio.Stop();
			if(ani.GetInteger("stage")!=0)
				ani.SetInteger("stage",0);
			
		}
	}
	
	void OnMouseDown()
	{
		if(ThinkingManager.isSleep)
			return ;
		if(!onThink.enabled)
			return ;
		if(onThink.sprite==sr)
		{
			think.HideThink();
			// CorrectTouch runs through iTween's oncomplete once the 1-second move ends.
			iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(0f,-1.39f,0f),"time",1,"oncomplete","CorrectTouch","oncompletetarget",gameObject));
		}
	}
	
	void CorrectTouch()
	{
		if(audio!=null)
			if(!audio.isPlaying)
		{
				audio.Play();
		}
		if(ani.GetInteger("stage")==0)
			ani.SetInteger("stage",1);
		Invoke("NextStep",3f);
	}
	
	void NextStep()
	{
		if(audio!=null)
			if(audio.isPlaying)
				audio.Stop();
		if(ani.GetInteger("stage")!=0)
			ani.SetInteger("stage",0);
		transform.position=startPos;
		think.UpdateThinker();
	}
	
}
